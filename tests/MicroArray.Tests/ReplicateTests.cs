/*
 * Each test builds its own MainForm over freshly written chip files, adds tree nodes to a
 * replicate tab through that tab's tree menu handler, types options into the private controls,
 * clicks the tab's Go, Search or Save, and reads results back from private DataSets, counters and
 * arrays through Harness reflection. Message boxes are caught by Harness.Messages, so an empty
 * returned list means the click showed none. Tests chain steps on one form, so later asserts
 * depend on the state left by earlier clicks; every test closes its form at the end.
 */
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using microArray;
using microArray.common;
using microArray.plots;
using Xunit;

namespace MicroArray.Tests
{
	/// <summary>
	/// Replicate Filter, Sort and Tree over three chips of experiment Exp1 (12 genes, map file
	/// map1) and one chip of Exp2.
	/// </summary>
	public class ReplicateTests
	{
		/// <summary>
		/// Listed in the order the experiment tree shows Exp1's chips; the Sort test compares the
		/// list box to this exact order.
		/// </summary>
		static readonly string[] arrChips = { "Exp1/treated/1.dat", "Exp1/treated/2.dat", "Exp1/treated/3.dat" };

		/// <summary>
		/// All files are written inside the prepare callback, before MainForm is constructed, so
		/// they are present when the form starts.
		/// </summary>
		static MainForm StartExperiment()
		{
			return Harness.Start(d =>
			{
				List<string[]> lstMap = new List<string[]>();
				for (int i = 1; i <= 12; i++)
					lstMap.Add(new[] { "g" + i, "name" + i, "desc" + i });
				Harness.WriteMapFile(d, "map1", lstMap.ToArray());
				// Ratios are per gene position across chips, e.g. g5 reads 0.2, 0.25 and 0.3 (mean
				// 0.25) and g3 reads 3, 0.8 and 2; WriteDataFile stores R as 1000 times each
				// ratio, giving g3 the R values 3000, 800 and 2000 checked in the Sort test.
				Harness.WriteDataFile(d, "Exp1", "treated", "1.dat", "map1", new double[] { 1, 2, 3, 0.5, 0.2, 4, 1.1, 0.9, 2.5, 0.3, 1.5, 6 });
				Harness.WriteDataFile(d, "Exp1", "treated", "2.dat", "map1", new double[] { 1.2, 2.2, 0.8, 0.6, 0.25, 3, 1.0, 1.3, 2.4, 0.35, 1.4, 5 });
				Harness.WriteDataFile(d, "Exp1", "treated", "3.dat", "map1", new double[] { 0.9, 1.8, 2.0, 0.4, 0.3, 5, 1.2, 0.7, 2.6, 0.3, 1.6, 7 });
				// A second experiment with two genes, used to check that lists refuse mixing
				// experiments and to build a gene-list whose treated file is later deleted.
				Harness.WriteDataFile(d, "Exp2", "treated", "1.dat", "map1", new double[] { 1, 2 });
				// Exp1's gene-list folder exists from the start; the Tree test's Save writes its
				// file "tree" into it.
				Directory.CreateDirectory(Path.Combine(d, "experiments", "Exp1", "gene-list"));
			});
		}

		/// <summary>
		/// Selects each file and runs the tree menu's handler; returns the messages shown.
		/// </summary>
		static List<string> Add(MainForm objForm, string strHandler, params string[] arrFiles)
		{
			// Each file gets its own Messages wrapper, so the texts come back in the order the
			// files were added; no handler is passed, so only message boxes are closed.
			List<string> lstMessages = new List<string>();
			foreach (string strFile in arrFiles)
			{
				Harness.Select(objForm, strFile);
				lstMessages.AddRange(Harness.Messages(() => Harness.Click(objForm, strHandler)));
			}
			return lstMessages;
		}

		/// <summary>
		/// Sets the option combo's Text, not its index; an empty min or max string is typed as is,
		/// and the returned list holds any message Go showed.
		/// </summary>
		static List<string> Filter(MainForm objForm, string strOption, string strMin, string strMax)
		{
			Harness.Get<ComboBox>(objForm, "ICComboBoxRFilter").Text = strOption;
			Harness.Get<TextBox>(objForm, "ICTextboxRFilterMin").Text = strMin;
			Harness.Get<TextBox>(objForm, "ICTextboxRFilterMax").Text = strMax;
			return Harness.Messages(() => Harness.Click(objForm, "ICButtonRFilterGo_Click"));
		}

		/// <summary>
		/// The index is positional, so what it reads depends on the tab's table: here column 0 of
		/// the filter table holds IDs, while column 1 of the sort table does.
		/// </summary>
		static List<string> Column(DataSet objDS, int intColumn)
		{
			List<string> lstValues = new List<string>();
			foreach (DataRow r in objDS.Tables["GeneTable"].Rows)
				lstValues.Add(r[intColumn].ToString());
			return lstValues;
		}

		/// <summary>
		/// Runs a tab's Save handler and returns the Save window, whose message heads the file.
		/// </summary>
		static SaveFileForm Save(MainForm objForm, string strHandler)
		{
			Harness.Click(objForm, strHandler);
			// Reads slot 0 of the form's Save window array, relying on the handler having filled
			// that slot.
			return Harness.Get<SaveFileForm[]>(objForm, "arrSaveFileForm")[0];
		}

		/// <summary>
		/// The stop-at count is typed before Go is clicked, so Go reads it; all three Exp1 chips
		/// are on the list.
		/// </summary>
		static MainForm Tree(string strStopAt)
		{
			MainForm objForm = StartExperiment();
			Add(objForm, "Add_to_RTree_list_Click", arrChips);
			Harness.Get<TextBox>(objForm, "ICTextBoxRTreeStopAt").Text = strStopAt;
			Harness.Click(objForm, "ICButtonRTreeGo_Click");
			return objForm;
		}

		/// <summary>
		/// Leaves have no left child, so only join nodes are matched; returns null when no join
		/// carries that number.
		/// </summary>
		static CNode Joined(CNode[] arrNodes, int intJoin)
		{
			foreach (CNode objNode in arrNodes)
				if (objNode.node_left != null && objNode.joint_number == intJoin)
					return objNode;
			return null;
		}

		[Fact]
		public void FilterRunsNarrowTheGenes()
		{
			MainForm objForm = StartExperiment();
			Add(objForm, "Add_to_RFilter_list_Click", arrChips);
			// Means over the three chips of at least 1 keep 8 genes (g1, g2, g3, g6, g7, g9, g11,
			// g12); g4, g5, g8 and g10 fall below, e.g. g8's 0.9, 1.3 and 0.7 average about 0.967.
			Assert.Empty(Filter(objForm, "Mean Ratio", "1", ""));
			Assert.Equal(8, Harness.Get<int>(objForm, "intRFilterCount"));
			Assert.Equal(8, Harness.Get<DataSet>(objForm, "dsRFilter").Tables["GeneTable"].Rows.Count);
			// This run filters the previous result rather than all 12 genes: of the 8, g3, g6 and
			// g12 spread too widely, e.g. g6's 4, 3 and 5 have a sample SD of 1.
			Filter(objForm, "SD of Expression Ratios", "", "0.5");
			Assert.Equal(new[] { "g1", "g2", "g7", "g9", "g11" }, Column(Harness.Get<DataSet>(objForm, "dsRFilter"), 0));
			Assert.Equal(5, Harness.Get<int>(objForm, "intRFilterCount"));
			// a Gene ID search shows each hit's own name and description
			Harness.Get<ComboBox>(objForm, "ICComboBoxRFilterSearch").Text = "Search by Gene ID";
			Harness.Get<TextBox>(objForm, "ICTextBoxRFilterSearch").Text = "g1";
			// Among the five remaining genes "g1" matches both g1 and g11.
			Assert.Equal(new[] { "Found : 2" }, Harness.Messages(() => Harness.Click(objForm, "ICButtonRFilterSearchGo_Click")));
			DataSet objDS = Harness.Get<DataSet>(objForm, "dsRFilter");
			Assert.Equal(new[] { "name1", "name11" }, Column(objDS, 1));
			Assert.Equal(new[] { "desc1", "desc11" }, Column(objDS, 2));
			// the search passes over genes that the map lacks, and runs with an empty map
			string strMap = Path.Combine(Harness.DataDir, "MapFile", "map1");
			// The map file is rewritten under the open form, first with one gene and then emptied,
			// and the ID search still reports both hits.
			Harness.WriteMapFile(Harness.DataDir, "map1", new[] { "g1", "name1", "desc1" });
			Assert.Equal(new[] { "Found : 2" }, Harness.Messages(() => Harness.Click(objForm, "ICButtonRFilterSearchGo_Click")));
			File.WriteAllText(strMap, "");
			Assert.Equal(new[] { "Found : 2" }, Harness.Messages(() => Harness.Click(objForm, "ICButtonRFilterSearchGo_Click")));
			// a name search drops the genes that the map lacks
			Harness.Get<ComboBox>(objForm, "ICComboBoxRFilterSearch").Text = "Search by Gene Name";
			Harness.Get<TextBox>(objForm, "ICTextBoxRFilterSearch").Text = "name1";
			// With the map now empty no gene has a name, so the name search finds nothing and the
			// grid is left empty.
			Assert.Equal(new[] { "Found : 0" }, Harness.Messages(() => Harness.Click(objForm, "ICButtonRFilterSearchGo_Click")));
			Assert.Empty(Column(Harness.Get<DataSet>(objForm, "dsRFilter"), 0));
			// after Clear a save holds only the next run's steps
			Harness.Click(objForm, "ICButtonRFilterClear_Click");
			Add(objForm, "Add_to_RFilter_list_Click", arrChips);
			Filter(objForm, "Mean Ratio", "1", "");
			// The saved message records the option and its (min,max) pair, with the empty max left
			// blank.
			Assert.Equal("R-Filter: Mean Ratio (1,). ", Harness.Get<string>(Save(objForm, "ICButtonRFilterSave_Click"), "strMessage"));
			objForm.Close();
		}

		[Fact]
		public void FilterRefusesGoWithoutOptionOrWithAValueThatIsNoNumber()
		{
			MainForm objForm = StartExperiment();
			Add(objForm, "Add_to_RFilter_list_Click", arrChips);
			// A missing option stops Go before any replicate tables are built.
			Assert.Equal(new[] { "Please select a filter option." }, Filter(objForm, "", "1", ""));
			Assert.Null(Harness.Get<object>(objForm, "objRFilterTables"));
			Assert.Equal(new[] { "Error!  Please be sure you entered a proper value for Max or Min." }, Filter(objForm, "Mean Ratio", "", "many"));
			Assert.Null(Harness.Get<DataSet>(objForm, "dsRFilter"));
			// A bad max leaves no result set and no counted run.
			Assert.Equal(0, Harness.Get<int>(objForm, "intRFilterRun"));

			// a gene-list whose experiment has lost its treated file is refused by Filter and Tree
			Harness.GeneListWithoutTreatedFile(objForm, "Exp2");
			// Clear empties the Exp1 list, so the Exp2 gene-list is not refused as a different
			// experiment.
			Harness.Click(objForm, "ICButtonRFilterClear_Click");
			Add(objForm, "Add_to_RFilter_list_Click", "Exp2/gene-list");
			Assert.StartsWith("Error!  There is no treated data file for the gene-list ", Filter(objForm, "Mean Ratio", "1", "").Single());
			// The gene-list is added twice because Tree needs at least two files before Go can
			// run.
			Add(objForm, "Add_to_RTree_list_Click", "Exp2/gene-list", "Exp2/gene-list");
			Assert.StartsWith("Error!  There is no treated data file for the gene-list ", Harness.Messages(() => Harness.Click(objForm, "ICButtonRTreeGo_Click")).Single());
			objForm.Close();
		}

		[Fact]
		public void ListsTakeOneExperimentAndWaitForASecondFile()
		{
			MainForm objForm = StartExperiment();
			// Each row: add handler, list box, Go button, and the message expected after the first
			// file (none for Filter).
			string[,] arrLists = { { "Add_to_RFilter_list_Click", "ICListboxFileListRFilter", "ICButtonRFilterGo", "" },
				{ "Add_to_RSort_list_Click", "ICListboxFileListRepCluster", "ICButtonRSortGo", "One file loaded.  You need to load at least 2 files to continue." },
				{ "Add_to_RTree_list_Click", "ICListboxFileListRTree", "ICButtonRTreeGo", "1 file is selected for Replicate Tree.  You need at least one more file to continue." } };
			for (int i = 0; i < arrLists.GetLength(0); i++)
			{
				Assert.Equal(arrLists[i, 3], string.Join("", Add(objForm, arrLists[i, 0], arrChips[0])));
				Assert.False(Harness.Get<Button>(objForm, arrLists[i, 2]).Enabled);
				// Adding Exp2 after an Exp1 chip is refused, the list keeps its single item and Go
				// stays disabled.
				Assert.Contains("You can not add different experiment to the same replicated list", Add(objForm, arrLists[i, 0], "Exp2/treated/1.dat"));
				Assert.Single(Harness.Get<ListBox>(objForm, arrLists[i, 1]).Items);
				Assert.False(Harness.Get<Button>(objForm, arrLists[i, 2]).Enabled);
			}
			objForm.Close();
		}

		[Fact]
		public void SortListsTheGenesByRootMeanSquare()
		{
			MainForm objForm = StartExperiment();
			// The tree lists the chips in name order, and the folder adds them so (Ratio 1 is 1.dat).
			Add(objForm, "Add_to_RSort_list_Click", "Exp1/treated");
			Assert.Equal(arrChips, Harness.Get<ListBox>(objForm, "ICListboxFileListRepCluster").Items.Cast<string>());
			Harness.Click(objForm, "ICButtonRSortGo_Click");
			DataSet objDS = Harness.Get<DataSet>(objForm, "dsRSort");
			Assert.Equal(12, objDS.Tables["GeneTable"].Rows.Count);
			// Ascending root mean square: g5 about 0.25, g10 about 0.32, g4 about 0.51.
			Assert.Equal(new[] { "g5", "g10", "g4" }, Column(objDS, 1).GetRange(0, 3));
			Assert.Equal("0.25", objDS.Tables["GeneTable"].Rows[0]["Mean Ratio"].ToString());
			Assert.NotNull(Harness.Get<PictureBox>(objForm, "ICRSortPicturebox").Image);
			objForm.Close();
		}

		[Fact]
		public void SortRangeKeepsTheGenesWithinItAndSearchFindsThemInSortedOrder()
		{
			MainForm objForm = StartExperiment();
			Add(objForm, "Add_to_RSort_list_Click", arrChips);
			Harness.Click(objForm, "ICButtonRSortGo_Click");
			Harness.Get<ComboBox>(objForm, "ICComboBoxRSort").SelectedIndex = 4;	// sort by mean ratio
			Harness.Get<ComboBox>(objForm, "ICComboBoxRSort2").SelectedIndex = 0;	// range of root mean square
			Harness.Get<TextBox>(objForm, "ICTextBoxRSortFrom").Text = "two";
			Assert.Equal(new[] { "Error!  Please be sure you entered a proper value for From or To." }, Harness.Messages(() => Harness.Click(objForm, "ICButtonRSortGo2_Click")));
			Harness.Get<TextBox>(objForm, "ICTextBoxRSortFrom").Text = "2";
			Harness.Get<TextBox>(objForm, "ICTextBoxRSortTo").Text = "5";
			Harness.Click(objForm, "ICButtonRSortGo2_Click");
			// Ordered by mean ratio, ascending: g11 1.5, g3 about 1.93, g2 2, g9 2.5.
			Assert.Equal(new[] { "g11", "g3", "g2", "g9" }, Column(Harness.Get<DataSet>(objForm, "dsRSort"), 1));

			Harness.Get<ComboBox>(objForm, "ICComboBoxRSortSearch").Text = "Search by Gene ID";
			Harness.Get<TextBox>(objForm, "ICTextBoxRSortSearch").Text = "g3";
			Assert.Equal(new[] { "Found : 1" }, Harness.Messages(() => Harness.Click(objForm, "ICButtonRSortSearchGo_Click")));
			DataRow objRow = Harness.Get<DataSet>(objForm, "dsRSort").Tables["GeneTable"].Rows[0];
			// R1 to R3 are the stored R values, 1000 times g3's ratios of 3, 0.8 and 2.
			Assert.Equal(new object[] { "g3", "name3", "desc3", "3000", "800", "2000" }, new[] { objRow["ID"], objRow["Gene Name"], objRow["Description"], objRow["R1"], objRow["R2"], objRow["R3"] });
			Assert.Equal("R-Sort: Search by Gene ID 'g3'. ", Harness.Get<string>(Save(objForm, "ICButtonRSortSave_Click"), "strMessage"));
			// the search passes over genes that the map lacks, and runs with an empty map
			Harness.WriteMapFile(Harness.DataDir, "map1", new[] { "g1", "name1", "desc1" });
			Assert.Equal(new[] { "Found : 1" }, Harness.Messages(() => Harness.Click(objForm, "ICButtonRSortSearchGo_Click")));
			File.WriteAllText(Path.Combine(Harness.DataDir, "MapFile", "map1"), "");
			Assert.Equal(new[] { "Found : 1" }, Harness.Messages(() => Harness.Click(objForm, "ICButtonRSortSearchGo_Click")));
			// a name search drops the genes that the map lacks
			Harness.Get<ComboBox>(objForm, "ICComboBoxRSortSearch").Text = "Search by Gene Name";
			Harness.Get<TextBox>(objForm, "ICTextBoxRSortSearch").Text = "name3";
			Assert.Equal(new[] { "Found : 0" }, Harness.Messages(() => Harness.Click(objForm, "ICButtonRSortSearchGo_Click")));
			Assert.Empty(Harness.Get<DataSet>(objForm, "dsRSort").Tables["GeneTable"].Rows);
			objForm.Close();
		}

		[Fact]
		public void TreeJoinsTheGenesUnderOneRootAndItsLinkListsThem()
		{
			// A stop count of 1 joins until a single root is left.
			MainForm objForm = Tree("1");
			RTree objTree = Harness.Get<RTree>(objForm, "objRTree");
			CNode[] arrNodes = Harness.Get<CNode[]>(objTree, "arrNodes");
			Assert.Equal(19, arrNodes.Length);	// 10 genes and 9 joins
			LinkLabel objRootLink = null;
			foreach (Control c in Harness.Get<PictureBox>(objForm, "ICPictureBoxRTree").Controls)
				if (c.Text == "9")
					objRootLink = (LinkLabel)c;
			// Invokes RTree's label handler with the root link as sender, as a left click on it
			// would.
			Harness.Call(objTree, "objLabel_MouseDown", objRootLink, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
			Assert.Equal(10, Harness.Get<DataSet>(objForm, "dsRTree").Tables["GeneTable"].Rows.Count);
			Assert.Equal("Total # of genes under the selected node is 10", Harness.Get<Label>(objForm, "ICRTreeLabel").Text);
			SaveFileForm objSave = Save(objForm, "ICButtonRTreeSave_Click");
			Harness.Get<TextBox>(objSave, "ICTextBoxFileName").Text = "tree";
			Harness.Click(objSave, "ICButtonSave_Click");
			// The saved gene-list's first line names the chips' map file, followed by a tab.
			Assert.StartsWith("MapFile=map1\t", File.ReadAllLines(Path.Combine(Harness.DataDir, "experiments", "Exp1", "gene-list", "tree"))[0]);
			objForm.Close();
		}

		[Fact]
		public void TreeJoinsTheClosestBranchesFirstAndStopsAtTheGivenCount()
		{
			MainForm objForm = Tree("4");
			CNode[] arrNodes = Harness.Get<CNode[]>(Harness.Get<RTree>(objForm, "objRTree"), "arrNodes");
			Assert.Equal(16, arrNodes.Length);	// 10 genes, joined until 4 branches are left
			// The closest pair is joined first: g5 (0.2, 0.25, 0.3) and g10 (0.3, 0.35, 0.3).
			CNode objFirst = Joined(arrNodes, 1);
			Assert.Equal(new[] { "g5", "g10" }, new[] { objFirst.node_left.myPoint.GeneID, objFirst.node_right.myPoint.GeneID });
			CNode objSecond = Joined(arrNodes, 2);
			Assert.Equal(new[] { "g1", "g8" }, new[] { objSecond.node_left.myPoint.GeneID, objSecond.node_right.myPoint.GeneID });
			// A join's ratios are the means of its two branches, here (0.25 + 0.35) / 2 for the
			// second chip.
			Assert.Equal(0.3, objFirst.myPoint.arrRatios[1], 10);	// the mean of g5's 0.25 and g10's 0.35

			// GO after another file is added builds the tree anew, with the new stop count
			Harness.Get<TextBox>(objForm, "ICTextBoxRTreeStopAt").Text = "1";
			// Chip 1 is added a second time, making four files, and Go rebuilds with the new stop
			// count of 1, giving 19 nodes again.
			Add(objForm, "Add_to_RTree_list_Click", arrChips[0]);
			Harness.Click(objForm, "ICButtonRTreeGo_Click");
			RTree objTree = Harness.Get<RTree>(objForm, "objRTree");
			Assert.Equal(19, Harness.Get<CNode[]>(objTree, "arrNodes").Length);
			Assert.Equal(4, Harness.Get<int>(objTree, "intNumFilesLoaded"));
			objForm.Close();
		}
	}
}
