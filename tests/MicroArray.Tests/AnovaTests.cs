using System;
using System.Data;
using System.IO;
using microArray.anova;
using microArray.common;
using Xunit;

namespace MicroArray.Tests
{
	public class AnovaTests
	{
		[Fact]
		public void ExecuteComparesGroupsRowByRow()
		{
			string strDir = TestData.NewFolder();
			// one column per file; files a1, a2 form group 1 and b1, b2 group 2
			string[] arrNames = { "b2.dat", "a1.dat", "b1.dat", "a2.dat" };
			double[][] arrRatios = {
				new[] { 3.001, 1.0, 3.0, 1.001 },     // row 0: differs between the groups
				new[] { 1.0, 1.0, 1.5, 1.5 },         // row 1: both groups average 1.25
				new[] { 1.0, 1.0, 1.0, 1.0 },         // row 2: only a1 is unflagged
				new[] { 1.0, 1.0, 1.0, 1.0 } };       // row 3: every spot flagged
			string[] arrFiles = new string[4];
			for (int f = 0; f < 4; f++)
			{
				GeneTable objTable = TestData.Ratios(arrRatios[0][f], arrRatios[1][f], arrRatios[2][f], arrRatios[3][f]);
				objTable.intGroupNumber = arrNames[f].StartsWith("a") ? 1 : 2;
				if (f != 1)
					objTable.arrGeneColumns[2].Flags = "-100";
				objTable.arrGeneColumns[3].Flags = "-100";
				arrFiles[f] = Path.Combine(strDir, arrNames[f]);
				objTable.WriteToFile(arrFiles[f], "");
			}

			DataTable objResult = new ANOVA(arrFiles).Execute().Tables["GeneTable"];
			string[] arrColumns = new string[objResult.Columns.Count];
			for (int i = 0; i < arrColumns.Length; i++)
				arrColumns[i] = objResult.Columns[i].ColumnName;
			// the files are read in name order, so each group's files sit side by side
			Assert.Equal(new[] { "ID", "# replicates", "Ratio-1-0", "Ratio-1-1", "Ratio-2-2", "Ratio-2-3", "F-Value", "P-Value", "Error Message" }, arrColumns);

			// row 0: within = (1/2) * sqrt(4 * 0.0005^2) = 0.0005, between = 4 * sqrt(1 + 1),
			// far past every critical value of F(1, 2)
			DataRow objRow = objResult.Rows[0];
			Assert.Equal(4, objRow["# replicates"]);
			Assert.Equal(8000 * Math.Sqrt(2), (double)objRow["F-Value"], 4);
			Assert.Equal("[0.01-0.01]", objRow["P-Value"]);
			Assert.Equal("", objRow["Error Message"]);

			objRow = objResult.Rows[1];
			Assert.Equal(0.0, (double)objRow["F-Value"]);
			Assert.Equal("< 1", objRow["P-Value"]);

			// one good spot in two groups: 2 * (round(1 / 2) - 1) degrees of freedom
			objRow = objResult.Rows[2];
			Assert.Equal(1, objRow["# replicates"]);
			Assert.Equal("(-100)1", objRow["Ratio-2-3"]);
			Assert.Equal("N/A", objRow["P-Value"]);
			Assert.Equal("No good data to process.", objRow["Error Message"]);

			objRow = objResult.Rows[3];
			Assert.Equal(-10.0, (double)objRow["F-Value"]);
			Assert.Equal("Some Replicates Data are bad", objRow["Error Message"]);
		}
	}
}
