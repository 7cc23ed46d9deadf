/*
 * Drives MainForm's Venn diagram view through Harness. Each test writes gene-list files under a
 * temporary data folder, adds them one at a time with Add, and reads the region links back with
 * Regions. Gene n always has ID "gn" and ratio n, so each region's count can be worked out by hand
 * from the lists a test writes. Regions clicks every visible link, so dsVenn is reloaded for each
 * region in turn; a test that wants one region's rows clicks that link again itself.
 */
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using microArray;
using microArray.common;
using Xunit;

namespace MicroArray.Tests
{
	public class VennTests
	{
		/// <summary>
		/// Writes data/experiments/strExperiment/gene-list/strFile: one row per gene n, ID "gn",
		/// ratio n.
		/// </summary>
		static void WriteGeneList(string strDataDir, string strExperiment, string strFile, string strMapFile, params int[] arrGenes)
		{
			string strDir = Path.Combine(strDataDir, "experiments", strExperiment, "gene-list");
			Directory.CreateDirectory(strDir);
			GeneTable objTable = new GeneTable();
			for (int i = 0; i < arrGenes.Length; i++)
				objTable.arrGeneColumns[i] = new GeneColumns { intIndex = arrGenes[i], ID = "g" + arrGenes[i], Ratio = arrGenes[i], Flags = "0", blnSaveThis = true };
			// The rows are placed straight into arrGeneColumns, so intNumRows is what tells the
			// table how many of them count.
			objTable.intNumRows = arrGenes.Length;
			objTable.strMapFile = strMapFile;
			objTable.WriteGeneList(Path.Combine(strDir, strFile), "test", false);
		}

		static void Add(MainForm objForm, string strPath)
		{
			// Any message the Venn_View handler shows is left to the caller, which wraps Add in
			// Harness.Messages where a refusal is expected.
			Harness.Select(objForm, strPath);
			Harness.Click(objForm, "Venn_View");
		}

		/// <summary>
		/// The visible region links as "letter: count", each checked against the rows its link lists
		/// and the grid's columns against the region's table.
		/// </summary>
		static List<string> Regions(MainForm objForm)
		{
			List<string> lstRegions = new List<string>();
			// Letters A to M cover the thirteen links, and only the visible ones are reported: a
			// two-set diagram yields three entries and a one-set diagram yields one.
			for (char c = 'A'; c <= 'M'; c++)
			{
				LinkLabel objLink = Harness.Get<LinkLabel>(objForm, "ICLinkLabelVenn" + c);
				if (!objLink.Visible)
					continue;
				lstRegions.Add(objLink.Text);
				// Clicking a link refills dsVenn with that region's genes, so the count check must
				// come after the click.
				Harness.Call(objForm, "ICLinkLabelVenn" + c + "_LinkClicked", objForm, null);
				DataTable objTable = Harness.Get<DataSet>(objForm, "dsVenn").Tables[0];
				Assert.Equal(c + ": " + objTable.Rows.Count, objLink.Text);
				// The grid's column styles are compared as well, so a region table that gains or
				// loses a column without a matching style fails here.
				Assert.Equal(objTable.Columns.Count, Harness.Get<DataGrid>(objForm, "ICDataGridVenn").TableStyles[0].GridColumnStyles.Count);
			}
			return lstRegions;
		}

		[Fact]
		public void ThreeGeneListsShowTheirRegionsAndARegionsGenes()
		{
			// The sets are 1 {1,4,5,7}, 2 {2,3,5,6,7} and 3 {4,6,7,8}. Only g1 is in set 1 alone,
			// g2 and g3 are in set 2 alone, and g8 is in set 3 alone. Each pair shares one gene
			// (g5, g4 or g6), and g7 is in all three. These are the seven counts asserted below.
			MainForm objForm = Harness.Start(d =>
			{
				string[][] arrMap = new string[9][];
				for (int n = 1; n <= 9; n++)
					arrMap[n - 1] = new string[] { "g" + n, "name" + n, "desc" + n };
				Harness.WriteMapFile(d, "m.map", arrMap);
				WriteGeneList(d, "Exp", "1.dat", "m.map", 1, 4, 5, 7);
				WriteGeneList(d, "Exp", "2.dat", "m.map", 2, 3, 5, 6, 7);
				WriteGeneList(d, "Exp", "3.dat", "m.map", 4, 6, 7, 8);
				// with replicate groups: treated-1/ and no treated/
				Harness.WriteDataFile(d, "Exp", "treated-1", "1.dat", "m.map", new double[] { 1 });
			});
			Add(objForm, "Exp/gene-list/1.dat");
			Add(objForm, "Exp/gene-list/2.dat");
			Add(objForm, "Exp/gene-list/3.dat");
			Assert.Equal(new[] { "A: 1", "B: 2", "C: 1", "D: 1", "E: 1", "F: 1", "G: 1" }, Regions(objForm));

			Harness.Call(objForm, "ICLinkLabelVennB_LinkClicked", objForm, null);
			DataTable objTable = Harness.Get<DataSet>(objForm, "dsVenn").Tables[0];
			// Rows come in gene order, with the map's name and description after the ID; the fifth
			// field, "2" and "3", is the ratio WriteGeneList stored for those genes.
			Assert.Equal(new object[] { "g2", "name2", "desc2", "0", "2", "0" }, objTable.Rows[0].ItemArray);
			Assert.Equal(new object[] { "g3", "name3", "desc3", "0", "3", "0" }, objTable.Rows[1].ItemArray);

			// Save, with a gene-list selected, writes the region's genes
			string strOut = Path.Combine(Harness.DataDir, "venn.txt");
			// The handler runs for each form the save shows: the Venn output form gets ICMap2
			// ticked and is saved, and the file dialog that follows is given strOut.
			Harness.Messages(() => Harness.Click(objForm, "ICButtonVennSave_Click"), f =>
			{
				if (f is CustomOutputFormVenn)
				{
					Harness.Get<CheckBox>(f, "ICMap2").Checked = true;
					Harness.Press(f, "Save Output");
				}
				else
					Harness.Choose(f, strOut);
			});
			// Skip(1) passes over the first line of the output; the lines after it are the map
			// names of region B's genes.
			Assert.Equal(new[] { "name2", "name3" }, File.ReadAllLines(strOut).Skip(1));
			objForm.Close();
		}

		[Fact]
		public void RegionsOfTwoAndFourSetsWithoutAMapFile()
		{
			MainForm objForm = Harness.Start(d =>
			{
				WriteGeneList(d, "Exp", "1.dat", "(none)", 1, 3, 5, 7, 9);
				WriteGeneList(d, "Exp", "2.dat", "(none)", 2, 3, 6, 7);
				WriteGeneList(d, "Exp", "3.dat", "(none)", 4, 5, 6, 7);
				WriteGeneList(d, "Exp", "4.dat", "(none)", 4, 6, 7, 8, 9);
				WriteGeneList(d, "Exp", "5.dat", "(none)", Enumerable.Range(1, 22).Reverse().ToArray());
			});
			Add(objForm, "Exp/gene-list/1.dat");
			Add(objForm, "Exp/gene-list/2.dat");
			// The two sets are {1,3,5,7,9} and {2,3,6,7}: g1, g5 and g9 are only in the first, g2
			// and g6 are only in the second, and g3 and g7 are in both.
			Assert.Equal(new[] { "A: 3", "B: 2", "C: 2" }, Regions(objForm));
			Add(objForm, "Exp/gene-list/3.dat");
			Add(objForm, "Exp/gene-list/4.dat");
			// g5, in sets 1 and 3 only, has no region of the four-circle diagram.
			Assert.Equal(new[] { "A: 1", "B: 1", "C: 0", "D: 1", "E: 1", "F: 0", "G: 1", "H: 1", "I: 0", "J: 0", "K: 1", "L: 0", "M: 1" }, Regions(objForm));
			// g22 down to g1: a gene is found by its whole ID, not in one that holds it (g12 holds g1)
			Harness.Click(objForm, "ICButtonVennClear_Click");
			// After the clear, this one file makes a one-set diagram with only link A.
			Add(objForm, "Exp/gene-list/5.dat");
			Assert.Equal(new[] { "A: 22" }, Regions(objForm));
			objForm.Close();
		}

		[Fact]
		public void AFifthFileOrAnotherExperimentIsRefused()
		{
			MainForm objForm = Harness.Start(d =>
			{
				for (int i = 1; i <= 5; i++)
					WriteGeneList(d, "Exp", i + ".dat", "(none)", i, 9);
				WriteGeneList(d, "Other", "1.dat", "(none)", 1);
			});
			Add(objForm, "Exp/gene-list/1.dat");
			Assert.Equal(new[] { "You can not add different experiment to the same Venn diagram" }, Harness.Messages(() => Add(objForm, "Other/gene-list/1.dat")));
			for (int i = 2; i <= 4; i++)
				Add(objForm, "Exp/gene-list/" + i + ".dat");
			Assert.Equal(new[] { "You may only select maximum 4 files." }, Harness.Messages(() => Add(objForm, "Exp/gene-list/5.dat")));
			// The refused fifth file leaves the count at 4, and region M still holds g9 alone.
			Assert.Equal(4, Harness.Get<int>(objForm, "intNumVenn"));
			Assert.Equal("M: 1", Harness.Get<LinkLabel>(objForm, "ICLinkLabelVennM").Text);
			objForm.Close();
		}
	}
}
