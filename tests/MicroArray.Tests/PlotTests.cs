using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using microArray;
using microArray.common;
using microArray.plots;
using Xunit;

namespace MicroArray.Tests
{
	public class PlotTests
	{
		/// <summary>
		/// Writes Exp/treated/strFile with the first intRows of g1..g3 at R = G = 100, 1000 and
		/// 10000 and g4 at R = 10000, G = 100, or at the R, G pairs of arrRG; the R vs G plot of
		/// the former spans 100 to 10000 on both axes.
		/// </summary>
		static void WriteFile(string strDataDir, string strFile, int intRows = 4, params double[] arrRG)
		{
			string strDir = Path.Combine(strDataDir, "experiments", "Exp", "treated");
			Directory.CreateDirectory(strDir);
			GeneTable objTable = new GeneTable();
			for (int i = 0; i < intRows; i++)
			{
				objTable.arrGeneColumns[i] = new GeneColumns { intIndex = i, ID = "g" + (i + 1), Block = 1, Column = i + 1, Row = 1, R = arrRG.Length > 0 ? arrRG[2 * i] : Math.Pow(10, Math.Min(i, 2) + 2), G = arrRG.Length > 0 ? arrRG[2 * i + 1] : Math.Pow(10, i % 3 + 2), Flags = "0" };
			}
			objTable.intNumRows = intRows;
			objTable.WriteToFile(Path.Combine(strDir, strFile), "\tNormalization (mean option)");
		}

		/// <summary>
		/// The pixel plotPoint gives x, y on axes of intDecades decades each (intYDecades up,
		/// when given); the plot area starts 80 pixels in and leaves 25 at the far side.
		/// </summary>
		static Point Pixel(PictureBox objBox, double x, double y, int intDecades, int intYDecades = 0)
		{
			return new Point(80 + Convert.ToInt32(x * ((objBox.Width - 105) * 1.0 / intDecades)),
				objBox.Height - 80 - Convert.ToInt32(y * ((objBox.Height - 105) * 1.0 / (intYDecades > 0 ? intYDecades : intDecades))));
		}

		/// <summary>
		/// Whether labelAxisPoints wrote strText as the label of the X tick at x (or the Y tick at
		/// y, blnY) of objBox's plot, within a pixel: drawn as the plot draws it (white, blnBlack:
		/// black, Arial 10, 5 pixels a character left, after the Y title's two half turns), every
		/// pixel around its glyphs is as in the plot.
		/// </summary>
		static bool Label(PictureBox objBox, string strText, Point objTick, bool blnY, bool blnBlack = false)
		{
			using (Bitmap objPlot = new Bitmap(objBox.Image), objText = new Bitmap(objPlot.Width, objPlot.Height))
			using (Graphics g = Graphics.FromImage(objText))
			{
				g.RotateTransform(180);
				g.RotateTransform(180);
				for (int d = -1; d <= 1; d++)
				{
					int x = (blnY ? 60 : objTick.X + d) - 5 * strText.Length, y = blnY ? objTick.Y + d - 5 : objPlot.Height - 75;
					g.Clear(blnBlack ? Color.White : Color.Black);
					g.DrawString(strText, new Font("Arial", 10), blnBlack ? Brushes.Black : Brushes.White, x, y, new StringFormat(StringFormatFlags.NoWrap));
					Rectangle objInk = Rectangle.Empty;
					for (int i = x - 5; i < x + 60; i++)
						for (int j = y - 5; j < y + 20; j++)
							if (objText.GetPixel(i, j) != objText.GetPixel(0, 0))
								objInk = objInk.IsEmpty ? new Rectangle(i, j, 1, 1) : Rectangle.Union(objInk, new Rectangle(i, j, 1, 1));
					objInk.Inflate(1, 1);
					int intDiff = 0;
					for (int i = objInk.Left; i < objInk.Right; i++)
						for (int j = objInk.Top; j < objInk.Bottom; j++)
							if (objText.GetPixel(i, j).B != objPlot.GetPixel(i, j).B)
								intDiff++;
					if (intDiff == 0)
						return true;
				}
				return false;
			}
		}

		/// <summary>
		/// The columns of objBox's plot holding a colClr pixel in the row above the X axis.
		/// </summary>
		static List<int> Columns(PictureBox objBox, Color colClr)
		{
			List<int> lstColumns = new List<int>();
			using (Bitmap objPlot = new Bitmap(objBox.Image))
				for (int x = 0; x < objPlot.Width; x++)
					if (objPlot.GetPixel(x, objPlot.Height - 81).ToArgb() == colClr.ToArgb())
						lstColumns.Add(x);
			return lstColumns;
		}

		/// <summary>
		/// Whether objBox's plot is reddish at objPoint, as the first overlaid file's spots and
		/// bars are over white or the grid.
		/// </summary>
		static bool Red(PictureBox objBox, Point objPoint)
		{
			using (Bitmap objPlot = new Bitmap(objBox.Image))
				return objPlot.GetPixel(objPoint.X, objPoint.Y).R - objPlot.GetPixel(objPoint.X, objPoint.Y).G > 50;
		}

		/// <summary>
		/// Types the Plot tab's ranges, X from strX1 to strX2 and Y from strY1 to strY2, and redraws.
		/// </summary>
		static void Ranges(MainForm objForm, string strX1, string strX2, string strY1, string strY2)
		{
			Harness.Get<TextBox>(objForm, "ICTextboxRvsGRangeX1").Text = strX1;
			Harness.Get<TextBox>(objForm, "ICTextboxRvsGRangeX2").Text = strX2;
			Harness.Get<TextBox>(objForm, "ICTextboxRvsGRangeY1").Text = strY1;
			Harness.Get<TextBox>(objForm, "ICTextboxRvsGRangeY2").Text = strY2;
			Harness.Click(objForm, "ICButtonPlotRepaint_Click");
		}

		static Point Stored(MainForm objForm, int intRow)
		{
			GeneColumns objRow = Harness.Get<GeneTable>(objForm, "objGeneTableRvsGPlot").arrGeneColumns[intRow];
			return new Point(objRow.X, objRow.Y);
		}

		[Fact]
		public void PlotsOfTwoFilesAvsMHistogramPointDetailsAndClear()
		{
			MainForm objForm = Harness.Start(d => { WriteFile(d, "1.dat"); WriteFile(d, "2.dat", 3); });
			Label objHeader = Harness.Get<Label>(objForm, "ICLabelHeaderPlot");
			PictureBox objBox = Harness.Get<PictureBox>(objForm, "ICPictureBoxPlot2");

			Harness.Click(objForm, "ICButtonPlotClear_Click");
			Assert.Equal("No files loaded", objHeader.Text);
			Assert.False(objBox.Visible);

			Harness.Select(objForm, "Exp/treated/1.dat");
			Harness.Click(objForm, "ShowPlot_Click");
			Assert.Equal("Plot", Harness.Get<TabControl>(objForm, "ICTabcontrol").SelectedTab.Text);
			Assert.True(objBox.Visible);
			Assert.NotNull(objBox.Image);
			// g1 (100, 100) at the origin, g2 one decade in, g3 at the far corner, g4 at the top
			Assert.Equal(Pixel(objBox, 0, 0, 2), Stored(objForm, 0));
			Assert.Equal(Pixel(objBox, 1, 1, 2), Stored(objForm, 1));
			Assert.Equal(Pixel(objBox, 2, 2, 2), Stored(objForm, 2));
			Assert.Equal(Pixel(objBox, 0, 2, 2), Stored(objForm, 3));

			Point objG2 = Stored(objForm, 1);
			Harness.Call(objForm, "ICPictureBoxPlot2_MouseDown", objForm, new MouseEventArgs(MouseButtons.Left, 1, objG2.X + 1, objG2.Y - 1, 0));
			DataTable objDetails = Harness.Get<DataSet>(objForm, "dsPlot").Tables["GeneTable"];
			Assert.Single(objDetails.Rows);
			Assert.Equal("g2", objDetails.Rows[0]["ID"]);
			Assert.True(Harness.Get<DataGrid>(objForm, "ICDataGridPlotRatio").Visible);

			Harness.Select(objForm, "Exp/treated/2.dat");
			Harness.Click(objForm, "ShowPlot_Click");
			Assert.Equal(2, Harness.Get<int>(objForm, "intPlotNumFileLoaded"));
			Assert.Equal("R vs G: Exp/treated/1.dat, Exp/treated/2.dat", objHeader.Text);
			// the overlay keeps no positions, so its points cannot be clicked
			Assert.Null(Harness.Get<GeneTable>(objForm, "objGeneTableRvsGPlot"));

			Image objOverlay = objBox.Image;
			Harness.Click(objForm, "ICButtonPlotAvsM_Click");
			Assert.Equal("A vs M: Exp/treated/1.dat, Exp/treated/2.dat", objHeader.Text);
			Assert.Equal("M", Harness.Get<TextBox>(objForm, "ICTextbox_X_label").Text);
			Assert.NotSame(objOverlay, objBox.Image);
			Harness.Click(objForm, "ICButtonPlotHistogram_Click");
			Assert.Equal("Histogram: Exp/treated/1.dat, Exp/treated/2.dat", objHeader.Text);

			// a sixth file is refused
			List<string> lstMessages = Harness.Messages(() => { for (int i = 0; i < 4; i++) Harness.Click(objForm, "ShowPlot_Click"); });
			Assert.Equal(new[] { "At most 5 files can be plotted together." }, lstMessages);
			Assert.Equal(5, Harness.Get<int>(objForm, "intPlotNumFileLoaded"));

			Harness.Call(objForm, "HandleKeys", Keys.Escape);
			Assert.Equal("No files loaded", objHeader.Text);
			Assert.Equal(0, Harness.Get<int>(objForm, "intPlotNumFileLoaded"));
			Assert.False(objBox.Visible);
			Assert.False(Harness.Get<Button>(objForm, "ICButtonPlotClear").Enabled);
			objForm.Close();
		}

		[Fact]
		public void AxisScalingRoundsDownToDecadesOrToIntegers()
		{
			MainForm objForm = Harness.Start();
			Assert.Equal(0, Harness.Call(objForm, "GetNearest10", "0.5"));
			Assert.Equal(100, Harness.Call(objForm, "GetNearest10", "523.7"));
			Assert.Equal(1000000, Harness.Call(objForm, "GetNearest10", "25000000"));
			Assert.Equal(-1, Harness.Call(objForm, "GetNearest10", ""));
			Assert.Equal(2, Harness.Call(objForm, "GetNearestInt", "2.5"));
			Assert.Equal(4, Harness.Call(objForm, "GetNearestInt", "3.5"));
			Assert.Equal(-1, Harness.Call(objForm, "GetNearestInt", "abc"));
			objForm.Close();
		}

		[Fact]
		public void PlotPointMapsValuesOntoThePlotArea()
		{
			using (Bitmap objBitmap = new Bitmap(200, 200))
			{
				xyplot objPlot = new xyplot(Graphics.FromImage(objBitmap), 0, 0, 200, 200, Color.Black);
				objPlot.setPlotInfo(80, 80, 100, 100, 4, 2, Color.Blue, Color.Gray, true);
				objPlot.setPlotAxisInfo(4, 2, "x", "y", Color.White);
				// 100 pixels over 4 units across, over 2 units up from the bottom edge at 120
				Assert.Equal("80,120", objPlot.plotPoint(0, 0, 2, "", Color.Red));
				Assert.Equal("130,70", objPlot.plotPoint(2, 1, 2, "", Color.Red));
				Assert.Equal("180,20", objPlot.plotPoint2(4, 2, 2, "", Color.Red, 3));
			}
		}

		[Fact]
		public void RangesSetTheAxesAndEmptyOrBadRangesFallBackToTheData()
		{
			MainForm objForm = Harness.Start(d => WriteFile(d, "1.dat"));
			PictureBox objBox = Harness.Get<PictureBox>(objForm, "ICPictureBoxPlot2");
			Harness.Select(objForm, "Exp/treated/1.dat");
			Harness.Click(objForm, "ShowPlot_Click");

			// X from 10 to 10000 and Y from 1 to 10000: three and four decades shown, g2's G and R
			// of 1000 two and three decades in
			Harness.Get<TextBox>(objForm, "ICTextboxRvsGRangeX1").Text = "10";
			Harness.Get<TextBox>(objForm, "ICTextboxRvsGRangeX2").Text = "10000";
			Harness.Get<TextBox>(objForm, "ICTextboxRvsGRangeY1").Text = "1";
			Harness.Get<TextBox>(objForm, "ICTextboxRvsGRangeY2").Text = "10000";
			// typed labels outlive a redraw (Show Slope) before their Go
			Harness.Get<TextBox>(objForm, "ICTextbox_Y_label").Text = "Red";
			Harness.Get<CheckBox>(objForm, "ICCheckBoxPlotSlope").Checked = true;
			Harness.Click(objForm, "ICButtonRepaintLabel_Click");
			Assert.Equal(Pixel(objBox, 2, 3, 3, 4), Stored(objForm, 1));
			Assert.Equal("Red", Harness.Get<TextBox>(objForm, "ICTextbox_Y_label").Text);

			Harness.Get<TextBox>(objForm, "ICTextboxRvsGRangeX1").Text = "";
			Harness.Get<TextBox>(objForm, "ICTextboxRvsGRangeY2").Text = "many";
			Harness.Call(objForm, "HandleKeys", Keys.F5);
			Assert.Equal(Pixel(objBox, 1, 1, 2), Stored(objForm, 1));
			objForm.Close();
		}

		[Fact]
		public void SpotsAndBarsStandAtTheirValuesOnTheLabelledAxes()
		{
			// g1 at R = G = 1000, g2 at 43, 15, g3 at 60484, 20000: both axes from 10 to 100,000
			MainForm objForm = Harness.Start(d => { WriteFile(d, "1.dat", 3, 1000, 1000, 43, 15, 60484, 20000); WriteFile(d, "2.dat", 4, 500, 500, 200, 300, 5000, 8000, 5000, 8000); });
			PictureBox objBox = Harness.Get<PictureBox>(objForm, "ICPictureBoxPlot2");
			Harness.Select(objForm, "Exp/treated/1.dat");
			Harness.Click(objForm, "ShowPlot_Click");
			Assert.Equal(Pixel(objBox, 2, 2, 4), Stored(objForm, 0));
			Assert.Equal(Pixel(objBox, Math.Log10(1.5), Math.Log10(4.3), 4), Stored(objForm, 1));
			Assert.Equal(Pixel(objBox, Math.Log10(2000), Math.Log10(6048.4), 4), Stored(objForm, 2));
			Assert.True(Label(objBox, "1,000", Stored(objForm, 0), false) && Label(objBox, "1,000", Stored(objForm, 0), true));

			// typed 100 to 100,000: g1 one decade in at the 1,000 ticks, g2 below the range left out
			Ranges(objForm, "100", "100000", "100", "100000");
			Assert.Equal(Pixel(objBox, 1, 1, 3), Stored(objForm, 0));
			Assert.Equal(Point.Empty, Stored(objForm, 1));
			Assert.True(Label(objBox, "1,000", Stored(objForm, 0), false) && Label(objBox, "1,000", Stored(objForm, 0), true));

			// A vs M: M from -11 to 11, A from -1 to 1; g3's M of 10.46 inside the frame
			Harness.Click(objForm, "ICButtonPlotAvsM_Click");
			Point objG3 = Pixel(objBox, Math.Log(Math.Sqrt(60484.0 * 20000)) + 11, Math.Log(Math.Sqrt(60484.0 / 20000)) + 1, 22, 2);
			using (Bitmap objPlot = new Bitmap(objBox.Image))
				Assert.Equal(Color.Red.ToArgb(), objPlot.GetPixel(objG3.X, objG3.Y).ToArgb());

			// ln(R) from 3.76 to 11.01 on an axis from 3 to 12, in the Plot tab and in Quick View:
			// the first bar over ln 43, the last over ln 60484 (the top bin's lower edge)
			Harness.Click(objForm, "ICButtonPlotHistogram_Click");
			Harness.Click(objForm, "Quick_View");
			PictureBox objQuick = Harness.Get<PictureBox>(Harness.Get<QuickViewForm[]>(objForm, "arrQuickViewForm")[0], "ICPictureBoxQuickView");
			double dblBin = (Math.Log(60484) - Math.Log(43)) / 200;
			foreach (PictureBox objHisto in new[] { objBox, objQuick })
			{
				List<int> lstBars = Columns(objHisto, Color.Violet);
				Assert.True(Label(objHisto, "3.0", new Point(80, 0), false));
				Assert.Equal(Pixel(objHisto, Math.Log(43) - 3, 0, 9).X, lstBars[0]);
				Assert.InRange(lstBars[lstBars.Count - 1] - 1, Pixel(objHisto, Math.Log(60484) - 3 - dblBin, 0, 9).X, Pixel(objHisto, Math.Log(60484) - 3, 0, 9).X);
			}
			// typed ln(R) from 4 to 11: only g1's bar, over ln 1000
			Ranges(objForm, "4", "11", "0", "1");
			List<int> lstBar = Columns(objBox, Color.Violet);
			Assert.Equal(2, lstBar.Count);
			Assert.InRange(lstBar[0], Pixel(objBox, Math.Log(1000) - 4 - dblBin, 0, 7).X, Pixel(objBox, Math.Log(1000) - 4, 0, 7).X);

			// 2.dat overlaid (R 200 to 5000, G 300 to 8000): the axes as before, 1.dat's g1 a red
			// spot at the 1,000 ticks; ln(R) from 0 to 12, counts up to 2.dat's 2 at 5000, and
			// 1.dat's last bar (a count of 1) over ln 60484
			Harness.Select(objForm, "Exp/treated/2.dat");
			Harness.Click(objForm, "ShowPlot_Click");
			Harness.Click(objForm, "ICButtonPlotRvsG_Click");
			Point objG1 = Pixel(objBox, 2, 2, 4);
			Assert.True(Red(objBox, objG1));
			Assert.True(Label(objBox, "1,000", objG1, false, true) && Label(objBox, "1,000", objG1, true, true));
			Harness.Click(objForm, "ICButtonPlotHistogram_Click");
			lstBar = Columns(objBox, Color.FromArgb(255, 155, 155));
			Point objTop = new Point(lstBar[lstBar.Count - 1], Pixel(objBox, 0, 1, 12, 2).Y);
			Assert.InRange(objTop.X - 1, Pixel(objBox, Math.Log(60484) - dblBin, 0, 12).X, Pixel(objBox, Math.Log(60484), 0, 12).X);
			Assert.True(Red(objBox, objTop) && !Red(objBox, new Point(objTop.X, objTop.Y - 1)));
			objForm.Close();
		}
	}
}
