using System;
using System.Windows.Forms;
using microArray.common;

namespace microArray
{
	public partial class MainForm : System.Windows.Forms.Form, IMessageFilter
	{
		private void Venn_View(object sender, System.EventArgs e) { throw new NotImplementedException(); }
		private void ICButtonVennClipboard_Click(object sender, System.EventArgs e) { }
		private void ICGroupBoxVenn2_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e) { }
		private void ICPictureBoxVenn1_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e) { }
		private void ICPictureBoxVenn2_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e) { }
		private void ICPictureBoxVenn3_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e) { }
		private void ICPictureBoxVenn4_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e) { }
	}
}
