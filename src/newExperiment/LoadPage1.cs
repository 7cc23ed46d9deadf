namespace microArray.newExperiment
{
	using System;
	using System.Windows.Forms;

	public class LoadPage1 : System.Windows.Forms.Form
	{
		public LoadPage1(MainForm objMainForm_in, string strImportFile, string strExperimentName, string strFileFormat, string strGeneType, string strMapFile, NewLabForm objNewLabForm)
		{
		}
	}
}
