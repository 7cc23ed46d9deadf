/*
 * Round-trips GeneTable through its file formats, each test in a new folder. A data file goes
 * through WriteToFile and loadFromFile. Gene lists go through WriteGeneList and loadGeneFromFile,
 * with and without statistics. A gene list loaded against a treated file takes the treated file's
 * layout. A missing file leaves an error message naming the path and no rows.
 */
using System.IO;
using microArray.common;
using Xunit;

namespace MicroArray.Tests
{
	public class GeneTableTests
	{
		[Fact]
		public void DataFileRoundTrip()
		{
			string strDir = TestData.NewFolder();
			// The second row has a non-sequential index, a negative R and ratio, and flag -100, so
			// these values must also survive the write.
			GeneTable objTable = TestData.Table(
				new GeneColumns { intIndex = 0, ID = "g1", Block = 1, Column = 1, Row = 1, F635 = 10.5, B635 = 1.5, F532 = 8, B532 = 2, R = 2.5, G = 1.25, Ratio = 2, Flags = "0" },
				new GeneColumns { intIndex = 7, ID = "g2", Block = 3, Column = 4, Row = 5, F635 = 6, B635 = 7, F532 = 8, B532 = 9, R = -1, G = 4, Ratio = -0.25, Flags = "-100" });
			objTable.strMapFile = "m.map";
			objTable.strGeneType = "cDNA";
			objTable.strOriginalFileName = "scan.gpr";
			objTable.blnControlReversed = true;
			objTable.intGroupNumber = 2;
			objTable.RNorm = 0.75;
			// The treatment text starts with a tab and separates steps with tabs. The header line
			// stores it after "Treatment=" with the steps joined by " | ".
			objTable.WriteToFile(Path.Combine(strDir, "1.dat"), "\tBackground Correction (Background Treated with Radius = 1)\tNormalization (mean option)");

			Assert.StartsWith("MapFile=m.map\tGeneType=cDNA\tTreatment=Background Correction (Background Treated with Radius = 1) | Normalization (mean option)\t",
				File.ReadAllLines(Path.Combine(strDir, "1.dat"))[0]);
			GeneTable objLoaded = new GeneTable().loadFromFile(Path.Combine(strDir, "1.dat"));
			Assert.Equal("", objLoaded.strErrorMessage);
			Assert.Equal(2, objLoaded.intNumRows);
			Assert.Equal(2, objLoaded.intNumTrueRows);
			Assert.Equal("m.map", objLoaded.strMapFile);
			Assert.Equal("cDNA", objLoaded.strGeneType);
			Assert.Equal("scan.gpr", objLoaded.strOriginalFileName);
			Assert.True(objLoaded.blnControlReversed);
			Assert.Equal(2, objLoaded.intGroupNumber);
			Assert.Equal(0.75, objLoaded.RNorm);
			for (int i = 0; i < 2; i++)
			{
				GeneColumns objIn = objTable.arrGeneColumns[i], objOut = objLoaded.arrGeneColumns[i];
				// Every field must come back unchanged, and blnSaveThis must read true for each
				// loaded row.
				Assert.Equal(new object[] { objIn.intIndex, objIn.ID, objIn.Block, objIn.Column, objIn.Row, objIn.F635, objIn.B635, objIn.F532, objIn.B532, objIn.R, objIn.G, objIn.Flags, objIn.Ratio, true },
					new object[] { objOut.intIndex, objOut.ID, objOut.Block, objOut.Column, objOut.Row, objOut.F635, objOut.B635, objOut.F532, objOut.B532, objOut.R, objOut.G, objOut.Flags, objOut.Ratio, objOut.blnSaveThis });
			}
		}

		[Fact]
		public void GeneListRoundTripWritesSelectedRowsWithOrWithoutStatistics()
		{
			string strDir = TestData.NewFolder();
			GeneTable objTable = TestData.Ratios(2, 3, 4);
			objTable.strMapFile = "m.map";
			for (int i = 0; i < 3; i++)
			{
				GeneColumns objRow = objTable.arrGeneColumns[i];
				// Row 1 is left unselected, so each written list holds only rows 0 and 2.
				objRow.blnSaveThis = i != 1;
				// Std_dev is 0.5 + i, so row 2 has 2.5.
				objRow.Std_dev = 0.5 + i;
				objRow.P_test = 0.25;
				objRow.CVariation = 0.125;
				objRow.LogicalAgreement = 0.75;
				objRow.SampleUsed = 3;
			}
			// The last argument chooses whether the statistics columns are written: true here,
			// false for plain.txt.
			objTable.WriteGeneList(Path.Combine(strDir, "stats.txt"), "Std Dev\t0 to 1", true);
			objTable.WriteGeneList(Path.Combine(strDir, "plain.txt"), "Std Dev", false);

			GeneTable objStats = new GeneTable().loadGeneFromFile(Path.Combine(strDir, "stats.txt"));
			Assert.Equal(2, objStats.intNumRows);
			Assert.Equal("m.map", objStats.strMapFile);
			GeneColumns objLast = objStats.arrGeneColumns[1];
			// Loaded row 1 is original row 2: index 2, ratio 4.0, Std_dev 2.5, with every
			// statistic carried through.
			Assert.Equal(new object[] { 2, 4.0, 2.5, 0.25, 0.125, 0.75, 3 },
				new object[] { objLast.intIndex, objLast.Ratio, objLast.Std_dev, objLast.P_test, objLast.CVariation, objLast.LogicalAgreement, objLast.SampleUsed });

			GeneTable objPlain = new GeneTable().loadGeneFromFile(Path.Combine(strDir, "plain.txt"));
			Assert.Equal(2, objPlain.intNumRows);
			objLast = objPlain.arrGeneColumns[1];
			// Without statistics, these fields load as 0, 0, -1, -1 and 0.
			Assert.Equal(new object[] { 2, 4.0, 0.0, 0.0, -1.0, -1.0, 0 },
				new object[] { objLast.intIndex, objLast.Ratio, objLast.Std_dev, objLast.P_test, objLast.CVariation, objLast.LogicalAgreement, objLast.SampleUsed });
		}

		[Fact]
		public void GeneListLoadedOnTreatedLayoutFlagsMissingSpots()
		{
			string strDir = TestData.NewFolder();
			// The treated layout holds spots 10, 11 and 12; the list names only 12 and 10, in that
			// order and with their own ratios.
			GeneTable objTreated = TestData.Table(
				new GeneColumns { intIndex = 10, ID = "a", Ratio = 1, Flags = "0" },
				new GeneColumns { intIndex = 11, ID = "b", Ratio = 2, Flags = "0" },
				new GeneColumns { intIndex = 12, ID = "c", Ratio = 3, Flags = "0" });
			objTreated.strMapFile = "treated.map";
			objTreated.WriteToFile(Path.Combine(strDir, "t.dat"), "");
			GeneTable objList = TestData.Table(
				new GeneColumns { intIndex = 12, ID = "c", Ratio = 30, Flags = "0", blnSaveThis = true },
				new GeneColumns { intIndex = 10, ID = "a", Ratio = 10, Flags = "0", blnSaveThis = true });
			objList.strMapFile = "list.map";
			objList.WriteGeneList(Path.Combine(strDir, "l-gene-list.txt"), "", false);

			// The result follows the treated order 10, 11, 12. Listed spots take the list's ratios
			// (10 and 30), and spot 11 keeps its treated ratio 2 but is flagged -999. The map file
			// comes from the list.
			GeneTable objLoaded = new GeneTable().loadFromFile(Path.Combine(strDir, "l-gene-list.txt"), Path.Combine(strDir, "t.dat"));
			Assert.Equal(3, objLoaded.intNumRows);
			Assert.Equal(2, objLoaded.intNumTrueRows);
			Assert.Equal("list.map", objLoaded.strMapFile);
			Assert.Equal(new[] { 10, 11, 12 }, new[] { objLoaded.arrGeneColumns[0].intIndex, objLoaded.arrGeneColumns[1].intIndex, objLoaded.arrGeneColumns[2].intIndex });
			Assert.Equal(new[] { 10.0, 2.0, 30.0 }, new[] { objLoaded.arrGeneColumns[0].Ratio, objLoaded.arrGeneColumns[1].Ratio, objLoaded.arrGeneColumns[2].Ratio });
			Assert.Equal(new[] { "0", "-999", "0" }, new[] { objLoaded.arrGeneColumns[0].Flags, objLoaded.arrGeneColumns[1].Flags, objLoaded.arrGeneColumns[2].Flags });
			// Only the two listed spots, at positions 0 and 2, are expected to be selected.
			Assert.Equal(new[] { 0, 2 }, TestData.Selected(objLoaded));
		}

		[Fact]
		public void MissingFileSetsErrorMessage()
		{
			string strMissing = Path.Combine(TestData.NewFolder(), "none.dat");
			// A missing data file gives an error message containing the path and a table with zero
			// rows.
			GeneTable objTable = new GeneTable().loadFromFile(strMissing);
			Assert.Contains(strMissing, objTable.strErrorMessage);
			Assert.Equal(0, objTable.intNumRows);

			string strTreated = Path.Combine(TestData.NewFolder(), "t.dat");
			TestData.Ratios(1).WriteToFile(strTreated, "");
			// An existing treated file does not change that: the missing list still yields the
			// error and zero rows.
			objTable = new GeneTable().loadFromFile(strMissing, strTreated);
			Assert.Contains(strMissing, objTable.strErrorMessage);
			Assert.Equal(0, objTable.intNumRows);
		}
	}
}
