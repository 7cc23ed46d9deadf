/*
 * Ranks genes by Ratio, computes statistics on those ranks for each annotation category, and
 * returns the results as a read-only DataSet table. Execute loads every file into a GeneTable,
 * averages Ratio across files by row position, and ranks all rows from 1 for the lowest ratio. It
 * then looks up each ID's category in a GeneMap built from the map file and groups the rows by
 * category. For each category of two or more rows it computes a t statistic from the mean and
 * sample deviation of the ranks, plus a p value through PValue; single-row categories get -1.
 * Values travel through the paired sorts as "ID,ratio,rank" strings kept parallel to arrCategory,
 * and Execute_backup does the same with ranks counted within each category instead.
 */
using System;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Data;
using microArray.replicate;
using microArray.common;

namespace microArray.geneset
{
    public class GeneSet
    {
        private string[] arrFiles;
        private GeneTable[] arrGeneTable;
        /// <summary>
        /// Per-row text of the form "ID,ratio" and later "ID,ratio,rank". It is the item array in
        /// the Array.Sort calls, so its values stay matched to their sort keys.
        /// </summary>
        private string[] arrID_Ratio;
        /// <summary>
        /// Category text per row, parallel to arrID_Ratio; unmapped rows hold "(None)" once filled.
        /// </summary>
        private string[] arrCategory;
        private string[] arrID;
        private double[] arrRatio;
        private double[] arrT_value;
        private double[] arrP_value;
        /// <summary>
        /// Rank per row: 1 for the lowest ratio in Execute, and the position within the category in
        /// Execute_backup.
        /// </summary>
        private int[] arrRanking;
        /// <summary>
        /// Mean rank of the row's category, written for categories of two or more rows; it is not
        /// put in the DataSet.
        /// </summary>
        private double[] arrMean;
        private string strMapFile;
        GeneMap objGeneMapGeneSet = null;
        MainForm objMainForm = null;

        /// <summary>
        /// Only stores the inputs; no file is read until Execute or Execute_backup runs.
        /// </summary>
        public GeneSet(string[] arrFiles_in,string strMapFile_in,MainForm objMainForm_in)
        {
            arrFiles = arrFiles_in;
            strMapFile = strMapFile_in;
            this.objMainForm = objMainForm_in;
        }
        /// <summary>
        /// Builds the ranked, categorised table. strCategorySelected picks which map column
        /// supplies the category, and any text other than the three listed falls back to column 8.
        /// </summary>
        public DataSet Execute(string strCategorySelected)
        {

            int intIndexForCategory = 8;
            if (strCategorySelected.Equals("GO biological process"))
            {
                intIndexForCategory = 8;
            }
            else if (strCategorySelected.Equals("GO molecular function"))
            {
                intIndexForCategory = 9;
            }
            else if (strCategorySelected.Equals("GO cellular component"))
            {
                intIndexForCategory = 10;
            }

            arrGeneTable = new GeneTable[arrFiles.Length];
            for (int i = 0; i < arrGeneTable.Length; i++)
            {
                arrGeneTable[i] = new GeneTable();
                // The loaded table replaces the blank one. Every file's rows are later read by the
                // first table's row index, so the files must list genes in the same order and have
                // at least as many rows as the first.
                arrGeneTable[i] = arrGeneTable[i].loadFromFile(arrFiles[i]);
            }
            
	        // Extracting data

            arrID_Ratio = new string[arrGeneTable[0].intNumRows];
            arrRatio = new double[arrGeneTable[0].intNumRows];
            arrCategory = new string[arrGeneTable[0].intNumRows];
            if (arrGeneTable.Length == 1)
            {
                for (int i = 0; i < arrGeneTable[0].intNumRows; i++)
                {
                    arrID_Ratio[i] = arrGeneTable[0].arrGeneColumns[i].ID + "," + arrGeneTable[0].arrGeneColumns[i].Ratio;
                }
            }
            else
            {
                // With several files the ratio is the plain mean across files, so 1.2, 0.8 and 1.0
                // give 1.0; the ID comes from the first file.
                double dbRatio = 0;
                for (int i = 0; i < arrGeneTable[0].intNumRows; i++)
                {
                    arrID_Ratio[i] = arrGeneTable[0].arrGeneColumns[i].ID;
                    dbRatio = 0;
                    for (int j = 0; j < arrGeneTable.Length; j++)
                    {
                        dbRatio += arrGeneTable[j].arrGeneColumns[i].Ratio;
                    }
                    dbRatio = dbRatio / arrGeneTable.Length;
                    arrID_Ratio[i] = arrID_Ratio[i] + "," + dbRatio;  
                }
              
            }
            arrID = new string[arrID_Ratio.Length];	// Separating Gene ID and Ratio

            for (int i = 0; i < arrID_Ratio.Length; i++)
            {
                arrID[i] = arrID_Ratio[i].Split(',')[0];
                // Splitting on the comma assumes neither the ID nor the ratio text contains one;
                // the ratio goes through double-to-text and back in the current culture.
                arrRatio[i] = Convert.ToDouble(arrID_Ratio[i].Split(',')[1].ToString());
            }


            // Separate Gene ID from Ratio
            Array.Sort(arrRatio, arrID);// Sorted by Ratio

            // Ranks follow the ascending sort: the lowest ratio gets 1 and the highest gets the
            // row count, and tied ratios still get distinct consecutive ranks.
            arrRanking = new int[arrRatio.Length];
	        for (int i = 0; i < arrRatio.Length; i++)
		        arrRanking[i] = i + 1;

       

	        // Rebuilt in ratio order, so the rank rides along with the ID and ratio through the
	        // category sort below.
	        for (int i = 0; i < arrID_Ratio.Length; i++)
		        arrID_Ratio[i] = arrID[i] + "," + arrRatio[i].ToString() + "," + arrRanking[i].ToString();	// Extracted all the data and ranked

            objGeneMapGeneSet = new GeneMap(objMainForm, strMapFile);

	        int intIndex = 0;
	
	        // Extracted Categories corresponding to Gene IDs
            for (int i = 0; i < arrGeneTable[0].intNumRows; i++)
            {
                // arrID is in ratio order here, so arrCategory is filled in that same order and
                // stays parallel to arrID_Ratio for the paired sort. IDs that are blank, "empty"
                // or not found by getIndex get no category.
                if (!arrID[i].Equals("empty") && arrID[i].Length > 0)
                {
                    if (objGeneMapGeneSet != null)
                    {
                        intIndex = objGeneMapGeneSet.getIndex(arrID[i]);
                        if (intIndex >= 0)
                        {
                            // The row counts as mapped only if the chosen category column is
                            // filled.
                            if (objGeneMapGeneSet.arrGeneMapRow[intIndex].Map[intIndexForCategory].Length > 0)
                            {
                                arrCategory[i] = objGeneMapGeneSet.arrGeneMapRow[intIndex].Map[intIndexForCategory];// GO Function
                            }

                        }
                    }
                }
            }
            // Rows left without a category are grouped together under "(None)", which is then
            // sorted and tested like any other category.
            for (int i = 0; i < arrCategory.Length; i++)
            {
                if (arrCategory[i] == null)
                {
                    arrCategory[i] = "(None)";
                }
            }
	
	        // Sorted by Category name
	        Array.Sort(arrCategory, arrID_Ratio);


	        // The sort before this line grouped rows by category with the default string comparer.
	        // Order within a category is not fixed, which does not matter because only the set of
	        // ranks in a category is used below.
	        arrID = new string[arrID_Ratio.Length];	// Separating Gene ID and Ratio
            arrRatio = new double[arrID_Ratio.Length];
            for (int i = 0; i < arrID_Ratio.Length; i++)
            {
                arrID[i] = arrID_Ratio[i].Split(',')[0];
                arrRatio[i] = Convert.ToDouble(arrID_Ratio[i].Split(',')[1]);
                // The ratio-order rank is read back from the string, so arrRanking now follows the
                // category order of arrID_Ratio.
                arrRanking[i] = Convert.ToInt32(arrID_Ratio[i].Split(',')[2]);
            }

	        string strPrevCategory = "";
	        string strCategory = "";

	        // Statistics by Category

	        arrMean = new double[arrRatio.Length];
	        arrT_value = new double[arrRanking.Length];
	        arrP_value = new double[arrRanking.Length];
	        double dbRatio1 = arrRatio[0];
	        double dbRatio2 = -1;
	        double dbMean = 0;
	
	        strPrevCategory = arrCategory[0];
	        int intStart = 0;
	        int intStart1 = 0;
	        int intSum = 0;
	        double dbSquareRoot = 0;
	        double dbStand = 0;
	        double dbSD = 0;
	        double dbTValue = 0;
	        double dbPValue = 0;
	
	        PValue objPValue = new PValue();

	        // A category run is processed when the next row starts a different category or the rows
	        // end. At that point the run covers rows i - intStart1 to i - 1.
	        for (int i = 0; i <= arrRatio.Length; i++)
	        {
		        strCategory = (i < arrRatio.Length) ? arrCategory[i] : null;
		
		        if (!String.Equals(strCategory, strPrevCategory))
		        {
			        // Worked run of three rows with ranks 2, 4 and 6: sum 12, mean 4, squared
			        // deviations 4 + 0 + 4 = 8, deviation sqrt(8 / 2) = 2, and t = |1 - 4| / (2 /
			        // sqrt 3), about 2.60.
			        if (intStart1 >= 2)
			        {
				        intSum = 0;
				        dbSD = 0;
				        for (int j = i - intStart1; j < i; j++)
				        {
					        intSum += arrRanking[j];
				        }
				
				        dbMean = (intSum * 1.0) / (intStart1 * 1.0);
			

				        for (int j = i - intStart1; j < i; j++)
				        {
					        arrMean[j] = dbMean;
					        dbSD += Math.Pow((arrRanking[j] - dbMean), 2);
				        }
				
				        // Sample deviation over n - 1. Ranks here are distinct, so a run of two or
				        // more rows never has zero deviation.
				        dbSquareRoot = Math.Sqrt(dbSD / (intStart1 - 1));
				        dbStand = Math.Abs(1 - dbMean) / (dbSquareRoot / Math.Sqrt(intStart1));
				
				        // getPValue receives the run size and the t value; the same t and p are
				        // then written to every row of the run.
				        dbPValue = objPValue.getPValue(intStart1, dbStand);
				
				        for (int j = i - intStart1; j < i; j++)
				        {
					        arrT_value[j] = dbStand;
					        arrP_value[j] = dbPValue;
				        }
			
			        }
			        else
			        {
				        // A category with a single row has no sample deviation, so that row is
				        // marked with -1 for both values.
				        for (int j = i - intStart1; j < i; j++)
				        {
					        arrT_value[j] = -1;
					        arrP_value[j] = -1;
				        }
			
			        }
			
			        intStart1 = 0;
			        intStart = i;
		        }
		        // Only the extra step past the last row has a null category, so the loop stops
		        // here once that final run is flushed.
		        if (strCategory == null) break;
		        // Counts the rows in the current run; the flush above reset it, so a new category
		        // starts at one.
		        intStart1++;
		        dbRatio1 = arrRatio[i];
		        dbRatio2 = arrRatio[i];
		        strPrevCategory = arrCategory[i];
	        }

            DataSet objDataSet = new DataSet();
            // One table with six columns. All columns are made read-only, so values can be set
            // when rows are added but not changed afterwards.
            objDataSet.Tables.Add("GeneTable");
            objDataSet.Tables["GeneTable"].Columns.Add("ID");
            objDataSet.Tables["GeneTable"].Columns.Add("Ranking", Type.GetType("System.Int32"));
            objDataSet.Tables["GeneTable"].Columns.Add("Ratio", Type.GetType("System.Double"));
            objDataSet.Tables["GeneTable"].Columns.Add("T Value", Type.GetType("System.Double"));
            objDataSet.Tables["GeneTable"].Columns.Add("P Value", Type.GetType("System.Double"));
            objDataSet.Tables["GeneTable"].Columns.Add("Category", Type.GetType("System.String"));

            //set column attributes
            foreach (DataColumn objDataColumn in objDataSet.Tables["GeneTable"].Columns)
            {
                objDataColumn.ReadOnly = true;
            }
            // Rows go out in category order, with the ratio-order ranks and their run's t and p
            // values.
            for (int i = 0; i < arrGeneTable[0].intNumRows; i++)
            {
                object[] myRow;
                myRow = new object[6];
                myRow[0] = arrID[i];
                myRow[1] = arrRanking[i];
                myRow[2] = arrRatio[i];
                myRow[3] = arrT_value[i];
                myRow[4] = arrP_value[i];
                myRow[5] = arrCategory[i];
                objDataSet.Tables["GeneTable"].Rows.Add(myRow);
            }
           return objDataSet;


        }
        /// <summary>
        /// Alternative run that always uses category column 8, looks categories up in file order,
        /// and ranks ratios within each category rather than across all rows; t and p are computed
        /// the same way.
        /// </summary>
        public DataSet Execute_backup()
        {

            arrGeneTable = new GeneTable[arrFiles.Length];
            for (int i = 0; i < arrGeneTable.Length; i++)
            {
                arrGeneTable[i] = new GeneTable();
                arrGeneTable[i] = arrGeneTable[i].loadFromFile(arrFiles[i]);
            }

            // Extracting data

            arrID_Ratio = new string[arrGeneTable[0].intNumRows];
            arrRatio = new double[arrGeneTable[0].intNumRows];
            arrCategory = new string[arrGeneTable[0].intNumRows];

            if (arrGeneTable.Length == 1)
            {
                for (int i = 0; i < arrGeneTable[0].intNumRows; i++)
                {
                    arrID_Ratio[i] = arrGeneTable[0].arrGeneColumns[i].ID + "," + arrGeneTable[0].arrGeneColumns[i].Ratio;
                }
            }
            else
            {
                double dbRatio = 0;
                for (int i = 0; i < arrGeneTable[0].intNumRows; i++)
                {
                    arrID_Ratio[i] = arrGeneTable[0].arrGeneColumns[i].ID;
                    dbRatio = 0;
                    for (int j = 0; j < arrGeneTable.Length; j++)
                    {
                        dbRatio += arrGeneTable[j].arrGeneColumns[i].Ratio;
                    }
                    dbRatio = dbRatio / arrGeneTable.Length;
                    arrID_Ratio[i] = arrID_Ratio[i] + "," + dbRatio;
                }

            }
            objGeneMapGeneSet = new GeneMap(objMainForm, strMapFile);

            int intIndex = 0;

            // Extracted Categories corresponding to Gene IDs
            for (int i = 0; i < arrGeneTable[0].intNumRows; i++)
            {
                // Here arrID_Ratio is still in file order, so the category is looked up by the
                // first file's ID at the same row index.
                if (!arrGeneTable[0].arrGeneColumns[i].ID.Equals("empty") && arrGeneTable[0].arrGeneColumns[i].ID.Length > 0)
                {
                    if (objGeneMapGeneSet != null)
                    {
                        intIndex = objGeneMapGeneSet.getIndex(arrGeneTable[0].arrGeneColumns[i].ID);
                        if (intIndex >= 0)
                        {
                            if (objGeneMapGeneSet.arrGeneMapRow[intIndex].Map[8].Length > 0)
                            {
                                arrCategory[i] = objGeneMapGeneSet.arrGeneMapRow[intIndex].Map[8];// GO Function
                            }

                        }
                    }
                }
            }
            for (int i = 0; i < arrCategory.Length; i++)
            {
                if (arrCategory[i] == null)
                {
                    arrCategory[i] = "(None)";
                }
            }


            Array.Sort(arrCategory, arrID_Ratio); // Sorted by Category name

            arrID = new string[arrID_Ratio.Length];	// Separating Gene ID and Ratio
            arrRatio = new double[arrID_Ratio.Length];
            for (int i = 0; i < arrID_Ratio.Length; i++)
            {
                arrID[i] = arrID_Ratio[i].Split(',')[0];
                arrRatio[i] = Convert.ToDouble(arrID_Ratio[i].Split(',')[1]);
            }

            // Re-sorted by Ratio based on Category
            string strPrevCategory = arrCategory[0];
            string strCategory = "";
            int intStart = 0;
            // When the category changes, the finished category run is sorted by ratio in place
            // within arrRatio and arrID; the call after the loop covers the final run.
            for (int i = 0; i < arrCategory.Length; i++)
            {
                strCategory = arrCategory[i];

                if (!strCategory.Equals(strPrevCategory))
                {
                    Array.Sort(arrRatio, arrID, intStart, i - intStart);
                    intStart = i;
                }

                strPrevCategory = arrCategory[i];
            }

            Array.Sort(arrRatio, arrID, intStart, arrID.Length - intStart);

            // Ranking by Category

            arrRanking = new int[arrRatio.Length];
            arrMean = new double[arrRatio.Length];
            arrT_value = new double[arrRanking.Length];
            arrP_value = new double[arrRanking.Length];
            int intRank = 0;
            double dbRatio1 = arrRatio[0];
            double dbRatio2 = -1;
            double dbMean = 0;

            strPrevCategory = arrCategory[0];
            intStart = 0;
            int intStart1 = 0;
            int intSum = 0;
            double dbSquareRoot = 0;
            double dbStand = 0;
            double dbSD = 0;
            double dbTValue = 0;
            double dbPValue = 0;

            PValue objPValue = new PValue();

            // As in Execute, one step past the rows ends the last category run.
            for (int i = 0; i <= arrRatio.Length; i++)
            {
                strCategory = (i < arrRatio.Length) ? arrCategory[i] : null;

                if (!String.Equals(strCategory, strPrevCategory))
                {
                    if (intStart1 >= 2)
                    {
                        intSum = 0;
                        dbSD = 0;
                        for (int j = i - intStart1; j < i; j++)
                        {
                            intSum += arrRanking[j];
                        }

                        dbMean = (intSum * 1.0) / (intStart1 * 1.0);


                        for (int j = i - intStart1; j < i; j++)
                        {
                            arrMean[j] = dbMean;
                            dbSD += Math.Pow((arrRanking[j] - dbMean), 2);
                        }

                        dbSquareRoot = Math.Sqrt(dbSD / (intStart1 - 1));
                        dbStand = Math.Abs(1 - dbMean) / (dbSquareRoot / Math.Sqrt(intStart1));

                        dbPValue = objPValue.getPValue(intStart1, dbStand);

                        for (int j = i - intStart1; j < i; j++)
                        {
                            arrT_value[j] = dbStand;
                            arrP_value[j] = dbPValue;
                        }

                    }
                    else
                    {
                        for (int j = i - intStart1; j < i; j++)
                        {
                            arrT_value[j] = -1;
                            arrP_value[j] = -1;
                        }

                    }

                    intStart1 = 0;
                    // intStart must point at the new run's first row before the rank below is
                    // computed from it.
                    intStart = i;
                }
                // Stop after flushing the last run, before the rank code would index past the
                // arrays.
                if (strCategory == null) break;

                intStart1++;
                dbRatio1 = arrRatio[i];

                // Rank is the row's position within its category, and equal neighbouring ratios
                // share a rank: ratios 0.5, 0.8, 0.8 and 1.2 rank 1, 2, 2 and 4.
                if (dbRatio1 != dbRatio2)
                {
                    intRank = i - intStart + 1;
                }

                arrRanking[i] = intRank;
                dbRatio2 = arrRatio[i];
                strPrevCategory = arrCategory[i];
            }
            // Result Storage

            DataSet objDataSet = new DataSet();
            objDataSet.Tables.Add("GeneTable");
            objDataSet.Tables["GeneTable"].Columns.Add("ID");
            objDataSet.Tables["GeneTable"].Columns.Add("Ranking", Type.GetType("System.Int32"));
            objDataSet.Tables["GeneTable"].Columns.Add("Ratio", Type.GetType("System.Double"));
            objDataSet.Tables["GeneTable"].Columns.Add("T Value", Type.GetType("System.Double"));
            objDataSet.Tables["GeneTable"].Columns.Add("P Value", Type.GetType("System.Double"));
            objDataSet.Tables["GeneTable"].Columns.Add("Category", Type.GetType("System.String"));

            //set column attributes
            foreach (DataColumn objDataColumn in objDataSet.Tables["GeneTable"].Columns)
            {
                objDataColumn.ReadOnly = true;
            }
            // Rows go out in category order with per-category ranks, so within each category the
            // ranks run from 1 upward.
            for (int i = 0; i < arrGeneTable[0].intNumRows; i++)
            {
                object[] myRow;
                myRow = new object[6];
                myRow[0] = arrID[i];
                myRow[1] = arrRanking[i];
                myRow[2] = arrRatio[i];
                myRow[3] = arrT_value[i];
                myRow[4] = arrP_value[i];
                myRow[5] = arrCategory[i];
                objDataSet.Tables["GeneTable"].Rows.Add(myRow);
            }

            return (objDataSet);
        }
    }

    
}
