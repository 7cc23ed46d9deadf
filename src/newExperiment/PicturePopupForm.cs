/*
 * Opens a window sized to a given bitmap, with its picture box docked to fill the whole client
 * area.
 */
namespace microArray.newExperiment
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;

	/// <summary>
	/// Shows a picture, such as an enlarged plot of the algorithm form, in a window of its size.
	/// </summary>
	public class PicturePopupForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.PictureBox ICPictureBox;

		public PicturePopupForm(Bitmap bmpPicture)
		{
			InitializeComponent();
			// This must come after InitializeComponent, which creates ICPictureBox.
			ICPictureBox.Image = bmpPicture;
			this.ClientSize = bmpPicture.Size;
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.ICPictureBox = new System.Windows.Forms.PictureBox();
			this.SuspendLayout();
			// 
			// ICPictureBox
			// 
			this.ICPictureBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ICPictureBox.Name = "ICPictureBox";
			this.ICPictureBox.TabIndex = 0;
			this.ICPictureBox.TabStop = false;
			// 
			// PicturePopupForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.AutoScroll = true;
			this.Controls.Add(this.ICPictureBox);
			this.Name = "PicturePopupForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "Plot";
			this.ResumeLayout(false);
		}
		#endregion
	}
}
