/*
 * Processes one microarray gene table in place, step by step, with each public method rewriting
 * the R, G and Ratio fields of the table's rows and some also the backgrounds or Flags. The
 * background methods derive R and G from the F635/F532 foreground and B635/B532 background
 * readings. The noise methods then clamp or replace weak or negative values, Normalization divides
 * both channels by a central value, and SmoothNormalization plots the spots and re-centres their
 * log ratios in bands. Each later step reads R and G as the earlier ones left them. A Flags value
 * containing '-' marks a row that NoiseGlobalError, Normalization and SmoothNormalization leave
 * out of their statistics, and every flag set here starts with '-'.
 */
using System;
using microArray.common;
using microArray.plots;

namespace microArray.newExperiment
{
    /// <summary>
    /// Summary description for Algorithms.
    /// </summary>
    public class Algorithms
    {
        /// <summary>
        /// The one table every method reads and rewrites in place; getGeneTable hands back this
        /// same object.
        /// </summary>
        private GeneTable objGeneTable = null;
        /// <summary>
        /// Plot target kept from the last SmoothNormalization call; only that method draws on it.
        /// </summary>
        private xyplot A_vs_M;

        /// <summary>
        /// Constructor
        /// </summary>
        public Algorithms(GeneTable objGeneTable_in)
        {
            // Nothing is checked here; a null table only fails once a method touches it.
            objGeneTable = objGeneTable_in;
        }

        /// <summary>
        /// This method doesn't do any background subtraction.
        /// </summary>
        public void BackgroundDoNotSubtract()
        {
            // Uses the raw foreground as R and G; Ratio is not recomputed here, so it keeps
            // whatever value the row already had.
            for (int x = 0; x < objGeneTable.intNumRows; x++)
            {
                objGeneTable.arrGeneColumns[x].R = objGeneTable.arrGeneColumns[x].F635;
                objGeneTable.arrGeneColumns[x].G = objGeneTable.arrGeneColumns[x].F532;
            }
        }

        /// <summary>
        /// This method calculates the averages of background values and block values.
        /// </summary>
        public void BackgroundCorrection(int radius_in, int intNumBlocks, int intNumCols, int intNumRows)
        {
            // Spots are buffered on a grid indexed [Row][Column], sized intNumCols+1 by
            // intNumRows+1 so the 1-based positions fit (LoadPage2 counts the highest row in
            // intNumCols and the highest column in intNumRows); index 0 on either axis is never
            // averaged.
            GeneColumns[] arrGeneColumns = objGeneTable.arrGeneColumns;
            // The 635 and 532 grids hold each spot's original background, and indexArr maps a grid
            // cell back to its table row, with -1 meaning an empty cell.
            double[][] background635 = new double[intNumCols + 1][];
            double[][] background532 = new double[intNumCols + 1][];
            int[][] indexArr = new int[intNumCols + 1][];
            for (int x = 0; x < intNumCols + 1; x++)
            {
                background635[x] = new double[intNumRows + 1];
                background532[x] = new double[intNumRows + 1];
                indexArr[x] = new int[intNumRows + 1];
            }

            // Rows of one block are expected to be contiguous in the table, and a block change is
            // seen only when a row's Block differs from the one before. If the first row's block
            // is not 1, the first pass flushes an empty grid, which writes nothing, and then
            // starts over with that row.
            int intBlock = 1;
            int x_local, y_local;
            bool newBlock = true;
            for (int row = 0; row < objGeneTable.intNumRows; row++)
            {
                // Clears the grid before a block's first row; double.MinValue marks a cell with no
                // spot and is skipped in every average.
                if (newBlock)
                {
                    for (int i = 0; i < intNumCols + 1; i++)
                    {
                        for (int j = 0; j < intNumRows + 1; j++)
                        {
                            background635[i][j] = double.MinValue;
                            background532[i][j] = double.MinValue;
                            indexArr[i][j] = -1;
                        }
                    }
                    newBlock = false;
                }

                // The last row is put into the grid without the block check, and the grid is then
                // averaged at once because no later row can trigger the flush.
                if (objGeneTable.intNumRows == row + 1)  //for last row
                {
                    background635[arrGeneColumns[row].Row][arrGeneColumns[row].Column] = arrGeneColumns[row].B635;
                    background532[arrGeneColumns[row].Row][arrGeneColumns[row].Column] = arrGeneColumns[row].B532;
                    indexArr[arrGeneColumns[row].Row][arrGeneColumns[row].Column] = row;

                    // For every occupied cell, the new background is the mean of the original
                    // backgrounds of all occupied cells in the square of side 2*radius_in+1 around
                    // it, clipped to the grid. With radius 1 a corner cell with all neighbours
                    // filled averages 4 cells and an inner cell 9. Radius 0 keeps each spot's own
                    // background, as BackgroundSubtraction does, and a negative radius counts no
                    // cell and gives NaN.
                    for (y_local = 1; y_local < intNumCols + 1; y_local++)
                    {
                        for (x_local = 1; x_local < intNumRows + 1; x_local++)
                        {
                            double total635 = 0;
                            double total532 = 0;
                            int intNumSpotsAccounted = 0;
                            for (int x_temp = y_local - radius_in; x_temp <= y_local + radius_in; x_temp++)
                            {
                                for (int y_temp = x_local - radius_in; y_temp <= x_local + radius_in; y_temp++)
                                {
                                    // Reads only the grid, which still holds the original
                                    // backgrounds, so values already rewritten in the table for
                                    // earlier cells do not feed into later averages.
                                    if (x_temp > 0 && y_temp > 0 && x_temp < intNumCols + 1 && y_temp < intNumRows + 1 && background635[x_temp][y_temp] != double.MinValue)
                                    {
                                        total635 += background635[x_temp][y_temp];
                                        total532 += background532[x_temp][y_temp];
                                        intNumSpotsAccounted++;
                                    }
                                }
                            }

                            // Cells with no row are skipped. If two rows of a block share a Row
                            // and Column, the later one took the cell and the earlier row keeps
                            // its old values.
                            if (indexArr[y_local][x_local] != -1)
                            {
                                // Writes the averaged background back into the row, then sets R
                                // and G as foreground minus that average, and Ratio as R/G, or 0
                                // when G is exactly 0.
                                objGeneTable.arrGeneColumns[indexArr[y_local][x_local]].B635 = total635 / intNumSpotsAccounted;
                                objGeneTable.arrGeneColumns[indexArr[y_local][x_local]].R = objGeneTable.arrGeneColumns[indexArr[y_local][x_local]].F635 - objGeneTable.arrGeneColumns[indexArr[y_local][x_local]].B635;

                                objGeneTable.arrGeneColumns[indexArr[y_local][x_local]].B532 = total532 / intNumSpotsAccounted;
                                objGeneTable.arrGeneColumns[indexArr[y_local][x_local]].G = objGeneTable.arrGeneColumns[indexArr[y_local][x_local]].F532 - objGeneTable.arrGeneColumns[indexArr[y_local][x_local]].B532;
                                if (objGeneTable.arrGeneColumns[indexArr[y_local][x_local]].G == 0)
                                {
                                    objGeneTable.arrGeneColumns[indexArr[y_local][x_local]].Ratio = 0.0;
                                }
                                else
                                {
                                    objGeneTable.arrGeneColumns[indexArr[y_local][x_local]].Ratio = objGeneTable.arrGeneColumns[indexArr[y_local][x_local]].R / objGeneTable.arrGeneColumns[indexArr[y_local][x_local]].G;
                                }
                            }
                        }
                    }
                }
                else if (intBlock == arrGeneColumns[row].Block)
                {
                    background635[arrGeneColumns[row].Row][arrGeneColumns[row].Column] = arrGeneColumns[row].B635;
                    background532[arrGeneColumns[row].Row][arrGeneColumns[row].Column] = arrGeneColumns[row].B532;
                    indexArr[arrGeneColumns[row].Row][arrGeneColumns[row].Column] = row;
                    intBlock = arrGeneColumns[row].Block;
                }
                else
                {
                    // Reached on the first row of a new block: averages the finished block. That
                    // row is then taken again, into the new block's grid.
                    for (y_local = 1; y_local < intNumCols + 1; y_local++)
                    {
                        for (x_local = 1; x_local < intNumRows + 1; x_local++)
                        {
                            double total635 = 0;
                            double total532 = 0;
                            int intNumSpotsAccounted = 0;
                            for (int x_temp = y_local - radius_in; x_temp <= y_local + radius_in; x_temp++)
                            {
                                for (int y_temp = x_local - radius_in; y_temp <= x_local + radius_in; y_temp++)
                                {
                                    if (x_temp > 0 && y_temp > 0 && x_temp < intNumCols + 1 && y_temp < intNumRows + 1 && background635[x_temp][y_temp] != double.MinValue)
                                    {
                                        total635 += background635[x_temp][y_temp];
                                        total532 += background532[x_temp][y_temp];
                                        intNumSpotsAccounted++;
                                    }
                                }
                            }

                            // Same averaging and write-back as in the last-row branch above.
                            if (indexArr[y_local][x_local] != -1)
                            {
                                objGeneTable.arrGeneColumns[indexArr[y_local][x_local]].B635 = total635 / intNumSpotsAccounted;
                                objGeneTable.arrGeneColumns[indexArr[y_local][x_local]].R = objGeneTable.arrGeneColumns[indexArr[y_local][x_local]].F635 - objGeneTable.arrGeneColumns[indexArr[y_local][x_local]].B635;

                                objGeneTable.arrGeneColumns[indexArr[y_local][x_local]].B532 = total532 / intNumSpotsAccounted;
                                objGeneTable.arrGeneColumns[indexArr[y_local][x_local]].G = objGeneTable.arrGeneColumns[indexArr[y_local][x_local]].F532 - objGeneTable.arrGeneColumns[indexArr[y_local][x_local]].B532;
                                if (objGeneTable.arrGeneColumns[indexArr[y_local][x_local]].G == 0)
                                {
                                    objGeneTable.arrGeneColumns[indexArr[y_local][x_local]].Ratio = 0.0;
                                }
                                else
                                {
                                    objGeneTable.arrGeneColumns[indexArr[y_local][x_local]].Ratio = objGeneTable.arrGeneColumns[indexArr[y_local][x_local]].R / objGeneTable.arrGeneColumns[indexArr[y_local][x_local]].G;
                                }
                            }
                        }
                    }

                    intBlock = arrGeneColumns[row].Block;
                    // Forces a grid reset on the next row; the row taken again then joins the new
                    // block because intBlock now matches it.
                    newBlock = true;
                    row--;
                }
            }
        }

        /// <summary>
        /// This method subtracts background values from that of foreground and then calculates the ratio.
        /// </summary>
        public void BackgroundSubtraction()
        {
            // Subtracts each row's own background with no neighbourhood, so R or G can turn
            // negative here, which NoiseNoBackground handles. Ratio is R/G, or 0 when G is 0.
            for (int a = 0; a < objGeneTable.intNumRows; a++)
            {
                objGeneTable.arrGeneColumns[a].R = objGeneTable.arrGeneColumns[a].F635 - objGeneTable.arrGeneColumns[a].B635;
                objGeneTable.arrGeneColumns[a].G = objGeneTable.arrGeneColumns[a].F532 - objGeneTable.arrGeneColumns[a].B532;
                if (objGeneTable.arrGeneColumns[a].G == 0)
                {
                    objGeneTable.arrGeneColumns[a].Ratio = 0.0;
                }
                else
                {
                    objGeneTable.arrGeneColumns[a].Ratio = objGeneTable.arrGeneColumns[a].R / objGeneTable.arrGeneColumns[a].G;
                }
            }
        }

        /// <summary>
        /// This method removes noise where background subtraction has resulted in negative R or G values
        /// due to artifacts or scratches on the chip.
        /// </summary>
        public void NoiseNoBackground()
        {
            // Any row with a negative R or G gets both raw foregrounds back. Flags is replaced by
            // "-100", so any earlier flag is lost, and the '-' keeps the row out of the statistics
            // of NoiseGlobalError, Normalization and SmoothNormalization.
            for (int a = 0; a < objGeneTable.intNumRows; a++)
            {
                if (objGeneTable.arrGeneColumns[a].R < 0 || objGeneTable.arrGeneColumns[a].G < 0)
                {
                    objGeneTable.arrGeneColumns[a].R = objGeneTable.arrGeneColumns[a].F635;
                    objGeneTable.arrGeneColumns[a].G = objGeneTable.arrGeneColumns[a].F532;
                    objGeneTable.arrGeneColumns[a].Ratio = objGeneTable.arrGeneColumns[a].Ratio;
                    objGeneTable.arrGeneColumns[a].Flags = "-100";
                }
            }
        }

        /// <summary>
        /// This method removes global error at lower R and G thresholds.  The values for the lower thresholds
        /// for red and green are ascertained by taking only the first ten percent of R/G values.
        /// </summary>
        public void NoiseGlobalError()
        {
            // Only rows whose Flags has no '-' give samples; a first pass counts them so the
            // arrays can be sized exactly.
            int intCounter = 0;
            int a;
            for (a = 0; a < objGeneTable.intNumRows; a++)
            {
                if (objGeneTable.arrGeneColumns[a].Flags.IndexOf("-") < 0)
                {
                    intCounter++;
                }
            }
            double[] arrR = new double[intCounter];
            double[] arrG = new double[intCounter];
            int intCounter2 = 0;
            for (a = 0; a < objGeneTable.intNumRows; a++)
            {
                if (objGeneTable.arrGeneColumns[a].Flags.IndexOf("-") < 0)
                {
                    arrR[intCounter2] = objGeneTable.arrGeneColumns[a].R;
                    arrG[intCounter2] = objGeneTable.arrGeneColumns[a].G;
                    intCounter2++;
                }
            }

            // Each channel is sorted on its own, so arrR[i] and arrG[i] need not come from the
            // same row.
            Array.Sort(arrR);
            Array.Sort(arrG);

            // Integer division keeps the lowest tenth of each sorted channel; 95 usable rows give
            // 9 values. Fewer than 10 usable rows give an empty array, and the threshold 1.
            double[] arrRSub = new double[arrR.Length / 10];
            double[] arrGSub = new double[arrG.Length / 10];

            for (a = 0; a < arrRSub.Length; a++)
            {
                arrRSub[a] = arrR[a];
                arrGSub[a] = arrG[a];
            }

            double[] arrTemp;
            bool blnChecked = false;
            double threshold = 0.0;
            // Repeatedly drops values outside mean plus or minus 2 sample standard deviations
            // until a pass keeps all of them. Each pass either ends the loop or removes at least
            // one value, so it terminates. Filtering keeps the sorted order, so the last survivor
            // is the largest.
            while (blnChecked == false)
            {
                double mean = getMean(arrRSub);
                double stdD = getStdD(arrRSub);

                double lowerConfidence = mean - (2 * stdD);
                double upperConfidence = mean + (2 * stdD);

                int intCounter3 = 0;
                int n;
                for (n = 0; n < arrRSub.Length; n++)
                {
                    if (arrRSub[n] >= lowerConfidence && arrRSub[n] <= upperConfidence)
                    {
                        intCounter3++;
                    }
                }

                if (intCounter3 == arrRSub.Length)
                {
                    blnChecked = true;
                    // The threshold is the largest remaining value, raised to 1 if smaller: a top
                    // survivor of 0.4 gives 1, one of 37.2 gives 37.2.
                    threshold = (intCounter3 > 0) ? arrRSub[intCounter3 - 1] : 1;
                    if (threshold < 1)
                    {
                        threshold = 1;
                    }
                    objGeneTable.setRThreshold(threshold);
                }
                else
                {
                    arrTemp = new double[intCounter3];
                    int intCounter4 = 0;
                    int k;
                    for (k = 0; k < arrRSub.Length; k++)
                    {
                        if (arrRSub[k] >= lowerConfidence && arrRSub[k] <= upperConfidence)
                        {
                            arrTemp[intCounter4] = arrRSub[k];
                            intCounter4++;
                        }
                    }
                    // The kept values become the sample for the next pass.
                    arrRSub = new double[intCounter3];
                    Array.Copy(arrTemp, arrRSub, intCounter3);
                }
            }

            blnChecked = false;
            threshold = 0.0;

            // Same trimming for the green channel, giving the G threshold.
            while (blnChecked == false)
            {
                double mean = getMean(arrGSub);
                double stdD = getStdD(arrGSub);

                double lowerConfidence = mean - (2 * stdD);
                double upperConfidence = mean + (2 * stdD);

                int intCounter3 = 0;
                int m;
                for (m = 0; m < arrGSub.Length; m++)
                {
                    if (arrGSub[m] >= lowerConfidence && arrGSub[m] <= upperConfidence)
                    {
                        intCounter3++;
                    }
                }

                if (intCounter3 == arrGSub.Length)
                {
                    blnChecked = true;
                    threshold = (intCounter3 > 0) ? arrGSub[intCounter3 - 1] : 1;
                    if (threshold < 1)
                    {
                        threshold = 1;
                    }
                    objGeneTable.setGThreshold(threshold);
                }
                else
                {
                    arrTemp = new double[intCounter3];
                    int intCounter4 = 0;
                    int k;
                    for (k = 0; k < arrGSub.Length; k++)
                    {
                        if (arrGSub[k] >= lowerConfidence && arrGSub[k] <= upperConfidence)
                        {
                            arrTemp[intCounter4] = arrGSub[k];
                            intCounter4++;
                        }
                    }
                    arrGSub = new double[intCounter3];
                    Array.Copy(arrTemp, arrGSub, intCounter3);
                }
            }

            // Floors every row, flagged or not, at the two stored thresholds; Ratio is not
            // recomputed here.
            for (a = 0; a < objGeneTable.intNumRows; a++)
            {
                if (objGeneTable.arrGeneColumns[a].R < objGeneTable.getRThreshold())
                {
                    objGeneTable.arrGeneColumns[a].R = objGeneTable.getRThreshold();
                }
                if (objGeneTable.arrGeneColumns[a].G < objGeneTable.getGThreshold())
                {
                    objGeneTable.arrGeneColumns[a].G = objGeneTable.getGThreshold();
                }
            }
        }

        /// <summary>
        /// This method calculates the mean.
        /// </summary>
        private double getMean(double[] arrValues)
        {
            // An empty array gives 0/0, so NaN. NoiseGlobalError's loop then stops at once,
            // because no value is compared and the count 0 matches the length 0.
            double sum = 0;
            int b;
            for (b = 0; b < arrValues.Length; b++)
            {
                sum += arrValues[b];
            }
            double mean = sum / (arrValues.Length * 1.0);
            return mean;
        }

        /// <summary>
        /// This method calculates the standard deviation.
        /// </summary>
        private double getStdD(double[] arrValues)
        {
            double mean = getMean(arrValues);
            double temp = 0;
            int c;
            for (c = 0; c < arrValues.Length; c++)
            {
                temp += (Math.Pow(arrValues[c] - mean, 2));
            }
            // Sample standard deviation (n-1); a single value gives 0, so it stays in its range.
            double stdD = Math.Sqrt((temp) / Math.Max(arrValues.Length - 1, 1));
            return stdD;
        }

        /// <summary>
        /// This method removes background noise.  It does so by ignoring the first 5-10 percent
        /// of values.  The most significant changes occur in the top 90-95 percent.
        /// </summary>
        public string NoiseMinimumTreatment()
        {
            // Sorts copies of every row's R and G, flagged rows included, to pick a low percentile
            // per channel.
            Array arrR = Array.CreateInstance(typeof(double), objGeneTable.intNumRows);
            Array arrG = Array.CreateInstance(typeof(double), objGeneTable.intNumRows);

            int a;
            for (a = 0; a < objGeneTable.intNumRows; a++)
            {
                arrR.SetValue(objGeneTable.arrGeneColumns[a].R, a);
                arrG.SetValue(objGeneTable.arrGeneColumns[a].G, a);
            }
            Array.Sort(arrR);
            Array.Sort(arrG);

            // Convert.ToInt32 rounds to the nearest index, so 200 rows give index 10, the 11th
            // smallest value. An empty table has no index 0 to read.
            int threshold = Convert.ToInt32(objGeneTable.intNumRows * 0.05);  //take the first 5 percent of the array to be the threshold
            double rValue = Convert.ToDouble(arrR.GetValue(threshold));
            double gValue = Convert.ToDouble(arrG.GetValue(threshold));
            // A negative value at 5% moves that channel to the 10% index, which is 20 for 200
            // rows. If the value there is still negative, nothing is changed and only the warning
            // is returned.
            if (rValue < 0)
            {
                threshold = Convert.ToInt32(objGeneTable.intNumRows * 0.1);
                rValue = Convert.ToDouble(arrR.GetValue(threshold));
            }
            if (gValue < 0)
            {
                threshold = Convert.ToInt32(objGeneTable.intNumRows * 0.1);
                gValue = Convert.ToDouble(arrG.GetValue(threshold));
            }

            string bkNoise = "";

            if (rValue < 0 || gValue < 0)
            {
                bkNoise = "Warning!  Your experiment data is really off, please double check your experiment.";
            }
            else
            {
                for (a = 0; a < objGeneTable.intNumRows; a++)
                {
                    // Values at or below the percentile, ties included, are raised to it and the
                    // row is flagged "-75". This replaces any earlier flag and keeps the row out
                    // of later statistics. Ratio is then recomputed for every row.
                    if (objGeneTable.arrGeneColumns[a].R <= rValue)
                    {
                        objGeneTable.arrGeneColumns[a].R = rValue;
                        objGeneTable.arrGeneColumns[a].Flags = "-75";
                    }
                    if (objGeneTable.arrGeneColumns[a].G <= gValue)
                    {
                        objGeneTable.arrGeneColumns[a].G = gValue;
                        objGeneTable.arrGeneColumns[a].Flags = "-75";
                    }
                    if (objGeneTable.arrGeneColumns[a].G == 0)
                    {
                        objGeneTable.arrGeneColumns[a].Ratio = 0.0;
                    }
                    else
                    {
                        objGeneTable.arrGeneColumns[a].Ratio = objGeneTable.arrGeneColumns[a].R / objGeneTable.arrGeneColumns[a].G;
                    }
                }
            }

            // An empty string means the floors were applied.
            return bkNoise;
        }

        /// <summary>
        /// This method normalizes the values.
        /// </summary>
        public void Normalization(string strOption)
        {
            double rMean = 0.0;
            double gMean = 0.0;

            // The option is compared case-insensitively: "medium" picks the middle sorted value
            // and any other string the mean. Both use only rows without '-' in Flags, but every
            // row is divided.
            if (strOption.ToLower().Equals("medium"))
            {
                int intCount = 0;
                int a;
                for (a = 0; a < objGeneTable.intNumRows; a++)
                {
                    if (objGeneTable.arrGeneColumns[a].Flags.IndexOf("-") < 0)
                    {
                        intCount++;
                    }
                }
                Array arrR = Array.CreateInstance(typeof(double), intCount);
                Array arrG = Array.CreateInstance(typeof(double), intCount);
                int intCounter = 0;
                for (a = 0; a < objGeneTable.intNumRows; a++)
                {
                    if (objGeneTable.arrGeneColumns[a].Flags.IndexOf("-") < 0)
                    {
                        arrR.SetValue(objGeneTable.arrGeneColumns[a].R, intCounter);
                        arrG.SetValue(objGeneTable.arrGeneColumns[a].G, intCounter);
                        intCounter++;
                    }
                }

                Array.Sort(arrR);
                Array.Sort(arrG);

                // Takes the element at Length/2, which is the upper of the two middle values for
                // an even count: 4 values give index 2. With no unflagged row the array is empty
                // and this read fails.
                rMean = Convert.ToDouble(arrR.GetValue(arrR.Length / 2));
                gMean = Convert.ToDouble(arrG.GetValue(arrG.Length / 2));

                // Only the red divisor is stored on the table; the green one is not kept.
                objGeneTable.RNorm = rMean;
                for (a = 0; a < objGeneTable.intNumRows; a++)
                {
                    // After dividing, Ratio equals the old R/G times gMean/rMean. For example R
                    // 400 and G 200 with rMean 200 and gMean 100 give R 2, G 2 and Ratio 1.
                    objGeneTable.arrGeneColumns[a].R = objGeneTable.arrGeneColumns[a].R / rMean;
                    objGeneTable.arrGeneColumns[a].G = objGeneTable.arrGeneColumns[a].G / gMean;
                    if (objGeneTable.arrGeneColumns[a].G == 0)
                    {
                        objGeneTable.arrGeneColumns[a].Ratio = 0.0;
                    }
                    else
                    {
                        objGeneTable.arrGeneColumns[a].Ratio = objGeneTable.arrGeneColumns[a].R / objGeneTable.arrGeneColumns[a].G;
                    }
                }
            }
            else
            {
                int intCount = 0;
                for (int a = 0; a < objGeneTable.intNumRows; a++)
                {
                    if (objGeneTable.arrGeneColumns[a].Flags.IndexOf("-") < 0)
                    {
                        rMean += objGeneTable.arrGeneColumns[a].R;
                        gMean += objGeneTable.arrGeneColumns[a].G;
                        intCount++;
                    }
                }
                // With no unflagged row intCount is 0 and both means become NaN (0/0), which then
                // spreads to every row.
                rMean = rMean / intCount;
                gMean = gMean / intCount;

                objGeneTable.RNorm = rMean;
                for (int a = 0; a < objGeneTable.intNumRows; a++)
                {
                    objGeneTable.arrGeneColumns[a].R = objGeneTable.arrGeneColumns[a].R / rMean;
                    objGeneTable.arrGeneColumns[a].G = objGeneTable.arrGeneColumns[a].G / gMean;
                    if (objGeneTable.arrGeneColumns[a].G == 0)
                    {
                        objGeneTable.arrGeneColumns[a].Ratio = 0.0;
                    }
                    else
                    {
                        objGeneTable.arrGeneColumns[a].Ratio = objGeneTable.arrGeneColumns[a].R / objGeneTable.arrGeneColumns[a].G;
                    }
                }
            }
        }

        /// <summary>
        /// This is the MA plot.
        /// </summary>
        public void SmoothNormalization(bool blnNormalized, xyplot A_vs_M_in, int px, int py, int pwidth, int pheight)
        {
            A_vs_M = A_vs_M_in;

            // Unless the caller says the data are normalized, the median option runs first and
            // rewrites R and G.
            if (!blnNormalized)
            {
                Normalization("medium");
            }

            double R = 0.0;
            double G = 0.0;

            int intCount = 0;
            // Only unflagged rows with R and G both above 0 take part, since the logarithms need
            // positive values; with none the method returns before drawing anything.
            for (int a = 0; a < objGeneTable.intNumRows; a++)
            {
                if (objGeneTable.arrGeneColumns[a].Flags.IndexOf("-") < 0 && objGeneTable.arrGeneColumns[a].G > 0 && objGeneTable.arrGeneColumns[a].R > 0)
                {
                    intCount++;
                }
            }

            if (intCount == 0)
            {
                return;
            }

            CHoldSmoothValue[] arrBackgroundSubtracted = new CHoldSmoothValue[intCount];
            double[] Mdbl = new double[intCount];
            double[] Adbl = new double[intCount];

            int intCountOfCountGreaterThan10 = 0;
            for (int a = 0; a < objGeneTable.intNumRows; a++)
            {
                if (objGeneTable.arrGeneColumns[a].Flags.IndexOf("-") < 0 && objGeneTable.arrGeneColumns[a].G > 0 && objGeneTable.arrGeneColumns[a].R > 0)
                {
                    R = objGeneTable.arrGeneColumns[a].R;
                    G = objGeneTable.arrGeneColumns[a].G;

                    // M is the natural log of the geometric mean of R and G, and A is half of
                    // ln(R/G): R 4 and G 1 give M = A = ln 2, about 0.69.
                    Mdbl[intCountOfCountGreaterThan10] = Math.Log(Math.Sqrt(R * G));
                    Adbl[intCountOfCountGreaterThan10] = Math.Log(Math.Sqrt(R / G));

                    arrBackgroundSubtracted[intCountOfCountGreaterThan10] = new CHoldSmoothValue();
                    arrBackgroundSubtracted[intCountOfCountGreaterThan10].M = Mdbl[intCountOfCountGreaterThan10];
                    arrBackgroundSubtracted[intCountOfCountGreaterThan10].A = Adbl[intCountOfCountGreaterThan10];
                    arrBackgroundSubtracted[intCountOfCountGreaterThan10].index = a;
                    intCountOfCountGreaterThan10++;
                }
            }

            // Sorts the spot records by M, keyed by Mdbl, so the bands below are runs of
            // neighbouring intensity. Adbl is sorted on its own only to read its range, so its
            // order no longer matches the records.
            Array.Sort(Mdbl, arrBackgroundSubtracted);
            Array.Sort(Adbl);

            //For .25K slides
            int plusX = Convert.ToInt32(Mdbl[Mdbl.Length - 1]);
            // Axis limits are the extremes rounded to integers and then made symmetric around 0
            // using the larger magnitude. M from -0.4 to 2.6 gives plusX 3 and minusX 0, so x = 6
            // and the range becomes -3 to 3.
            int minusX = Convert.ToInt32(Mdbl[0]);
            int plusY = Convert.ToInt32(Adbl[Adbl.Length - 1]);
            int minusY = Convert.ToInt32(Adbl[0]);

            int x = 0;
            int y = 0;
            if (Math.Abs(plusX) > Math.Abs(minusX))
            {
                x = Math.Abs(plusX * 2);
                minusX = -plusX;
            }
            else
            {
                x = Math.Abs(minusX * 2);
                plusX = -minusX;
            }
            if (Math.Abs(plusY) > Math.Abs(minusY))
            {
                y = Math.Abs(plusY * 2);
                minusY = -plusY;
            }
            else
            {
                y = Math.Abs(minusY * 2);
                plusY = -minusY;
            }

            int yCor = x - 1;
            int xCor = y - 1;
            bool autoSize = true;
            A_vs_M.setPlotInfo(px, py, pwidth, pheight, yCor, xCor, System.Drawing.Color.Blue, System.Drawing.Color.Gray, autoSize);
            A_vs_M.setPlotAxisInfo(x, y, "Log Sqrt(R*G)", "Log Sqrt(R/G)", System.Drawing.Color.LightGreen);
            A_vs_M.labelAxisPoints(minusX, plusX, minusY, plusY, System.Drawing.Color.White, false);

            double cordX = 0.0;
            double cordY = 0.0;

            for (int a = 0; a < arrBackgroundSubtracted.Length; a++)
            {
                // Subtracting minusX and minusY puts the low end of each axis at 0; these red
                // points show A before correction.
                cordX = (arrBackgroundSubtracted[a].M) - minusX;
                cordY = (arrBackgroundSubtracted[a].A) - minusY;
                A_vs_M.plotPoint(cordX, cordY, 2, "", System.Drawing.Color.Red);
            }

            //Create Lowess Curve
            int numIterations = 50;
            // Splits the M-sorted spots into 50 consecutive bands and moves each band's median A
            // to 0. For 100 spots the bands are 0-2, 3-4, 5-6 and so on up to 99-99.
            int start = 0;
            int end = 0;
            for (int z = 0; z < numIterations; z++)
            {
                if (z == 0)
                {
                    start = 0;
                    end = (intCount / numIterations);
                }
                else if (z == numIterations - 1)
                {
                    start = (intCount * z) / numIterations + 1;
                    end = intCount - 1;
                }
                else
                {
                    start = (intCount * z) / numIterations + 1;
                    end = intCount * (z + 1) / numIterations;
                }
                // With few spots some bands have end below start: they hold no spot and are
                // skipped, and the other bands still cover every spot.
                if (end < start)
                    continue;

                double[] theArray = new double[end - start + 1];
                int anotherCounter = 0;
                int a;
                for (a = start; a <= end; a++)
                {
                    theArray[anotherCounter] = arrBackgroundSubtracted[a].A;
                    anotherCounter++;
                }

                // Sorts a copy of the band's A values. The median is taken at (end-start)/2, the
                // lower middle for an even count, so a band of 2 spots uses its smaller A.
                Array.Sort(theArray);

                //choose a median to be "zero"
                double median = theArray[((end - start) / 2)];

                // Each spot's A is centred on its band median, its Ratio is set from the new A,
                // and it is drawn again in blue.
                for (a = start; a <= end; a++)
                {
                    arrBackgroundSubtracted[a].A = (arrBackgroundSubtracted[a].A) - median;
                    // A is the natural log of sqrt(R/G), so the ratio is e^(2A).
                    arrBackgroundSubtracted[a].Ratio = Math.Exp(2 * arrBackgroundSubtracted[a].A);
                    cordX = (arrBackgroundSubtracted[a].M) - minusX;
                    cordY = (arrBackgroundSubtracted[a].A) - minusY;
                    A_vs_M.plotPoint(cordX, cordY, 2, "", System.Drawing.Color.Blue);
                }
            }

            //Store intensities instead of R and G
            for (int a = 0; a < arrBackgroundSubtracted.Length; a++)
            {
                // Writes the new Ratio back through each record's index. R and G are left as they
                // were, and rows that did not take part keep their Ratio.
                objGeneTable.arrGeneColumns[arrBackgroundSubtracted[a].index].Ratio = arrBackgroundSubtracted[a].Ratio;
            }
        }

        /// <summary>
        /// This is a test for NaN.  This method is currently NOT used.
        /// </summary>
        public void HiddenCleanup()
        {
            // NaN is detected through the text of the value. A NaN R or G becomes 1 with Ratio
            // 0.01 and Flags "-150", while a negative one becomes 1 with Ratio recomputed and
            // Flags "-200". A row hit by both ends with the "-200" handling, since that branch
            // runs last.
            bool FNaN, BNaN;
            for (int a = 0; a < objGeneTable.intNumRows; a++)
            {
                FNaN = false;
                BNaN = false;
                if (objGeneTable.arrGeneColumns[a].R.ToString().Equals("NaN"))
                {
                    objGeneTable.arrGeneColumns[a].R = 1;
                    FNaN = true;
                }
                if (objGeneTable.arrGeneColumns[a].G.ToString().Equals("NaN"))
                {
                    objGeneTable.arrGeneColumns[a].G = 1;
                    FNaN = true;
                }
                if (objGeneTable.arrGeneColumns[a].R < 0)
                {
                    objGeneTable.arrGeneColumns[a].R = 1;
                    BNaN = true;
                }
                if (objGeneTable.arrGeneColumns[a].G < 0)
                {
                    objGeneTable.arrGeneColumns[a].G = 1;
                    BNaN = true;
                }
                if (FNaN)
                {
                    objGeneTable.arrGeneColumns[a].Ratio = 0.01;
                    objGeneTable.arrGeneColumns[a].Flags = "-150";
                }
                if (BNaN)
                {
                    if (objGeneTable.arrGeneColumns[a].G == 0)
                    {
                        objGeneTable.arrGeneColumns[a].Ratio = 0.0;
                    }
                    else
                    {
                        objGeneTable.arrGeneColumns[a].Ratio = objGeneTable.arrGeneColumns[a].R / objGeneTable.arrGeneColumns[a].G;
                    }
                    objGeneTable.arrGeneColumns[a].Flags = "-200";
                }
            }
        }

        /// <summary>
        /// This returns the GeneTable object from this class.
        /// </summary>
        public GeneTable getGeneTable()
        {
            // Returns the same table object the methods changed, not a copy.
            return objGeneTable;
        }
    }

    /// <summary>
    ///  This is a helper class for Smoched Normalization.
    /// </summary>
    public class CHoldSmoothValue
    {
        /// <summary>
        /// Row of the gene table the record came from, used to write Ratio back.
        /// </summary>
        public int index = 0;
        /// <summary>
        /// A holds half the natural log of R/G and is later centred on its band median; M holds the
        /// log of the geometric mean of R and G and sets the sort order.
        /// </summary>
        public double A = 0.0;
        public double M = 0.0;
        /// <summary>
        /// Set to e^(2A) once A has been centred.
        /// </summary>
        public double Ratio = 0.0;
    }
}
