using System;
using microArray.common;
using microArray.replicate;
using Xunit;

namespace MicroArray.Tests
{
	public class ReplicateAlgorithmsTests
	{
		[Fact]
		public void RunAllComputesPerSpotStatistics()
		{
			ReplicateTables objReplicates = new ReplicateTables(new string[2]);
			// row 0: 2 and 4; row 1: 1.0 and 1.5; row 2: 3 and a flagged 5; row 3: no ratio above 0
			objReplicates.arrGeneTables[0] = TestData.Ratios(2, 1.0, 3, 0);
			objReplicates.arrGeneTables[1] = TestData.Ratios(4, 1.5, 5, 0);
			objReplicates.arrGeneTables[1].arrGeneColumns[2].Flags = "-100";

			GeneTable objResult = new ReplicateAlgorithms().RunAll(objReplicates);
			Assert.Equal(4, objResult.intNumRows);
			Assert.Equal(3, objResult.intNumTrueRows);

			// mean 3, sd sqrt(2), t = 2 / (sqrt(2) / sqrt(2)) = 2, read from the table at t = 2
			GeneColumns objRow = objResult.arrGeneColumns[0];
			Assert.Equal("g0", objRow.ID);
			Assert.Equal(3, objRow.Ratio, 10);
			Assert.Equal(Math.Sqrt(2), objRow.Std_dev, 10);
			Assert.Equal(Math.Sqrt(10), objRow.RootMeanRatio, 10);
			Assert.Equal(Math.Sqrt(2) / 3, objRow.CVariation, 10);
			Assert.Equal(0.09175171, objRow.P_test, 9);
			Assert.Equal(1.0, objRow.LogicalAgreement);
			Assert.Equal(2, objRow.SampleUsed);
			Assert.Equal("", objRow.Flags);

			// mean 1.25 is above 1, so the reading of exactly 1.0 does not agree; t = 0.25 / 0.25 = 1
			objRow = objResult.arrGeneColumns[1];
			Assert.Equal(1.25, objRow.Ratio, 10);
			Assert.Equal(0.5, objRow.LogicalAgreement);
			Assert.Equal(0.211324865, objRow.P_test, 9);

			// one usable reading: no spread, t, p, CV or agreement, but a root mean ratio of 3
			objRow = objResult.arrGeneColumns[2];
			Assert.Equal(new[] { -1.0, -1.0, -1.0, -1.0, 3.0 }, new[] { objRow.Std_dev, objRow.P_test, objRow.CVariation, objRow.LogicalAgreement, objRow.RootMeanRatio });
			Assert.Equal(1, objRow.SampleUsed);

			Assert.Equal("-999", objResult.arrGeneColumns[3].Flags);
		}

		private static GeneColumns Stats(double dblStdDev, double dblRatio, double dblP, double dblCV, double dblAgreement, int intSampleUsed)
		{
			return new GeneColumns { Std_dev = dblStdDev, Ratio = dblRatio, P_test = dblP, CVariation = dblCV, LogicalAgreement = dblAgreement, SampleUsed = intSampleUsed, blnSaveThis = true };
		}

		[Fact]
		public void FiltersKeepInclusiveRangesDropMinus999AndChain()
		{
			GeneTable objTable = TestData.Table(
				Stats(1, 2, 0.01, 0.5, 0.75, 3),      // 0: on every bound, kept throughout
				Stats(1, 2, 0.01, 0.5, 0.75, 3),      // 1: marked -999
				Stats(-1, 2, 0.01, 0.5, 0.75, 3),     // 2: dropped by spread
				Stats(1, 1.5, 0.01, 0.5, 0.75, 3),    // 3: dropped by mean ratio
				Stats(1, 2, 0.2, 0.5, 0.75, 3),       // 4: dropped by p
				Stats(1, 2, 0.01, 0.75, 0.75, 3),     // 5: dropped by CV
				Stats(1, 2, 0.01, 0.5, 1, 3),         // 6: dropped by agreement
				Stats(1, 2, 0.01, 0.5, 0.75, 2));     // 7: dropped by sample count
			objTable.arrGeneColumns[1].Flags = "-999";
			ReplicateAlgorithms objAlgorithms = new ReplicateAlgorithms();

			objAlgorithms.FilterStandardDev(1, 0, objTable);
			Assert.Equal(new[] { 0, 3, 4, 5, 6, 7 }, TestData.Selected(objTable));
			Assert.Equal(6, objTable.intNumTrueRows);
			objAlgorithms.FilterMeanRatio(10, 2, objTable);
			objAlgorithms.FilterTTest(0.05f, 0, objTable);
			objAlgorithms.FilterCVariation(0.5f, 0, objTable);
			Assert.Equal(new[] { 0, 6, 7 }, TestData.Selected(objTable));
			objAlgorithms.FilterLogicalAgreement(80, 75, objTable);       // percent: 0.75 to 0.8
			objAlgorithms.FilterSampleUsed(10, 2.5f, objTable);
			Assert.Equal(new[] { 0 }, TestData.Selected(objTable));
			Assert.Equal(1, objTable.intNumTrueRows);
		}
	}
}
