using System;
using microArray.common;
using microArray.newExperiment;
using microArray.plots;
using Xunit;

namespace MicroArray.Tests
{
	public class AlgorithmsTests
	{
		private static GeneColumns Spot(double dblR, double dblG, string strFlags)
		{
			return new GeneColumns { R = dblR, G = dblG, Flags = strFlags };
		}

		private static double[] Values(GeneTable objTable, Func<GeneColumns, double> fnValue)
		{
			double[] arrValues = new double[objTable.intNumRows];
			for (int i = 0; i < arrValues.Length; i++)
				arrValues[i] = fnValue(objTable.arrGeneColumns[i]);
			return arrValues;
		}

		[Fact]
		public void BackgroundDoNotSubtractCopiesForegroundAndKeepsRatio()
		{
			GeneTable objTable = TestData.Table(new GeneColumns { F635 = 100, B635 = 10, F532 = 50, B532 = 5, R = 1, G = 1, Ratio = 7, Flags = "0" });
			new Algorithms(objTable).BackgroundDoNotSubtract();
			Assert.Equal(new[] { 100.0, 50, 7 }, new[] { objTable.arrGeneColumns[0].R, objTable.arrGeneColumns[0].G, objTable.arrGeneColumns[0].Ratio });
		}

		[Fact]
		public void BackgroundCorrectionSubtractsMeanBackgroundOfFilledNeighbours()
		{
			// one block on a 3 by 3 grid: spots at (row, column) (1,1), (1,2), (2,2) and (3,3)
			int[][] arrPlaces = { new[] { 1, 1 }, new[] { 1, 2 }, new[] { 2, 2 }, new[] { 3, 3 } };
			double[] arrB635 = { 10, 20, 60, 100 };
			GeneColumns[] arrRows = new GeneColumns[4];
			for (int i = 0; i < 4; i++)
				arrRows[i] = new GeneColumns { Block = 1, Row = arrPlaces[i][0], Column = arrPlaces[i][1], F635 = 100, B635 = arrB635[i], F532 = i < 3 ? 50 : 40, B532 = arrB635[i] / 2, Flags = "0" };
			GeneTable objTable = TestData.Table(arrRows);

			new Algorithms(objTable).BackgroundCorrection(1, 1, 3, 3);
			// radius 1: (1,1) and (1,2) average the first three spots, (2,2) all four, (3,3) itself and (2,2)
			Assert.Equal(new[] { 30.0, 30, 47.5, 80 }, Values(objTable, c => c.B635));
			Assert.Equal(new[] { 15.0, 15, 23.75, 40 }, Values(objTable, c => c.B532));
			Assert.Equal(new[] { 70.0, 70, 52.5, 20 }, Values(objTable, c => c.R));
			Assert.Equal(new[] { 35.0, 35, 26.25, 0 }, Values(objTable, c => c.G));
			Assert.Equal(new[] { 2.0, 2, 2, 0 }, Values(objTable, c => c.Ratio));
		}

		[Fact]
		public void NoiseNoBackgroundRestoresForegroundOfNegativeSpots()
		{
			GeneTable objTable = TestData.Table(Spot(-1, 5, "0"), Spot(5, -1, "0"), Spot(0, 0, "0"));
			for (int i = 0; i < 3; i++)
			{
				objTable.arrGeneColumns[i].F635 = 100;
				objTable.arrGeneColumns[i].F532 = 50;
				objTable.arrGeneColumns[i].Ratio = 3;
			}
			new Algorithms(objTable).NoiseNoBackground();
			Assert.Equal(new[] { 100.0, 100, 0 }, Values(objTable, c => c.R));
			Assert.Equal(new[] { 50.0, 50, 0 }, Values(objTable, c => c.G));
			Assert.Equal(new[] { 3.0, 3, 3 }, Values(objTable, c => c.Ratio));
			Assert.Equal(new[] { "-100", "-100", "0" }, new[] { objTable.arrGeneColumns[0].Flags, objTable.arrGeneColumns[1].Flags, objTable.arrGeneColumns[2].Flags });
		}

		[Fact]
		public void NoiseGlobalErrorClampsToTrimmedLowestTenth()
		{
			// 80 unflagged rows give the lowest 8 of each channel. R: 1..7 and 100, where 100 lies
			// past mean + 2 sd and is dropped, so the threshold is 7. G: 2..9, all kept, threshold 9;
			// the flagged row's G of 1.5 would have made it 8.
			GeneColumns[] arrRows = new GeneColumns[81];
			for (int i = 0; i < 80; i++)
				arrRows[i] = Spot(i < 7 ? i + 1 : i == 7 ? 100 : 200 + i, i < 8 ? i + 2 : 300 + i, "0");
			arrRows[80] = Spot(0.5, 1.5, "-100");
			GeneTable objTable = TestData.Table(arrRows);
			new Algorithms(objTable).NoiseGlobalError();
			Assert.Equal(7, objTable.getRThreshold());
			Assert.Equal(9, objTable.getGThreshold());
			Assert.Equal(new[] { 7.0, 7, 7, 100, 208, 7 }, new[] { arrRows[0].R, arrRows[5].R, arrRows[6].R, arrRows[7].R, arrRows[8].R, arrRows[80].R });
			Assert.Equal(new[] { 9.0, 9, 308, 9 }, new[] { arrRows[0].G, arrRows[7].G, arrRows[8].G, arrRows[80].G });

			// thresholds below 1 are raised to 1
			objTable = TestData.Table(Array.ConvertAll(new int[20], i => Spot(0.5, 0.5, "0")));
			new Algorithms(objTable).NoiseGlobalError();
			Assert.Equal(new[] { 1.0, 1.0 }, new[] { objTable.arrGeneColumns[19].R, objTable.arrGeneColumns[19].G });

			// 15 rows keep one value of each channel, which is the threshold; 5 keep none, and it is 1
			arrRows = new GeneColumns[15];
			for (int i = 0; i < 15; i++)
				arrRows[i] = Spot(3 + i, 4 + i, "0");
			objTable = TestData.Table(arrRows);
			new Algorithms(objTable).NoiseGlobalError();
			Assert.Equal(new[] { 3.0, 4.0 }, new[] { objTable.getRThreshold(), objTable.getGThreshold() });
			objTable = TestData.Table(Array.ConvertAll(new int[5], i => Spot(3, 4, "0")));
			new Algorithms(objTable).NoiseGlobalError();
			Assert.Equal(new[] { 1.0, 1.0 }, new[] { objTable.getRThreshold(), objTable.getGThreshold() });
		}

		[Fact]
		public void NoiseMinimumTreatmentRaisesValuesUpToTheFivePercentPoint()
		{
			// 20 rows: the sorted R at index 1 (5 percent) is negative, so index 2 (10 percent), 4, is
			// used; G uses index 1, 11
			GeneColumns[] arrRows = new GeneColumns[20];
			for (int i = 0; i < 20; i++)
				arrRows[i] = Spot(i == 0 ? -5 : i == 1 ? -3 : i == 2 ? 4 : 10 + i, 10 + i, "0");
			GeneTable objTable = TestData.Table(arrRows);
			Assert.Equal("", new Algorithms(objTable).NoiseMinimumTreatment());
			Assert.Equal(new[] { 4.0, 4, 4, 13 }, new[] { arrRows[0].R, arrRows[1].R, arrRows[2].R, arrRows[3].R });
			Assert.Equal(new[] { 11.0, 11, 12, 13 }, new[] { arrRows[0].G, arrRows[1].G, arrRows[2].G, arrRows[3].G });
			Assert.Equal(new[] { 4.0 / 11, 4.0 / 11, 4.0 / 12, 1 }, new[] { arrRows[0].Ratio, arrRows[1].Ratio, arrRows[2].Ratio, arrRows[3].Ratio });
			Assert.Equal(new[] { "-75", "-75", "-75", "0" }, new[] { arrRows[0].Flags, arrRows[1].Flags, arrRows[2].Flags, arrRows[3].Flags });

			// still negative at 10 percent: only a warning, nothing changes
			for (int i = 0; i < 3; i++)
				objTable.arrGeneColumns[i] = arrRows[i] = Spot(-1, 10, "0");
			Assert.NotEqual("", new Algorithms(objTable).NoiseMinimumTreatment());
			Assert.Equal(new[] { -1.0, 10, 0 }, new[] { arrRows[0].R, arrRows[0].G, arrRows[0].Ratio });
			Assert.Equal("0", arrRows[0].Flags);
		}

		private static GeneTable NormalizationTable()
		{
			return TestData.Table(Spot(1, 2, "0"), Spot(3, 4, "0"), Spot(5, 6, "0"), Spot(7, 8, "0"), Spot(8, 0, "-100"));
		}

		[Fact]
		public void NormalizationDividesByMeanOrMedianOfUnflaggedRows()
		{
			// mean: R 16 / 4 = 4, G 20 / 4 = 5; the flagged row is scaled but not counted
			GeneTable objTable = NormalizationTable();
			new Algorithms(objTable).Normalization("mean");
			Assert.Equal(4, objTable.RNorm);
			Assert.Equal(new[] { 0.75, 0.8, 0.9375 }, new[] { objTable.arrGeneColumns[1].R, objTable.arrGeneColumns[1].G, objTable.arrGeneColumns[1].Ratio });
			Assert.Equal(new[] { 2.0, 0, 0 }, new[] { objTable.arrGeneColumns[4].R, objTable.arrGeneColumns[4].G, objTable.arrGeneColumns[4].Ratio });

			// median ("medium"): element 4 / 2 of the sorted unflagged values, R 5 and G 6
			objTable = NormalizationTable();
			new Algorithms(objTable).Normalization("Medium");
			Assert.Equal(5, objTable.RNorm);
			Assert.Equal(0.6, objTable.arrGeneColumns[1].R, 12);
			Assert.Equal(4.0 / 6, objTable.arrGeneColumns[1].G, 12);
			Assert.Equal(0.9, objTable.arrGeneColumns[1].Ratio, 12);
			Assert.Equal(1.6, objTable.arrGeneColumns[4].R, 12);
		}

		[Fact]
		public void SmoothNormalizationDividesEachRatioByItsIntensityBandsMedian()
		{
			// 100 spots of rising intensity, R/G 4 on odd and 1 on even spots: bands of two after
			// the first hold one of each, and their median ratio is 1.
			GeneColumns[] arrSpots = new GeneColumns[100];
			for (int i = 0; i < arrSpots.Length; i++)
				arrSpots[i] = Spot((i % 2 == 1 ? 4 : 1) * Math.Pow(2.5, i), Math.Pow(2.5, i), "0");
			GeneTable objTable = TestData.Table(arrSpots);
			xyplot objPlot = new xyplot(System.Drawing.Graphics.FromImage(new System.Drawing.Bitmap(200, 200)), 0, 0, 200, 200, System.Drawing.Color.Black);
			new Algorithms(objTable).SmoothNormalization(true, objPlot, 5, 5, 190, 190);
			Assert.Equal(4, objTable.arrGeneColumns[1].Ratio, 9);
			Assert.Equal(1, objTable.arrGeneColumns[2].Ratio, 9);
			// the last band holds spot 99 alone
			Assert.Equal(1, objTable.arrGeneColumns[99].Ratio, 9);

			// with fewer spots than bands, the empty bands are passed over and each spot is
			// its own band
			GeneTable objFew = TestData.Table(new[] { Spot(400, 100, "0"), Spot(20, 10, "0"), Spot(30, 10, "0") });
			new Algorithms(objFew).SmoothNormalization(true, objPlot, 5, 5, 190, 190);
			Assert.Equal(new double[] { 1, 1, 1 }, Values(objFew, g => Math.Round(g.Ratio, 9)));
		}

		[Fact]
		public void CrossChipScalesEachChipByTheOtherChipsSpreadOverItsOwn()
		{
			// 40 positive ratios per chip and one that is not. Log ratios: chip A 0.01..0.40, chip B
			// 0.02..0.78 with 2.0 as its largest. The spreads between sorted indexes 1 and 39 (2.5
			// and 97.5 percent) are 0.38 and 1.96, so A's factor is 1.96 / 0.38 and B's 0.38 / 1.96.
			GeneTable[] arrChips = { TestData.Ratios(new double[41]), TestData.Ratios(new double[41]) };
			for (int i = 0; i < 40; i++)
			{
				arrChips[0].arrGeneColumns[i].Ratio = Math.Exp(0.01 * (i + 1));
				arrChips[1].arrGeneColumns[i].Ratio = Math.Exp(i == 39 ? 2.0 : 0.02 * (i + 1));
			}
			arrChips[0].arrGeneColumns[40].Ratio = -1;
			Assert.Equal("", new CrossChipAlgorithm(arrChips).Normalization());

			// each ratio becomes e^(ln ratio * factor)
			for (int i = 0; i < 39; i += 13)
			{
				Assert.Equal(0.01 * (i + 1) * 1.96 / 0.38, Math.Log(arrChips[0].arrGeneColumns[i].Ratio), 6);
				Assert.Equal(0.02 * (i + 1) * 0.38 / 1.96, Math.Log(arrChips[1].arrGeneColumns[i].Ratio), 6);
			}
			Assert.Equal(-1, arrChips[0].arrGeneColumns[40].Ratio);

			// with 20 values or fewer the 97.5 percent point is the largest: chips of log ratios
			// 0.01..0.10 and 0.02..0.20 get the factors 2 and 0.5
			GeneTable[] arrSmall = { TestData.Ratios(new double[10]), TestData.Ratios(new double[10]) };
			for (int i = 0; i < 10; i++)
			{
				arrSmall[0].arrGeneColumns[i].Ratio = Math.Exp(0.01 * (i + 1));
				arrSmall[1].arrGeneColumns[i].Ratio = Math.Exp(0.02 * (i + 1));
			}
			Assert.Equal("", new CrossChipAlgorithm(arrSmall).Normalization());
			Assert.Equal(0.2, Math.Log(arrSmall[0].arrGeneColumns[9].Ratio), 6);
			Assert.Equal(0.1, Math.Log(arrSmall[1].arrGeneColumns[9].Ratio), 6);

			// a single chip has no other chip to scale by and keeps its ratios
			GeneTable[] arrSingle = { TestData.Ratios(2, 3) };
			Assert.Equal("", new CrossChipAlgorithm(arrSingle).Normalization());
			Assert.Equal(3, arrSingle[0].arrGeneColumns[1].Ratio, 9);

			// chips of different lengths are refused and left as they were
			GeneTable[] arrUneven = { TestData.Ratios(2, 3), TestData.Ratios(2) };
			Assert.NotEqual("", new CrossChipAlgorithm(arrUneven).Normalization());
			Assert.Equal(2, arrUneven[0].arrGeneColumns[0].Ratio);
		}
	}
}
