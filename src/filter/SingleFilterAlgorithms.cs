/*
 * Narrows a GeneTable by setting each row's blnSaveThis flag and recounting the kept rows in
 * intNumTrueRows, then returns the table. Every filter takes blnFirstTime. When it is true, the
 * filter's own test alone decides each flag. When it is false, a row stays kept only if it was
 * already kept and also passes, so filters can be applied one after another, with the first call
 * starting the chain. StandardDev selects a percentage of rows by sorted Ratio. ByControl,
 * ByExperiment and ByRatio test F635, F532 and Ratio against an inclusive range, and ByFlags tests
 * Flags for equality.
 */
using System;
using System.Windows.Forms;
using System.Data.OleDb;

using microArray.common;

namespace microArray.filter
{
    public class SingleFilterAlgorithms
    {
        /// <summary>
        /// Set to the table passed to whichever filter ran last; each method assigns it first and
        /// then works only through it.
        /// </summary>
        GeneTable objGeneTable = null;

        public SingleFilterAlgorithms() 
        {
        }
        /// <summary>
        /// Marks a share of rows by Ratio rank: with blnDownOption, the dbPercentage percent with
        /// the lowest ratios, otherwise that percent with the highest. dbPercentage is on a 0 to
        /// 100 scale, and no deviation is computed.
        /// </summary>
        public GeneTable StandardDev(bool blnFirstTime, GeneTable objGeneTable_in, bool blnDownOption, double dbPercentage)
        {
            objGeneTable = objGeneTable_in;

            //extracting ratios
            double[] Ratios = new double[objGeneTable.intNumRows];

            // Each holder keeps its row's original index, so after sorting the flag can be written
            // back to the right row of arrGeneColumns.
            CHoldStandardDevValue[] arrValues = new CHoldStandardDevValue[objGeneTable.intNumRows];
            for (int i = 0; i < objGeneTable.intNumRows; i++)
            {
                Ratios[i] = objGeneTable.arrGeneColumns[i].Ratio;

                arrValues[i] = new CHoldStandardDevValue();
                arrValues[i].Ratio = Ratios[i];
                arrValues[i].index = i;
            }

            //sorting Ratios
            Array.Sort(Ratios, arrValues);


            // The Array.Sort(keys, items) call above has reordered arrValues together with Ratios
            // in ascending order, so arrValues[0] now holds the row with the smallest ratio; tied
            // ratios fall in no set order.
            if (blnDownOption)
            {
                dbPercentage = dbPercentage * .01;

                // Convert.ToInt32 rounds half to even: 200 rows at 10 percent give 20 rows, while
                // 25 rows at 10 percent give 2.5, which rounds to 2.
                int temp = Convert.ToInt32(dbPercentage * objGeneTable.intNumRows);
                for (int i = 0; i < temp; i++)
                {
                    arrValues[i].UseThis = true;
                }
            }
            else
            {
                dbPercentage = dbPercentage * .01;
                dbPercentage = 1 - dbPercentage;
                // Start index of the top share: 200 rows at 10 percent give 0.9 * 200 = 180, so
                // indexes 180 to 199, the 20 highest ratios, are marked.
                int temp = Convert.ToInt32(dbPercentage * objGeneTable.intNumRows);
                for (int i = temp; i < arrValues.Length; i++)
                {
                    arrValues[i].UseThis = true;
                }

            }

            //now set all .blnSaveThis values back in genetable
            objGeneTable.intNumTrueRows = 0;
            // The count restarts at zero on both paths, so it always reflects the flags as this
            // call leaves them.
            if (blnFirstTime)
            {
                for (int i = 0; i < objGeneTable.intNumRows; i++)
                {
                    if (arrValues[i].UseThis)
                    {
                        objGeneTable.arrGeneColumns[arrValues[i].index].blnSaveThis = true;
                        objGeneTable.intNumTrueRows += 1;
                    }
                    else
                    {
                        objGeneTable.arrGeneColumns[arrValues[i].index].blnSaveThis = false;
                    }
                }
            }
            else
            {
                // Chained call: the share was taken over all rows, including those an earlier
                // filter already dropped, so fewer rows than the chosen percentage may stay kept.
                for (int i = 0; i < objGeneTable.intNumRows; i++)
                {
                    if (arrValues[i].UseThis && objGeneTable.arrGeneColumns[arrValues[i].index].blnSaveThis)
                    {
                        objGeneTable.intNumTrueRows += 1;
                    }
                    else
                    {
                        objGeneTable.arrGeneColumns[arrValues[i].index].blnSaveThis = false;
                    }
                }

            }

            return (objGeneTable);
        }
        /// <summary>
        /// Keeps rows whose F635 lies in the inclusive range dbMin to dbMax. dbMax is the third
        /// argument and dbMin the fourth, and when dbMin is above dbMax no row passes.
        /// </summary>
        public GeneTable ByControl(bool blnFirstTime, GeneTable objGeneTable_in, double dbMax, double dbMin)
        {

            objGeneTable = objGeneTable_in;
            //now set all .blnSaveThis values back in genetable
            if (blnFirstTime)
            {
                // On a first call every row's flag is overwritten: true inside the range, false
                // outside.
                objGeneTable.intNumTrueRows = 0;
                for (int i = 0; i < objGeneTable.intNumRows; i++)
                {
                    objGeneTable.arrGeneColumns[i].blnSaveThis = false;
                    if (objGeneTable.arrGeneColumns[i].F635 >= dbMin && objGeneTable.arrGeneColumns[i].F635 <= dbMax)
                    {
                        objGeneTable.arrGeneColumns[i].blnSaveThis = true;
                        objGeneTable.intNumTrueRows += 1;
                    }
                }
            }
            else
            {
                // Chained call: a row already dropped stays dropped, and a kept row is dropped if
                // its F635 is out of range.
                objGeneTable.intNumTrueRows = 0;
                for (int i = 0; i < objGeneTable.intNumRows; i++)
                {
                    if (objGeneTable.arrGeneColumns[i].blnSaveThis && objGeneTable.arrGeneColumns[i].F635 >= dbMin && objGeneTable.arrGeneColumns[i].F635 <= dbMax)
                    {
                        objGeneTable.intNumTrueRows += 1;
                    }
                    else
                    {
                        objGeneTable.arrGeneColumns[i].blnSaveThis = false;
                    }
                }
            }
            return (objGeneTable);
        }
        /// <summary>
        /// Same range test as ByControl, applied to F532 instead of F635, with the same first-call
        /// and chained behaviour and the same dbMax, dbMin argument order.
        /// </summary>
        public GeneTable ByExperiment(bool blnFirstTime, GeneTable objGeneTable_in, double dbMax, double dbMin)
        {

            objGeneTable = objGeneTable_in;
            //now set all .blnSaveThis values back in genetable
            if (blnFirstTime)
            {
                objGeneTable.intNumTrueRows = 0;
                for (int i = 0; i < objGeneTable.intNumRows; i++)
                {
                    objGeneTable.arrGeneColumns[i].blnSaveThis = false;
                    // Both bounds are inclusive: with dbMin 100 and dbMax 500, the values 100 and
                    // 500 are both kept.
                    if (objGeneTable.arrGeneColumns[i].F532 >= dbMin && objGeneTable.arrGeneColumns[i].F532 <= dbMax)
                    {
                        objGeneTable.arrGeneColumns[i].blnSaveThis = true;
                        objGeneTable.intNumTrueRows += 1;
                    }
                }
            }
            else
            {
                objGeneTable.intNumTrueRows = 0;
                for (int i = 0; i < objGeneTable.intNumRows; i++)
                {
                    if (objGeneTable.arrGeneColumns[i].blnSaveThis && objGeneTable.arrGeneColumns[i].F532 >= dbMin && objGeneTable.arrGeneColumns[i].F532 <= dbMax)
                    {
                        objGeneTable.intNumTrueRows += 1;
                    }
                    else
                    {
                        objGeneTable.arrGeneColumns[i].blnSaveThis = false;
                    }
                }
            }
            return (objGeneTable);
        }
        /// <summary>
        /// Keeps rows whose Flags compares equal to strFlag by Equals, with the same first-call and
        /// chained behaviour as the range filters.
        /// </summary>
        public GeneTable ByFlags(bool blnFirstTime, GeneTable objGeneTable_in, string strFlag)
        {

            objGeneTable = objGeneTable_in;
            //now set all .blnSaveThis values back in genetable
            if (blnFirstTime)
            {
                objGeneTable.intNumTrueRows = 0;
                for (int i = 0; i < objGeneTable.intNumRows; i++)
                {
                    objGeneTable.arrGeneColumns[i].blnSaveThis = false;
                    if (objGeneTable.arrGeneColumns[i].Flags.Equals(strFlag))
                    {
                        objGeneTable.arrGeneColumns[i].blnSaveThis = true;
                        objGeneTable.intNumTrueRows += 1;
                    }
                }
            }
            else
            {
                objGeneTable.intNumTrueRows = 0;
                for (int i = 0; i < objGeneTable.intNumRows; i++)
                {
                    // A row survives a chained call only if both its existing flag and the flag
                    // match hold.
                    if (objGeneTable.arrGeneColumns[i].blnSaveThis && objGeneTable.arrGeneColumns[i].Flags.Equals(strFlag))
                    {
                        objGeneTable.intNumTrueRows += 1;
                    }
                    else
                    {
                        objGeneTable.arrGeneColumns[i].blnSaveThis = false;
                    }
                }
            }
            return (objGeneTable);
        }
        /// <summary>
        /// Keeps rows whose Ratio lies in the inclusive range dbMin to dbMax.
        /// </summary>
        public GeneTable ByRatio(bool blnFirstTime, GeneTable objGeneTable_in, double dbMax, double dbMin)
        {

            objGeneTable = objGeneTable_in;
            //now set all .blnSaveThis values back in genetable
            if (blnFirstTime)
            {
                objGeneTable.intNumTrueRows = 0;
                for (int i = 0; i < objGeneTable.intNumRows; i++)
                {
                    objGeneTable.arrGeneColumns[i].blnSaveThis = false;
                    if (objGeneTable.arrGeneColumns[i].Ratio >= dbMin && objGeneTable.arrGeneColumns[i].Ratio <= dbMax)
                    {
                        objGeneTable.arrGeneColumns[i].blnSaveThis = true;
                        objGeneTable.intNumTrueRows += 1;
                    }
                }
            }
            else
            {
                // Chained call: only rows still flagged and inside the ratio range are counted;
                // all others are cleared.
                objGeneTable.intNumTrueRows = 0;
                for (int i = 0; i < objGeneTable.intNumRows; i++)
                {
                    if (objGeneTable.arrGeneColumns[i].blnSaveThis && objGeneTable.arrGeneColumns[i].Ratio >= dbMin && objGeneTable.arrGeneColumns[i].Ratio <= dbMax)
                    {
                        objGeneTable.intNumTrueRows += 1;
                    }
                    else
                    {
                        objGeneTable.arrGeneColumns[i].blnSaveThis = false;
                    }
                }
            }
            return (objGeneTable);
        }
        public GeneTable ByControlNoise(bool blnFirstTime, GeneTable objGeneTable_in, double dbMax, double dbMin)
        {

            objGeneTable = objGeneTable_in;
            return (objGeneTable);
        }
        public GeneTable ByTreatmentNoise(bool blnFirstTime, GeneTable objGeneTable_in, double dbMax, double dbMin)
        {
            objGeneTable = objGeneTable_in;
            return (objGeneTable);
        }
    }
    /// <summary>
    /// Pairs a ratio with its row index and a selection mark, so StandardDev can sort by ratio and
    /// still find each row.
    /// </summary>
    public class CHoldStandardDevValue
    {
        public int index=0;
        public double Ratio=0;
        /// <summary>
        /// Set by StandardDev for rows inside the chosen share; false for all others.
        /// </summary>
        public bool UseThis = false;
    }
}
