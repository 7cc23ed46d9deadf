using System;
using System.Drawing;
using System.Windows.Forms;

namespace microArray.plots
{
	public partial class RTree : System.Windows.Forms.Form
	{
		public RTree(MainForm objMainForm_in, microArray.replicate.ReplicateTables objTables, string strNumPoints, string strPercent, string strStopAt, PictureBox objPictureBox) { throw new NotImplementedException(); }
		private void CalculateData() { throw new NotImplementedException(); }
		private void DrawTree(Font objFont, CNode objRoot, int intWidth, int intHeight, int intStartX, int intStartY) { throw new NotImplementedException(); }
	}
}
