/*
 * Checks that ReplicateTables turns several replicate files into per-spot mean ratios and root
 * sums of squares (RMS), and that its sorts and filters keep every replicate table, both value
 * arrays and their save flags in step. Each test writes small ratio tables to a fresh temporary
 * folder. It then builds ReplicateTables from the file paths and calls loadReplicateTables before
 * any sort or filter. The expected numbers come straight from the ratios passed to
 * TestData.Ratios.
 */
using System;
using System.IO;
using microArray.common;
using microArray.replicate;
using Xunit;

namespace MicroArray.Tests
{
	public class ReplicateTablesTests
	{
		/// <summary>
		/// Writes the table with an empty header text and returns the full path, so the result can
		/// go straight into the file list.
		/// </summary>
		private static string Write(string strDir, string strName, GeneTable objTable)
		{
			string strPath = Path.Combine(strDir, strName);
			objTable.WriteToFile(strPath, "");
			return strPath;
		}

		[Fact]
		public void LoadWithTreatedFileZeroesSpotsMissingFromGeneList()
		{
			string strDir = TestData.NewFolder();
			GeneTable objTreated = TestData.Ratios(3, 2, 6);
			// The "-100" flag keeps spot 2's treated ratio of 6 out of the statistics, so that row
			// later shows the gene list's 8 alone.
			objTreated.arrGeneColumns[2].Flags = "-100";
			string strTreated = Write(strDir, "a.dat", objTreated);
			GeneTable objList = TestData.Ratios(4, 0, 8);
			// Only rows 0 and 2 are marked for saving, so spot 1 is left out of the written gene
			// list.
			objList.arrGeneColumns[0].blnSaveThis = true;
			objList.arrGeneColumns[2].blnSaveThis = true;
			string strList = Path.Combine(strDir, "b-gene-list.txt");
			objList.WriteGeneList(strList, "", false);

			string[] arrFiles = { strTreated, strList };
			// The file list goes to both the constructor and the load; the second load argument
			// names which of those files is the treated one.
			ReplicateTables objReplicates = new ReplicateTables(arrFiles);
			objReplicates.loadReplicateTables(arrFiles, strTreated);

			// row 0: sqrt(9 + 16) and (3 + 4) / 2; row 1 is missing from the list, so "-999"
			// zeroes it; row 2: only the unflagged 8 counts
			Assert.Equal(new[] { 5.0, 0, 8 }, objReplicates.arrRMSRatio);
			Assert.Equal(new[] { 3.5, 0, 8 }, objReplicates.arrMeanRatio);
			// All three save flags stay set, including the one on row 1, which loading zeroed.
			Assert.Equal(new[] { true, true, true }, objReplicates.arrMeanRatioSave);
		}

		[Fact]
		public void LoadWithoutTreatedFileKeepsOtherReplicatesOfMinus999Spot()
		{
			string strDir = TestData.NewFolder();
			GeneTable objSecond = TestData.Ratios(4, 5);
			// With no treated file named, this "-999" on spot 1 of the second replicate does not
			// zero the row: spot 1 keeps the first replicate's 2 as both its RMS and its mean.
			objSecond.arrGeneColumns[1].Flags = "-999";
			string[] arrFiles = { Write(strDir, "a.dat", TestData.Ratios(3, 2)), Write(strDir, "c.dat", objSecond) };
			ReplicateTables objReplicates = new ReplicateTables(arrFiles);
			objReplicates.loadReplicateTables(arrFiles);

			// Row 0 combines 3 and 4: sqrt(9 + 16) = 5 and (3 + 4) / 2 = 3.5.
			Assert.Equal(new[] { 5.0, 2 }, objReplicates.arrRMSRatio);
			Assert.Equal(new[] { 3.5, 2 }, objReplicates.arrMeanRatio);
		}

		// Two replicates: means 3, 3.5, 1.25 and root sums of squares sqrt(26), sqrt(24.5), sqrt(4.25).
		private static ReplicateTables LoadThree()
		{
			string strDir = TestData.NewFolder();
			// Spot ratios are 1 and 5, 3.5 and 3.5, 2 and 0.5. For example, spot 2 has mean 1.25
			// and RMS sqrt(4 + 0.25).
			string[] arrFiles = { Write(strDir, "a.dat", TestData.Ratios(1, 3.5, 2)), Write(strDir, "c.dat", TestData.Ratios(5, 3.5, 0.5)) };
			ReplicateTables objReplicates = new ReplicateTables(arrFiles);
			objReplicates.loadReplicateTables(arrFiles);
			return objReplicates;
		}

		/// <summary>
		/// After a reorder, row i of both tables must be spot arrSpots[i]. The mean and RMS at
		/// position i must be that spot's values, looked up in the original spot order.
		/// </summary>
		private static void AssertOrder(ReplicateTables objReplicates, int[] arrSpots)
		{
			double[] arrMean = { 3, 3.5, 1.25 };
			double[] arrRMS = { Math.Sqrt(26), Math.Sqrt(24.5), Math.Sqrt(4.25) };
			for (int i = 0; i < arrSpots.Length; i++)
			{
				// intIndex carries each row's original spot number through every reorder.
				Assert.Equal(arrSpots[i], objReplicates.arrGeneTables[0].arrGeneColumns[i].intIndex);
				Assert.Equal(arrSpots[i], objReplicates.arrGeneTables[1].arrGeneColumns[i].intIndex);
				Assert.Equal(arrMean[arrSpots[i]], objReplicates.arrMeanRatio[i], 10);
				Assert.Equal(arrRMS[arrSpots[i]], objReplicates.arrRMSRatio[i], 10);
			}
		}

		[Fact]
		public void SortsReorderEveryTableWithItsMeanAndRMS()
		{
			ReplicateTables objReplicates = LoadThree();
			objReplicates.SortBy(0);            // first replicate's ratios 1, 2, 3.5
			AssertOrder(objReplicates, new[] { 0, 2, 1 });
			objReplicates.SortBy(2);            // index equal to the table count: mean ratio
			AssertOrder(objReplicates, new[] { 2, 0, 1 });
			// Ascending RMS: sqrt(4.25) ≈ 2.06, then sqrt(24.5) ≈ 4.95, then sqrt(26) ≈ 5.10,
			// which gives spots 2, 1, 0.
			objReplicates.SortByRMS();
			AssertOrder(objReplicates, new[] { 2, 1, 0 });
		}

		private static bool[] Saved(ReplicateTables objReplicates, int intTable)
		{
			// Reads blnSaveThis of the three rows of one table in their current order.
			bool[] arrSaved = new bool[3];
			for (int i = 0; i < 3; i++)
				arrSaved[i] = objReplicates.arrGeneTables[intTable].arrGeneColumns[i].blnSaveThis;
			return arrSaved;
		}

		[Fact]
		public void FiltersSelectRowsInEveryTable()
		{
			ReplicateTables objReplicates = LoadThree();
			objReplicates.FilterBy(2, 3, 3.5);          // mean ratio
			// Means 3 and 3.5 lie on the inclusive bounds and are kept; 1.25 is dropped.
			Assert.Equal(new[] { true, true, false }, Saved(objReplicates, 0));
			Assert.Equal(new[] { true, true, false }, Saved(objReplicates, 1));
			Assert.Equal(new[] { true, true, false }, objReplicates.arrRMSRatioSave);

			objReplicates.FilterBy(1, 0.5, 3.5);        // second replicate's ratio; replaces the selection
			// The second replicate's ratios are 5, 3.5 and 0.5, so only spots 1 and 2 lie in [0.5,
			// 3.5].
			Assert.Equal(new[] { false, true, true }, Saved(objReplicates, 0));
			Assert.Equal(new[] { false, true, true }, objReplicates.arrMeanRatioSave);

			// The widest possible bounds leave the current selection as it is instead of selecting
			// every row.
			objReplicates.FilterByRMS(double.MinValue, double.MaxValue);
			Assert.Equal(new[] { false, true, true }, Saved(objReplicates, 1));

			// A real range replaces the selection. sqrt(26) and sqrt(24.5) lie in [sqrt(24.5), 6],
			// with the lower bound inclusive; sqrt(4.25) does not, so spot 0 comes back.
			objReplicates.FilterByRMS(Math.Sqrt(24.5), 6);
			Assert.Equal(new[] { true, true, false }, Saved(objReplicates, 0));
			Assert.Equal(new[] { true, true, false }, Saved(objReplicates, 1));
			Assert.Equal(new[] { true, true, false }, objReplicates.arrMeanRatioSave);
		}
	}
}
