namespace microArray.newExperiment
{
	using System;
	using microArray.common;

	public partial class AlgorithmForm : System.Windows.Forms.Form
	{
		private void plotBG3D(int intChipNo, GeneTable objGeneTable, string strWhen) { throw new NotImplementedException(); }
		private void plotBG3DBig(int intChipNo, GeneTable objGeneTable, string strWhen) { throw new NotImplementedException(); }
	}
}
