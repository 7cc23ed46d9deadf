/*
 * Shows a borderless, fixed-size splash dialog with a centered image, a caption label and a Close
 * button; clicking the button, the picture or the form background closes it with
 * DialogResult.Cancel.
 */
#region usings
using System;
using System.Drawing;
using System.Windows.Forms;
#endregion

namespace microArray
{
	public class WelcomeForm : Form
	{
		#region ControlDeclarations
		private Button ICBtnClose; 
		private PictureBox ICPictureBoxWelcome; 
		private Label ICLabel; 
		#endregion

		// Used to to dispose of all components in the form...
		private System.ComponentModel.Container components = null;

		public WelcomeForm()
		{
			// Required for Windows Form Designer support
			InitializeComponent();
		}

		protected override void Dispose (bool disposing)
		{
			// The container is never filled in here, so the null check keeps Dispose from failing.
			if (disposing && components != null)
				components.Dispose ();
			base.Dispose(disposing);
		}

		#region Initialize Components
			/// <summary>
			/// The picture box fills the 600x400 client area, so most clicks land on it and close
			/// the dialog.
			/// </summary>
			private void InitializeComponent()
			{
				System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(WelcomeForm));
				this.ICPictureBoxWelcome = new System.Windows.Forms.PictureBox();
				this.ICLabel = new System.Windows.Forms.Label();
				this.ICBtnClose = new System.Windows.Forms.Button();
				this.SuspendLayout();
				// 
				// ICPictureBoxWelcome
				// 
				this.ICPictureBoxWelcome.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
				this.ICPictureBoxWelcome.Dock = System.Windows.Forms.DockStyle.Fill;
				this.ICPictureBoxWelcome.Image = ((System.Drawing.Image)(resources.GetObject("ICPictureBoxWelcome.Image")));
				this.ICPictureBoxWelcome.Location = new System.Drawing.Point(0, 0);
				this.ICPictureBoxWelcome.Name = "ICPictureBoxWelcome";
				this.ICPictureBoxWelcome.Size = new System.Drawing.Size(600, 400);
				this.ICPictureBoxWelcome.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
				this.ICPictureBoxWelcome.TabIndex = 0;
				this.ICPictureBoxWelcome.TabStop = false;
				this.ICPictureBoxWelcome.Click += new System.EventHandler(this.ICBtnClose_Click);
				// 
				// ICLabel
				// 
				this.ICLabel.BackColor = System.Drawing.Color.LightSteelBlue;
				this.ICLabel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
				this.ICLabel.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
				this.ICLabel.Location = new System.Drawing.Point(216, 384);
				this.ICLabel.Name = "ICLabel";
				this.ICLabel.Size = new System.Drawing.Size(168, 16);
				this.ICLabel.TabIndex = 1;
				this.ICLabel.Text = "Version 1.0.1 ® 2004";
				this.ICLabel.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
				// 
				// ICBtnClose
				// 
				this.ICBtnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
				this.ICBtnClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
				this.ICBtnClose.ForeColor = System.Drawing.Color.Navy;
				this.ICBtnClose.Location = new System.Drawing.Point(520, 8);
				this.ICBtnClose.Name = "ICBtnClose";
				this.ICBtnClose.Size = new System.Drawing.Size(75, 24);
				this.ICBtnClose.TabIndex = 2;
				this.ICBtnClose.Text = "Close";
				this.ICBtnClose.Click += new System.EventHandler(this.ICBtnClose_Click);
				// 
				// WelcomeForm
				// 
				this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
				this.BackColor = System.Drawing.Color.LightSteelBlue;
				this.ClientSize = new System.Drawing.Size(600, 400);
				this.ControlBox = false;
				this.Controls.Add(this.ICBtnClose);
				this.Controls.Add(this.ICLabel);
				this.Controls.Add(this.ICPictureBoxWelcome);
				this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
				this.MaximizeBox = false;
				this.MinimizeBox = false;
				this.Name = "WelcomeForm";
				this.ShowInTaskbar = false;
				this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
				this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
				this.Text = "Ralnevan Academia v1.0";
				this.Click += new System.EventHandler(this.ICBtnClose_Click);
				this.ResumeLayout(false);

			}		
		#endregion

		#region Event Handlers
			private void WelcomeForm_Click(object sender, System.EventArgs e)
			{
				// All this does is change the dialog result  which returns back to the 
				// class that opened it then closes the dialog
				DialogResult = DialogResult.Cancel;
				Close();
			}

			/// <summary>
			/// The Close button, the picture box and the form's Click events all use this handler.
			/// </summary>
			private void ICBtnClose_Click (object sender, System.EventArgs e)
			{
				// All this does is change the dialog result  which returns back to the 
				// class that opened it then closes the dialog
				DialogResult = DialogResult.Cancel;
				Close();
			}	
		#endregion
	}
}
