/*
 * Merges several replicate gene tables, matched by row index, into one summary GeneTable and then
 * narrows which of its rows are kept. RunAll walks each row across all replicate tables and uses
 * only readings whose Flags contain no '-'. From those it stores the mean ratio, root mean square
 * ratio, standard deviation, coefficient of variation, logical agreement, usable count and a
 * p-value looked up through PValue. The filter methods then run on that summary table: each
 * recounts intNumTrueRows and keeps a row only if it was still marked to save, so calling several
 * filters in turn keeps the rows that pass all of them. Rows that RunAll flagged "-999" are
 * dropped by every filter.
 */
using System;
using microArray.common;

namespace microArray.replicate
{
    #region Replicate Algorithms
    /// <summary>
    /// Holds no state, so one instance can serve any number of tables, and the filters may be
    /// called in any order after RunAll.
    /// </summary>
    public class ReplicateAlgorithms
    {

        public ReplicateAlgorithms() { }
    #region methods
      
        #region Algorithms
        /// <summary>
        /// Runs all 5 replicate algorithms. 
        /// </summary>
        /// <param name="objReplicateTable">Replicate Table.</param>
        /// <returns></returns>
        public GeneTable RunAll(ReplicateTables objReplicateTable)
        {
            double fltMean = 0.0;
            double fltStdev = 0.0;
            double fltRMR = 0.0;
            double numofGenes = Convert.ToDouble(objReplicateTable.numRows());
            double T_test = 0.0;
            double P_test = 0.0;
            // Supplies the p-value for a t statistic and a count of usable readings.
            PValue objPValue = new PValue();
            // The summary is built in a new table; RunAll only reads the replicate tables and
            // never writes to them.
            GeneTable objGeneTable = new GeneTable();
            double Num = 0.0;
            double Denom = 0.0;
            int NumOs = 0;
            int NumIndepGenes = 0;
            bool blntest2 = true;
           
            //for each probe in each point
            for (int i = 0; i < objReplicateTable.numRows(); i++)
            {
                // These totals are reset for every row, because each row is summarised on its own.
                NumOs = 0;//number of logical agreements
                NumIndepGenes = 0;//number of genes kept
                fltMean = 0.0;
                //Calculate the mean for the probe
                for (int j = 0; j < objReplicateTable.numTables(); j++)
                {
                    //check to make sure probe is good
                    if (objReplicateTable.arrGeneTables[j].arrGeneColumns[i].Flags.IndexOf('-') < 0)
                    {
                        // Only readings whose Flags contain no '-' are counted. For ratios 2 and 4
                        // plus one flagged reading, NumIndepGenes is 2 and the mean is 3.
                        NumIndepGenes++;
                        fltMean = fltMean + objReplicateTable.arrGeneTables[j].arrGeneColumns[i].Ratio;

                    }
                }//end for calculate mean

                //divide by number of replicates
                if (NumIndepGenes > 0) fltMean = fltMean / NumIndepGenes;
               
                //number of logical agreements 
                for (int j = 0; j < objReplicateTable.numTables(); j++)
                {
                    //check to make sure probe is good
                    if (objReplicateTable.arrGeneTables[j].arrGeneColumns[i].Flags.IndexOf('-') < 0)
                    {
                       
                        //calculate the agreement
                        if (fltMean <= 1.0)
                        {
                            // A reading agrees when it lies on the same side of 1.0 as the mean,
                            // with 1.0 itself counted as the low side. For ratios 0.5, 2 and 4 the
                            // mean is about 2.17, so the two ratios above 1.0 agree and NumOs is
                            // 2.
                            if (objReplicateTable.arrGeneTables[j].arrGeneColumns[i].Ratio <= 1.0)
                            {
                                NumOs++;
                            }
                        }
                        else 
                        {
                            if (objReplicateTable.arrGeneTables[j].arrGeneColumns[i].Ratio > 1.0)
                            {
                                NumOs++;
                            }
                        }
                    }
                        
                }//end logical agreement


                // Num collects squared distances from the mean for the standard deviation, and
                // Denom collects squared ratios for the root mean square.
                Num = 0.0;
                Denom = 0.0;
                //Sum them up
                for (int j = 0; j < objReplicateTable.numTables(); j++)
                {
                    //check to make sure probe is good
                    if (objReplicateTable.arrGeneTables[j].arrGeneColumns[i].Flags.IndexOf('-') < 0)
                   {
                        // For ratios 2 and 4 with mean 3, Num is 1 + 1 = 2 and Denom is 4 + 16 =
                        // 20.
                        Num = Num + Math.Pow(objReplicateTable.arrGeneTables[j].arrGeneColumns[i].Ratio - fltMean, 2);
                        Denom = Denom + Math.Pow(objReplicateTable.arrGeneTables[j].arrGeneColumns[i].Ratio, 2);
                   }

                }//end for
                // With no usable reading, both values are set to -1.0 as a marker. With one
                // reading, the root mean square is the absolute value of that ratio, but a sample
                // standard deviation needs at least two readings.
                if (NumIndepGenes < 2)
                {
                    if (NumIndepGenes == 0)
                    {
                        fltRMR = -1.0;
                    }
                    else
                    {
                        fltRMR = Math.Sqrt(Denom / NumIndepGenes);
                    }
                    fltStdev = -1.0;
                }
                else
                {
                    //calulate standard dev
                    fltRMR = Math.Sqrt(Denom / NumIndepGenes);
                    // The n - 1 divisor gives the sample standard deviation. For ratios 2 and 4 it
                    // is sqrt(2 / 1) ≈ 1.414, and the root mean square is sqrt(20 / 2) ≈ 3.162.
                    fltStdev = Math.Sqrt(Num / (NumIndepGenes - 1));
                }

             

                //calculate the t test
                if (NumIndepGenes >= 2)
                {
                    // t is the distance of the mean from a ratio of 1.0 in standard errors. For
                    // ratios 2 and 4 it is 2 / (1.414 / 1.414) = 2, and getPValue(2, 2) returns
                    // N2[20] = 0.09175171. The column is chosen by the usable readings, as t is.
                    T_test = Math.Abs(1.0 - fltMean) / (fltStdev / Math.Sqrt(NumIndepGenes));
                    //get p test from lookup table
                    P_test = objPValue.getPValue(NumIndepGenes, T_test);
                    
                }
                else
                {
                    // -1.0 marks a row with too few readings for a t test, and the filters compare
                    // this marker like any other value.
                    T_test = -1.0;
                    P_test = -1.0;
                }
                //store the data
                objGeneTable.arrGeneColumns[i] = new GeneColumns();
                // Identity fields come from the first replicate table, so every table must list
                // the same probes in the same row order.
                objGeneTable.arrGeneColumns[i].ID = objReplicateTable.arrGeneTables[0].arrGeneColumns[i].ID;
                objGeneTable.arrGeneColumns[i].Block = objReplicateTable.arrGeneTables[0].arrGeneColumns[i].Block;
                objGeneTable.arrGeneColumns[i].Column = objReplicateTable.arrGeneTables[0].arrGeneColumns[i].Column;
                objGeneTable.arrGeneColumns[i].Row = objReplicateTable.arrGeneTables[0].arrGeneColumns[i].Row;
                objGeneTable.arrGeneColumns[i].intIndex = objReplicateTable.arrGeneTables[0].arrGeneColumns[i].intIndex;
                // Ratio now holds the mean of the usable readings, or 0.0 when no reading was
                // usable.
                objGeneTable.arrGeneColumns[i].Ratio = fltMean;
                objGeneTable.arrGeneColumns[i].RootMeanRatio = fltRMR;
                objGeneTable.arrGeneColumns[i].Std_dev = fltStdev;
                objGeneTable.arrGeneColumns[i].blnSaveThis = true;
                // intNumRows counts every row written, while intNumTrueRows counts only the rows
                // not marked "-999".
                objGeneTable.intNumRows++;
                blntest2 = true;
                // This check looks at every replicate, flagged or not. The row is marked "-999"
                // only when no replicate has a ratio above 0.0, for example ratios 0, -1 and 0.
                for (int k = 0; k < objReplicateTable.numTables(); k++)
                {
                    if(objReplicateTable.arrGeneTables[k].arrGeneColumns[i].Ratio > 0.0)
                    {
                        blntest2 = false;
                        break;
                    }
                }

                if (blntest2)
                {
                    objGeneTable.arrGeneColumns[i].Flags = "-999";
                }
                else
                {
                    objGeneTable.arrGeneColumns[i].Flags = "";
                    objGeneTable.intNumTrueRows++;
                }
                if (NumIndepGenes < 2)
                {
                    objGeneTable.arrGeneColumns[i].CVariation = -1.0;
                }
                else
                {
                    // The coefficient of variation is the standard deviation divided by the mean,
                    // for example 1.414 / 3 ≈ 0.471.
                    objGeneTable.arrGeneColumns[i].CVariation = objGeneTable.arrGeneColumns[i].Std_dev / fltMean;
                }
                objGeneTable.arrGeneColumns[i].P_test = P_test;
                // SampleUsed records how many readings fed the statistics, which lets
                // FilterSampleUsed screen rows by it.
                objGeneTable.arrGeneColumns[i].SampleUsed = NumIndepGenes;
                if (NumIndepGenes < 2)
                {
                    objGeneTable.arrGeneColumns[i].LogicalAgreement = -1.0;
                }
                else
                {
                    // The agreement is a fraction from 0 to 1; for the 0.5, 2, 4 example it is 2 /
                    // 3 ≈ 0.667.
                    objGeneTable.arrGeneColumns[i].LogicalAgreement = ((1.0 * NumOs)/(1.0 * NumIndepGenes));
                }
                
            }//end for each probe


          

           
            return objGeneTable;
        }//end runall
       

        #endregion


        #region Filters
        /// <summary>
        /// Keeps rows whose Std_dev lies in [fltMin, fltMax], both ends inclusive, and that an
        /// earlier filter had not already dropped. The same table object is changed in place and
        /// returned.
        /// </summary>
        public GeneTable FilterStandardDev(float fltMax, float fltMin, GeneTable objGeneTable)
        {
            double Value = 0.0;
            // The count is rebuilt from zero, so afterwards it reflects this filter combined with
            // every earlier one.
            objGeneTable.intNumTrueRows = 0;
            for (int i = 0; i < objGeneTable.intNumRows; i++)
            {
                Value = objGeneTable.arrGeneColumns[i].Std_dev;
                // Rows marked "-999" are dropped whatever their value. A -1.0 marker from a row
                // with fewer than two readings passes only when fltMin is -1 or lower.
                if (objGeneTable.arrGeneColumns[i].Flags.Equals("-999"))
                {
                    objGeneTable.arrGeneColumns[i].blnSaveThis = false;
                }
                else if (Value <= fltMax && Value >= fltMin && objGeneTable.arrGeneColumns[i].blnSaveThis == true)
                {
                    objGeneTable.arrGeneColumns[i].blnSaveThis = true;
                    objGeneTable.intNumTrueRows++;
                }
                else
                {
                    objGeneTable.arrGeneColumns[i].blnSaveThis = false;
                }
            }
            return objGeneTable;
        }//end Std_dev

        /// <summary>
        /// Keeps rows whose mean ratio lies in [fltMin, fltMax]. A row with no usable reading
        /// carries a mean of 0.0 and is judged by that value.
        /// </summary>
        public GeneTable FilterMeanRatio(float fltMax, float fltMin, GeneTable objGeneTable)
        {
            objGeneTable.intNumTrueRows = 0;
            double Value = 0.0;
            for (int i = 0; i < objGeneTable.intNumRows; i++)
            {
                Value = objGeneTable.arrGeneColumns[i].Ratio;
                if (objGeneTable.arrGeneColumns[i].Flags.Equals("-999"))
                {
                    objGeneTable.arrGeneColumns[i].blnSaveThis = false;
                }
                else if (Value <= fltMax && Value >= fltMin && objGeneTable.arrGeneColumns[i].blnSaveThis == true)
                {
                    objGeneTable.arrGeneColumns[i].blnSaveThis = true;
                    objGeneTable.intNumTrueRows++;
                }
                else
                {
                    objGeneTable.arrGeneColumns[i].blnSaveThis = false;
                }
            }
            return objGeneTable;
        }//end MeanRatio

        /// <summary>
        /// Screens on the stored p-value rather than the t statistic. Rows with fewer than two
        /// readings carry -1.0 there.
        /// </summary>
        public GeneTable FilterTTest(float fltMax, float fltMin, GeneTable objGeneTable)
        {
            objGeneTable.intNumTrueRows = 0;
            double Value = 0.0;
            for (int i = 0; i < objGeneTable.intNumRows; i++)
            {
                Value = objGeneTable.arrGeneColumns[i].P_test;
                if (objGeneTable.arrGeneColumns[i].Flags.Equals("-999"))
                {
                    objGeneTable.arrGeneColumns[i].blnSaveThis = false;
                }
                else if (Value <= fltMax && Value >= fltMin && objGeneTable.arrGeneColumns[i].blnSaveThis == true)
                {
                    objGeneTable.arrGeneColumns[i].blnSaveThis = true;
                    objGeneTable.intNumTrueRows++;
                }
                else
                {
                    objGeneTable.arrGeneColumns[i].blnSaveThis = false;
                }
            }
            return objGeneTable;
        }//end TTest

        /// <summary>
        /// Screens on the coefficient of variation, which is negative when the mean ratio is
        /// negative and -1.0 when fewer than two readings were used.
        /// </summary>
        public GeneTable FilterCVariation(float fltMax, float fltMin, GeneTable objGeneTable)
        {
            objGeneTable.intNumTrueRows = 0;
            double Value = 0.0;
            for (int i = 0; i < objGeneTable.intNumRows; i++)
            {
                Value = objGeneTable.arrGeneColumns[i].CVariation;
                if (objGeneTable.arrGeneColumns[i].Flags.Equals("-999"))
                {
                    objGeneTable.arrGeneColumns[i].blnSaveThis = false;
                }
                else if (Value <= fltMax && Value >= fltMin && objGeneTable.arrGeneColumns[i].blnSaveThis == true)
                {
                    objGeneTable.arrGeneColumns[i].blnSaveThis = true;
                    objGeneTable.intNumTrueRows++;
                }
                else
                {
                    objGeneTable.arrGeneColumns[i].blnSaveThis = false;
                }
            }
            return objGeneTable;
        }//end CVariation

        public GeneTable FilterLogicalAgreement(float fltMax, float fltMin, GeneTable objGeneTable)
        {
            objGeneTable.intNumTrueRows = 0;
            // The bounds are given as percentages, while LogicalAgreement is a fraction. With
            // bounds 50 and 100 the limits become 0.5 and 1.0, so an agreement of 0.667 is kept.
            double LogAMax = fltMax * 0.01;
            double LogAMin = fltMin * 0.01;
            double Value = 0.0;
            for (int i = 0; i < objGeneTable.intNumRows; i++)
            {
                Value = objGeneTable.arrGeneColumns[i].LogicalAgreement;
                if (objGeneTable.arrGeneColumns[i].Flags.Equals("-999"))
                {
                    objGeneTable.arrGeneColumns[i].blnSaveThis = false;
                }
                else if (Value <= LogAMax && Value >= LogAMin && objGeneTable.arrGeneColumns[i].blnSaveThis == true)
                {
                    objGeneTable.arrGeneColumns[i].blnSaveThis = true;
                    objGeneTable.intNumTrueRows++;
                }
                else
                {
                    objGeneTable.arrGeneColumns[i].blnSaveThis = false;
                }
            }
            return objGeneTable;
        }

        /// <summary>
        /// The whole-number count is compared with float bounds, so bounds 2 and 3 keep rows built
        /// from two or three usable readings.
        /// </summary>
        public GeneTable FilterSampleUsed(float fltMax, float fltMin, GeneTable objGeneTable)
        {
            objGeneTable.intNumTrueRows = 0;
            int Value = 0;
            for (int i = 0; i < objGeneTable.intNumRows; i++)
            {
                Value = objGeneTable.arrGeneColumns[i].SampleUsed;
                if (objGeneTable.arrGeneColumns[i].Flags.Equals("-999"))
                {
                    objGeneTable.arrGeneColumns[i].blnSaveThis = false;
                }
                else if (Value <= fltMax && Value >= fltMin && objGeneTable.arrGeneColumns[i].blnSaveThis == true)
                {
                    objGeneTable.arrGeneColumns[i].blnSaveThis = true;
                    objGeneTable.intNumTrueRows++;
                }
                else
                {
                    objGeneTable.arrGeneColumns[i].blnSaveThis = false;
                }
            }
            return objGeneTable;
        }
        #endregion

       #endregion

    }
    #endregion
}
