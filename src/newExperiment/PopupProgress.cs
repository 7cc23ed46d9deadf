/*
 * A topmost tool window without a control box, centred on screen, shows a percentage the caller
 * passes in, both as label text and on a bar.
 */
namespace microArray.newExperiment
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;

	/// <summary>
	/// A small window that shows how far a long task has come.
	/// </summary>
	public class PopupProgress : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label ICLabelProgress;
		private System.Windows.Forms.ProgressBar ICProgressBar;

		public PopupProgress()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Shows the completed percentage, 0 to 100.
		/// </summary>
		public void SetCompletionStatus(int intPercent)
		{
			// The bar's default range is 0 to 100 and a value outside it throws, so the input is
			// clamped first; 130 shows as 100.
			ICProgressBar.Value = Math.Max(0, Math.Min(100, intPercent));
			ICLabelProgress.Text = "Please wait... " + ICProgressBar.Value + "% completed";
			// Repaints at once, so progress shows even while the caller keeps the UI thread busy.
			this.Refresh();
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.ICLabelProgress = new System.Windows.Forms.Label();
			this.ICProgressBar = new System.Windows.Forms.ProgressBar();
			this.SuspendLayout();
			// 
			// ICLabelProgress
			// 
			this.ICLabelProgress.ForeColor = System.Drawing.Color.Navy;
			this.ICLabelProgress.Location = new System.Drawing.Point(8, 8);
			this.ICLabelProgress.Name = "ICLabelProgress";
			this.ICLabelProgress.Size = new System.Drawing.Size(272, 16);
			this.ICLabelProgress.TabIndex = 0;
			this.ICLabelProgress.Text = "Please wait...";
			// 
			// ICProgressBar
			// 
			this.ICProgressBar.Location = new System.Drawing.Point(8, 32);
			this.ICProgressBar.Name = "ICProgressBar";
			this.ICProgressBar.Size = new System.Drawing.Size(272, 16);
			this.ICProgressBar.TabIndex = 1;
			// 
			// PopupProgress
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.LightSteelBlue;
			this.ClientSize = new System.Drawing.Size(288, 58);
			this.ControlBox = false;
			this.Controls.Add(this.ICLabelProgress);
			this.Controls.Add(this.ICProgressBar);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "PopupProgress";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Progress";
			this.TopMost = true;
			this.ResumeLayout(false);
		}
		#endregion
	}
}
