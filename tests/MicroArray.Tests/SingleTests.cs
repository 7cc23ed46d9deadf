/*
 * Drives the Single Filter and Single Clustering tabs of the main form. Start writes one treated
 * file whose ratios, F635 values and flags follow fixed formulas, so each test can predict the
 * genes it keeps. Option and Go run a filter step, and Count and Grid read what the step left.
 * Search runs a tab's ID, name or description search, and Drag feeds mouse events to the 2-D
 * cluster picture. A tab is opened by selecting the file in the tree and clicking its handler,
 * before any option or search.
 */
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.IO;
using System.Windows.Forms;
using microArray;
using microArray.common;
using Xunit;

namespace MicroArray.Tests
{
	/// <summary>
	/// The Single Filter ("Filter") and Single Clustering ("3-D Cluster") tabs.
	/// </summary>
	public class SingleTests
	{
		/// <summary>
		/// Experiment "Exp" with treated/1.dat of intGenes genes g1.. (ratio 0.2, 0.3, ..., gene i+1
		/// taking the (i * intStep % intGenes)-th; F635 = 1000 * ratio + 100; F532 = 1100; flag "-50"
		/// on every odd gene) and map m.map giving gene gN the name "nameN" and the description "descN".
		/// </summary>
		static MainForm Start(int intGenes, int intStep = 1)
		{
			return Harness.Start(d =>
			{
				double[] arrRatios = new double[intGenes];
				string[][] arrMap = new string[intGenes][];
				for (int i = 0; i < intGenes; i++)
				{
					// With intStep 1 and 10 genes, g1 gets 0.2 and g10 gets 1.1; with step 7 and
					// 50 genes the modulo spreads 0.2 .. 5.1 over the genes, e.g. g26 gets (2 +
					// 175 % 50) / 10 = 2.7.
					arrRatios[i] = (2 + i * intStep % intGenes) / 10.0;
					arrMap[i] = new[] { "g" + (i + 1), "name" + (i + 1), "desc" + (i + 1) };
				}
				Harness.WriteMapFile(d, "m.map", arrMap);
				Harness.WriteDataFile(d, "Exp", "treated", "1.dat", "m.map", arrRatios);
				string strFile = Path.Combine(d, "experiments", "Exp", "treated", "1.dat");
				GeneTable objTable = new GeneTable().loadFromFile(strFile);
				// Indexes 0, 2, 4, ... flag g1, g3, g5, ..., the odd-numbered genes.
				for (int i = 0; i < intGenes; i += 2)
					objTable.arrGeneColumns[i].Flags = "-50";
				// The table is written back so the flags reach the file, with a normalization note
				// added to the header.
				objTable.WriteToFile(strFile, "\tNormalization (mean option)");
			});
		}

		/// <summary>
		/// Picks a filter option, then sets one input box, as a user does before Go.
		/// </summary>
		static void Option(MainForm f, string strOption, string strBox, string strValue)
		{
			Harness.Get<ComboBox>(f, "ICComboSFilterOptions").SelectedItem = strOption;
			// Set through Control, so the same call fills a text box or the flags combo box.
			Harness.Get<Control>(f, strBox).Text = strValue;
		}

		static List<string> Go(MainForm f)
		{
			return Harness.Messages(() => Harness.Click(f, "ICButtonSFilterGo_Click"));
		}

		static int Count(MainForm f)
		{
			// intNumTrueRows is the number of genes left after the last Go.
			return Harness.Get<GeneTable>(f, "objGeneTableSFilter").intNumTrueRows;
		}

		static List<string> Grid(MainForm f, string strDataSet)
		{
			List<string> lstIDs = new List<string>();
			foreach (DataRow r in Harness.Get<DataSet>(f, strDataSet).Tables["GeneTable"].Rows)
				lstIDs.Add((string)r["ID"]);
			return lstIDs;
		}

		static List<string> Search(MainForm f, string strModule, int intKind, string strText)
		{
			// The tests use kind 0 for ID, 1 for name and 2 for description searches.
			Harness.Get<ComboBox>(f, "ICComboBox" + strModule + "Search").SelectedIndex = intKind;
			Harness.Get<TextBox>(f, "ICTextBox" + strModule + "Search").Text = strText;
			return Harness.Messages(() => Harness.Click(f, "ICButton" + strModule + "SearchGo_Click"));
		}

		static List<string> Drag(MainForm f, int intFromY, int intToY)
		{
			return Harness.Messages(() =>
			{
				// A press and release at x = 50 and the given heights stand for a vertical drag
				// over the 2-D cluster picture.
				Harness.Call(f, "ICPictureboxCluster2_MouseDown", f, new MouseEventArgs(MouseButtons.Left, 1, 50, intFromY, 0));
				Harness.Call(f, "ICPictureboxCluster2_MouseUp", f, new MouseEventArgs(MouseButtons.Left, 1, 50, intToY, 0));
			});
		}

		[Fact]
		public void SingleFilterNarrowsTheFileStepByStep()
		{
			MainForm f = Start(10);
			Harness.Select(f, "Exp/treated/1.dat");
			Harness.Click(f, "SFilter_Click");

			// Control at most 800 keeps F635 = 1000 * ratio + 100 up to 800, so ratios 0.2 .. 0.7,
			// genes g1 .. g6.
			Option(f, "Control", "ICTxtSFilterMax", "800");
			Go(f);
			Assert.Equal(6, Count(f));
			Assert.Equal(new[] { "g1", "g2", "g3", "g4", "g5", "g6" }, Grid(f, "dsSFilter"));

			Option(f, "Ratio", "ICTxtSFilterMax", "");
			Harness.Get<TextBox>(f, "ICTxtSFilterMin").Text = "0.5";
			// The Ratio step applies to the six genes left, and min 0.5 keeps 0.5, 0.6 and 0.7:
			// g4, g5 and g6.
			Go(f);
			Assert.Equal(3, Count(f));
			Assert.Equal(new[] { "g4", "g5", "g6" }, Grid(f, "dsSFilter"));

			// Esc clears the tab while its grid holds the focus.
			Harness.Get<DataGrid>(f, "ICDataGridSFilter").Focus();
			f.HandleKeys(Keys.Escape);
			Assert.Null(Harness.Get<GeneTable>(f, "objGeneTableSFilter"));

			Harness.Click(f, "Add_to_RFilter_list_Click");
			Assert.Equal("Exp/treated/1.dat", Harness.Get<ListBox>(f, "ICListboxFileListRFilter").Items[0]);
			f.Close();
		}

		[Fact]
		public void EachFilterOptionPicksItsRows()
		{
			MainForm f = Start(10);
			Harness.Select(f, "Exp/treated/1.dat");
			Dictionary<string, int> dicCounts = new Dictionary<string, int>();
			foreach (string strCase in new[] { "Experiment", "Flags", "Percent up", "Percent down" })
			{
				// Clear and reopening the tab make each case start from all 10 genes.
				Harness.Click(f, "ICButtonSFilterClear_Click");
				Harness.Click(f, "SFilter_Click");
				if (strCase == "Experiment")
					Option(f, "Experiment", "ICTxtSFilterMax", "1000");
				else if (strCase == "Flags")
					Option(f, "Flags", "ICComboBoxFlags", "-50");
				else
					Option(f, "Percent Cutoff", "ICTxtSFilterPercent", strCase == "Percent up" ? "30" : "20");
				Harness.Get<RadioButton>(f, "ICRadioSFilterDown").Checked = strCase == "Percent down";
				Go(f);
				dicCounts[strCase] = Count(f);
				Assert.Equal(Count(f), Grid(f, "dsSFilter").Count);
			}
			// F532 is 1100 everywhere, odd genes carry -50, up keeps the highest ratios.
			Assert.Equal(0, dicCounts["Experiment"]);
			Assert.Equal(5, dicCounts["Flags"]);
			// Up at 30% of 10 genes keeps the three highest ratios; down at 20% keeps the two
			// lowest, 0.2 and 0.3, i.e. g1 and g2.
			Assert.Equal(3, dicCounts["Percent up"]);
			Assert.Equal(new[] { "g1", "g2" }, Grid(f, "dsSFilter"));
			f.Close();
		}

		[Fact]
		public void GoMistakesShowTheirMessageAndKeepTheResult()
		{
			MainForm f = Start(10);
			Harness.Select(f, "Exp/treated/1.dat");
			Harness.Click(f, "SFilter_Click");

			// A refused value, such as a percentage outside 0.1 - 99.9, is no step; the next run
			// still starts from every gene.
			Option(f, "Percent Cutoff", "ICTxtSFilterPercent", "100");
			Assert.Equal(new[] { "Please enter a proper value for percentage (0.1 - 99.9)" }, Go(f));
			Harness.Get<TextBox>(f, "ICTxtSFilterPercent").Text = "";
			Assert.Equal(new[] { "Please enter a percentage value" }, Go(f));
			Harness.Get<TextBox>(f, "ICTxtSFilterPercent").Text = "half";
			Assert.Equal(new[] { "Please enter a proper value for percentage (0.1 - 99.9)" }, Go(f));
			Option(f, "Ratio", "ICTxtSFilterMax", "high");
			Assert.Equal(new[] { "Error!  Please be sure you entered a proper value for Max or Min." }, Go(f));
			// None of the refused runs counted as a filter step.
			Assert.Equal(0, Harness.Get<int>(f, "intSFilterNumIterations"));
			Option(f, "Percent Cutoff", "ICTxtSFilterPercent", "50");
			Go(f);
			// 50% of the 10 genes leaves 5.
			Assert.Equal(5, Count(f));

			Harness.Get<ComboBox>(f, "ICComboSFilterOptions").SelectedItem = "<select>";
			Assert.Equal(new[] { "Please select an option" }, Go(f));
			Assert.Equal(5, Count(f));
			Assert.Equal(5, Grid(f, "dsSFilter").Count);
			Assert.True(Harness.Get<DataGrid>(f, "ICDataGridSFilter").Visible);
			f.Close();
		}

		[Fact]
		public void SearchFindsByIdNameAndDescriptionInTheResult()
		{
			MainForm f = Start(12);
			Harness.Select(f, "Exp/treated/1.dat");
			Harness.Click(f, "SFilter_Click");
			// Ratio at most 0.6 leaves g1 .. g5, so "name1" matches only g1; name10 .. name12 are
			// already gone.
			Option(f, "Ratio", "ICTxtSFilterMax", "0.6");
			Go(f);

			// g1 .. g5 are left; each search narrows them further.
			Assert.Equal(new[] { "Found : 5" }, Search(f, "SFilter", 2, "desc"));
			Assert.Equal(new[] { "Found : 1" }, Search(f, "SFilter", 1, "name1"));
			// An ID search for "G" still finds g1, so ID matching ignores case.
			Assert.Equal(new[] { "Found : 1" }, Search(f, "SFilter", 0, "G"));
			Assert.Equal(new[] { "g1" }, Grid(f, "dsSFilter"));
			Assert.Equal("name1", Harness.Get<DataSet>(f, "dsSFilter").Tables["GeneTable"].Rows[0]["Gene Name"]);

			Harness.Click(f, "SCluster_Click_Initial");
			Assert.Equal(new[] { "Found : 1" }, Search(f, "SCluster", 1, "name2"));
			Assert.Equal(new[] { "g2" }, Grid(f, "dsSCluster"));

			// an ID search passes over genes that the map lacks, and runs with an empty map
			string strMap = Path.Combine(Harness.DataDir, "MapFile", "m.map");
			// The map now holds only g3; the ID search finds g1 and g2 anyway.
			Harness.WriteMapFile(Harness.DataDir, "m.map", new[] { "g3", "name3", "desc3" });
			Assert.Equal(new[] { "Found : 1" }, Search(f, "SFilter", 0, "g1"));
			Assert.Equal(new[] { "Found : 1" }, Search(f, "SCluster", 0, "g2"));
			File.WriteAllText(strMap, "");
			Assert.Equal(new[] { "Found : 1" }, Search(f, "SFilter", 0, "g1"));
			Assert.Equal(new[] { "Found : 1" }, Search(f, "SCluster", 0, "g2"));
			// a name search drops the genes that the map lacks
			Assert.Equal(new[] { "Found : 0" }, Search(f, "SFilter", 1, "name1"));
			Assert.Empty(Grid(f, "dsSFilter"));
			Assert.Equal(new[] { "Found : 0" }, Search(f, "SCluster", 1, "name2"));
			Assert.Empty(Grid(f, "dsSCluster"));
			f.Close();
		}

		[Fact]
		public void SingleClusterDrawsListsAndZooms()
		{
			MainForm f = Start(50);
			Harness.Select(f, "Exp/treated/1.dat");
			Harness.Click(f, "SCluster_Click_Initial");
			Assert.NotNull(Harness.Get<PictureBox>(f, "ICPictureboxCluster2D").Image);
			Assert.NotNull(Harness.Get<PictureBox>(f, "ICPictureboxCluster3D").Image);
			Assert.Contains("g1", Grid(f, "dsSCluster"));
			Assert.Contains("g49", Grid(f, "dsSCluster"));

			// After zooming in, neighbouring bar heights in arrSClusterY are 5 pixels apart.
			Harness.Click(f, "ICButtonSClusterZoomIn_Click");
			int[] arrY = Harness.Get<int[]>(f, "arrSClusterY");
			Assert.Equal(5, arrY[0] - arrY[1]);

			// a gene-list whose experiment has lost its treated file is refused with a message
			Harness.GeneListWithoutTreatedFile(f, "Exp");
			Harness.Select(f, "Exp/gene-list/list");
			List<string> lstMessages = Harness.Messages(() => Harness.Click(f, "SCluster_Click_Initial"));
			Assert.StartsWith("Error!  There is no treated data file for the gene-list ", lstMessages.Single());
			f.Close();
		}

		[Fact]
		public void DraggedRangeSelectsItsGenes()
		{
			MainForm f = Start(50);
			Harness.Select(f, "Exp/treated/1.dat");
			Harness.Click(f, "SCluster_Click_Initial");
			int[] arrY = Harness.Get<int[]>(f, "arrSClusterY");
			// Bars grow upward from row 0: a point inside bar k gives block k, one below every bar 0.
			Assert.Equal(30, Harness.Call(f, "SClusterGetYBlockNumber", arrY[30] + 1));
			Assert.Equal(0, Harness.Call(f, "SClusterGetYBlockNumber", arrY[0] + 10));
			// a click on the lowest bar, row 0, selects nothing
			List<string> lstAll = Grid(f, "dsSCluster");
			// A drag that starts and ends in block 0 shows no message and leaves the grid as it
			// was.
			Assert.Empty(Drag(f, arrY[0] + 1, arrY[0] + 1));
			Assert.Equal(lstAll, Grid(f, "dsSCluster"));

			// Dragging from block 30 down to block 10 keeps genes numbered 11 to 31, g11 and g30
			// among them.
			Assert.Empty(Drag(f, arrY[30] + 1, arrY[10] + 1));
			List<string> lstIDs = Grid(f, "dsSCluster");
			Assert.Contains("g11", lstIDs);
			Assert.Contains("g30", lstIDs);
			Assert.All(lstIDs, s => Assert.InRange(int.Parse(s.Substring(1)), 11, 31));

			// A one-block drag is refused, and the grid keeps the last selection.
			Assert.Equal(new[] { "Please select a larger area" }, Drag(f, arrY[11] + 1, arrY[10] + 1));
			Assert.Equal(lstIDs, Grid(f, "dsSCluster"));
			f.Close();
		}

		[Fact]
		public void SortedClusterListsEverySpotWithItsOwnValuesAndViewDetailItsNeighbours()
		{
			MainForm f = Start(50, 7);
			Harness.Select(f, "Exp/treated/1.dat");
			Harness.Click(f, "SCluster_Click_Initial");
			Harness.Get<CheckBox>(f, "ICCheckBoxSClusterSort").Checked = true;
			Search(f, "SCluster", 2, "desc");
			DataTable objRows = Harness.Get<DataSet>(f, "dsSCluster").Tables["GeneTable"];
			Assert.Equal(50, objRows.Rows.Count);
			for (int i = 0; i < 50; i++)
			{
				DataRow r = objRows.Rows[i];
				// Sorted, row i holds ratio (51 - i) / 10, from 5.1 down to 0.2, and each row's
				// F635 and name stay with its own spot.
				Assert.Equal((51 - i) / 10.0, (double)r["Ratio"], 6);
				Assert.Equal(1000 * (double)r["Ratio"] + 100, (double)r["F635"], 6);
				Assert.Equal("name" + ((string)r["ID"]).Substring(1), r["Gene Name"]);
			}
			Harness.Get<CheckBox>(f, "ICCheckBoxSClusterSort").Checked = false;
			// Unchecking the sort puts the rows back in another order, with g50 first.
			Assert.Equal("g50", Harness.Get<DataSet>(f, "dsSCluster").Tables["GeneTable"].Rows[0]["ID"]);

			// g26 (ratio 2.7) among the 25 unflagged genes: 5% of 50 spots each side.
			Harness.Get<DataGrid>(f, "ICDataGridSCluster").Select(24);
			Harness.Click(f, "ICButtonSClusterViewDetail_Click");
			Form objDetail = Harness.Get<Form[]>(f, "arrViewDetailForm")[0];
			Application.DoEvents();
			// Among unflagged genes the neighbours of g26 (2.7) are g4 (2.3), g40 (2.5) and g12
			// (2.9), listed with g26 by ratio.
			Assert.Equal("Similar Genes (+/- 5%) Total Count = 4\n\ng4\ng40\ng26\ng12\n", Harness.Get<RichTextBox>(objDetail, "ICRichtextSimilarGenes").Text);
			objDetail.Close();
			f.Close();
		}
	}
}
