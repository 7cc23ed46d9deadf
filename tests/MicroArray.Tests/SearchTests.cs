/*
 * Drives the main form's Search tab through Harness. StartWithExperiment builds an experiment of
 * two treated files and a map file. Add selects each file in the tree and runs Search_Click, and
 * Go picks the map boxes and term and runs the search. Result then reads the dsSearch gene table,
 * or Detail opens View Detail on chosen grid rows. Each test keeps that order: start, add files,
 * search, then read the grid, save or open details. Go and Detail hand back the message box texts
 * shown on the way.
 */
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using microArray;
using microArray.common;
using Xunit;

namespace MicroArray.Tests
{
	public class SearchTests
	{
		/// <summary>
		/// Experiment "Exp" with treated/1.dat and treated/2.dat (genes g1..g3) and map file m.map;
		/// strMapFile "" writes headers without a MapFile entry.
		/// </summary>
		static MainForm StartWithExperiment(string strMapFile)
		{
			return Harness.Start(d =>
			{
				Harness.WriteMapFile(d, "m.map",
					new[] { "g1", "ABC1", "protein kinase A" },
					new[] { "g2", "DEF2", "phosphatase" },
					new[] { "g3", "GHI3", "Kinase-like protein" });
				Harness.WriteDataFile(d, "Exp", "treated", "1.dat", strMapFile, new double[] { 1, 2, 3 });
				Harness.WriteDataFile(d, "Exp", "treated", "2.dat", strMapFile, new double[] { 4, 5, 6 });
				// With an empty map name the header carries "MapFile=" followed by a tab;
				// stripping that text leaves both headers with no MapFile entry, the case
				// HeaderWithoutMapFileSearchesTheIDsOnly relies on.
				if (strMapFile.Length == 0)
					foreach (string f in new[] { "1.dat", "2.dat" })
					{
						string strFile = System.IO.Path.Combine(d, "experiments", "Exp", "treated", f);
						System.IO.File.WriteAllText(strFile, System.IO.File.ReadAllText(strFile).Replace("MapFile=\t", ""));
					}
			});
		}

		/// <summary>
		/// Adds both files through the tree's menu handler.
		/// </summary>
		static void Add(MainForm objForm)
		{
			Harness.Select(objForm, "Exp/treated/1.dat");
			Harness.Click(objForm, "Search_Click");
			Harness.Select(objForm, "Exp/treated/2.dat");
			Harness.Click(objForm, "Search_Click");
		}

		/// <summary>
		/// Checks the given map boxes only and runs Go for strTerm; returns the message boxes shown.
		/// </summary>
		static List<string> Go(MainForm objForm, string strTerm, params string[] arrBoxes)
		{
			// Checking and then unchecking ICMapAll resets the map boxes, so no choice from an
			// earlier Go carries over before the requested boxes are checked.
			Harness.Get<CheckBox>(objForm, "ICMapAll").Checked = true;
			Harness.Get<CheckBox>(objForm, "ICMapAll").Checked = false;
			foreach (string strBox in arrBoxes)
				Harness.Get<CheckBox>(objForm, strBox).Checked = true;
			Harness.Get<TextBox>(objForm, "ICTextboxSearch").Text = strTerm;
			return Harness.Messages(() => Harness.Click(objForm, "ICButtonSearchGo_Click"));
		}

		static DataTable Result(MainForm objForm)
		{
			return Harness.Get<DataSet>(objForm, "dsSearch").Tables["GeneTable"];
		}

		[Fact]
		public void SearchListsTheMatchingGenesOfEachFile()
		{
			MainForm objForm = StartWithExperiment("m.map");
			Add(objForm);
			// "kinase" matches g1's "protein kinase A" and g3's "Kinase-like protein" regardless
			// of case, so two rows come back and no message box is shown.
			Assert.Empty(Go(objForm, "kinase", "ICMap1", "ICMap4"));
			DataTable objResult = Result(objForm);
			Assert.Equal(new[] { "Ratio1", "Ratio2", "Gene ID", "Description" }, objResult.Columns.Cast<DataColumn>().Select(c => c.ColumnName));
			Assert.Equal(2, objResult.Rows.Count);
			// The ratio columns hold text, one per added file in order: g1 has 1 in 1.dat and 4 in
			// 2.dat.
			Assert.Equal(new object[] { "1", "4", "g1", "protein kinase A" }, objResult.Rows[0].ItemArray);
			Assert.Equal("g3", objResult.Rows[1]["Gene ID"]);
			Assert.Equal("2 files loaded.", Harness.Get<Label>(objForm, "ICLabelHeaderSearch").Text);

			// saving a search over files of different lengths averages each gene over the files
			// that hold it
			Harness.WriteDataFile(Harness.DataDir, "Exp", "gene-list", "g1.dat", "m.map", new double[] { 7 });
			// The tree is reloaded so the new gene-list file can be selected.
			objForm.InitialLoadTree();
			Harness.Select(objForm, "Exp/gene-list/g1.dat");
			Harness.Click(objForm, "Search_Click");
			Go(objForm, "kinase", "ICMap1");
			Assert.Equal(new[] { "Note, only the Gene information will be saved.  If you wish to save the map columns, please use the Custom Output function." }, Harness.Messages(() => Harness.Click(objForm, "ICButtonSearchSave_Click")));
			GeneTable objSaved = Harness.Get<GeneTable>(Harness.Get<SaveFileForm[]>(objForm, "arrSaveFileForm")[0], "objGeneTable");
			// The averages fit g1 over three files, (1 + 4 + 7) / 3 = 4.0, and g3 over the two
			// that hold it, (3 + 6) / 2 = 4.5.
			Assert.Equal(new[] { 4.0, 4.5 }, new[] { objSaved.arrGeneColumns[0].Ratio, objSaved.arrGeneColumns[2].Ratio });
			objForm.Close();
		}

		/// <summary>
		/// Selects the rows of the grid, runs the tab's View Detail and returns the detail's genes.
		/// </summary>
		static DataTable Detail(MainForm objForm, string strGrid, string strHandler, params int[] arrRows)
		{
			foreach (int i in arrRows)
				Harness.Get<DataGrid>(objForm, strGrid).Select(i);
			Harness.Click(objForm, strHandler);
			Form objDetail = Harness.Get<Form[]>(objForm, "arrViewDetailForm")[0];
			// Pending window messages are processed so the detail form has filled its data set
			// before it is read.
			Application.DoEvents();
			DataTable objGenes = Harness.Get<DataSet>(objDetail, "ds").Tables["GeneTable"];
			objDetail.Close();
			return objGenes;
		}

		[Fact]
		public void ViewDetailShowsTheSelectedGenesWithTheChipsInNameOrder()
		{
			MainForm objForm = StartWithExperiment("m.map");
			Add(objForm);
			// Description only: the grid holds no Gene ID column.
			Go(objForm, "kinase", "ICMap4");
			// Grid rows 0 and 1 are g1 and g3, the two kinase matches.
			DataTable objGenes = Detail(objForm, "ICDataGridSearch", "ICButtonSearchViewDetail_Click", 0, 1);
			Assert.Equal(new object[] { "g1", "g3" }, objGenes.Rows.Cast<DataRow>().Select(r => r["ID"]));
			// Ratio-1 comes from 1.dat and Ratio-2 from 2.dat, so g3 shows 3 and 6.
			Assert.Equal(new object[] { 3.0, 6.0 }, new[] { objGenes.Rows[1]["Ratio-1"], objGenes.Rows[1]["Ratio-2"] });

			Harness.Select(objForm, "Exp/treated/1.dat");
			Harness.Click(objForm, "SCluster_Click_Initial");
			// The detail opened from the cluster tab still holds both chips of the experiment, not
			// just 1.dat.
			objGenes = Detail(objForm, "ICDataGridSCluster", "ICButtonSClusterViewDetail_Click", 0);
			Assert.Equal(new object[] { "g3", 3.0, 6.0 }, new[] { objGenes.Rows[0]["ID"], objGenes.Rows[0]["Ratio-1"], objGenes.Rows[0]["Ratio-2"] });

			// a negative ratio: the bars stand on a zero line half way up, and chip 2's -6 hangs
			// below it
			Harness.WriteDataFile(Harness.DataDir, "Exp", "treated", "2.dat", "m.map", new double[] { 4, 5, -6 });
			Harness.Get<DataGrid>(objForm, "ICDataGridSCluster").Select(0);
			Harness.Click(objForm, "ICButtonSClusterViewDetail_Click");
			Form objDetail = Harness.Get<Form[]>(objForm, "arrViewDetailForm")[0];
			PictureBox objPlot = Harness.Get<PictureBox>(objDetail, "ICPicturePlot");
			int intHeight = objPlot.Height - 10;
			// The plot is inset 5 pixels on each side; the sampled point lies two thirds across
			// the inner width and a sixth of the inner height below the half-way zero line, inside
			// the downward bar.
			Assert.Equal(Color.GreenYellow.ToArgb(), ((Bitmap)objPlot.Image).GetPixel(5 + 2 * (objPlot.Width - 10) / 3, objPlot.Height - 5 - intHeight / 2 + intHeight / 6).ToArgb());
			objDetail.Close();

			// deleting a gene plots the others in their order, each with the colour its row names
			Harness.Click(objForm, "ICButtonSearchClear_Click");
			Add(objForm);
			// "e" occurs in all three descriptions, so the grid holds g1, g2 and g3 and all three
			// rows are selected.
			Go(objForm, "e", "ICMap4");
			for (int i = 0; i < 3; i++)
				Harness.Get<DataGrid>(objForm, "ICDataGridSearch").Select(i);
			Harness.Click(objForm, "ICButtonSearchViewDetail_Click");
			objDetail = Harness.Get<Form[]>(objForm, "arrViewDetailForm")[0];
			objGenes = Harness.Get<DataSet>(objDetail, "ds").Tables["GeneTable"];
			// Deleting row 1 removes g2; the IDs string and the colour column then list only g1
			// and g3.
			objGenes.Rows[1].Delete();
			Assert.Equal("g1,g3", Harness.Get<string>(objDetail, "IDs"));
			Assert.Equal(new object[] { "Khaki/Circle", "Green/Square" }, objGenes.Rows.Cast<DataRow>().Select(r => r["Color/Shape"]));
			objDetail.Close();
			objForm.Close();
		}

		[Fact]
		public void SearchResultMatchesBySubstringOrWholeWord()
		{
			MainForm objForm = Harness.Start();
			bool[] arrFound = new[] {
				("Protein Kinase", "kinase", false, false), ("Protein Kinase", "kinase", true, false),
				("abc-def", "def", false, true), ("abc-def", "de", false, true),
				("Kinase", "kinase", false, true), ("Kinase", "kinase", true, true) }
				.Select(t => (bool)Harness.Call(objForm, "SearchResult", t.Item1, t.Item2, t.Item3, t.Item4)).ToArray();
			// The expected results read the third argument as case-sensitive matching and the
			// fourth as whole-word matching, with a hyphen splitting words: "def" is a word of
			// "abc-def" but "de" is not.
			Assert.Equal(new[] { true, false, true, false, true, false }, arrFound);
			objForm.Close();
		}

		[Fact]
		public void GoSearchesOnlyTheCheckedMapColumns()
		{
			MainForm objForm = StartWithExperiment("m.map");
			Add(objForm);
			// With no box checked the search is refused and dsSearch is never built.
			Assert.Equal(new[] { "Please select at least one column to search" }, Go(objForm, "kinase"));
			Assert.Null(Harness.Get<DataSet>(objForm, "dsSearch"));

			Go(objForm, "kinase", "ICMap2");
			Assert.Equal(0, Result(objForm).Rows.Count);

			Harness.Click(objForm, "ICButtonSearchClear_Click");
			Add(objForm);
			Go(objForm, "def2", "ICMapAll");
			// ICMapAll sets every entry of arrMapCheck but the first, 13 of the 14.
			Assert.Equal(new[] { false, true, true, true, true, true, true, true, true, true, true, true, true, true }, Harness.Get<bool[]>(objForm, "arrMapCheck"));
			// The 15 columns are the two ratio columns plus the 13 checked map columns.
			Assert.Equal(15, Result(objForm).Columns.Count);
			Assert.Equal("g2", Result(objForm).Rows[0]["Gene ID"]);
			objForm.Close();
		}

		[Fact]
		public void HeaderWithoutMapFileSearchesTheIDsOnly()
		{
			MainForm objForm = StartWithExperiment("");
			Add(objForm);
			// Without a map the note is shown, but the ID search still matches "G3" to g3
			// regardless of case, and the description cell is DBNull, mapped to null here.
			Assert.Equal(new[] { "Note, there is no map file for this experiment." }, Go(objForm, "G3", "ICMap1", "ICMap4"));
			Assert.Equal(new object[] { "3", "6", "g3", null }, Result(objForm).Rows.Cast<DataRow>().Single().ItemArray.Select(v => v == System.DBNull.Value ? null : v));
			objForm.Close();
		}
	}
}
