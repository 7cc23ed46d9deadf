/*
 * Drives the real MainForm through Harness: each test builds an experiment "Exp" in a fresh data
 * folder, selects tree nodes, sets private controls by reflection and invokes their click
 * handlers, then checks what reached disk or MainForm's private child-window arrays. Node
 * selection must come before the handler that acts on it. Any click that may raise a message box
 * or modal window runs inside Harness.Messages, which closes or answers it so the call returns
 * instead of blocking. The last tests check the Quick View histogram bars, a histogram's bin count
 * and the Help text for the tab shown.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using microArray;
using microArray.common;
using Xunit;

namespace MicroArray.Tests
{
	/// <summary>
	/// The child windows MainForm opens: Save File (gene-lists), Quick View and Help.
	/// </summary>
	public class ChildFormTests
	{
		/// <summary>
		/// Each array becomes treated/1.dat, 2.dat, … with map file "(none)". The empty gene-list
		/// folder is created before MainForm starts.
		/// </summary>
		static MainForm StartWithExperiment(params double[][] arrFiles)
		{
			return Harness.Start(d =>
			{
				for (int i = 0; i < arrFiles.Length; i++)
					Harness.WriteDataFile(d, "Exp", "treated", (i + 1) + ".dat", "(none)", arrFiles[i]);
				Directory.CreateDirectory(Path.Combine(d, "experiments", "Exp", "gene-list"));
			});
		}

		/// <summary>
		/// Types the name into the open Save File window and presses its Save button.
		/// </summary>
		static System.Collections.Generic.List<string> SaveAs(MainForm objForm, string strName)
		{
			// Slot 0 is taken as the Save window that the preceding Save click opened. It is
			// reused when a first attempt leaves the window open.
			SaveFileForm objSave = Harness.Get<SaveFileForm[]>(objForm, "arrSaveFileForm")[0];
			Harness.Get<TextBox>(objSave, "ICTextBoxFileName").Text = strName;
			// The click runs inside Messages, so a prompt such as the missing-name warning is
			// closed and its text returned rather than blocking the test.
			return Harness.Messages(() => Harness.Click(objSave, "ICButtonSave_Click"));
		}

		[Fact]
		public void ViewDetailSavesTheSimilarGenesAlone()
		{
			double[] arrRatios = new double[200];
			string[][] arrMap = new string[200][];
			for (int i = 0; i < arrRatios.Length; i++)
			{
				// Row i gets ratio 1 + i/100, so g1..g200 span 1.00 to 2.99 in steps of 0.01.
				arrRatios[i] = 1 + i / 100.0;
				arrMap[i] = new[] { "g" + (i + 1), "n", "d" };
			}
			MainForm objForm = Harness.Start(d =>
			{
				// The map gives every row ID g1..g200 with name "n" and description "d"; both data
				// files point at it.
				Harness.WriteMapFile(d, "m.map", arrMap);
				Harness.WriteDataFile(d, "Exp", "treated", "1.dat", "m.map", arrRatios);
				Harness.WriteDataFile(d, "Exp", "treated", "2.dat", "m.map", arrRatios);
				Directory.CreateDirectory(Path.Combine(d, "experiments", "Exp", "gene-list"));
			});
			Harness.Select(objForm, "Exp/treated/1.dat");
			Harness.Click(objForm, "SFilter_Click");
			Harness.Get<ComboBox>(objForm, "ICComboSFilterOptions").SelectedItem = "Ratio";
			Harness.Get<TextBox>(objForm, "ICTxtSFilterMin").Text = "1.5";
			Harness.Messages(() => Harness.Click(objForm, "ICButtonSFilterGo_Click"));
			// Row 0 of the filter result grid is selected before View Detail, which must open
			// without any message box.
			Harness.Get<DataGrid>(objForm, "ICDataGridSFilter").Select(0);
			Assert.Empty(Harness.Messages(() => Harness.Click(objForm, "ICButtonSFilterViewDetail_Click")));
			Form objDetail = Harness.Get<Form[]>(objForm, "arrViewDetailForm")[0];
			// The handle callback receives the Save window that the detail form opens, names the
			// list "similar" and saves it.
			Harness.Messages(() => Harness.Click(objDetail, "ICBtnSaveSimilarGene_Click"), f =>
			{
				Harness.Get<TextBox>(f, "ICTextBoxFileName").Text = "similar";
				Harness.Click(f, "ICButtonSave_Click");
			});
			// 5% of 200 rows on each side of the gene
			GeneTable objList = new GeneTable().loadFromFile(Path.Combine(Harness.DataDir, "experiments", "Exp", "gene-list", "similar"));
			// Null rows are dropped and the remaining IDs are compared in order: exactly the 20
			// genes g41 through g60.
			Assert.Equal(Enumerable.Range(41, 20).Select(i => "g" + i), Array.ConvertAll(objList.arrGeneColumns, r => r == null ? null : r.ID).Where(s => s != null).ToArray());
			objDetail.Close();
			objForm.Close();
		}

		[Fact]
		public void SingleFilterResultIsSavedAsGeneListOfTheExperiment()
		{
			// One file with ratios 0.5, 1, 2 and 4 gives genes g1..g4. Percent Cutoff 50 upward is
			// expected to keep the top two, g3 and g4.
			MainForm objForm = StartWithExperiment(new double[] { 0.5, 1, 2, 4 });
			Harness.Select(objForm, "Exp/treated/1.dat");
			Harness.Click(objForm, "SFilter_Click");
			Harness.Get<ComboBox>(objForm, "ICComboSFilterOptions").SelectedItem = "Percent Cutoff";
			Harness.Get<TextBox>(objForm, "ICTxtSFilterPercent").Text = "50";
			Harness.Get<RadioButton>(objForm, "ICRadioSFilterUp").Checked = true;
			Harness.Messages(() => Harness.Click(objForm, "ICButtonSFilterGo_Click"));
			Harness.Click(objForm, "ICButtonSFilterSave_Click");

			// no name: nothing is written and the window stays
			Assert.Equal(new[] { "Please enter a name for the gene-list" }, SaveAs(objForm, " "));
			Assert.Empty(SaveAs(objForm, "up"));

			string strList = Path.Combine(Harness.DataDir, "experiments", "Exp", "gene-list", "up");
			// "up" is the only file written to the gene-list folder.
			Assert.Equal(new[] { "up" }, Array.ConvertAll(Directory.GetFiles(Path.GetDirectoryName(strList)), Path.GetFileName));
			Assert.Contains("Filter=S-Filter: ", File.ReadAllLines(strList)[0]);
			// The second line has 13 comma-separated fields. The replicate-filter list below has
			// 18, the extra five being the statistics.
			Assert.Equal(13, File.ReadAllLines(strList)[1].Split(',').Length);
			GeneTable objList = new GeneTable().loadFromFile(strList);
			Assert.Equal("g3,g4", objList.arrGeneColumns[0].ID + "," + objList.arrGeneColumns[1].ID);
			Assert.Equal(2, objList.intNumRows);
			// Loaded against the treated file, the list covers the whole chip. g1 is not in the
			// list, so it carries flag -999, while intNumTrueRows stays at the two listed genes.
			GeneTable objOnChip = new GeneTable().loadFromFile(strList, Path.Combine(Harness.DataDir, "experiments", "Exp", "treated", "1.dat"));
			Assert.Equal(2, objOnChip.intNumTrueRows);
			Assert.Equal("-999", objOnChip.arrGeneColumns[0].Flags);

			// the tree shows it; the window is gone from MainForm's list
			Harness.Select(objForm, "Exp/gene-list/up");
			// Once saved, MainForm clears slot 0 and drops its Save window count to zero.
			Assert.Null(Harness.Get<SaveFileForm[]>(objForm, "arrSaveFileForm")[0]);
			Assert.Equal(0, Harness.Get<int>(objForm, "intSaveFileFormCount"));
			objForm.Close();
		}

		[Fact]
		public void ReplicateFilterResultIsSavedWithItsStatistics()
		{
			// Two replicate files. The per-gene means for g3 and g4 are 2.1 and 3.5, the only ones
			// reaching the minimum of 2.
			MainForm objForm = StartWithExperiment(new double[] { 0.5, 1, 2, 4 }, new double[] { 0.6, 1.2, 2.2, 3 });
			Harness.Select(objForm, "Exp/treated");
			Harness.Click(objForm, "Add_to_RFilter_list_Click");
			Harness.Get<ComboBox>(objForm, "ICComboBoxRFilter").SelectedItem = "Mean Ratio";
			Harness.Get<TextBox>(objForm, "ICTextboxRFilterMin").Text = "2";
			Harness.Messages(() => Harness.Click(objForm, "ICButtonRFilterGo_Click"));
			Harness.Click(objForm, "ICButtonRFilterSave_Click");
			SaveAs(objForm, "stable");

			string strList = Path.Combine(Harness.DataDir, "experiments", "Exp", "gene-list", "stable");
			Assert.Equal(18, File.ReadAllLines(strList)[1].Split(',').Length);
			GeneTable objList = new GeneTable().loadGeneFromFile(strList);
			GeneTable objResult = Harness.Get<GeneTable>(objForm, "objGeneTableRFilter");
			Assert.Equal(2, objList.intNumRows);
			Assert.Equal("g3", objList.arrGeneColumns[0].ID);
			// The filter result keeps the whole-chip layout, so g3 sits at index 2 there but at
			// index 0 in the saved list.
			Assert.Equal(objResult.arrGeneColumns[2].Std_dev, objList.arrGeneColumns[0].Std_dev, 6);
			Assert.Equal(objResult.arrGeneColumns[2].SampleUsed, objList.arrGeneColumns[0].SampleUsed);

			// Customize Output offers the statistics columns for this gene-list
			CustomOutputForm objOutput = new CustomOutputForm(objForm, strList, null);
			Harness.Call(objOutput, "CustomOutputForm_Load", objOutput, EventArgs.Empty);
			Assert.True(Harness.Get<CheckBox>(objOutput, "ICMap14").Enabled);
			objOutput.Dispose();
			objForm.Close();
		}

		[Fact]
		public void QuickViewShowsTheHistogramAndIsForgottenWhenClosed()
		{
			// Forty ratios from 0.2 to 4.1 in steps of 0.1.
			double[] arrRatios = new double[40];
			for (int i = 0; i < arrRatios.Length; i++)
				arrRatios[i] = 0.2 + i * 0.1;
			MainForm objForm = StartWithExperiment(arrRatios);
			Harness.Select(objForm, "Exp/treated/1.dat");
			Harness.Click(objForm, "Quick_View");

			QuickViewForm objQuick = Harness.Get<QuickViewForm[]>(objForm, "arrQuickViewForm")[0];
			Assert.True(objQuick.Visible);
			Bitmap objImage = (Bitmap)Harness.Get<PictureBox>(objQuick, "ICPictureBoxQuickView").Image;
			int intBarPixels = 0;
			// Bars are detected by counting blue or violet pixels; more than 100 counts as a drawn
			// histogram.
			for (int x = 0; x < objImage.Width; x++)
				for (int y = 0; y < objImage.Height; y++)
					if (objImage.GetPixel(x, y).ToArgb() == Color.Blue.ToArgb() || objImage.GetPixel(x, y).ToArgb() == Color.Violet.ToArgb())
						intBarPixels++;
			Assert.True(intBarPixels > 100);

			// Closing the window removes it from MainForm's array and resets its count.
			objQuick.Close();
			Assert.Null(Harness.Get<QuickViewForm[]>(objForm, "arrQuickViewForm")[0]);
			Assert.Equal(0, Harness.Get<int>(objForm, "intQuickViewFormCount"));
			objForm.Close();
		}

		[Fact]
		public void HistogramCountsEveryReadingInItsBin()
		{
			// Histogram is handed this random temp folder, with its tmp subfolder created first.
			string strDir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
			Directory.CreateDirectory(Path.Combine(strDir, "tmp"));
			GeneTable objTable = new GeneTable();
			// ln(R) for these four readings is 1, 2, 2 and 2.
			double[] arrR = { Math.E, Math.E * Math.E, Math.E * Math.E, Math.E * Math.E };
			for (int i = 0; i < arrR.Length; i++)
				objTable.arrGeneColumns[i] = new GeneColumns { R = arrR[i] };
			objTable.intNumRows = arrR.Length;
			Plots objPlots = new Plots();
			objPlots.Histogram(new PictureBox { Size = new Size(600, 400) }, objTable, strDir, "Count", "ln(R)", 0, 0, 0, 0, 2);
			// the three readings at the top of the range share the last bin
			Assert.Equal(3, objPlots.get_y_axis_max_value(false));
		}

		[Fact]
		public void HelpButtonShowsTheHelpOfTheTabShown()
		{
			MainForm objForm = StartWithExperiment(new double[] { 1, 2 });
			TabControl objTabs = Harness.Get<TabControl>(objForm, "ICTabcontrol");
			objTabs.SelectedTab = Harness.Get<TabPage>(objForm, "ICTabRFilter");
			string strShown = null;
			// The Help window is polled from a timer every 50 ms because the toolbar call does not
			// return while it is open. The tick copies its first TextBox's text and closes it.
			Timer objTimer = new Timer();
			objTimer.Interval = 50;
			objTimer.Tick += delegate
			{
				foreach (Form f in Application.OpenForms)
				{
					if (f is HelpForm && f.Visible)
					{
						strShown = f.Controls.OfType<TextBox>().First().Text;
						f.Close();
						break;
					}
				}
			};
			objTimer.Start();
			// Raises the toolbar handler as if the Help button were clicked, with the Replicate
			// Filter tab selected.
			Harness.Call(objForm, "ICToolBarMain_ButtonClick", objForm, new ToolBarButtonClickEventArgs(Harness.Get<ToolBarButton>(objForm, "ICToolBarButtonHelp")));
			objTimer.Stop();
			Assert.StartsWith("Multi-file Filter", strShown);
			Assert.Contains("Add to Replicate Filtering List", strShown);
			objForm.Close();
		}
	}
}
