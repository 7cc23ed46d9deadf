using System.IO;
using microArray.common;

namespace MicroArray.Tests
{
	/// <summary>
	/// Builds the small tables and temporary folders the tests share.
	/// </summary>
	internal static class TestData
	{
		public static string NewFolder()
		{
			string strDir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
			Directory.CreateDirectory(strDir);
			return strDir;
		}

		public static GeneTable Table(params GeneColumns[] arrRows)
		{
			GeneTable objTable = new GeneTable();
			for (int i = 0; i < arrRows.Length; i++)
				objTable.arrGeneColumns[i] = arrRows[i];
			objTable.intNumRows = arrRows.Length;
			return objTable;
		}

		/// <summary>
		/// One row per ratio: intIndex i, ID "g" + i, Flags "0".
		/// </summary>
		public static GeneTable Ratios(params double[] arrRatios)
		{
			GeneColumns[] arrRows = new GeneColumns[arrRatios.Length];
			for (int i = 0; i < arrRatios.Length; i++)
				arrRows[i] = new GeneColumns { intIndex = i, ID = "g" + i, Ratio = arrRatios[i], Flags = "0" };
			return Table(arrRows);
		}

		/// <summary>
		/// Indexes of the rows with blnSaveThis set, in row order.
		/// </summary>
		public static int[] Selected(GeneTable objTable)
		{
			System.Collections.Generic.List<int> lstRows = new System.Collections.Generic.List<int>();
			for (int i = 0; i < objTable.intNumRows; i++)
				if (objTable.arrGeneColumns[i].blnSaveThis)
					lstRows.Add(i);
			return lstRows.ToArray();
		}
	}
}
