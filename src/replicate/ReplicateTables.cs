/*
 * Averages replicate microarray gene tables, one per file, and exports them to DataSets.
 * loadReplicateTables must run first: it loads every table and fills the per-row mean and RMS
 * ratio arrays and their save flags. The sort methods then reorder every table and the ratio
 * arrays by one shared key, so a row index still refers to the same gene in every replicate. The
 * filter methods set the per-row save flags, and the getDS methods read those flags and the
 * replicate reads to build their output rows.
 */
using System;
using System.Data;
using microArray.common;

namespace microArray.replicate
{
	/// <summary>
	/// Rows are matched across replicates only by index, so every table, arrMeanRatio and
	/// arrRMSRatio must be reordered together.
	/// </summary>
	public class ReplicateTables
	{
		public GeneTable[] arrGeneTables = null;
		/// <summary>
		/// Per-row mean of the unflagged ratios across all tables, indexed like the gene rows.
		/// </summary>
		public double[] arrMeanRatio = null;
		/// <summary>
		/// Per-row square root of the sum of squared unflagged ratios; it is not divided by the
		/// table count.
		/// </summary>
		public double[] arrRMSRatio = null;
		/// <summary>
		/// Per-row keep flags written by loading and by FilterBy and FilterByRMS.
		/// </summary>
		public bool[] arrMeanRatioSave = null;
		public bool[] arrRMSRatioSave = null;
		/// <summary>
		/// Largest row count among the loaded tables, used to size the four per-row arrays.
		/// </summary>
		private int intNumRows = 0;


		/// <summary>
		/// Creates one empty GeneTable per file as a placeholder; nothing is read until
		/// loadReplicateTables runs with a list of the same length.
		/// </summary>
		public ReplicateTables(string[] arrFileList)
		{
			arrGeneTables = new GeneTable[arrFileList.Length];
			for(int i=0; i<arrFileList.Length; i++)
			{
				arrGeneTables[i] = new GeneTable();
			}
		}


		/// <summary>
		/// Loads each file and computes the mean and RMS ratio for every row of the first table. A
		/// file whose path contains "gene-list" is loaded through the overload that takes
		/// strTreated. A "-999" flag in any table makes that row's mean and RMS 0.
		/// </summary>
		public void loadReplicateTables(string[] arrFileList, string strTreated)
		{
			//Save the table data
			int i = 0;
			for(i=0; i<arrFileList.Length; i++)
			{
				//load gene list file
				if(arrFileList[i].IndexOf("gene-list") >= 0)
				{
					// loadFromFile returns the table that is stored here, replacing the
					// placeholder.
					arrGeneTables[i] = arrGeneTables[i].loadFromFile(arrFileList[i], strTreated);
				}
				else
				{
					arrGeneTables[i] = arrGeneTables[i].loadFromFile(arrFileList[i]);
				}
			}

			//Save the maximum # of rows of tables
			intNumRows = arrGeneTables[0].intNumRows;
			for(i=1; i<arrGeneTables.Length; i++)
			{
				if(intNumRows<arrGeneTables[i].intNumRows)
				{
					intNumRows = arrGeneTables[i].intNumRows;
				}
			}
			//We use the maximum # of rows here in considering that there could be data with 
			//some rows missing in several tables
			arrMeanRatio = new double[intNumRows];
			arrRMSRatio = new double[intNumRows];
			arrMeanRatioSave = new bool[intNumRows];
			arrRMSRatioSave = new bool[intNumRows];

			
			//Compute RMS Ratio Values
			double dbNewRMSValue = 0;
			dbNewRMSValue = 0;
			// Only rows up to the first table's count get values; any rows past that keep 0 and a
			// false save flag.
			for(i=0; i<arrGeneTables[0].intNumRows; i++)
			{
				dbNewRMSValue = 0;
				for(int l=0; l<arrGeneTables.Length; l++)
				{
					// A flag containing a hyphen leaves the ratio out of the sum. For unflagged
					// ratios 2 and 3 the result is sqrt(4 + 9), about 3.61.
					if(arrGeneTables[l].arrGeneColumns[i].Flags.IndexOf("-") < 0)
					{
						dbNewRMSValue += Math.Pow(arrGeneTables[l].arrGeneColumns[i].Ratio,2);
					}
					if(arrGeneTables[l].arrGeneColumns[i].Flags.Equals("-999"))
					{
						// Clearing the sum and stopping the scan forces this row's RMS to sqrt(0)
						// = 0.
						dbNewRMSValue = 0;
						break;
					}
				}
				arrRMSRatio[i] = Math.Sqrt(dbNewRMSValue);
			}
			
			double dbNewMeanValue = 0;
			int intTablesWithData = 0;
			//Compute Mean ratio
			dbNewMeanValue = 0;
			for(i=0; i<arrGeneTables[0].intNumRows; i++)
			{
				dbNewMeanValue = 0;
				intTablesWithData = 0;
				for(int l=0; l<arrGeneTables.Length; l++)
				{
					// Example: ratios 2 and 3 unflagged and a third one flagged "-5" give (2 + 3)
					// / 2 = 2.5.
					if(arrGeneTables[l].arrGeneColumns[i].Flags.IndexOf("-") < 0) 
					{
						dbNewMeanValue += arrGeneTables[l].arrGeneColumns[i].Ratio; 
						intTablesWithData++;
					}
					if(arrGeneTables[l].arrGeneColumns[i].Flags.Equals("-999"))
					{
						// The count is not reset here, so the division below gives 0 / n = 0, the
						// same result as when no table has data.
						dbNewMeanValue = 0;
						break;
					}
				} 
				if(intTablesWithData>0) 
				{
					arrMeanRatio[i] = dbNewMeanValue / intTablesWithData;
				}
				else 
				{
					arrMeanRatio[i] = 0;
				}
				// Every computed row starts out kept until a filter clears it.
				arrMeanRatioSave[i] = true;
				arrRMSRatioSave[i] = true;
			}
		} //end of load


		/// <summary>
		/// Same as the overload above, but every file uses the one-argument loader and "-999" flags
		/// get no special handling, so flagged rows are just skipped.
		/// </summary>
		public void loadReplicateTables(string[] arrFileList)
		{
			//Save the table data
			int i = 0;
			for(i=0; i<arrFileList.Length; i++)
			{
				arrGeneTables[i] = arrGeneTables[i].loadFromFile(arrFileList[i]);
			}

			//Save the maximum # of rows of tables
			intNumRows = arrGeneTables[0].intNumRows;
			for(i=1; i<arrGeneTables.Length; i++)
			{
				if(intNumRows<arrGeneTables[i].intNumRows)
				{
					intNumRows = arrGeneTables[i].intNumRows;
				}
			}
			//We use the maximum # of rows here in considering that there could be data with 
			//some rows missing in several tables
			arrMeanRatio = new double[intNumRows];
			arrRMSRatio = new double[intNumRows];
			arrMeanRatioSave = new bool[intNumRows];
			arrRMSRatioSave = new bool[intNumRows];

			
			//Compute RMS Ratio Values
			double dbNewRMSValue = 0;
			dbNewRMSValue = 0;
			for(i=0; i<arrGeneTables[0].intNumRows; i++)
			{
				dbNewRMSValue = 0;
				for(int l=0; l<arrGeneTables.Length; l++)
				{
					if(arrGeneTables[l].arrGeneColumns[i].Flags.IndexOf("-") < 0)
					{
						dbNewRMSValue += Math.Pow(arrGeneTables[l].arrGeneColumns[i].Ratio,2);
					}
				}
				arrRMSRatio[i] = Math.Sqrt(dbNewRMSValue);
			}
			
			double dbNewMeanValue = 0;
			int intTablesWithData = 0;
			//Compute Mean ratio
			dbNewMeanValue = 0;
			for(i=0; i<arrGeneTables[0].intNumRows; i++)
			{
				dbNewMeanValue = 0;
				intTablesWithData = 0;
				for(int l=0; l<arrGeneTables.Length; l++)
				{
					if(arrGeneTables[l].arrGeneColumns[i].Flags.IndexOf("-") < 0) 
					{
						dbNewMeanValue += arrGeneTables[l].arrGeneColumns[i].Ratio; 
						intTablesWithData++;
					}
				} 
				if(intTablesWithData>0) 
				{
					arrMeanRatio[i] = dbNewMeanValue / intTablesWithData;
				}
				else 
				{
					arrMeanRatio[i] = 0;
				}
				arrMeanRatioSave[i] = true;
				arrRMSRatioSave[i] = true;
			}
		} //end of load


		public int numTables()
		{
			return arrGeneTables.Length;
		}


		public int numRows()
		{
			// Reports the first table's row count, not the maximum stored in intNumRows.
			if(arrGeneTables.Length==0) return 0;
			else return arrGeneTables[0].intNumRows;
		}


		/// <summary>
		/// Builds a read-only table with ID, an R/G pair per replicate, then Ratio, CV, Standard
		/// Dev, P Value, Logical Agreement and Sample Used, which is 2n + 7 columns. Rows come from
		/// objGeneTable, and the reads come from each replicate at the same index.
		/// </summary>
		public DataSet getDS(GeneTable objGeneTable)
		{
			DataSet ds = new DataSet();
			ds.Tables.Add("GeneTable");

			ds.Tables["GeneTable"].Columns.Add("ID");
			for(int k=1; k<=arrGeneTables.Length ; k++)
			{
				ds.Tables["GeneTable"].Columns.Add("R"+k);
				ds.Tables["GeneTable"].Columns.Add("G"+k);
			}
			ds.Tables["GeneTable"].Columns.Add("Ratio");
			ds.Tables["GeneTable"].Columns.Add("CV");
			ds.Tables["GeneTable"].Columns.Add("Standard Dev");
			ds.Tables["GeneTable"].Columns.Add("P Value");
			ds.Tables["GeneTable"].Columns.Add("Logical Agreement");
			ds.Tables["GeneTable"].Columns.Add("Sample Used");
			foreach(DataColumn dcCol in ds.Tables["GeneTable"].Columns) dcCol.ReadOnly = true;

			int index =0;
			for(int a=0; a<objGeneTable.intNumRows; a++)
			{
				// A row is exported only if its ID is not "empty", it is marked to save, and it is
				// not flagged "-999".
				if(!objGeneTable.arrGeneColumns[a].ID.Equals("empty") 
					&& objGeneTable.arrGeneColumns[a].blnSaveThis 
					&& !objGeneTable.arrGeneColumns[a].Flags.Equals("-999"))
				{
					object[] objGene = new object[ds.Tables["GeneTable"].Columns.Count];
					//ID
					index=0;
					objGene[index] = objGeneTable.arrGeneColumns[a].ID;
					//Read(s)
					for(int i=0; i<arrGeneTables.Length; i++)
					{
						// With two replicates, ID is at 0, R1/G1 at 1/2 and R2/G2 at 3/4, so Ratio
						// lands at 5 and Sample Used at 10.
						index++;
						objGene[index] = arrGeneTables[i].arrGeneColumns[a].R;
						index++;
						objGene[index] = arrGeneTables[i].arrGeneColumns[a].G;
					}
					index++;
					objGene[index] = objGeneTable.arrGeneColumns[a].Ratio;
					index++;
					// A statistic of -1 is shown as "N/A" instead of the number.
					if(objGeneTable.arrGeneColumns[a].CVariation==-1) objGene[index] = "N/A";
					else objGene[index] = objGeneTable.arrGeneColumns[a].CVariation;
					index++;
					if(objGeneTable.arrGeneColumns[a].Std_dev==-1) objGene[index] = "N/A";
					else objGene[index] = objGeneTable.arrGeneColumns[a].Std_dev;
					index++;
					if(objGeneTable.arrGeneColumns[a].P_test==-1) objGene[index] = "N/A";
					else objGene[index] = objGeneTable.arrGeneColumns[a].P_test;
					index++;
					if(objGeneTable.arrGeneColumns[a].LogicalAgreement==-1) objGene[index] = "N/A";
					else objGene[index] = objGeneTable.arrGeneColumns[a].LogicalAgreement;
					index++;
					objGene[index] = objGeneTable.arrGeneColumns[a].SampleUsed;
					ds.Tables["GeneTable"].Rows.Add(objGene);
				}
			}
			return ds;
		}

		/// <summary>
		/// Same as getDS, with Gene Name and Description after ID. Rows flagged "-999" are not
		/// excluded here.
		/// </summary>
		public DataSet getDS2(GeneTable objGeneTable)
		{
			DataSet ds = new DataSet();
			ds.Tables.Add("GeneTable");

			ds.Tables["GeneTable"].Columns.Add("ID");
			ds.Tables["GeneTable"].Columns.Add("Gene Name");
			ds.Tables["GeneTable"].Columns.Add("Description");
			for(int k=1; k<=arrGeneTables.Length ; k++)
			{
				ds.Tables["GeneTable"].Columns.Add("R"+k);
				ds.Tables["GeneTable"].Columns.Add("G"+k);
			}

			ds.Tables["GeneTable"].Columns.Add("Ratio");
			ds.Tables["GeneTable"].Columns.Add("CV");
			ds.Tables["GeneTable"].Columns.Add("Standard Dev");
			ds.Tables["GeneTable"].Columns.Add("P Value");
			ds.Tables["GeneTable"].Columns.Add("Logical Agreement");
			ds.Tables["GeneTable"].Columns.Add("Sample Used");
			foreach(DataColumn dcCol in ds.Tables["GeneTable"].Columns) dcCol.ReadOnly = true;

			int index =0;
			for(int a=0; a<objGeneTable.intNumRows; a++)
			{
				if(!objGeneTable.arrGeneColumns[a].ID.Equals("empty") 
					&& objGeneTable.arrGeneColumns[a].blnSaveThis)
				{
					object[] objGene = new object[ds.Tables["GeneTable"].Columns.Count];
					//ID
					index=0;
					objGene[index] = objGeneTable.arrGeneColumns[a].ID;
					index++;
					objGene[index] = objGeneTable.arrGeneColumns[a].GeneName;
					index++;
					objGene[index] = objGeneTable.arrGeneColumns[a].Description;
					//Read(s)
					for(int i=0; i<arrGeneTables.Length; i++)
					{
						index++;
						objGene[index] = arrGeneTables[i].arrGeneColumns[a].R;
						index++;
						objGene[index] = arrGeneTables[i].arrGeneColumns[a].G;
					}
					index++;
					objGene[index] = objGeneTable.arrGeneColumns[a].Ratio;
					index++;
					if(objGeneTable.arrGeneColumns[a].CVariation==-1) objGene[index] = "N/A";
					else objGene[index] = objGeneTable.arrGeneColumns[a].CVariation;
					index++;
					if(objGeneTable.arrGeneColumns[a].Std_dev==-1) objGene[index] = "N/A";
					else objGene[index] = objGeneTable.arrGeneColumns[a].Std_dev;
					index++;
					if(objGeneTable.arrGeneColumns[a].P_test==-1) objGene[index] = "N/A";
					else objGene[index] = objGeneTable.arrGeneColumns[a].P_test;
					index++;
					if(objGeneTable.arrGeneColumns[a].LogicalAgreement==-1) objGene[index] = "N/A";
					else objGene[index] = objGeneTable.arrGeneColumns[a].LogicalAgreement;
					index++;
					objGene[index] = objGeneTable.arrGeneColumns[a].SampleUsed;
					ds.Tables["GeneTable"].Rows.Add(objGene);
				}
			}
			return ds;
		}

		/// <summary>
		/// Same layout as getDS2 with a leading "None" column that holds an empty string in every
		/// row, which shifts every other field one place right.
		/// </summary>
		public DataSet getDS3(GeneTable objGeneTable)
		{
			DataSet ds = new DataSet();
			ds.Tables.Add("GeneTable");

			ds.Tables["GeneTable"].Columns.Add("None");
			ds.Tables["GeneTable"].Columns.Add("ID");
			ds.Tables["GeneTable"].Columns.Add("Gene Name");
			ds.Tables["GeneTable"].Columns.Add("Description");
			for(int k=1; k<=arrGeneTables.Length ; k++)
			{
				ds.Tables["GeneTable"].Columns.Add("R"+k);
				ds.Tables["GeneTable"].Columns.Add("G"+k);
			}
			ds.Tables["GeneTable"].Columns.Add("Ratio");
			ds.Tables["GeneTable"].Columns.Add("CV");
			ds.Tables["GeneTable"].Columns.Add("Standard Dev");
			ds.Tables["GeneTable"].Columns.Add("P Value");
			ds.Tables["GeneTable"].Columns.Add("Logical Agreement");
			ds.Tables["GeneTable"].Columns.Add("Sample Used");

			foreach(DataColumn dcCol in ds.Tables["GeneTable"].Columns) dcCol.ReadOnly = true;

			int index =0;
			for(int a=0; a<objGeneTable.intNumRows; a++)
			{
				if(!objGeneTable.arrGeneColumns[a].ID.Equals("empty") 
					&& objGeneTable.arrGeneColumns[a].blnSaveThis)
				{
					object[] objGene = new object[ds.Tables["GeneTable"].Columns.Count];
					objGene[0] = "";
					//ID
					index=1;
					objGene[index] = objGeneTable.arrGeneColumns[a].ID;
					index++;
					objGene[index] = objGeneTable.arrGeneColumns[a].GeneName;
					index++;
					objGene[index] = objGeneTable.arrGeneColumns[a].Description;
					//Read(s)
					for(int i=0; i<arrGeneTables.Length; i++)
					{
						index++;
						objGene[index] = arrGeneTables[i].arrGeneColumns[a].R;
						index++;
						objGene[index] = arrGeneTables[i].arrGeneColumns[a].G;
					}
					index++;
					objGene[index] = objGeneTable.arrGeneColumns[a].Ratio;
					index++;
					if(objGeneTable.arrGeneColumns[a].CVariation==-1) objGene[index] = "N/A";
					else objGene[index] = objGeneTable.arrGeneColumns[a].CVariation;
					index++;
					if(objGeneTable.arrGeneColumns[a].Std_dev==-1) objGene[index] = "N/A";
					else objGene[index] = objGeneTable.arrGeneColumns[a].Std_dev;
					index++;
					if(objGeneTable.arrGeneColumns[a].P_test==-1) objGene[index] = "N/A";
					else objGene[index] = objGeneTable.arrGeneColumns[a].P_test;
					index++;
					if(objGeneTable.arrGeneColumns[a].LogicalAgreement==-1) objGene[index] = "N/A";
					else objGene[index] = objGeneTable.arrGeneColumns[a].LogicalAgreement;
					index++;
					objGene[index] = objGeneTable.arrGeneColumns[a].SampleUsed;
					ds.Tables["GeneTable"].Rows.Add(objGene);
				}
			}
			return ds;
		}


		/// <summary>
		/// Sorts all tables ascending by one key. An intIndex equal to the table count means the
		/// mean ratio; any other value means that table's Ratio column. Array.Sort reorders its key
		/// array as well, so each table gets its own fresh copy of the unsorted keys. Because those
		/// copies are identical, every table receives the same permutation.
		/// </summary>
		public void SortBy(int intIndex)
		{
			double[][] dbArray = new double[arrGeneTables.Length][];
			int i;
			for(i=0; i<arrGeneTables.Length; i++)
			{
				dbArray[i] = new double[arrGeneTables[0].intNumRows];
			}

			if(intIndex==arrGeneTables.Length)
			{
				for(i=0; i<dbArray[0].Length; i++)
				{
					dbArray[0][i] = arrMeanRatio[i];
				}
				for(i=1; i<dbArray.Length; i++)
				{
					Array.Copy(dbArray[0], dbArray[i], dbArray[0].Length);
				}
				for(i=0; i<arrGeneTables.Length; i++)
				{
					Array.Sort(dbArray[i], arrGeneTables[i].arrGeneColumns);
				}
				// The mean array is its own key here, and arrRMSRatio follows it over the first
				// table's row count.
				Array.Sort(arrMeanRatio, arrRMSRatio, 0, arrGeneTables[0].intNumRows);
				
				return;
			}

			for(i=0; i<dbArray[0].Length; i++)
			{
				dbArray[0][i] = arrGeneTables[intIndex].arrGeneColumns[i].Ratio;
			}
			for(i=1; i<dbArray.Length; i++)
			{
				Array.Copy(dbArray[0], dbArray[i], dbArray[0].Length);
			}
			// The ratio arrays need their own unsorted copies of the key too, because the table
			// sorts above have already reordered dbArray.
			double[] dbArrayForXTable = new double[arrGeneTables[0].intNumRows];
			double[] dbArrayForMeanTable = new double[arrGeneTables[0].intNumRows];
			Array.Copy(dbArray[0], dbArrayForXTable, dbArray[0].Length);
			Array.Copy(dbArray[0], dbArrayForMeanTable, dbArray[0].Length);

			for(i=0; i<arrGeneTables.Length; i++)
			{
				Array.Sort(dbArray[i], arrGeneTables[i].arrGeneColumns);
			}
			Array.Sort(dbArrayForXTable, arrRMSRatio);
			Array.Sort(dbArrayForMeanTable, arrMeanRatio);
		}

		/// <summary>
		/// Like SortBy on the mean, but it uses the RMS values as the shared key and moves
		/// arrMeanRatio with them.
		/// </summary>
		public void SortByRMS()
		{
			double[][] dbArray = new double[arrGeneTables.Length][];
			int i;
			for(i=0; i<arrGeneTables.Length; i++)
			{
				dbArray[i] = new double[arrGeneTables[0].intNumRows];
			}

			for(i=0; i<dbArray[0].Length; i++)
			{
				dbArray[0][i] = arrRMSRatio[i];
			}
			for(i=1; i<dbArray.Length; i++)
			{
				Array.Copy(dbArray[0], dbArray[i], dbArray[0].Length);
			}
			for(i=0; i<arrGeneTables.Length; i++)
			{
				Array.Sort(dbArray[i], arrGeneTables[i].arrGeneColumns);
			}
			Array.Sort(arrRMSRatio, arrMeanRatio, 0, arrGeneTables[0].intNumRows);
		}


		/// <summary>
		/// Keeps only the rows whose RMS lies in the inclusive range [dbFrom, dbTo]. For the range
		/// [1, 2], an RMS of 1.5 is kept and 2.5 is dropped. The full double range returns at once
		/// and leaves every flag unchanged.
		/// </summary>
		public void FilterByRMS(double dbFrom, double dbTo)
		{
			if(dbFrom == double.MinValue && dbTo == double.MaxValue)
			{
				return;
			}

			// The per-row flags are rewritten with the same values on every pass of this loop;
			// only blnSaveThis differs per table.
			for(int j=0; j<arrGeneTables.Length; j++)
			{
				for(int i=0; i<arrRMSRatio.Length; i++)
				{
					if(arrRMSRatio[i]>= dbFrom && arrRMSRatio[i]<= dbTo)
					{
						arrGeneTables[j].arrGeneColumns[i].blnSaveThis = true;
						arrRMSRatioSave[i] = true;
						arrMeanRatioSave[i] = true;
					}
					else
					{
						arrGeneTables[j].arrGeneColumns[i].blnSaveThis = false;
						arrRMSRatioSave[i] = false;
						arrMeanRatioSave[i] = false;
					}
				}
			}
		}

		/// <summary>
		/// Keeps only the rows whose value lies in the inclusive range [dbFrom, dbTo]. intIndex
		/// equal to the table count tests the mean ratio; any other value tests that table's Ratio.
		/// The result is applied to every table and to both per-row flag arrays.
		/// </summary>
		public void FilterBy(int intIndex, double dbFrom, double dbTo)
		{
			if(intIndex==arrGeneTables.Length)
			{
				for(int k=0; k<arrGeneTables.Length; k++)
				{
					for(int i=0; i<arrMeanRatio.Length; i++)
					{
						if(arrMeanRatio[i]>= dbFrom && arrMeanRatio[i]<= dbTo)
						{
							arrGeneTables[k].arrGeneColumns[i].blnSaveThis = true;
							arrRMSRatioSave[i] = true;
							arrMeanRatioSave[i] = true;
						}
						else
						{
							arrGeneTables[k].arrGeneColumns[i].blnSaveThis = false;
							arrRMSRatioSave[i] = false;
							arrMeanRatioSave[i] = false;
						}
					}
				}

				return;
			}

			for(int k=0; k<arrGeneTables.Length; k++)
			{
				// This loop runs over the chosen table's own row count, so rows past it keep their
				// earlier flags.
				for(int i=0; i<arrGeneTables[intIndex].intNumRows; i++)
				{
					if(arrGeneTables[intIndex].arrGeneColumns[i].Ratio >= dbFrom 
						&& arrGeneTables[intIndex].arrGeneColumns[i].Ratio <= dbTo)
					{
						arrGeneTables[k].arrGeneColumns[i].blnSaveThis = true;
						arrRMSRatioSave[i] = true;
						arrMeanRatioSave[i] = true;
					}
					else
					{
						arrGeneTables[k].arrGeneColumns[i].blnSaveThis = false;
						arrRMSRatioSave[i] = false;
						arrMeanRatioSave[i] = false;
					}
				}
			}
		}
	}
}
