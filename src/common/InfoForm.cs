/*
 * Shows a given text in a resizable, scrollable box; its one Close button is both the accept and
 * the cancel button.
 */
namespace microArray.common
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;

	/// <summary>
	/// Shows a text, such as the header information of a data file, with a Close button.
	/// </summary>
	public class InfoForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.TextBox ICTextBoxInfo;
		private System.Windows.Forms.Button ICButtonClose;

		/// <summary>
		/// strText is shown as given; blnEditable lets the user change the shown text.
		/// </summary>
		public InfoForm(string strText, bool blnEditable)
		{
			InitializeComponent();
			// A multiline TextBox breaks lines only at "\r\n", so a bare "\n" would not start a
			// new line.
			ICTextBoxInfo.Text = strText.Replace("\n", "\r\n");
			ICTextBoxInfo.ReadOnly = !blnEditable;
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.ICTextBoxInfo = new System.Windows.Forms.TextBox();
			this.ICButtonClose = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// ICTextBoxInfo
			// 
			this.ICTextBoxInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.ICTextBoxInfo.BackColor = System.Drawing.Color.White;
			this.ICTextBoxInfo.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.ICTextBoxInfo.Location = new System.Drawing.Point(8, 8);
			this.ICTextBoxInfo.Multiline = true;
			this.ICTextBoxInfo.Name = "ICTextBoxInfo";
			this.ICTextBoxInfo.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.ICTextBoxInfo.Size = new System.Drawing.Size(456, 256);
			this.ICTextBoxInfo.TabIndex = 0;
			this.ICTextBoxInfo.WordWrap = false;
			// 
			// ICButtonClose
			// 
			this.ICButtonClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.ICButtonClose.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.ICButtonClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.ICButtonClose.ForeColor = System.Drawing.Color.Navy;
			this.ICButtonClose.Location = new System.Drawing.Point(384, 272);
			this.ICButtonClose.Name = "ICButtonClose";
			this.ICButtonClose.Size = new System.Drawing.Size(80, 20);
			this.ICButtonClose.TabIndex = 1;
			this.ICButtonClose.Text = "Close";
			// 
			// InfoForm
			// 
			this.AcceptButton = this.ICButtonClose;
			this.CancelButton = this.ICButtonClose;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.LightSteelBlue;
			this.ClientSize = new System.Drawing.Size(472, 301);
			this.Controls.Add(this.ICTextBoxInfo);
			this.Controls.Add(this.ICButtonClose);
			this.Name = "InfoForm";
			this.Text = "File Information";
			this.ResumeLayout(false);
		}
		#endregion
	}
}
