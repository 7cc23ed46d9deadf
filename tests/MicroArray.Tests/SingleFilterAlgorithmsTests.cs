/*
 * Checks SingleFilterAlgorithms' row filters on GeneTable. Each filter marks kept rows through
 * blnSaveThis and sets intNumTrueRows to their count. A first argument of true starts a fresh
 * selection, and false narrows the existing one as an AND.
 */
using microArray.common;
using microArray.filter;
using Xunit;

namespace MicroArray.Tests
{
	public class SingleFilterAlgorithmsTests
	{
		[Fact]
		public void StandardDevKeepsLowOrHighPercentOfRatioOrderAndNarrowsWhenChained()
		{
			SingleFilterAlgorithms objFilter = new SingleFilterAlgorithms();
			// rows 0..9 hold ratios 5,1,9,3,7,2,8,4,10,6
			GeneTable objTable = TestData.Ratios(5, 1, 9, 3, 7, 2, 8, 4, 10, 6);

			// 25 percent of 10 rows is 2.5, which rounds to 2: the ratios 1 and 2
			objFilter.StandardDev(true, objTable, true, 25);
			// Ratios 1 and 2 sit at rows 1 and 5.
			Assert.Equal(new[] { 1, 5 }, TestData.Selected(objTable));
			Assert.Equal(2, objTable.intNumTrueRows);

			// a first call starts over: top 30 percent, the ratios 8, 9 and 10
			objFilter.StandardDev(true, objTable, false, 30);
			// Ratios 10, 9 and 8 sit at rows 8, 2 and 6, listed here in row order.
			Assert.Equal(new[] { 2, 6, 8 }, TestData.Selected(objTable));
			Assert.Equal(3, objTable.intNumTrueRows);

			// lowest half (1..5), then the top 70 percent (4..10) of a later call keeps 4 and 5
			objFilter.StandardDev(true, objTable, true, 50);
			// The 70 percent is of all 10 rows, not of the 5 already kept: 7 rows, ratios 4 to 10.
			// Only ratios 4 and 5 (rows 7 and 0) are in both selections.
			objFilter.StandardDev(false, objTable, false, 70);
			Assert.Equal(new[] { 0, 7 }, TestData.Selected(objTable));
			Assert.Equal(2, objTable.intNumTrueRows);
		}

		private static GeneTable RangeTable()
		{
			// F635 is 10, 5, 20, 15, 15 and F532 is 10, 10, 30, 20, 15. Ratios are 1, 1, 1, 3, 2,
			// and only row 4 carries the flag "a".
			return TestData.Table(
				new GeneColumns { F635 = 10, F532 = 10, Ratio = 1, Flags = "0" },
				new GeneColumns { F635 = 5, F532 = 10, Ratio = 1, Flags = "0" },
				new GeneColumns { F635 = 20, F532 = 30, Ratio = 1, Flags = "0" },
				new GeneColumns { F635 = 15, F532 = 20, Ratio = 3, Flags = "0" },
				new GeneColumns { F635 = 15, F532 = 15, Ratio = 2, Flags = "a" });
		}

		[Fact]
		public void ValueFiltersKeepInclusiveRangesAndChainAsAnd()
		{
			SingleFilterAlgorithms objFilter = new SingleFilterAlgorithms();
			GeneTable objTable = RangeTable();
			// Each value filter takes the upper bound before the lower; row 1's F635 of 5 falls
			// out.
			objFilter.ByControl(true, objTable, 20, 10);         // F635 in [10, 20]
			Assert.Equal(new[] { 0, 2, 3, 4 }, TestData.Selected(objTable));
			// Row 2's F532 of 30 falls out.
			objFilter.ByExperiment(false, objTable, 20, 10);     // F532 in [10, 20]
			Assert.Equal(new[] { 0, 3, 4 }, TestData.Selected(objTable));
			// Row 3's ratio of 3 falls out.
			objFilter.ByRatio(false, objTable, 2, 0.5);          // Ratio in [0.5, 2]
			Assert.Equal(new[] { 0, 4 }, TestData.Selected(objTable));
			// Row 4's flag "a" does not match "0".
			objFilter.ByFlags(false, objTable, "0");
			Assert.Equal(new[] { 0 }, TestData.Selected(objTable));
			Assert.Equal(1, objTable.intNumTrueRows);

			// first calls on fresh tables select by their own column only
			objTable = objFilter.ByExperiment(true, RangeTable(), 15, 15);
			Assert.Equal(new[] { 4 }, TestData.Selected(objTable));
			objTable = objFilter.ByRatio(true, RangeTable(), 2, 1);
			Assert.Equal(new[] { 0, 1, 2, 4 }, TestData.Selected(objTable));
			Assert.Equal(4, objTable.intNumTrueRows);
			// Flag matching is case-sensitive: "A" matches no row.
			objTable = objFilter.ByFlags(true, RangeTable(), "A");
			Assert.Empty(TestData.Selected(objTable));
			objTable = objFilter.ByFlags(true, RangeTable(), "a");
			Assert.Equal(new[] { 4 }, TestData.Selected(objTable));
			Assert.Equal(1, objTable.intNumTrueRows);
		}
	}
}
