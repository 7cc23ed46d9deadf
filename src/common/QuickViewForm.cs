namespace microArray.common
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;

	/// <summary>
	/// Shows the histogram of ln(R), the RNA of the experiment channel, of one data file.
	/// </summary>
	public class QuickViewForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.PictureBox ICPictureBoxQuickView;
		private MainForm objMainForm;
		private string strPath;

		public QuickViewForm(MainForm objMainForm_in, string strPath_in)
		{
			InitializeComponent();
			objMainForm = objMainForm_in;
			strPath = strPath_in;
			this.Text = "Quick View - " + strPath.Substring(strPath.IndexOf("/experiments/") + 13);
		}

		/// <summary>
		/// The histogram is drawn once the window has its final size.
		/// </summary>
		private void QuickViewForm_Load(object sender, System.EventArgs e)
		{
			new Plots().Histogram(ICPictureBoxQuickView, new GeneTable().loadFromFile(strPath), objMainForm.getDataDirectory(), "Count", "ln(R)", 0, 0, 0, 0, 2);
		}

		/// <summary>
		/// The main form is told that this window is closing.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				objMainForm.CloseQuickViewForm(this);
				objMainForm.FocusNow();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.ICPictureBoxQuickView = new System.Windows.Forms.PictureBox();
			this.SuspendLayout();
			// 
			// ICPictureBoxQuickView
			// 
			this.ICPictureBoxQuickView.Location = new System.Drawing.Point(0, 0);
			this.ICPictureBoxQuickView.Name = "ICPictureBoxQuickView";
			this.ICPictureBoxQuickView.Size = new System.Drawing.Size(600, 400);
			this.ICPictureBoxQuickView.TabIndex = 0;
			this.ICPictureBoxQuickView.TabStop = false;
			// 
			// QuickViewForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(600, 400);
			this.Controls.Add(this.ICPictureBoxQuickView);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.Name = "QuickViewForm";
			this.Text = "Quick View";
			this.Load += new System.EventHandler(this.QuickViewForm_Load);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
