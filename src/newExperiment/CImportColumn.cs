/*
 * Supplies the fixed list of thirteen target column names, and the import form uses their position
 * order both as combo box choices and as the output field order.
 */
using System;

namespace microArray.newExperiment
{
	public class CImportColumn
	{
		string[] arrNames = new string[]
			{
				"Unique ID", 
				"Gene Name",
				"Chromosome Map",
				"Description",
				"Functional Category",
				"Array Location",
				"DBid",
				"GO biological process",
				"GO molecular function",
				"GO cellular component",
				"RefSeq",
				"UniGene",
				"GenBank Number"
			};
		public CImportColumn()
		{
		}
		public string[] getColumnNames()
		{
			return this.arrNames;
		}
	}
}
