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
			string strDir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
			Directory.CreateDirectory(strDir);
			GeneTable objTable = new GeneTable();
			objTable.arrGeneColumns[0] = new GeneColumns { intIndex = 0, ID = "g1", Block = 1, Column = 1, Row = 1, R = 2.5, G = 1.25, Ratio = 2, Flags = "0" };
			objTable.intNumRows = 1;
			objTable.strMapFile = "m.map";
			objTable.intGroupNumber = 2;
			objTable.WriteToFile(Path.Combine(strDir, "1.dat"), "\tNormalization (mean option)");

			GeneTable objLoaded = new GeneTable().loadFromFile(Path.Combine(strDir, "1.dat"));
			Assert.Equal("", objLoaded.strErrorMessage);
			Assert.Equal(1, objLoaded.intNumRows);
			Assert.Equal("m.map", objLoaded.strMapFile);
			Assert.Equal(2, objLoaded.intGroupNumber);
			Assert.Equal(2.5, objLoaded.arrGeneColumns[0].R);
			Assert.Equal("g1", objLoaded.arrGeneColumns[0].ID);
		}
	}
}
