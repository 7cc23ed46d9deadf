/*
 * Draws color-coded views of gene ratios into WinForms PictureBoxes and keeps the data behind the
 * last single-cluster plot so it can be exported. SingeClusterPlot can sort the gene table by
 * ratio and copies each row's values into parallel arrays. It then stacks one colored bar per
 * sampled row in the first box, and draws the rows inside a second index range as a pseudo-3D run
 * of blocks with a color legend in the second box. ReplicateClusterPlot draws one column of
 * colored rows per replicate table plus one for the mean ratios, and both plots pick colors
 * through getSClusterColor. The getters, getSClusterDataSet and SetFound read the arrays and
 * ranges stored by SingeClusterPlot, so they only have data after a plot has been drawn.
 */
namespace microArray.plots
{
    using microArray.common;
    using microArray.replicate;
    using System;
    using System.Data;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.Windows.Forms;

    public class ClusterGraphics
    {
        /// <summary>
        /// Export filter per gene row, indexed in the same (possibly sorted) order as the other row
        /// arrays. SingeClusterPlot resets every entry to true, and SetFound changes single entries
        /// afterwards.
        /// </summary>
        private bool[] arrBlnSaveThis;
        /// <summary>
        /// These per-row arrays are parallel copies of the gene table columns, all filled by
        /// SingeClusterPlot at the same index for the same row, so getSClusterDataSet can rebuild a
        /// row from index i alone.
        /// </summary>
        private double[] arrB532;
        private double[] arrB635;
        private double[] arrF532;
        private double[] arrF635;
        private double[] arrG;
        private string[] arrIDs;
        private double[] arrR;
        private double[] arrRatio;
        /// <summary>
        /// The arrSCluster arrays are indexed by drawn bar slot, not by gene row: slot 0 is the
        /// first bar drawn at the bottom of the 2D plot, and arrSClusterYIDIndex maps each slot
        /// back to its row index.
        /// </summary>
        private int[] arrSClusterY;
        private int[] arrSClusterYIDIndex;
        private string[] arrSClusterIDs;
        /// <summary>
        /// True for slots whose row index lies inside the inclusive 3D range, and false for unused
        /// trailing slots. The 3D view draws from the first to the last true slot.
        /// </summary>
        private bool[] arrSClusterYSelected;
        private double[] arrSClusterRatios;
        /// <summary>
        /// The same GeneTable object the caller passed in, so the sorting and blnSaveThis changes
        /// made here are visible to the caller.
        /// </summary>
        private GeneTable objGeneTableSCluster;
        /// <summary>
        /// Supplies the LinkClicked handler that every ID label in both plots is wired to.
        /// </summary>
        private MainForm objMainForm;
        /// <summary>
        /// The 3D range saved from the last plot; getSClusterDataSet uses it as its export bounds.
        /// </summary>
        private int intStart3D;
        private int intRangeLength3D;

        public ClusterGraphics(MainForm objMainform_in)
        {
            this.objMainForm = objMainform_in;
        }

        /// <summary>
        /// Requires intIncrement &gt; 0 and intNumBlockShow3D != 0, and needs intRangeLength below
        /// intNumRows. The number of bars drawn from intStart to intRangeLength in steps of
        /// intIncrement must not exceed intNumBlockShow + 1, or the slot arrays overflow.
        /// YStartValue and YEndValue are not read here.
        /// </summary>
        public void SingeClusterPlot(PictureBox PBox, PictureBox PBox2, GeneTable objGeneTable, string strDataDirectory, int intNumBlockShow, int intNumBlockShow3D, int intStart, int intStart3D, int intIncrement, int intIncrement3D, int intClusterBarHeight, int intRangeLength, int intRangeLength3D, bool blnSort, int YStartValue, int YEndValue)
        {
            this.objGeneTableSCluster = objGeneTable;
            this.intStart3D = intStart3D;
            this.intRangeLength3D = intRangeLength3D;

            // Pixel layout of the 2D plot: bars start 35 px from the left and are 100 px wide, and
            // row numbers are drawn at x = 10.
            int x = 0x23;
            int num2 = 10;
            int width = 100;
            int num4 = 0;
            int num5 = 0;
            int num6 = 1;
            int num14 = 100;

            // A blank bitmap of the box's size is written to a uniquely named file in the data
            // directory's tmp folder, then loaded back as the box's image, which the Graphics
            // object then draws on.
            Bitmap image = new Bitmap(PBox.Width, PBox.Height);
            string filename = strDataDirectory + @"/tmp/SC" + DateTime.Now.Ticks + ".jpeg";
            image.Save(filename, ImageFormat.Png);
            Image img = Image.FromFile(filename);
            PBox.Image = img;
            Graphics graphics = Graphics.FromImage(img);
            // The arrays are sized to intNumRows, so each new plot replaces the data of the
            // previous one.
            this.arrRatio = new double[objGeneTable.intNumRows];
            this.arrIDs = new string[objGeneTable.intNumRows];
            this.arrR = new double[objGeneTable.intNumRows];
            this.arrG = new double[objGeneTable.intNumRows];

            this.arrF635 = new double[objGeneTable.intNumRows];
            this.arrB635 = new double[objGeneTable.intNumRows];

            this.arrF532 = new double[objGeneTable.intNumRows];
            this.arrB532 = new double[objGeneTable.intNumRows];
            this.arrBlnSaveThis = new bool[objGeneTable.intNumRows];
            int num = 0;
            if (blnSort)
            {
                // The GeneTable rows themselves are sorted by ratio, so every array filled below
                // and every row read later belong to the same spot at each index.
                for (num = 0; num < objGeneTable.intNumRows; num++)
                    this.arrRatio[num] = objGeneTable.arrGeneColumns[num].Ratio;
                // Array.Sort with keys and items orders the ratios ascending and moves each row
                // with its key, so index 0 then holds the lowest ratio.
                Array.Sort(this.arrRatio, objGeneTable.arrGeneColumns, 0, objGeneTable.intNumRows);
                num = 0;
            }

            while (num < objGeneTable.intNumRows)
            {
                this.arrRatio[num] = objGeneTable.arrGeneColumns[num].Ratio;
                this.arrIDs[num] = objGeneTable.arrGeneColumns[num].ID;
                this.arrR[num] = objGeneTable.arrGeneColumns[num].R;
                this.arrG[num] = objGeneTable.arrGeneColumns[num].G;

                this.arrF635[num] = objGeneTable.arrGeneColumns[num].F635;
                this.arrB635[num] = objGeneTable.arrGeneColumns[num].B635;

                this.arrF532[num] = objGeneTable.arrGeneColumns[num].F532;
                this.arrB532[num] = objGeneTable.arrGeneColumns[num].B532;

                // Every row starts out exportable. Inside the table, every row's blnSaveThis is
                // cleared here, and only the plotted range is set again below.
                this.arrBlnSaveThis[num] = true;
                this.objGeneTableSCluster.arrGeneColumns[num].blnSaveThis = false;
                num++;
            }
            // One slot per drawn bar plus one spare. Slots that get no bar keep ratio 0 and are
            // not selected.
            this.arrSClusterY = new int[intNumBlockShow + 1];
            this.arrSClusterYIDIndex = new int[intNumBlockShow + 1];
            this.arrSClusterYSelected = new bool[intNumBlockShow + 1];
            this.arrSClusterRatios = new double[intNumBlockShow + 1];
            this.arrSClusterIDs = new string[intNumBlockShow + 1];
            Font font = new Font("Arial", 7f);
            int num15 = 0;
            // This marks every row from intStart to intRangeLength, including rows the
            // intIncrement step skips when drawing.
            for (num = intStart; num <= intRangeLength; num++)
            {
                this.objGeneTableSCluster.arrGeneColumns[num].blnSaveThis = true;
            }
            num = intStart;
            while (num <= intRangeLength)
            {
                num15++;
                num += intIncrement;
            }
            num = intStart;
            num4 = 0;
            num15 = 0;
            int num17 = 0;
            // The range end is inclusive here, as in the blnSaveThis loop above, so
            // arrRatio[intRangeLength] is read and intRangeLength must be below intNumRows.
            while (num <= intRangeLength)
            {
                // Bars stack upward from 95% of the box height, each intClusterBarHeight above the
                // last. Example: a height of 400 and bars 4 px high give tops at y = 380, 376, 372
                // and so on, so the first row in the range sits at the bottom.
                SolidBrush scolor = this.getSClusterColor(this.arrRatio[num]);
                graphics.FillRectangle(scolor, x, Convert.ToInt32((double)(PBox.Height * 0.95)) - num4, width, intClusterBarHeight);
                graphics.DrawLine(new Pen(Color.White), x - 5, Convert.ToInt32((double)(PBox.Height * 0.95)) - num4, x, Convert.ToInt32((double)(PBox.Height * 0.95)) - num4);
                this.arrSClusterY[num15] = Convert.ToInt32((double)(PBox.Height * 0.95)) - num4;
                this.arrSClusterYIDIndex[num15] = num;
                this.arrSClusterIDs[num15] = this.arrIDs[num];
                this.arrSClusterRatios[num15] = this.arrRatio[num];
                // A bar is marked for the 3D view when its row index lies in the inclusive range
                // intStart3D..intRangeLength3D, whatever its slot number.
                if ((num >= intStart3D) && (num <= intRangeLength3D))
                {
                    this.arrSClusterYSelected[num15] = true;
                }
                // Row numbers and clickable ID labels are added only when a bar is at least 15 px
                // high. Below that they would overlap.
                if (intClusterBarHeight >= 15)
                {
                    graphics.DrawString(num.ToString(), font, new SolidBrush(Color.White), (float)num2, (float)this.arrSClusterY[num15]);
                    LinkLabel label = new LinkLabel();
                    label.Location = new Point(x, this.arrSClusterY[num15]);
                    label.Font = new Font("Microsoft Sans Serif", 7f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
                    label.Text = this.arrIDs[num];
                    label.LinkArea = new LinkArea(0, this.arrIDs[num].Length);
                    label.BackColor = Color.Transparent;
                    label.LinkClicked += new LinkLabelLinkClickedEventHandler(this.objMainForm.linkLabel_LinkClicked);
                    PBox.Controls.AddRange(new Control[] { label });
                }
                num15++;
                num5++;
                num6++;
                num += intIncrement;
                num4 += intClusterBarHeight;
                num17++;
            }

            // The 3D view gets its own temp-file-backed image, cleared to white before anything is
            // drawn.
            Bitmap bitmap2 = new Bitmap(PBox2.Width, PBox2.Height);
            filename = strDataDirectory + @"/tmp/" + DateTime.Now.Ticks + ".jpeg";
            bitmap2.Save(filename, ImageFormat.Png);
            Image image3 = Image.FromFile(filename);
            PBox2.Image = image3;
            Graphics graphics2 = Graphics.FromImage(image3);
            graphics2.FillRectangle(new SolidBrush(Color.White), 0, 0, image3.Width, image3.Height);
            // Geometry of the 3D view. Example: a 500x400 box gives num18 = 400, num19 = 320 and a
            // height cap num20 = 80, and the base corners start at (290, 88) and (370, 88), so
            // each block's footprint is 20% of num18 wide.
            int num18 = Convert.ToInt32((double)(PBox2.Width * 0.8));
            int num19 = Convert.ToInt32((double)(PBox2.Height * 0.8));
            int num20 = num19 / 4;
            x = Convert.ToInt32((double)(PBox2.Width * 0.5));
            int num21 = -Convert.ToInt32((double)(PBox2.Height * 0.5));

            Point point = new Point(Convert.ToInt32((double)(num18 * 0.1)) + x, Convert.ToInt32((double)(num19 * 0.9)) + num21);
            Point point3 = new Point(Convert.ToInt32((double)(num18 * 0.3)) + x, Convert.ToInt32((double)(num19 * 0.9)) + num21);
            // Per-block steps come from integer division by intNumBlockShow3D. Example: num18 =
            // 400, num19 = 320 and 20 blocks give num22 = 16 and num23 = 20, which makes each
            // block shift 10 px in x and 6 px in y.
            int num22 = num19 / intNumBlockShow3D;
            int num23 = num18 / intNumBlockShow3D;
            int num24 = Convert.ToInt32((double)(num23 * 0.5));
            int num25 = Convert.ToInt32((double)(num22 * 0.4));
            // The clamps keep adjacent blocks from sharing one position when many blocks are shown
            // in a small box.
            if (num24 == 0)
            {
                num24 = 1;
            }
            if (num25 == 0)
            {
                num25 = 1;
            }
            Font font2 = new Font("Arial", 7f);
            num5 = 0;
            // Clearing removes the ID labels added by the previous plot before new ones are added.
            PBox2.Controls.Clear();
            num6 = num5 + 1;
            num = 0;
            num15 = 0;
            int num26 = 0;
            num17 = 0;
            int index = 0;
            // Finds the first selected slot. If no slot is selected, num15 stays 0.
            while (index < this.arrSClusterYSelected.Length)
            {
                if (this.arrSClusterYSelected[index])
                {
                    num15 = index;
                    break;
                }
                index++;
            }
            // Finds the last selected slot. Slot 0 is never tested, and with no selection both
            // bounds stay 0, so only slot 0 is drawn.
            int num28 = this.arrSClusterYSelected.Length - 1;
            while (num28 > 0)
            {
                if (this.arrSClusterYSelected[num28])
                {
                    num26 = num28;
                    break;
                }
                num28--;
            }
            num5 = num;
            num6 = num5 + 1;
            // Draws from the last selected slot back to the first. Each later block is placed one
            // step left and down, so blocks drawn later paint over earlier ones as nearer blocks.
            for (num17 = num26; num17 >= num15; num17--)
            {
                SolidBrush brush = this.getSClusterColor(this.arrSClusterRatios[num17]);
                // num14 is drawing height
                if (this.arrSClusterRatios[num17] == 0.0)
                {
                    num14 = 0;
                }
                else
                {
                    // Block height is the ratio's distance from 1 in hundredths. Example: ratio
                    // 1.5 gives 50 px up, ratio 0.4 gives -60 px, which draws the top face below
                    // the base, and ratio 0 gives a flat block.
                    num14 = Convert.ToInt32((double)(this.arrSClusterRatios[num17] * 100.0)) - 100;
                }
                // Only upward heights are capped, at a quarter of num19. Negative heights have no
                // limit.
                if (num14 > num20)
                {
                    num14 = num20;
                }
                // Base parallelogram of the block: front edge at offset num5, back edge one step
                // further right and up at num6.
                Point point4 = new Point(point.X + (num5 * num24), point3.Y - (num5 * num25));
                Point pt = new Point(point.X + (num6 * num24), point3.Y - (num6 * num25));
                Point point6 = new Point(point3.X + (num6 * num24), point3.Y - (num6 * num25));
                Point point7 = new Point(point3.X + (num5 * num24), point3.Y - (num5 * num25));
                Point[] points = new Point[] { point4, pt, point6, point7 };
                // Top face: the same four corners raised by num14 pixels.
                Point ptZ = new Point(point.X + (num5 * num24), (point3.Y - (num5 * num25)) - num14);
                Point point9 = new Point(point.X + (num6 * num24), (point3.Y - (num6 * num25)) - num14);
                Point point10 = new Point(point3.X + (num6 * num24), (point3.Y - (num6 * num25)) - num14);
                Point point11 = new Point(point3.X + (num5 * num24), (point3.Y - (num5 * num25)) - num14);
                // A small swatch strip 10 to 20 px above the bottom edge, one block-step wide,
                // lined up under each block.
                Point point12 = new Point(point.X + (num5 * num24), PBox2.Height - 10);
                Point point13 = new Point(point.X + (num5 * num24), PBox2.Height - 20);
                Point point14 = new Point(point13.X + num24, PBox2.Height - 20);
                Point point15 = new Point(point13.X + num24, PBox2.Height - 10);
                // Anchors at the right edge for the ID label and its leader line, level with the
                // block's back edge.
                Point point16 = new Point(PBox2.Width - 80, (point3.Y - (num6 * num25)) - 5);
                Point point17 = new Point(PBox2.Width - 80, point3.Y - (num6 * num25));

                Point[] pointArray2 = new Point[] { ptZ, point9, point10, point11 };
                Point[] pointArray4 = new Point[] { point12, point13, point14, point15 };
                graphics2.FillPolygon(brush, pointArray4);
                // Guide lines and labels are drawn only when there are more than 5 px per block
                // vertically, and IDs only at 15 px or more.
                if (num22 > 5)
                {
                    // num15 is the first selected slot, which is drawn last here, so this extra
                    // guide line marks only the front-most block.
                    if (num15 == num17)
                    {
                        graphics2.DrawLine(new Pen(System.Drawing.Color.FromArgb(240, 240, 240)), pointArray4[3], pointArray2[1]);
                    }
                    graphics2.DrawPolygon(new Pen(new SolidBrush(Color.Gray)), pointArray4);
                    graphics2.DrawLine(new Pen(System.Drawing.Color.FromArgb(240, 240, 240)), pointArray4[0], pointArray2[0]);
                    if (num22 >= 15)
                    {
                        graphics2.DrawLine(new Pen(System.Drawing.Color.FromArgb(240, 240, 240)), points[2], point17);
                        LinkLabel label3 = new LinkLabel();
                        label3.Location = new Point(point16.X, point16.Y);
                        label3.Font = new Font("Microsoft Sans Serif", 7f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
                        label3.Text = this.arrSClusterIDs[num17];
                        label3.Height = 13;
                        label3.LinkArea = new LinkArea(0, this.arrSClusterIDs[num17].Length);
                        label3.BackColor = Color.Transparent;
                        label3.LinkClicked += new LinkLabelLinkClickedEventHandler(this.objMainForm.linkLabel_LinkClicked);
                        PBox2.Controls.AddRange(new Control[] { label3 });
                    }
                }
                // With a negative height the top face is painted first, then the base over it, and
                // then the vertical edges joining the two faces.
                if (num14 < 0)
                {
                    graphics2.FillPolygon(brush, pointArray2);
                    graphics2.DrawPolygon(new Pen(new SolidBrush(Color.LightGray)), pointArray2);
                    graphics2.FillPolygon(brush, points);
                    graphics2.DrawPolygon(new Pen(new SolidBrush(Color.Gray)), points);
                    int index2 = 0;
                    while (index2 < points.Length)
                    {
                        graphics2.DrawLine(new Pen(new SolidBrush(Color.LightGray)), points[index2], pointArray2[index2]);
                        index2++;
                    }
                }
                else
                {
                    // With a non-negative height the top face, the right side face and the
                    // vertical edges are drawn, and then the base is outlined and filled last.
                    graphics2.FillPolygon(brush, pointArray2);
                    graphics2.DrawPolygon(new Pen(new SolidBrush(Color.LightGray)), pointArray2);
                    Point[] pointArray3 = new Point[] { pointArray2[3], points[3], points[2], pointArray2[2] };
                    graphics2.FillPolygon(brush, pointArray3);
                    graphics2.DrawPolygon(new Pen(new SolidBrush(Color.LightGray)), pointArray3);
                    for (int i = 0; i < points.Length; i++)
                    {
                        graphics2.DrawLine(new Pen(new SolidBrush(Color.LightGray)), points[i], pointArray2[i]);
                    }
                    graphics2.DrawPolygon(new Pen(new SolidBrush(Color.Gray)), points);
                    graphics2.FillPolygon(brush, points);
                    // Ratio text is drawn 50 px left of the top face's back corner, and only for
                    // nonzero ratios when blocks are at least 15 px apart.
                    if (num22 >= 15)
                    {
                        if (this.arrSClusterRatios[num17] != 0.0)
                            graphics2.DrawString(this.arrSClusterRatios[num17].ToString("#,##0.00;-#,##0.00;Zero"), font2, new SolidBrush(Color.Black), (float)(pointArray2[1].X - 50), (float)pointArray2[1].Y);
                    }
                }
                // Both offsets drop by one, moving the next block one step left and down.
                num5--;
                num6--;
            }
            // The legend is drawn last, over the top-left corner of the 3D view.
            this.DisplaySClusterColorCode(graphics2);
        }

        /// <summary>
        /// Draws one column per replicate table and a final column for arrMeanRatio. Every column
        /// is walked with the row count of the first table, so each table and the mean arrays need
        /// at least that many entries. No instance fields are read or written.
        /// </summary>
        public void ReplicateClusterPlot(PictureBox PBox, ReplicateTables arrGeneTable, string strDataDirectory)
        {
            // Each sampled row is drawn 1 px high, columns start 20 px from the left, and each
            // column takes a share of the width less 30 px.
            int num = 1;
            int num3 = 20;
            // Example: a width of 800 with 3 tables gives 800 / 4 - 30 = 170 px per column, of
            // which 160 px are filled.
            int num4 = (PBox.Width / (arrGeneTable.numTables() + 1)) - 30;
            Bitmap image = new Bitmap(PBox.Width, PBox.Height);
            string filename = strDataDirectory + @"/tmp/" + DateTime.Now.Ticks + ".jpeg";
            image.Save(filename, ImageFormat.Png);
            Image img = Image.FromFile(filename);
            PBox.Image = img;
            Graphics graphics = Graphics.FromImage(img);
            int num5 = 0;
            while (num5 < (arrGeneTable.numTables() + 1))
            {
                double[] arrRatio;
                int num6;
                if (num5 < arrGeneTable.numTables())
                {
                    arrRatio = new double[arrGeneTable.arrGeneTables[num5].intNumRows];
                    for (num6 = 0; num6 < arrGeneTable.arrGeneTables[num5].intNumRows; num6++)
                    {
                        arrRatio[num6] = arrGeneTable.arrGeneTables[num5].arrGeneColumns[num6].Ratio;
                    }
                }
                else
                {
                    // The last column draws the precomputed mean ratio array instead of a table.
                    arrRatio = arrGeneTable.arrMeanRatio;
                }
                // Rows are sampled so they roughly fit the box height. Example: 5000 rows in a 400
                // px box give a step of 12, while 300 rows give 0, which is raised to 1.
                int num7 = (arrGeneTable.arrGeneTables[0].intNumRows / PBox.Height) * num;
                if (num7 < 1)
                {
                    num7 = 1;
                }
                int num8 = 0;
                int num9 = 0;
                if (num5 < arrGeneTable.numTables())
                {
                    graphics.DrawString("Ratio " + (num5 + 1).ToString(), new Font("Arial", 8f), new SolidBrush(Color.White), (float)(num3 + (num5 * num4)), 5f);
                }
                else
                {
                    graphics.DrawString("Mean Ratio ", new Font("Arial", 8f), new SolidBrush(Color.White), (float)(num3 + (num5 * num4)), 5f);
                }
                while (num8 < arrGeneTable.arrGeneTables[0].intNumRows)
                {
                    SolidBrush scolor = this.getSClusterColor(arrRatio[num8]);
                    // Rows are only painted between y = 20 and 10 px above the bottom, which
                    // leaves the header text at y = 5 clear.
                    if ((num9 > 20) && (num9 < (PBox.Height - 10)))
                    {
                        if (num5 < arrGeneTable.numTables())
                        {
                            // Both per-table and mean columns skip rows whose arrMeanRatioSave
                            // flag is false. Their space is left empty, so rows at the same y stay
                            // aligned across columns.
                            if (arrGeneTable.arrMeanRatioSave[num8])
                            {
                                graphics.FillRectangle(scolor, num3 + (num5 * num4), num9, num4 - 10, num);
                            }
                        }
                        else if (arrGeneTable.arrMeanRatioSave[num8])
                        {
                            graphics.FillRectangle(scolor, num3 + (num5 * num4), num9, num4 - 10, num);
                        }
                    }
                    // The row index and y advance even when nothing is painted.
                    num8 += num7;
                    num9 += num;
                }
                num5++;
            }
        }

        /// <summary>
        /// Maps a ratio to one of 19 colors from dark blue through green and yellow to red, or
        /// light gray for exactly 0. Negative ratios fall in the lowest band. NaN fails every
        /// comparison and gets the final red. Example: 1.0 gives yellow (255,255,0), and 1.3 gives
        /// (255,153,51).
        /// </summary>
        private SolidBrush getSClusterColor(double dbRatio)
        {
            if (dbRatio == 0.0)
            {
                return new SolidBrush(Color.LightGray);
            }
            if (dbRatio < 0.11)
            {
                return new SolidBrush(Color.FromArgb(0, 0, 0x33));
            }
            if ((dbRatio >= 0.11) && (dbRatio < 0.21))
            {
                return new SolidBrush(Color.FromArgb(0, 0, 0x66));
            }
            if ((dbRatio >= 0.21) && (dbRatio < 0.31))
            {
                return new SolidBrush(Color.FromArgb(0, 0, 0x99));
            }
            if ((dbRatio >= 0.31) && (dbRatio < 0.41))
            {
                return new SolidBrush(Color.FromArgb(0, 0x33, 0xcc));
            }
            // The 0.31–0.41 and 0.41–0.51 bands return the same color.
            if ((dbRatio >= 0.41) && (dbRatio < 0.51))
            {
                return new SolidBrush(Color.FromArgb(0, 0x33, 0xcc));
            }
            if ((dbRatio >= 0.51) && (dbRatio < 0.61))
            {
                return new SolidBrush(Color.FromArgb(0, 0x33, 0xff));
            }
            if ((dbRatio >= 0.61) && (dbRatio < 0.76))
            {
                return new SolidBrush(Color.FromArgb(0x99, 0xff, 0));
            }
            if ((dbRatio >= 0.76) && (dbRatio < 0.81))
            {
                return new SolidBrush(Color.FromArgb(0xcc, 0xff, 0));
            }
            if ((dbRatio >= 0.81) && (dbRatio < 0.86))
            {
                return new SolidBrush(Color.FromArgb(0xff, 0xff, 0x66));
            }
            if ((dbRatio >= 0.86) && (dbRatio < 0.91))
            {
                return new SolidBrush(Color.FromArgb(0xff, 0xff, 0x33));
            }
            if ((dbRatio >= 0.91) && (dbRatio < 1.11))
            {
                return new SolidBrush(Color.FromArgb(0xff, 0xff, 0));
            }
            if ((dbRatio >= 1.11) && (dbRatio < 1.26))
            {
                return new SolidBrush(Color.FromArgb(0xff, 0xcc, 0));
            }
            if ((dbRatio >= 1.26) && (dbRatio < 1.41))
            {
                return new SolidBrush(Color.FromArgb(0xff, 0x99, 0x33));
            }
            if ((dbRatio >= 1.41) && (dbRatio < 1.56))
            {
                return new SolidBrush(Color.FromArgb(0xff, 0x99, 0));
            }
            if ((dbRatio >= 1.56) && (dbRatio < 1.76))
            {
                return new SolidBrush(Color.FromArgb(0xff, 0x66, 0x33));
            }
            if ((dbRatio >= 1.76) && (dbRatio < 1.96))
            {
                return new SolidBrush(Color.FromArgb(0xff, 0x66, 0));
            }
            if ((dbRatio >= 1.96) && (dbRatio < 2.26))
            {
                return new SolidBrush(Color.FromArgb(0xff, 0x33, 0x33));
            }
            // Everything from 5.0 upward, together with NaN, falls through to pure red.
            if ((dbRatio >= 2.26) && (dbRatio < 5.0))
            {
                return new SolidBrush(Color.FromArgb(0xff, 0x33, 0));
            }
            return new SolidBrush(Color.FromArgb(0xff, 0, 0));
        }

        /// <summary>
        /// Draws 19 swatches, each 10 px high, stacked from y = 20 to y = 200 at x = 10, red at the
        /// top down to the darkest blue, in the same order as the bands in getSClusterColor. The
        /// light gray used for ratio 0 is not shown.
        /// </summary>
        private void DisplaySClusterColorCode(Graphics g2)
        {
            Font font = new Font("Arial", 8f);
            SolidBrush brush = new SolidBrush(Color.FromArgb(0xff, 0, 0));
            g2.FillRectangle(brush, 10, 20, 10, 10);
            // Only every second swatch carries a text label, placed 25 px from the left at the
            // swatch's y.
            g2.DrawString("2.25+", font, new SolidBrush(Color.Black), (float)25f, (float)20f);
            brush = new SolidBrush(Color.FromArgb(0xff, 0x33, 0));
            g2.FillRectangle(brush, 10, 30, 10, 10);
            brush = new SolidBrush(Color.FromArgb(0xff, 0x33, 0x33));
            g2.FillRectangle(brush, 10, 40, 10, 10);
            g2.DrawString("1.96", font, new SolidBrush(Color.Black), (float)25f, (float)40f);
            brush = new SolidBrush(Color.FromArgb(0xff, 0x66, 0));
            g2.FillRectangle(brush, 10, 50, 10, 10);
            brush = new SolidBrush(Color.FromArgb(0xff, 0x66, 0x33));
            g2.FillRectangle(brush, 10, 60, 10, 10);
            g2.DrawString("1.56", font, new SolidBrush(Color.Black), (float)25f, (float)60f);
            brush = new SolidBrush(Color.FromArgb(0xff, 0x99, 0));
            g2.FillRectangle(brush, 10, 70, 10, 10);
            brush = new SolidBrush(Color.FromArgb(0xff, 0x99, 0x33));
            g2.FillRectangle(brush, 10, 80, 10, 10);
            g2.DrawString("1.26", font, new SolidBrush(Color.Black), (float)25f, (float)80f);
            brush = new SolidBrush(Color.FromArgb(0xff, 0xcc, 0));
            g2.FillRectangle(brush, 10, 90, 10, 10);
            brush = new SolidBrush(Color.FromArgb(0xff, 0xff, 0));
            g2.FillRectangle(brush, 10, 100, 10, 10);
            g2.DrawString("0.91", font, new SolidBrush(Color.Black), (float)25f, (float)100f);
            brush = new SolidBrush(Color.FromArgb(0xff, 0xff, 0x33));
            g2.FillRectangle(brush, 10, 110, 10, 10);
            brush = new SolidBrush(Color.FromArgb(0xff, 0xff, 0x66));
            g2.FillRectangle(brush, 10, 120, 10, 10);
            g2.DrawString("0.81", font, new SolidBrush(Color.Black), (float)25f, (float)120f);
            brush = new SolidBrush(Color.FromArgb(0xcc, 0xff, 0));
            g2.FillRectangle(brush, 10, 130, 10, 10);
            brush = new SolidBrush(Color.FromArgb(0x99, 0xff, 0));
            g2.FillRectangle(brush, 10, 140, 10, 10);
            g2.DrawString("0.61", font, new SolidBrush(Color.Black), (float)25f, (float)140f);
            brush = new SolidBrush(Color.FromArgb(0, 0x33, 0xff));
            g2.FillRectangle(brush, 10, 150, 10, 10);
            brush = new SolidBrush(Color.FromArgb(0, 0x33, 0xcc));
            g2.FillRectangle(brush, 10, 160, 10, 10);
            g2.DrawString("0.41", font, new SolidBrush(Color.Black), (float)25f, (float)160f);
            brush = new SolidBrush(Color.FromArgb(0, 0x33, 0xcc));
            g2.FillRectangle(brush, 10, 170, 10, 10);
            brush = new SolidBrush(Color.FromArgb(0, 0, 0x99));
            g2.FillRectangle(brush, 10, 180, 10, 10);
            g2.DrawString("0.21", font, new SolidBrush(Color.Black), (float)25f, (float)180f);
            brush = new SolidBrush(Color.FromArgb(0, 0, 0x66));
            g2.FillRectangle(brush, 10, 190, 10, 10);
            brush = new SolidBrush(Color.FromArgb(0, 0, 0x33));
            g2.FillRectangle(brush, 10, 200, 10, 10);
            g2.DrawString("0.10", font, new SolidBrush(Color.Black), (float)25f, (float)200f);
        }
        /// <summary>
        /// These getters return the live slot arrays, which are null before the first
        /// SingeClusterPlot and replaced by each later one. Together they map a bar's y position to
        /// its gene row index.
        /// </summary>
        public int[] GetArrSClusterY()
        {
            return this.arrSClusterY;
        }

        public int[] GetArrSClusterYIDIndex()
        {
            return this.arrSClusterYIDIndex;
        }

        /// <summary>
        /// Builds a one-table DataSet of the rows in the saved 3D range that are still flagged in
        /// arrBlnSaveThis. It needs a prior SingeClusterPlot, because the arrays are null until
        /// then.
        /// </summary>
        public DataSet getSClusterDataSet(bool blnShowNameAndDescription)
        {
            DataSet set = new DataSet();
            set.Tables.Add("GeneTable");
            set.Tables["GeneTable"].Columns.Add("ID");
            if (blnShowNameAndDescription)
            {
                set.Tables["GeneTable"].Columns.Add("Gene Name");
                set.Tables["GeneTable"].Columns.Add("Description");
            }
            // Numeric columns are typed as double so the values added below are stored and
            // compared as numbers.
            set.Tables["GeneTable"].Columns.Add("Ratio", Type.GetType("System.Double"));
            set.Tables["GeneTable"].Columns.Add("F635", Type.GetType("System.Double"));
            set.Tables["GeneTable"].Columns.Add("B635", Type.GetType("System.Double"));
            set.Tables["GeneTable"].Columns.Add("F532", Type.GetType("System.Double"));
            set.Tables["GeneTable"].Columns.Add("B532", Type.GetType("System.Double"));
            set.Tables["GeneTable"].Columns.Add("R", Type.GetType("System.Double"));
            set.Tables["GeneTable"].Columns.Add("G", Type.GetType("System.Double"));
            // ReadOnly only blocks edits after a row exists, so Rows.Add below can still fill the
            // values.
            foreach (DataColumn column in set.Tables["GeneTable"].Columns)
            {
                column.ReadOnly = true;
            }
            // The export range is start inclusive to end exclusive, walked backwards, unlike the
            // inclusive end used when drawing. Rows are picked by sorted index, as are the
            // GeneTable rows that give name and description.
            for (int i = this.intRangeLength3D - 1; i >= this.intStart3D; i--)
            {
                // Rows cleared through SetFound are left out.
                if (this.arrBlnSaveThis[i])
                {
                    if (blnShowNameAndDescription)
                    {
                        // Value order must match the column order exactly: 10 values with name and
                        // description, and 8 without.
                        object[] values = new object[] { this.arrIDs[i], this.objGeneTableSCluster.arrGeneColumns[i].GeneName, this.objGeneTableSCluster.arrGeneColumns[i].Description, this.arrRatio[i], this.arrF635[i], this.arrB635[i], this.arrF532[i], this.arrB532[i], this.arrR[i], this.arrG[i] };
                        set.Tables["GeneTable"].Rows.Add(values);
                    }
                    else
                    {
                        object[] objArray2 = new object[] { this.arrIDs[i], this.arrRatio[i], this.arrF635[i], this.arrB635[i], this.arrF532[i], this.arrB532[i], this.arrR[i], this.arrG[i] };
                        set.Tables["GeneTable"].Rows.Add(objArray2);
                    }
                }
            }
            return set;
        }

        /// <summary>
        /// Returns the table passed to the last SingeClusterPlot, possibly re-sorted by ratio and
        /// with blnSaveThis set only for the plotted range.
        /// </summary>
        public GeneTable GetGeneTableSCluster()
        {
            return this.objGeneTableSCluster;
        }

        /// <summary>
        /// Index i counts rows in the order used by the last plot, which is sorted order if sorting
        /// was on. The next SingeClusterPlot sets every flag back to true.
        /// </summary>
        public void SetFound(int i, bool blnSetTrue)
        {
            this.arrBlnSaveThis[i] = blnSetTrue;
        }

    }
}
