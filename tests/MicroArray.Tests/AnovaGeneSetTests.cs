using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using microArray;
using microArray.anova;
using microArray.common;
using microArray.geneset;
using microArray.replicate;
using Xunit;

namespace MicroArray.Tests
{
	/// <summary>
	/// The ANOVA and GeneSet tabs and the rules they rest on.
	/// </summary>
	public class AnovaGeneSetTests
	{
		/// <summary>
		/// Writes data/MapFile/m.map; each row gives ID, gene name, description and the GO
		/// biological process, molecular function and cellular component (map columns 8-10).
		/// </summary>
		static void WriteGoMap(string strDataDir, params string[][] arrRows)
		{
			List<string> lstLines = new List<string> { "Index\t" + string.Join("\t", new microArray.newExperiment.CImportColumn().getColumnNames()) };
			foreach (string[] r in arrRows)
				lstLines.Add("1\t" + string.Join("\t", new[] { r[0], r[1], "", r[2], "", "", "", r[3], r[4], r[5], "", "", "" }));
			File.WriteAllLines(Path.Combine(strDataDir, "MapFile", "m.map"), lstLines.Select(l => new string(l.Select(c => (char)(c + 100)).ToArray())));
		}

		/// <summary>
		/// Exp/treated-N/strFile of replicate group N.
		/// </summary>
		static void WriteGroupFile(string strDataDir, int intGroup, string strFile, double[] arrRatios)
		{
			Harness.WriteDataFile(strDataDir, "Exp", "treated-" + intGroup, strFile, "m.map", arrRatios);
			string strPath = Path.Combine(strDataDir, "experiments", "Exp", "treated-" + intGroup, strFile);
			File.WriteAllText(strPath, File.ReadAllText(strPath).Replace("GroupNumber=-1", "GroupNumber=" + intGroup));
		}

		/// <summary>
		/// Exp: groups 1 and 2 of two chips each, genes g1..g4 of m.map, where only g1 differs
		/// between the groups; NoMap: one chip without a map file.
		/// </summary>
		static MainForm StartWithGroups()
		{
			return Harness.Start(d =>
			{
				WriteGoMap(d,
					new[] { "g1", "ABC1", "protein kinase A", "signalling", "kinase activity", "cytoplasm" },
					new[] { "g2", "DEF2", "phosphatase", "signalling", "", "nucleus" },
					new[] { "g3", "GHI3", "kinase-like protein", "", "binding", "cytoplasm" },
					new[] { "g4", "JKL4", "unknown", "", "", "" });
				WriteGroupFile(d, 1, "1.dat", new[] { 1, 2, 0.5, 4 });
				WriteGroupFile(d, 1, "2.dat", new[] { 1.25, 2.1, 0.6, 4.2 });
				WriteGroupFile(d, 2, "1.dat", new[] { 3, 2.05, 0.55, 4.1 });
				WriteGroupFile(d, 2, "2.dat", new[] { 3.25, 2.15, 0.45, 4.3 });
				Directory.CreateDirectory(Path.Combine(d, "experiments", "Exp", "gene-list"));
				Harness.WriteDataFile(d, "NoMap", "treated", "1.dat", "(none)", new double[] { 1, 2 });
			});
		}

		/// <summary>
		/// Runs a tab's search; strTab is "ANOVA" or "GeneSet". Returns the message boxes shown.
		/// </summary>
		static List<string> Search(MainForm objForm, string strTab, string strType, string strText)
		{
			Harness.Get<ComboBox>(objForm, "ICComboBox" + strTab + "Search").Text = strType;
			Harness.Get<TextBox>(objForm, "ICTextBox" + strTab + "Search").Text = strText;
			return Harness.Messages(() => Harness.Click(objForm, strTab == "ANOVA" ? "ICButtonANOVASearchGo_Click" : "ICButtonGeneSetSearch_Click"));
		}

		static string[] Column(DataSet objDS, string strColumn)
		{
			return objDS.Tables["GeneTable"].Rows.Cast<DataRow>().Select(r => r[strColumn].ToString()).ToArray();
		}

		/// <summary>
		/// Saves the open Save File window as gene-list strName; returns the IDs written.
		/// </summary>
		static string[] SaveAs(MainForm objForm, string strName)
		{
			SaveFileForm objSave = Harness.Get<SaveFileForm[]>(objForm, "arrSaveFileForm")[0];
			Harness.Get<TextBox>(objSave, "ICTextBoxFileName").Text = strName;
			Harness.Click(objSave, "ICButtonSave_Click");
			return File.ReadAllLines(Path.Combine(Harness.DataDir, "experiments", "Exp", "gene-list", strName)).Skip(1).Select(l => l.Split(',')[1]).ToArray();
		}

		/// <summary>
		/// Selects the grid's first row and opens View Detail; returns the IDs it shows.
		/// </summary>
		static string[] ViewDetail(MainForm objForm, string strGrid, string strHandler)
		{
			Harness.Get<DataGrid>(objForm, strGrid).Select(0);
			Harness.Click(objForm, strHandler);
			Form objDetail = Harness.Get<Form[]>(objForm, "arrViewDetailForm")[0];
			Application.DoEvents();
			string[] arrIDs = Column(Harness.Get<DataSet>(objDetail, "ds"), "ID");
			objDetail.Close();
			return arrIDs;
		}

		[Fact]
		public void AnovaListsEachGenesFValueAndSignificance()
		{
			MainForm objForm = StartWithGroups();
			Harness.Select(objForm, "Exp");
			Harness.Click(objForm, "ANOVA_Click");
			Assert.Equal("4 files loaded", Harness.Get<Label>(objForm, "ICLabelHeaderANOVA").Text);
			Assert.Empty(Harness.Messages(() => Harness.Click(objForm, "ICButtonANOVAGo_Click")));

			// g1: within (1/2) * sqrt(4 * 0.125^2), between 4 * sqrt(2), so F = 45.25 with 1 and
			// 2 degrees of freedom: past F(0.025; 1, 2) = 38.5, below F(0.01; 1, 2) = 98.5
			DataSet objDS = Harness.Get<DataSet>(objForm, "dsANOVA");
			Assert.Equal(new[] { "ID", "# replicates", "Ratio-1-0", "Ratio-1-1", "Ratio-2-2", "Ratio-2-3", "F-Value", "P-Value", "Error Message" }, objDS.Tables[0].Columns.Cast<DataColumn>().Select(c => c.ColumnName));
			Assert.Equal(32 * Math.Sqrt(2), (double)objDS.Tables[0].Rows[0]["F-Value"], 10);
			Assert.Equal(new[] { "[0.01-0.025]", "< 1", "< 1", "< 1" }, Column(objDS, "P-Value"));

			// a search with no type leaves the result; each search looks at the whole result
			Assert.Equal(new[] { "Please select a search type" }, Search(objForm, "ANOVA", "", "abc"));
			Assert.Same(objDS, Harness.Get<DataSet>(objForm, "dsANOVA"));
			Assert.Equal(new[] { "Found : 1" }, Search(objForm, "ANOVA", "Search by Gene Name", "abc"));
			Assert.Equal(new[] { "g1" }, Column(Harness.Get<DataSet>(objForm, "dsANOVA"), "ID"));
			Assert.Equal(new[] { "Found : 2" }, Search(objForm, "ANOVA", "Search by Description", "kinase"));
			Assert.Equal(new[] { "g1", "g3" }, Column(Harness.Get<DataSet>(objForm, "dsANOVA"), "ID"));
			Assert.Equal(new[] { "Found : 1" }, Search(objForm, "ANOVA", "Search by Gene ID", "g2"));
			Assert.Equal(new[] { "< 1" }, Column(Harness.Get<DataSet>(objForm, "dsANOVA"), "P-Value"));

			Harness.Click(objForm, "ICButtonAnovaSave_Click");
			Assert.Equal(new[] { "g2" }, SaveAs(objForm, "anova"));
			Assert.Equal(new[] { "g2" }, ViewDetail(objForm, "ICDataGridANOVA", "ICButtonANOVAViewDetail_Click"));
			Assert.Equal(new[] { "Data has been copied to the clipboard" }, Harness.Messages(() => Harness.Click(objForm, "ICButtonAnovaClipboard_Click")));
			Assert.StartsWith("ID\t# replicates\t", Clipboard.GetText());
			// an ID search passes over genes that the map lacks, and runs with an empty map
			WriteGoMap(Harness.DataDir, new[] { "g1", "ABC1", "protein kinase A", "signalling", "", "" });
			Assert.Equal(new[] { "Found : 1" }, Search(objForm, "ANOVA", "Search by Gene ID", "g2"));
			File.WriteAllText(Path.Combine(Harness.DataDir, "MapFile", "m.map"), "");
			Assert.Equal(new[] { "Found : 1" }, Search(objForm, "ANOVA", "Search by Gene ID", "g2"));

			Harness.Click(objForm, "ICButtonANOVAClear_Click");
			Assert.Equal("No files loaded", Harness.Get<Label>(objForm, "ICLabelHeaderANOVA").Text);
			Assert.False(Harness.Get<DataGrid>(objForm, "ICDataGridANOVA").Visible);
			Assert.Empty(Harness.Get<ListBox>(objForm, "ICListboxFileListANOVA").Items);
			objForm.Close();
		}

		[Fact]
		public void GeneSetGroupsTheGenesByTheirBiologicalProcess()
		{
			MainForm objForm = StartWithGroups();
			Harness.Select(objForm, "NoMap/treated");
			Assert.Equal(new[] { "This experiment does not have a map file assigned.  It can not participate in this function" }, Harness.Messages(() => Harness.Click(objForm, "GeneSet_Click")));
			Assert.Empty(Harness.Get<ListBox>(objForm, "ICListboxFileListGeneSet").Items);
			Assert.Null(Harness.Get<DataSet>(objForm, "dsGeneSet"));

			Harness.Select(objForm, "Exp/treated-1");
			Harness.Click(objForm, "GeneSet_Click");
			Assert.Equal("2 files loaded", Harness.Get<Label>(objForm, "ICLabelHeaderGeneSet").Text);
			Assert.Empty(Harness.Messages(() => Harness.Click(objForm, "ICButtonGeneSetGo_Click")));
			// the mean ratios 1.125, 2.05, 0.55 and 4.1 rank g3, g1, g2, g4; sorted by category
			DataSet objDS = Harness.Get<DataSet>(objForm, "dsGeneSet");
			Assert.Equal(new[] { "(None)", "(None)", "signalling", "signalling" }, Column(objDS, "Category"));
			Assert.Equal(new[] { "g1 2 signalling", "g2 3 signalling", "g3 1 (None)", "g4 4 (None)" }, objDS.Tables[0].Rows.Cast<DataRow>().Select(r => r["ID"] + " " + r["Ranking"] + " " + r["Category"]).OrderBy(s => s));

			// saving names the result "{multiple- 2}.dat"; the search still reads the first file
			Harness.Click(objForm, "ICButtonGeneSetSave_Click");
			Assert.Equal(new[] { "g1", "g2", "g3", "g4" }, SaveAs(objForm, "all").OrderBy(s => s));
			Assert.Equal(new[] { "Please select a search type" }, Search(objForm, "GeneSet", "", "g1"));
			Assert.Equal(new[] { "Found : 1" }, Search(objForm, "GeneSet", "Search by Gene Name", "def"));
			Assert.Equal(new[] { "g2" }, Column(Harness.Get<DataSet>(objForm, "dsGeneSet"), "ID"));
			Assert.Equal(new[] { "g2" }, ViewDetail(objForm, "ICDataGridGeneSet", "ICButtonGeneSetViewDetail_Click"));
			Assert.Equal(new[] { "Data has been copied to the clipboard" }, Harness.Messages(() => Harness.Click(objForm, "ICButtonGeneSetClipboard_Click")));
			Assert.Equal("ID\tRanking\tRatio\tT Value\tP Value\tCategory", Clipboard.GetText().Split('\n')[0]);
			WriteGoMap(Harness.DataDir, new[] { "g1", "ABC1", "protein kinase A", "signalling", "", "" });
			Assert.Equal(new[] { "Found : 1" }, Search(objForm, "GeneSet", "Search by Gene ID", "g2"));

			Harness.Click(objForm, "ICButtonGeneSetClear_Click");
			Assert.Equal("No files loaded", Harness.Get<Label>(objForm, "ICLabelHeaderGeneSet").Text);
			Assert.False(Harness.Get<DataGrid>(objForm, "ICDataGridGeneSet").Visible);
			objForm.Close();
		}

		[Fact]
		public void FThresholdsFollowTheDegreesOfFreedom()
		{
			FValue objFValue = new FValue();
			// the denominator's degrees of freedom come first; a tabulated value reads its own
			// entry: F(0.05; 1, 40) = 4.08, not F(0.05; 1, 60) = 4.00
			Assert.True(objFValue.arrFAlpha050Check(40, 1, 4.05));
			// F(0.05; 12, 10) = 2.91, not F(0.05; 15, 10) = 2.85
			Assert.True(objFValue.arrFAlpha050Check(10, 12, 2.88));
			// 120 is the last tabulated value before infinity: F(0.05; 1, 120) = 3.92, F(0.05; 1, inf) = 3.84
			Assert.True(objFValue.arrFAlpha050Check(120, 1, 3.9));
			Assert.False(objFValue.arrFAlpha050Check(121, 1, 3.9));

			// a gene with no good spot has no significance
			string strDir = TestData.NewFolder();
			string[] arrFiles = { Path.Combine(strDir, "a.dat"), Path.Combine(strDir, "b.dat") };
			for (int i = 0; i < 2; i++)
			{
				GeneTable objTable = TestData.Ratios(1);
				objTable.intGroupNumber = i;
				objTable.arrGeneColumns[0].Flags = "-100";
				objTable.WriteToFile(arrFiles[i], "");
			}
			Assert.Equal("N/A", new ANOVA(arrFiles).Execute().Tables[0].Rows[0]["P-Value"]);
		}

		[Fact]
		public void CategoryColumnFollowsTheGoOptionAndUnmappedGenesGoToNone()
		{
			// g0 has all three categories, g1 a biological process only, g2 is not in the map,
			// g3 has a molecular function only, and the last spot is empty
			MainForm objForm = Harness.Start(d => WriteGoMap(d,
				new[] { "g0", "A", "a", "signalling", "kinase activity", "cytoplasm" },
				new[] { "g1", "B", "b", "signalling", "", "" },
				new[] { "g3", "D", "d", "", "binding", "" }));
			GeneTable objTable = TestData.Ratios(4, 3, 2, 1, 0.5);
			objTable.arrGeneColumns[4].ID = "empty";
			string strFile = Path.Combine(TestData.NewFolder(), "1.dat");
			objTable.WriteToFile(strFile, "");

			Func<string, string> Categories = strOption =>
			{
				DataTable objResult = new GeneSet(new[] { strFile }, "m.map", objForm).Execute(strOption).Tables[0];
				return string.Join(",", objResult.Rows.Cast<DataRow>().OrderBy(r => r["ID"]).Select(r => r["ID"] + "=" + r["Category"]));
			};
			Assert.Equal("empty=(None),g0=signalling,g1=signalling,g2=(None),g3=(None)", Categories("GO biological process"));
			Assert.Equal("empty=(None),g0=kinase activity,g1=(None),g2=(None),g3=binding", Categories("GO molecular function"));
			Assert.Equal("empty=(None),g0=cytoplasm,g1=(None),g2=(None),g3=(None)", Categories("GO cellular component"));
			Assert.Equal(Categories("GO biological process"), Categories("other"));

			// each category's t is |1 - its mean rank| over the sd of its ranks over sqrt(n):
			// (None) ranks 1-3 give t = 1 / (1 / sqrt 3) = 1.73 (N3); signalling, the last
			// category, ranks 4 and 5 give t = 3.5 / (sqrt 0.5 / sqrt 2) = 7 (N2)
			DataTable objSets = new GeneSet(new[] { strFile }, "m.map", objForm).Execute("GO biological process").Tables[0];
			Assert.Equal(new[] { "(None) 1.73 0.093845321", "signalling 7 0.009901971" }, objSets.Rows.Cast<DataRow>().Select(r => r["Category"] + " " + Math.Round((double)r["T Value"], 2) + " " + r["P Value"]).Distinct());
			objForm.Close();
		}

		[Fact]
		public void LargeTReadsTheLastRowAndTheMeanSkipsFlaggedReadings()
		{
			// GeneSet and the replicate filter read p from the table: a t past its last step, 10,
			// is the most significant
			Assert.Equal(0.004926229, new PValue().getPValue(2, 25));

			// row 0: 1.5, 2.0 and 2.5 give t = 3.46, read from N3; row 1: 2, 4 and a flagged 5 give
			// mean 3 and t = 2, read from N2 for the two readings used
			ReplicateTables objReplicates = new ReplicateTables(new string[3]);
			objReplicates.arrGeneTables[0] = TestData.Ratios(1.5, 2);
			objReplicates.arrGeneTables[1] = TestData.Ratios(2.0, 4);
			objReplicates.arrGeneTables[2] = TestData.Ratios(2.5, 5);
			objReplicates.arrGeneTables[2].arrGeneColumns[1].Flags = "-100";
			GeneTable objResult = new ReplicateAlgorithms().RunAll(objReplicates);
			Assert.Equal(0.019740519, objResult.arrGeneColumns[0].P_test);
			Assert.Equal(3, objResult.arrGeneColumns[1].Ratio);
			Assert.Equal(0.09175171, objResult.arrGeneColumns[1].P_test);
		}
	}
}
