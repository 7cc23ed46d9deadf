/*
 * Rescales the log ratios of several chips so that each chip's spread matches the spread of the
 * other chips' values for the same rows. Rows are matched by position, so all tables must have the
 * same row count; on a mismatch an error text is returned before anything changes. Normalization
 * builds per-chip log ratios and, for each chip, the mean log ratio of the other chips at every
 * row. It compares the central 95% ranges of the two and raises each positive Ratio to the power
 * of the resulting factor. The tables are edited in place, and getGeneTables returns them.
 */
using System;
using microArray.common;

namespace microArray.newExperiment
{
    /// <summary>
    /// Summary description for CrossChipAlgorithm.
    /// </summary>
    public class CrossChipAlgorithm
    {
        /// <summary>
        /// The chips being scaled together; their rows are edited in place.
        /// </summary>
        private GeneTable[] arrGeneTable;

        public CrossChipAlgorithm(GeneTable[] arrGeneTable_in)
        {
            arrGeneTable = arrGeneTable_in;
		}

        //Cross-Slide Absolute Scaling
        public string Normalization()
        {
            // Row counts are compared against the first table.
            int numOfRows = arrGeneTable[0].intNumRows;
            int a;
            for (a = 1; a < arrGeneTable.Length; a++)
            {
                if (numOfRows != arrGeneTable[a].intNumRows)
                {
                    return "Error!  The length of the files imported are different.";
                }
            }

            Array[] arrLogRatio = new Array[arrGeneTable.Length];
            Array[] arrValueDifference = new Array[arrGeneTable.Length];
            int i;
            for (a = 0; a < arrGeneTable.Length; a++)
            {
                arrLogRatio[a] = Array.CreateInstance(typeof(double), arrGeneTable[a].intNumRows);
                arrValueDifference[a] = Array.CreateInstance(typeof(double), arrGeneTable[a].intNumRows);
                for (i = 0; i < arrGeneTable[a].intNumRows; i++)
                {
                    // Only positive, unflagged ratios get a log; the others get the
                    // double.MinValue marker, which is left out of every mean and later trimmed
                    // off.
                    if (arrGeneTable[a].arrGeneColumns[i].Ratio > 0 && arrGeneTable[a].arrGeneColumns[i].Flags.IndexOf("-") < 0)
                    {
                        arrLogRatio[a].SetValue(Math.Log(arrGeneTable[a].arrGeneColumns[i].Ratio), i);
                    }
                    else
                    {
                        arrLogRatio[a].SetValue(double.MinValue, i);
                    }
                }
            }

            double total = 0.0;
            int intNumGenes = 0;
            int z;
            // For each row and chip, averages the log ratios of all other chips at that row,
            // skipping markers: log ratios 0.5, 1.0 and a marker on three chips give 1.0, 0.5 and
            // 0.75. This must run before the sorts below, which break the row alignment.
            for (i = 0; i < arrLogRatio[0].Length; i++)
            {
                for (a = 0; a < arrLogRatio.Length; a++)
                {
                    total = 0.0;
                    intNumGenes = 0;
                    for (z = 0; z < arrLogRatio.Length; z++)
                    {
                        if (a != z && Convert.ToDouble(arrLogRatio[z].GetValue(i)) != double.MinValue)
                        {
                            total += Convert.ToDouble(arrLogRatio[z].GetValue(i));
                            intNumGenes++;
                        }
                    }
                    if (intNumGenes == 0)
                    {
                        // If no other chip has a value at this row, the row gets a marker too.
                        arrValueDifference[a].SetValue(double.MinValue, i);
                    }
                    else
                    {
                        total = total / intNumGenes;
                        arrValueDifference[a].SetValue(total, i);
                    }
                }
            }

            Array[] arrLogRatioTrimmed = new Array[arrLogRatio.Length];
            int b;
            int intStart;
            int h;
            for (a = 0; a < arrLogRatio.Length; a++)
            {
                // Sorting puts the markers first, since double.MinValue is the smallest double,
                // and everything before the first non-marker index is cut off. If every entry is a
                // marker, intStart stays 0 and the markers are kept.
                Array.Sort(arrLogRatio[a]);
                intStart = 0;
                for (b = 0; b < arrLogRatio[a].Length; b++)
                {
                    if (Convert.ToDouble(arrLogRatio[a].GetValue(b)) > double.MinValue)
                    {
                        intStart = b;
                        break;
                    }
                }
                arrLogRatioTrimmed[a] = Array.CreateInstance(typeof(double), arrLogRatio[a].Length - intStart);
                for (h = intStart; h < arrLogRatio[a].Length; h++)
                {
                    arrLogRatioTrimmed[a].SetValue(Convert.ToDouble(arrLogRatio[a].GetValue(h)), h - intStart);
                }
            }

            Array[] arrValueDifferenceTrimmed = new Array[arrValueDifference.Length];
            int j;
            for (a = 0; a < arrValueDifference.Length; a++)
            {
                Array.Sort(arrValueDifference[a]);
                intStart = 0;
                for (b = 0; b < arrValueDifference[a].Length; b++)
                {
                    if (Convert.ToDouble(arrValueDifference[a].GetValue(b)) > double.MinValue)
                    {
                        intStart = b;
                        break;
                    }
                }
                arrValueDifferenceTrimmed[a] = Array.CreateInstance(typeof(double), arrValueDifference[a].Length - intStart);
                for (j = intStart; j < arrValueDifference[a].Length; j++)
                {
                    arrValueDifferenceTrimmed[a].SetValue(Convert.ToDouble(arrValueDifference[a].GetValue(j)), j - intStart);
                }
            }

            double[] scalingFactor = new double[arrLogRatio.Length];

            int startLogPoint = 0;
            int endLogPoint = 0;
            int startValuePoint = 0;
            int endValuePoint = 0;
            double xAxis = 0.0;
            double yAxis = 0.0;
            int k;

            for (k = 0; k < arrLogRatio.Length; k++)
            {
                // The central 95% spread, 97.5th minus 2.5th percentile, is used on both sides;
                // Convert.ToInt32 rounds, so 40 values give indices 1 and 39. With 20 values or
                // fewer the end rounds to the length and is held at the last value.
                startLogPoint = Convert.ToInt32(arrLogRatioTrimmed[k].Length * 0.025);
                endLogPoint = Math.Min(Convert.ToInt32(arrLogRatioTrimmed[k].Length * 0.975), arrLogRatioTrimmed[k].Length - 1);
                startValuePoint = Convert.ToInt32(arrValueDifferenceTrimmed[k].Length * 0.025);
                endValuePoint = Math.Min(Convert.ToInt32(arrValueDifferenceTrimmed[k].Length * 0.975), arrValueDifferenceTrimmed[k].Length - 1);
                xAxis = Convert.ToDouble(arrLogRatioTrimmed[k].GetValue(endLogPoint)) - Convert.ToDouble(arrLogRatioTrimmed[k].GetValue(startLogPoint));
                yAxis = Convert.ToDouble(arrValueDifferenceTrimmed[k].GetValue(endValuePoint)) - Convert.ToDouble(arrValueDifferenceTrimmed[k].GetValue(startValuePoint));
                // The scaling factor is the spread of the other chips divided by this chip's own
                // spread; spreads 2.0 and 1.0 give 2. A zero own spread gives an infinite or NaN
                // factor. With no other chip (a single chip) only markers are left, and the
                // factor is 1, which keeps the ratios.
                scalingFactor[k] = (Convert.ToDouble(arrValueDifferenceTrimmed[k].GetValue(startValuePoint)) == double.MinValue) ? 1.0 : yAxis / xAxis;
            }

            int m;
            for (j = 0; j < arrGeneTable.Length; j++)
            {
                for (m = 0; m < arrGeneTable[j].intNumRows; m++)
                {
                    // Flags are not checked here, so flagged rows with a positive ratio are
                    // rescaled too; ratios of 0 or below are left as they are.
                    if (arrGeneTable[j].arrGeneColumns[m].Ratio > 0)
                    {
                        // Scales the natural log ratio, so a factor of 1 keeps the ratio.
                        arrGeneTable[j].arrGeneColumns[m].Ratio = Math.Exp(Math.Log(arrGeneTable[j].arrGeneColumns[m].Ratio) * scalingFactor[j]);
                    }
                }
            }

            // An empty string means all tables were scaled.
            return "";
        }

        /// <summary>
        /// This returns the GeneTables from this class.
        /// </summary>
        public GeneTable[] getGeneTables()
        {
            return arrGeneTable;
        }
    }
}
