using System;
using System.Data;
using System.IO;

namespace microArray.common
{
	/// <summary>
	/// Holds the spots of one chip, one GeneColumns row per spot, together with the header
	/// information of the file they came from.
	///
	/// A data file (.dat) has a first line of tab-separated key=value fields (MapFile, GeneType,
	/// OriginalFile, ControlReversed, GroupNumber, RNorm and the Treatment, whose steps are
	/// separated by " | "), then one comma-separated line per spot:
	/// index,ID,Block,Column,Row,F635,B635,F532,B532,R,G,Flags,Ratio.
	/// A gene-list file has the same layout and may add five statistics to each line:
	/// Std_dev,P_test,CVariation,LogicalAgreement,SampleUsed.
	/// </summary>
	public class GeneTable
	{
		/// <summary>
		/// Room for the spots of the largest chip; callers fill the rows in place.
		/// </summary>
		public const int MAX_ROWS = 100000;

		public GeneColumns[] arrGeneColumns = new GeneColumns[MAX_ROWS];
		public int intNumRows = 0;          // number of filled rows
		public int intNumTrueRows = 0;      // number of rows with blnSaveThis set
		public int intGroupNumber = -1;     // replicate group, -1 when the chip is in no group
		public string strMapFile = "(none)";
		public string strGeneType = "";
		public string strOriginalFileName = "";
		public string strErrorMessage = "";
		public bool blnControlReversed = false;
		public double RNorm = 1;            // normalization factor of the R channel

		private string strFileName = "";
		private double dblRThreshold = 0;
		private double dblGThreshold = 0;
		private DataTable objResultTable = null;  // the whole result getDSWithResult picks from

		public GeneTable()
		{
		}

		public GeneTable(string strFileName_in)
		{
			strFileName = strFileName_in;
		}

		public void setFileName(string strFileName_in)
		{
			strFileName = strFileName_in;
		}

		public string getFileName()
		{
			return strFileName;
		}

		/// <summary>
		/// The experiment folder name, the part of the path after "experiments".
		/// </summary>
		public string getLabName()
		{
			string[] arrParts = strFileName.Split('/');
			for (int i = 0; i < arrParts.Length - 1; i++)
			{
				if (arrParts[i].Equals("experiments"))
					return arrParts[i + 1];
			}
			return "";
		}

		public double getRNorm()
		{
			return RNorm;
		}

		public void setRThreshold(double dblThreshold)
		{
			dblRThreshold = dblThreshold;
		}

		public void setGThreshold(double dblThreshold)
		{
			dblGThreshold = dblThreshold;
		}

		public double getRThreshold()
		{
			return dblRThreshold;
		}

		public double getGThreshold()
		{
			return dblGThreshold;
		}

		/// <summary>
		/// Fills this table from a data or gene-list file and returns it. On failure the table
		/// stays empty and strErrorMessage tells why.
		/// </summary>
		public GeneTable loadFromFile(string strFileName_in)
		{
			strFileName = strFileName_in;
			intNumRows = 0;
			intNumTrueRows = 0;
			StreamReader objReader = null;
			try
			{
				objReader = new StreamReader(strFileName);
				string strLine = objReader.ReadLine();
				string[] arrHeader = (strLine == null) ? new string[0] : strLine.Split('\t');
				for (int i = 0; i < arrHeader.Length; i++)
				{
					int intEquals = arrHeader[i].IndexOf('=');
					if (intEquals < 0)
						continue;
					string strKey = arrHeader[i].Substring(0, intEquals);
					string strValue = arrHeader[i].Substring(intEquals + 1);
					if (strKey.Equals("MapFile"))
						strMapFile = strValue;
					else if (strKey.Equals("GeneType"))
						strGeneType = strValue;
					else if (strKey.Equals("OriginalFile"))
						strOriginalFileName = strValue;
					else if (strKey.Equals("ControlReversed"))
						blnControlReversed = Convert.ToBoolean(strValue);
					else if (strKey.Equals("GroupNumber"))
						intGroupNumber = Convert.ToInt32(strValue);
					else if (strKey.Equals("RNorm"))
						RNorm = Convert.ToDouble(strValue);
				}

				strLine = objReader.ReadLine();
				while (strLine != null)
				{
					if (strLine.Length > 0)
					{
						string[] v = strLine.Split(',');
						GeneColumns objRow = new GeneColumns();
						objRow.intIndex = Convert.ToInt32(v[0]);
						objRow.ID = v[1];
						objRow.Block = Convert.ToInt32(v[2]);
						objRow.Column = Convert.ToInt32(v[3]);
						objRow.Row = Convert.ToInt32(v[4]);
						objRow.F635 = Convert.ToDouble(v[5]);
						objRow.B635 = Convert.ToDouble(v[6]);
						objRow.F532 = Convert.ToDouble(v[7]);
						objRow.B532 = Convert.ToDouble(v[8]);
						objRow.R = Convert.ToDouble(v[9]);
						objRow.G = Convert.ToDouble(v[10]);
						objRow.Flags = v[11];
						objRow.Ratio = Convert.ToDouble(v[12]);
						if (v.Length > 17)
						{
							objRow.Std_dev = Convert.ToDouble(v[13]);
							objRow.P_test = Convert.ToDouble(v[14]);
							objRow.CVariation = Convert.ToDouble(v[15]);
							objRow.LogicalAgreement = Convert.ToDouble(v[16]);
							objRow.SampleUsed = Convert.ToInt32(v[17]);
						}
						objRow.blnSaveThis = true;
						arrGeneColumns[intNumRows] = objRow;
						intNumRows++;
					}
					strLine = objReader.ReadLine();
				}
				intNumTrueRows = intNumRows;
			}
			catch (Exception ex)
			{
				intNumRows = 0;
				intNumTrueRows = 0;
				strErrorMessage = "The file " + strFileName + " could not be loaded: " + ex.Message;
			}
			finally
			{
				if (objReader != null)
					objReader.Close();
			}
			return this;
		}

		/// <summary>
		/// Loads a gene-list onto the spot layout of a treated data file of the same experiment,
		/// so that row i is the same spot in every table. Spots the list lacks are flagged "-999"
		/// and left unselected.
		/// </summary>
		public GeneTable loadFromFile(string strGeneListFile, string strTreatedFile)
		{
			GeneTable objGeneList = new GeneTable().loadFromFile(strGeneListFile);
			if (objGeneList.strErrorMessage.Length > 0)
			{
				strErrorMessage = objGeneList.strErrorMessage;
				return this;
			}
			loadFromFile(strTreatedFile);
			strFileName = strGeneListFile;
			strMapFile = objGeneList.strMapFile;
			strGeneType = objGeneList.strGeneType;
			if (strErrorMessage.Length > 0)
				return this;

			System.Collections.Hashtable objRowOfSpot = new System.Collections.Hashtable();
			for (int i = 0; i < intNumRows; i++)
			{
				objRowOfSpot[arrGeneColumns[i].intIndex] = i;
				arrGeneColumns[i].Flags = "-999";
				arrGeneColumns[i].blnSaveThis = false;
			}
			intNumTrueRows = 0;
			for (int i = 0; i < objGeneList.intNumRows; i++)
			{
				object objRow = objRowOfSpot[objGeneList.arrGeneColumns[i].intIndex];
				if (objRow != null && !arrGeneColumns[(int)objRow].blnSaveThis)
				{
					arrGeneColumns[(int)objRow] = objGeneList.arrGeneColumns[i];
					intNumTrueRows++;
				}
			}
			return this;
		}

		/// <summary>
		/// Loads a gene-list file, statistics columns included.
		/// </summary>
		public GeneTable loadGeneFromFile(string strFileName_in)
		{
			return loadFromFile(strFileName_in);
		}

		/// <summary>
		/// Writes every row with the header line; strAlgorithm is the treatment applied, its
		/// steps separated by tabs.
		/// </summary>
		public void WriteToFile(string strFileName_in, string strAlgorithm)
		{
			strFileName = strFileName_in;
			StreamWriter objWriter = new StreamWriter(strFileName, false);
			objWriter.WriteLine(getHeader("Treatment=" + strAlgorithm.Trim('\t').Replace("\t", " | ")) + "\tOriginalFile=" + strOriginalFileName + "\tControlReversed=" + blnControlReversed + "\tGroupNumber=" + intGroupNumber + "\tRNorm=" + RNorm);
			for (int i = 0; i < intNumRows; i++)
			{
				objWriter.WriteLine(getRowText(arrGeneColumns[i], false));
			}
			objWriter.Close();
		}

		/// <summary>
		/// Writes the rows with blnSaveThis set as a gene-list; blnStatistics adds the replicate
		/// statistics of each row.
		/// </summary>
		public void WriteGeneList(string strFileName_in, string strMessage, bool blnStatistics)
		{
			StreamWriter objWriter = new StreamWriter(strFileName_in, false);
			objWriter.WriteLine(getHeader("Filter=" + strMessage.Replace("\t", " ")));
			for (int i = 0; i < intNumRows; i++)
			{
				if (arrGeneColumns[i] != null && arrGeneColumns[i].blnSaveThis)
					objWriter.WriteLine(getRowText(arrGeneColumns[i], blnStatistics));
			}
			objWriter.Close();
		}

		private string getHeader(string strDescription)
		{
			return "MapFile=" + strMapFile + "\tGeneType=" + strGeneType + "\t" + strDescription;
		}

		private static string getRowText(GeneColumns objRow, bool blnStatistics)
		{
			string strRow = objRow.intIndex + "," + objRow.ID + "," + objRow.Block + "," + objRow.Column + "," + objRow.Row + "," +
				objRow.F635 + "," + objRow.B635 + "," + objRow.F532 + "," + objRow.B532 + "," +
				objRow.R + "," + objRow.G + "," + objRow.Flags + "," + objRow.Ratio;
			if (blnStatistics)
				strRow += "," + objRow.Std_dev + "," + objRow.P_test + "," + objRow.CVariation + "," + objRow.LogicalAgreement + "," + objRow.SampleUsed;
			return strRow;
		}

		/// <summary>
		/// The selected rows as table "GeneTable": ID, Ratio and the channel values.
		/// </summary>
		public DataSet getDS()
		{
			return getDataSet(false);
		}

		/// <summary>
		/// As getDS, with the gene name and description after the ID.
		/// </summary>
		public DataSet getDS2()
		{
			return getDataSet(true);
		}

		private DataSet getDataSet(bool blnShowNameAndDescription)
		{
			DataSet objDS = new DataSet();
			DataTable objTable = objDS.Tables.Add("GeneTable");
			objTable.Columns.Add("ID");
			if (blnShowNameAndDescription)
			{
				objTable.Columns.Add("Gene Name");
				objTable.Columns.Add("Description");
			}
			string[] arrValueColumns = { "Ratio", "F635", "B635", "F532", "B532", "R", "G" };
			for (int i = 0; i < arrValueColumns.Length; i++)
				objTable.Columns.Add(arrValueColumns[i], typeof(double));
			objTable.Columns.Add("Flags");
			foreach (DataColumn objColumn in objTable.Columns)
				objColumn.ReadOnly = true;

			for (int i = 0; i < intNumRows; i++)
			{
				GeneColumns objRow = arrGeneColumns[i];
				if (!objRow.blnSaveThis)
					continue;
				if (blnShowNameAndDescription)
					objTable.Rows.Add(new object[] { objRow.ID, objRow.GeneName, objRow.Description, objRow.Ratio, objRow.F635, objRow.B635, objRow.F532, objRow.B532, objRow.R, objRow.G, objRow.Flags });
				else
					objTable.Rows.Add(new object[] { objRow.ID, objRow.Ratio, objRow.F635, objRow.B635, objRow.F532, objRow.B532, objRow.R, objRow.G, objRow.Flags });
			}
			return objDS;
		}

		/// <summary>
		/// Rebuilds table "GeneTable" from a result table whose row i belongs to arrGeneColumns[i],
		/// keeping the rows with blnSaveThis set. The first table given is kept, so that a later
		/// search, handed the table the last one narrowed, still picks from the whole result.
		/// </summary>
		public DataSet getDSWithResult(DataTable objResult)
		{
			if (objResultTable == null)
				objResultTable = objResult;
			DataSet objDS = new DataSet();
			DataTable objTable = objResultTable.Clone();
			objTable.TableName = "GeneTable";
			objDS.Tables.Add(objTable);
			for (int i = 0; i < objResultTable.Rows.Count && i < intNumRows; i++)
			{
				if (arrGeneColumns[i].blnSaveThis)
					objTable.ImportRow(objResultTable.Rows[i]);
			}
			return objDS;
		}
	}
}
