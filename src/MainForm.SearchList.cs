using System;
using System.Windows.Forms;
using microArray.common;

namespace microArray
{
	public partial class MainForm : System.Windows.Forms.Form, IMessageFilter
	{
		private void Search_Click(object sender, System.EventArgs e) { throw new NotImplementedException(); }
		private bool SearchErrorFound() { throw new NotImplementedException(); }
		private bool LoadMapFile() { throw new NotImplementedException(); }
	}
}
