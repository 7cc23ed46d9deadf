namespace microArray.common
{
	using System;
	using System.Windows.Forms;

	public class QuickViewForm : System.Windows.Forms.Form
	{
		public QuickViewForm(MainForm objMainForm, string strPath)
		{
		}
	}
}
