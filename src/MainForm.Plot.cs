using System;
using System.Windows.Forms;
using microArray.common;

namespace microArray
{
	public partial class MainForm : System.Windows.Forms.Form, IMessageFilter
	{
		public void ExecuteShowPlot() { throw new NotImplementedException(); }
		private void ExecuteClearPlot() { throw new NotImplementedException(); }
		private void ICButtonPlotClear_Click(object sender, System.EventArgs e) { }
		private void ICButtonPlotRepaint_Click(object sender, System.EventArgs e) { }
		private void ICButtonPlotAvsM_Click(object sender, System.EventArgs e) { }
		private void ICButtonPlotHistogram_Click(object sender, System.EventArgs e) { }
		private void ICButtonPlotRvsG_Click(object sender, System.EventArgs e) { }
		private void ICLabelPlotXYInfo_Click(object sender, System.EventArgs e) { }
		private void ICLabelPlotXYInfo_MouseEnter(object sender, System.EventArgs e) { }
		private void ICPictureBoxPlot2_Resize(object sender, System.EventArgs e) { }
		private void ICPictureBoxPlot2_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e) { }
		private void ICPictureBoxPlot2_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e) { }
		private void ICButtonRepaintLabel_Click(object sender, System.EventArgs e) { }
		private void ICCheckBoxPlotSlope_CheckedChanged(object sender, System.EventArgs e) { }
	}
}
