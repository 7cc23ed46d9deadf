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
		/// 10000 and g4 at R = 10000, G = 100; the R vs G plot spans 100 to 10000 on both axes.
		/// </summary>
		static void WriteFile(string strDataDir, string strFile, int intRows = 4)
		{
			string strDir = Path.Combine(strDataDir, "experiments", "Exp", "treated");
			Directory.CreateDirectory(strDir);
			GeneTable objTable = new GeneTable();
			for (int i = 0; i < intRows; i++)
			{
				objTable.arrGeneColumns[i] = new GeneColumns { intIndex = i, ID = "g" + (i + 1), Block = 1, Column = i + 1, Row = 1, R = Math.Pow(10, Math.Min(i, 2) + 2), G = Math.Pow(10, i % 3 + 2), Flags = "0" };
			}
			objTable.intNumRows = intRows;
			objTable.WriteToFile(Path.Combine(strDir, strFile), "\tNormalization (mean option)");
		}

		/// <summary>
		/// The pixel plotPoint gives x, y on axes of intDecades decades each; the plot area
		/// starts 80 pixels in and leaves 25 at the far side.
		/// </summary>
		static Point Pixel(PictureBox objBox, double x, double y, int intDecades)
		{
			return new Point(80 + Convert.ToInt32(x * ((objBox.Width - 105) * 1.0 / intDecades)),
				objBox.Height - 80 - Convert.ToInt32(y * ((objBox.Height - 105) * 1.0 / intDecades)));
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

			// X from 10 to 10000 and Y from 1 to 10000: three and four decades shown, G and R
			// counted from 10 and 1
			Harness.Get<TextBox>(objForm, "ICTextboxRvsGRangeX1").Text = "10";
			Harness.Get<TextBox>(objForm, "ICTextboxRvsGRangeX2").Text = "10000";
			Harness.Get<TextBox>(objForm, "ICTextboxRvsGRangeY1").Text = "1";
			Harness.Get<TextBox>(objForm, "ICTextboxRvsGRangeY2").Text = "10000";
			Harness.Get<TextBox>(objForm, "ICTextbox_Y_label").Text = "Red";
			Harness.Click(objForm, "ICButtonRepaintLabel_Click");
			Assert.Equal(new Point(80 + Convert.ToInt32(1 * ((objBox.Width - 105) / 2.0)), objBox.Height - 80 - Convert.ToInt32(2 * ((objBox.Height - 105) / 3.0))), Stored(objForm, 1));
			Assert.Equal("Red", Harness.Get<TextBox>(objForm, "ICTextbox_Y_label").Text);

			Harness.Get<TextBox>(objForm, "ICTextboxRvsGRangeX1").Text = "";
			Harness.Get<TextBox>(objForm, "ICTextboxRvsGRangeY2").Text = "many";
			Harness.Call(objForm, "HandleKeys", Keys.F5);
			Assert.Equal(Pixel(objBox, 1, 1, 2), Stored(objForm, 1));
			objForm.Close();
		}
	}
}
