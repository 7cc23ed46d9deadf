namespace microArray.newExperiment
{
	using System;
	using System.Drawing;
	using System.Drawing.Imaging;
	using System.Windows.Forms;
	using microArray.common;
	using microArray.plots;

	public partial class AlgorithmForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Draws the background of chip intChipNo, "before" or "after" background correction, on
		/// ICPictureBGBefore or ICPictureBGAfter and saves it to tmp as a GIF named by chip and
		/// run count, as plotRvsG does for the R-vs-G plot.
		/// </summary>
		private void plotBG3D(int intChipNo, GeneTable objGeneTable, string strWhen)
		{
			bool blnBefore = strWhen.ToLower().Equals("before");
			PictureBox objPictureBox = blnBefore ? ICPictureBGBefore : ICPictureBGAfter;
			objPictureBox.Image = drawBG(objGeneTable, objPictureBox.Width, objPictureBox.Height, 5, 5);
			objPictureBox.Image.Save(objMainForm.getDataDirectory() + "/tmp/" + strExperimentName + (blnBefore ? "-BGTreatBefore" : "-BGTreatAfter") + intChipNo + "-" + intReRunCount + ".gif", ImageFormat.Gif);
			objPictureBox.Refresh();
		}

		/// <summary>
		/// The zoomed twin of plotBG3D, at 5 times the box size with an 80 and 25 pixel inset, as
		/// plotRvsGBig. It only saves to tmp.
		/// </summary>
		private void plotBG3DBig(int intChipNo, GeneTable objGeneTable, string strWhen)
		{
			int k = 5;
			Bitmap bmp = drawBG(objGeneTable, ICPictureBGBefore.Width * k, ICPictureBGBefore.Height * k, 80, 25);
			bmp.Save(objMainForm.getDataDirectory() + "/tmp/" + strExperimentName + (strWhen.ToLower().Equals("before") ? "-BGTreatBeforeBig" : "-BGTreatAfterBig") + intChipNo + "-" + intReRunCount + ".gif", ImageFormat.Gif);
		}

		/// <summary>
		/// Draws each spot as a square at its place on the chip, the blocks laid out in rows of
		/// blocks, coloured red by its B635 and green by its B532, each scaled to the chip's
		/// largest background.
		/// </summary>
		private Bitmap drawBG(GeneTable objGeneTable, int intW, int intH, int intInset, int intMargin)
		{
			Bitmap bmp = new Bitmap(intW, intH, PixelFormat.Format24bppRgb);
			xyplot objXYPlot = new xyplot(Graphics.FromImage(bmp), 0, 0, intW, intH, Color.Black);
			objXYPlot.setPlotInfo(intInset, intInset, intW - intInset - intMargin, intH - intInset - intMargin, 0, 0, Color.Blue, Color.Gray, false);
			int intBlocksAcross = Convert.ToInt32(Math.Ceiling(Math.Sqrt(intNumBlocks)));
			int intMaxX = intBlocksAcross * (intNumRows + 1);
			int intMaxY = ((intNumBlocks - 1) / intBlocksAcross + 1) * (intNumCols + 1);
			objXYPlot.setPlotAxisInfo(intMaxX, intMaxY, "Column", "Row", Color.LightGreen);
			double dblMax635 = 1;
			double dblMax532 = 1;
			for (int intJ = 0; intJ < objGeneTable.intNumRows; intJ++) {
				dblMax635 = Math.Max(dblMax635, objGeneTable.arrGeneColumns[intJ].B635);
				dblMax532 = Math.Max(dblMax532, objGeneTable.arrGeneColumns[intJ].B532);
			}
			int intSize = (intW - intInset - intMargin) / intMaxX + 1;
			for (int intJ = 0; intJ < objGeneTable.intNumRows; intJ++) {
				GeneColumns objSpot = objGeneTable.arrGeneColumns[intJ];
				// LoadPage2 counts the rows in intNumCols and the columns in intNumRows (see
				// Algorithms.BackgroundCorrection); row 1 is drawn at the top.
				int intX = (objSpot.Block - 1) % intBlocksAcross * (intNumRows + 1) + objSpot.Column;
				int intY = intMaxY - ((objSpot.Block - 1) / intBlocksAcross * (intNumCols + 1) + objSpot.Row);
				objXYPlot.plotPoint2(intX, intY, intSize, "", Color.FromArgb(Convert.ToInt32(255 * objSpot.B635 / dblMax635), Convert.ToInt32(255 * objSpot.B532 / dblMax532), 0), 1);
			}
			return bmp;
		}
	}
}
