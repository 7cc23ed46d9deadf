namespace microArray.common
{
	using System;
	using System.Windows.Forms;

	public class SaveFileForm : System.Windows.Forms.Form
	{
		public SaveFileForm(string strModule, MainForm objMainForm, GeneTable objGeneTable, bool blnA, string strMessage)
		{
		}

		public SaveFileForm(string strModule, MainForm objMainForm, GeneTable objGeneTable, bool blnA, bool blnB, string strMessage)
		{
		}
	}
}
