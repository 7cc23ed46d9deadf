using System;
using System.Windows.Forms;
using microArray.common;

namespace microArray
{
	public partial class MainForm : System.Windows.Forms.Form, IMessageFilter
	{
		/// <summary>
		/// Adds the data file selected in the tree to the plot (five files at most), or only
		/// redraws when blnRePlot is set, then draws strPlotType of the loaded files: one file
		/// with RvsG, AvsM or Histogram, several overlaid with RvsG2, AvsM2 or Histogram2.
		/// </summary>
		public void ExecuteShowPlot()
		{
			if (!blnRePlot)
			{
				ICTabcontrol.SelectedTab = ICTabPlot;
				if (intPlotNumFileLoaded == arrPlotFile.Length)
				{
					MessageBox.Show("At most " + arrPlotFile.Length + " files can be plotted together.");
					return;
				}
				string strFilename = getSelectedFileNameFullPath();
				GeneTable objGeneTable = new GeneTable().loadFromFile(strFilename);
				if (objGeneTable.strErrorMessage.Length > 0)
				{
					MessageBox.Show(objGeneTable.strErrorMessage);
					return;
				}
				arrPlotFile[intPlotNumFileLoaded] = strFilename;
				objGeneTablePlot[intPlotNumFileLoaded] = objGeneTable;
				intPlotNumFileLoaded++;
			}
			blnRePlot = false;

			if (blnPlotsFirstTime)
			{
				// the plot takes the whole right panel and follows its size
				ICPictureBoxPlot2.Dock = DockStyle.Fill;
				blnPlotsFirstTime = false;
			}
			ICGroupBoxPlot.Visible = false;
			ICGroupboxRvsG.Visible = true;
			ICPictureBoxPlot2.Visible = true;
			ICPictureBoxPlot2.Enabled = true;
			ICButtonPlotClear.Enabled = ICButtonPlotRepaint.Enabled = ICButtonPlotAvsM.Enabled = ICButtonPlotHistogram.Enabled = ICButtonPlotRvsG.Enabled = true;

			// a new plot type (first file, type button, Clear) starts with its own labels; a
			// redraw keeps what the label boxes hold
			if (!blnPlotLabelChanged)
			{
				ICTextbox_Y_label.Text = strPlotType.Equals("R vs G") ? "Control" : (strPlotType.Equals("A vs M") ? "A" : "Count");
				ICTextbox_X_label.Text = strPlotType.Equals("R vs G") ? "Treatment" : (strPlotType.Equals("A vs M") ? "M" : "ln(R)");
				blnPlotLabelChanged = true;
			}

			// R vs G ranges are decades of intensity, the others plain values; -1 (empty or not a
			// number) lets the plot take its range from the data
			bool blnLog = strPlotType.Equals("R vs G");
			int intY1 = blnLog ? GetNearest10(ICTextboxRvsGRangeY1.Text) : GetNearestInt(ICTextboxRvsGRangeY1.Text);
			int intY2 = blnLog ? GetNearest10(ICTextboxRvsGRangeY2.Text) : GetNearestInt(ICTextboxRvsGRangeY2.Text);
			int intX1 = blnLog ? GetNearest10(ICTextboxRvsGRangeX1.Text) : GetNearestInt(ICTextboxRvsGRangeX1.Text);
			int intX2 = blnLog ? GetNearest10(ICTextboxRvsGRangeX2.Text) : GetNearestInt(ICTextboxRvsGRangeX2.Text);
			int intSize = Convert.ToInt32(ICComboBoxPlotSize.Text);

			this.Cursor = Cursors.WaitCursor;
			Plots objPlots = new Plots();
			if (strPlotType.Equals("A vs M"))
			{
				if (intPlotNumFileLoaded == 1)
					objPlots.AvsM(ICPictureBoxPlot2, objGeneTablePlot[0], getDataDirectory(), ICTextbox_Y_label.Text, ICTextbox_X_label.Text, intY1, intY2, intX1, intX2, intSize);
				else
					objPlots.AvsM2(ICPictureBoxPlot2, objGeneTablePlot, intPlotNumFileLoaded, getDataDirectory(), ICTextbox_Y_label.Text, ICTextbox_X_label.Text, intY1, intY2, intX1, intX2, intSize);
			}
			else if (strPlotType.Equals("Histogram"))
			{
				if (intPlotNumFileLoaded == 1)
					objPlots.Histogram(ICPictureBoxPlot2, objGeneTablePlot[0], getDataDirectory(), ICTextbox_Y_label.Text, ICTextbox_X_label.Text, intY1, intY2, intX1, intX2, intSize);
				else
					objPlots.Histogram2(ICPictureBoxPlot2, objGeneTablePlot, intPlotNumFileLoaded, getDataDirectory(), ICTextbox_Y_label.Text, ICTextbox_X_label.Text, intY1, intY2, intX1, intX2, intSize);
			}
			else if (intPlotNumFileLoaded == 1)
			{
				objPlots.RvsG(ICPictureBoxPlot2, objGeneTablePlot[0], getDataDirectory(), ICTextbox_Y_label.Text, ICTextbox_X_label.Text, intY1, intY2, intX1, intX2, intSize, ICCheckBoxPlotSlope.Checked);
			}
			else
			{
				objPlots.RvsG2(ICPictureBoxPlot2, objGeneTablePlot, intPlotNumFileLoaded, getDataDirectory(), ICTextbox_Y_label.Text, ICTextbox_X_label.Text, intY1, intY2, intX1, intX2, intSize, ICCheckBoxPlotSlope.Checked);
			}
			// only the single-file R vs G plot keeps the points' positions, so only its points
			// can be clicked
			objGeneTableRvsGPlot = objPlots.GetRvsGData();

			ICLabelHeaderPlot.Text = strPlotType + ": " + String.Join(", ", arrPlotFile, 0, intPlotNumFileLoaded).Replace(getDataDirectory() + "/experiments/", "");
			strStatusBarPlot = intPlotNumFileLoaded + " file(s) plotted";
			ICStatusBar.Text = strStatusBarPlot;
			this.Cursor = Cursors.Default;
			ICGroupBoxResearch.Focus();
		}

		/// <summary>
		/// Empties the Plot tab: no files, no plot, the instructions shown again.
		/// </summary>
		private void ExecuteClearPlot()
		{
			ICGroupBoxResearch.Focus();
			Array.Clear(arrPlotFile, 0, arrPlotFile.Length);
			Array.Clear(objGeneTablePlot, 0, objGeneTablePlot.Length);
			intPlotNumFileLoaded = 0;
			strPlotType = "R vs G";
			blnPlotLabelChanged = false;
			objGeneTableRvsGPlot = null;
			dsPlot = null;
			ICDataGridPlotRatio.SetDataBinding(null, "");
			ICDataGridPlotRatio.Visible = false;
			ICLabelPlotXYInfo.Visible = false;
			ICPictureBoxPlot2.Image = null;
			ICPictureBoxPlot2.Visible = false;
			ICPictureBoxPlot2.Enabled = false;
			ICGroupboxRvsG.Visible = false;
			ICGroupBoxPlot.Visible = true;
			ICTextboxRvsGRangeX1.Text = ICTextboxRvsGRangeX2.Text = ICTextboxRvsGRangeY1.Text = ICTextboxRvsGRangeY2.Text = "";
			ICButtonPlotClear.Enabled = ICButtonPlotRepaint.Enabled = ICButtonPlotAvsM.Enabled = ICButtonPlotHistogram.Enabled = ICButtonPlotRvsG.Enabled = false;
			ICLabelHeaderPlot.Text = "No files loaded";
			strStatusBarPlot = "";
		}

		/// <summary>
		/// Redraws the loaded files as strType; the ranges and labels of the previous type do not
		/// apply to it.
		/// </summary>
		private void ShowPlotType(string strType)
		{
			strPlotType = strType;
			blnPlotLabelChanged = false;
			ICTextboxRvsGRangeX1.Text = ICTextboxRvsGRangeX2.Text = ICTextboxRvsGRangeY1.Text = ICTextboxRvsGRangeY2.Text = "";
			ICButtonPlotRepaint_Click(this, EventArgs.Empty);
		}

		/// <summary>
		/// Marks (blnSaveThis) the genes that the R vs G plot drew within the point size of x,y
		/// and returns how many; the other plots keep no positions and give 0.
		/// </summary>
		private int SelectPlotGenes(int x, int y)
		{
			if (objGeneTableRvsGPlot == null)
			{
				return 0;
			}
			int intSize = Convert.ToInt32(ICComboBoxPlotSize.Text);
			int intFound = 0;
			for (int i = 0; i < objGeneTableRvsGPlot.intNumRows; i++)
			{
				GeneColumns objRow = objGeneTableRvsGPlot.arrGeneColumns[i];
				// rows that were not drawn keep 0,0
				objRow.blnSaveThis = objRow.X > 0 && Math.Abs(objRow.X - x) <= intSize && Math.Abs(objRow.Y - y) <= intSize;
				if (objRow.blnSaveThis)
				{
					intFound++;
				}
			}
			return intFound;
		}

		private void ICButtonPlotClear_Click(object sender, System.EventArgs e)
		{
			ExecuteClearPlot();
		}

		private void ICButtonPlotRepaint_Click(object sender, System.EventArgs e)
		{
			blnRePlot = true;
			ExecuteShowPlot();
		}

		private void ICButtonPlotAvsM_Click(object sender, System.EventArgs e)
		{
			ShowPlotType("A vs M");
		}

		private void ICButtonPlotHistogram_Click(object sender, System.EventArgs e)
		{
			ShowPlotType("Histogram");
		}

		private void ICButtonPlotRvsG_Click(object sender, System.EventArgs e)
		{
			ShowPlotType("R vs G");
		}

		private void ICLabelPlotXYInfo_Click(object sender, System.EventArgs e)
		{
			ICLabelPlotXYInfo.Visible = false;
		}

		private void ICLabelPlotXYInfo_MouseEnter(object sender, System.EventArgs e)
		{
			// the pointer has left the plot's points
			ICLabelPlotXYInfo.Visible = false;
		}

		private void ICPictureBoxPlot2_Resize(object sender, System.EventArgs e)
		{
			// redraw to the new size once a plot is shown
			if (ICButtonPlotRepaint.Enabled)
			{
				ICButtonPlotRepaint_Click(sender, e);
			}
		}

		private void ICPictureBoxPlot2_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			int intFound = SelectPlotGenes(e.X, e.Y);
			ICLabelPlotXYInfo.Text = intFound + " gene(s)";
			ICLabelPlotXYInfo.Visible = intFound > 0;
		}

		/// <summary>
		/// Shows the genes of the R vs G point clicked in the grid below the plot parameters.
		/// </summary>
		private void ICPictureBoxPlot2_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			intRvsG_X = e.X;
			intRvsG_Y = e.Y;
			int intFound = SelectPlotGenes(intRvsG_X, intRvsG_Y);
			if (intFound == 0)
			{
				return;
			}
			dsPlot = objGeneTableRvsGPlot.getDS();
			ICDataGridPlotRatio.SetDataBinding(dsPlot, "GeneTable");
			ICDataGridPlotRatio.Visible = true;
			strStatusBarPlot = intFound + " gene(s) at the point clicked, first " + dsPlot.Tables["GeneTable"].Rows[0]["ID"];
			ICStatusBar.Text = strStatusBarPlot;
		}

		private void ICButtonRepaintLabel_Click(object sender, System.EventArgs e)
		{
			ICButtonPlotRepaint_Click(sender, e);
		}

		private void ICCheckBoxPlotSlope_CheckedChanged(object sender, System.EventArgs e)
		{
			if (ICButtonPlotRepaint.Enabled)
			{
				ICButtonPlotRepaint_Click(sender, e);
			}
		}
	}
}
