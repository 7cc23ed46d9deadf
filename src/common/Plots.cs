using System;
using System.Windows.Forms;
using System.Drawing;
using microArray.plots;
using System.Collections;

namespace microArray.common
{
	
	/// <summary>
	/// This calss is an interface between XY Plot and the rest of the program
	/// Creation Date: N/A
	/// </summary>

	public class Plots
	{

		// set min/max axis values that need to be tracked in Plots
		private int x_axis_min_value;
		private int x_axis_max_value;
		private int y_axis_min_value;
		private int y_axis_max_value;
		private GeneTable objGeneTableRvsGPlot;

		public Plots()
		{
			
		}

		public GeneTable GetRvsGData()
		{
			return this.objGeneTableRvsGPlot;
		}

		/// <param name="objGeneTable">GeneTable containing gene data to plot</param>
		/// <param name="strDataDirectory">path of temp directory to save plot in</param>
		/// <param name="plot_size">size of flag to distinguish points</param>
		public void RvsG(PictureBox PBox, GeneTable objGeneTable, string strDataDirectory, string Y_label, string X_label, 
					     int Y_min_value, int Y_max_value,int X_min_value, int X_max_value, int plot_size, bool blnDrawSlope)
		{

            // Every stored screen position is cleared first so that rows which are not plotted
            // this time keep 0,0 rather than a position left over from an earlier draw.
            for (int i = 0; i < objGeneTable.intNumRows; i++)
            {
                objGeneTable.arrGeneColumns[i].X = 0;
                objGeneTable.arrGeneColumns[i].Y = 0;
            }

            // The table is kept by reference, so GetRvsGData returns this same table with the X/Y
            // screen positions that are written below.
            objGeneTableRvsGPlot = objGeneTable;

			int width_PBox = PBox.Size.Width;
			int height_PBox = PBox.Size.Height;

			// Points to start plotting within PBox
			int plot_x = 0;
			int plot_y = 0;

			// Limit plot to specified box using extra 25 pixels (border around a box)
			int plot_width = 80;
			int plot_height = 80;
			int x_width_PBox = width_PBox - plot_width - 25;
			int y_height_PBox = height_PBox - plot_height - 25;

			bool bool_start_at_one = true; 

			// new PictureBoxes object and provide a location for the bitmap
			Bitmap b = new Bitmap(PBox.Width, PBox.Height);
			// Each draw saves a blank picture named by the current tick count under the tmp subfolder
			// and loads it back as the drawing surface (as PNG: Mono does not repaint a JPEG it has
			// shown once it is drawn on). The folder must already exist, otherwise
			// Save throws.
			string strDir_temp = strDataDirectory + @"/tmp/" + DateTime.Now.Ticks.ToString() + ".jpeg";
			b.Save(strDir_temp, System.Drawing.Imaging.ImageFormat.Png);
			System.Drawing.Image imgTemp = System.Drawing.Image.FromFile(strDir_temp);
			PBox.Image = imgTemp;
			// Drawing goes into the image that the picture box already shows, so the points appear
			// on that image.
			System.Drawing.Graphics g = Graphics.FromImage(imgTemp);

			// reinitialize variables as they store global mins/maxes of entire dataset
			this.x_axis_max_value = int.MinValue;
			this.x_axis_min_value = int.MaxValue;
			this.y_axis_max_value = int.MinValue;
			this.y_axis_min_value = int.MaxValue;

			// determine the right axis scale
			if (Y_min_value < Y_max_value && X_min_value < X_max_value)
			{
			
				// X axis
				switch (X_min_value)
				{
					// A user minimum is turned into its decade exponent (1 gives 0, 10 gives 1,
					// 100 gives 2, and so on), while 0 and any value not in the list give 0.
					// GetNumDigits(k + 1) reverses this mapping, so the two must change together.
					case 0:
						this.x_axis_min_value = 0;
						break;
					case 1:
						this.x_axis_min_value = 0;
						break;
					case 10:
						this.x_axis_min_value = 1;
						break;
					case 100:
						this.x_axis_min_value = 2;
						break;
					case 1000:
						this.x_axis_min_value = 3;
						break;
					case 10000:
						this.x_axis_min_value = 4;
						break;
					default:
						this.x_axis_min_value = 0;
						break;
				}
				// Y axis
				switch (Y_min_value)
				{
					// Same decade exponent as the X minimum.
					case 0:
						this.y_axis_min_value = 0;
						break;
					case 1:
						this.y_axis_min_value = 0;
						break;
					case 10:
						this.y_axis_min_value = 1;
						break;
					case 100:
						this.y_axis_min_value = 2;
						break;
					case 1000:
						this.y_axis_min_value = 3;
						break;
					case 10000:
						this.y_axis_min_value = 4;
						break;
					default:
						this.y_axis_min_value = 0;
						break;
				}
				// The user maximum becomes a rounded decade exponent; for example 5000 gives log10
				// 3.7, which rounds to 4. Convert.ToInt32 rounds half to even, so 10^2.5 rounds to
				// 2.
				this.x_axis_max_value = Convert.ToInt32(Math.Log10(X_max_value));
				this.y_axis_max_value = Convert.ToInt32(Math.Log10(Y_max_value));
			}
			else
			{

				// determine max/min on both axis from dataset when no slider value are specified
				for (int i = 0; i < objGeneTable.intNumRows; i++)
				{
					// x axis
					if (objGeneTable.arrGeneColumns[i].G > this.x_axis_max_value)
					{
						// The raw extremes are kept as whole numbers, the max rounded up and the min
						// down, before they are scaled by RNorm and put through the log below.
						this.x_axis_max_value = (int)Math.Ceiling(objGeneTable.arrGeneColumns[i].G);
					}
					if (objGeneTable.arrGeneColumns[i].G < this.x_axis_min_value)
					{
						this.x_axis_min_value = (int)Math.Floor(objGeneTable.arrGeneColumns[i].G);
					}
					// y axis
					if (objGeneTable.arrGeneColumns[i].R > this.y_axis_max_value)
					{
						this.y_axis_max_value = (int)Math.Ceiling(objGeneTable.arrGeneColumns[i].R);
					}
					if (objGeneTable.arrGeneColumns[i].R < this.y_axis_min_value)
					{
						this.y_axis_min_value = (int)Math.Floor(objGeneTable.arrGeneColumns[i].R);
					}
				}

				// Normalize axis maxes before taking Log; the axes run from the decade at or below
				// the min to the decade at or above the max
				this.x_axis_max_value = (int)Math.Ceiling(Math.Log10(this.x_axis_max_value *  objGeneTable.getRNorm()));
				this.y_axis_max_value = (int)Math.Ceiling(Math.Log10(this.y_axis_max_value *  objGeneTable.getRNorm()));

				// assign 0 to the min if its value is less than 1 or no subtraction is performed below

				if (this.x_axis_min_value > 1)
				{
					this.x_axis_min_value = (int)Math.Floor(Math.Log10(this.x_axis_min_value * objGeneTable.getRNorm()));

				}
				else
				{
					this.x_axis_min_value = 0;
				}
				if (this.y_axis_min_value > 1)
				{
					this.y_axis_min_value = (int)Math.Floor(Math.Log10(this.y_axis_min_value * objGeneTable.getRNorm()));

				}
				else
				{
					this.y_axis_min_value = 0;
				}

			}
			
			// adjust axis with no span
			if (this.x_axis_max_value == this.x_axis_min_value)
			{
				this.x_axis_max_value = this.x_axis_max_value + 1;
			}
			if (this.y_axis_max_value == this.y_axis_min_value)
			{
				this.y_axis_max_value = this.y_axis_max_value + 1;
			}
			
			// final x and y values
			int x_final_max=0, y_final_max=0;
			// The plotted span counts decades; for example, a max of 5 and a min of 2 give 3
			// decades on the axis.
			x_final_max = this.x_axis_max_value - this.x_axis_min_value;
			y_final_max = this.y_axis_max_value - this.y_axis_min_value;
		
			// create Plot
			xyplot plot1 = new xyplot(g, plot_x, plot_y, width_PBox, height_PBox, Color.Black);
			plot1.setPlotInfo(plot_width, plot_height, x_width_PBox, y_height_PBox, x_final_max - 1, y_final_max - 1, Color.Blue, Color.Gray, // make line clear
				              bool_start_at_one);
			plot1.setPlotAxisInfo(x_final_max, y_final_max, X_label, Y_label, Color.LightGreen);

			// set axis increments for #'s and show canvas
			plot1.labelAxisPoints(this.x_axis_min_value, this.x_axis_max_value, this.y_axis_min_value, this.y_axis_max_value,
				                  Color.White, true);

            double dblR = 0.0, dblG = 0.0, dblRatio = 0.0;
            for (int i = 0; i < objGeneTable.intNumRows; i++)
            {
                dblR = objGeneTable.arrGeneColumns[i].R;
                dblG = objGeneTable.arrGeneColumns[i].G;

                // Negative readings are forced to 0 and are never plotted. A reading of exactly 0
                // gives -Infinity, which fails the > 0 test below, so it is skipped as well.
                if (dblR >= 0.0) { dblR = Math.Log10(dblR *  objGeneTable.getRNorm()); }
                else { dblR = 0.0; }

                if (dblG >= 0.0) { dblG = Math.Log10(dblG * objGeneTable.getRNorm()); }
                else { dblG = 0.0; }

                // Only points with both logs positive get plotted, so readings that scale to 1 or
                // less never appear.
                if (dblR > 0.0 && dblG > 0.0)
                {
                    // The colour comes from the ratio of the two logs, not from the ratio of the
                    // raw intensities. Values that fall in the small gaps between bands, such as
                    // 0.105, drop through to the final red branch.
                    dblRatio = Math.Abs(dblR / dblG);
                    // log10 of ratio e.g when pct <= 10% then pct = 0 => c#000033
                    Color objColor;
                    if (dblRatio < 0.1) { objColor = Color.FromArgb(0, 0, 51); }
                    else if (dblRatio >= 0.11 && dblRatio < 0.21) { objColor = Color.FromArgb(0, 0, 102); } //000066
                    else if (dblRatio >= 0.21 && dblRatio < 0.31) { objColor = Color.FromArgb(0, 0, 153); } //000099
                    else if (dblRatio >= 0.31 && dblRatio < 0.41) { objColor = Color.FromArgb(0, 51, 204); } //0033CC
                    else if (dblRatio >= 0.41 && dblRatio < 0.51) { objColor = Color.FromArgb(0, 51, 204); } //0033CC
                    else if (dblRatio >= 0.51 && dblRatio < 0.61) { objColor = Color.FromArgb(0, 51, 255); } //0033FF
                    else if (dblRatio >= 0.61 && dblRatio < 0.76) { objColor = Color.FromArgb(153, 255, 0); } //99FF00
                    else if (dblRatio >= 0.76 && dblRatio < 0.81) { objColor = Color.FromArgb(204, 255, 0); } //CCFF00
                    else if (dblRatio >= 0.81 && dblRatio < 0.86) { objColor = Color.FromArgb(255, 255, 102); } //FFFF66
                    else if (dblRatio >= 0.86 && dblRatio < 0.91) { objColor = Color.FromArgb(255, 255, 51); } //FFFF33
                    else if (dblRatio >= 0.91 && dblRatio < 1.11) { objColor = Color.FromArgb(255, 255, 0); } //FFFF00
                    else if (dblRatio >= 1.11 && dblRatio < 1.26) { objColor = Color.FromArgb(255, 204, 0); } //FFCC00
                    else if (dblRatio >= 1.26 && dblRatio < 1.41) { objColor = Color.FromArgb(255, 153, 51); } //FF9933
                    else if (dblRatio >= 1.41 && dblRatio < 1.56) { objColor = Color.FromArgb(255, 153, 0); } //FF9900
                    else if (dblRatio >= 1.56 && dblRatio < 1.76) { objColor = Color.FromArgb(255, 102, 51); } //FF6633
                    else if (dblRatio >= 1.76 && dblRatio < 1.96) { objColor = Color.FromArgb(255, 102, 0); } //FF6600
                    else if (dblRatio >= 1.96 && dblRatio < 2.26) { objColor = Color.FromArgb(255, 51, 51); } //FF3333
                    else if (dblRatio >= 2.26 && dblRatio < 5.0) { objColor = Color.FromArgb(255, 51, 0); } //ff3300
                    else { objColor = Color.FromArgb(255, 0, 0); } // red

                    //to handle 0 values
                    dblR = dblR - y_axis_min_value;
                    dblG = dblG - x_axis_min_value;
                    if (dblR >= 0 && dblG >= 0)
                    {
                        // plot the pg against gene ratio
                        string strPlotPoint = plot1.plotPoint(dblG, dblR, plot_size, "", objColor);
                        // plotPoint returns the pixel position as "x,y". Storing it lets a
                        // position on screen be traced back to its gene row.
                        objGeneTableRvsGPlot.arrGeneColumns[i].X = Convert.ToInt32(strPlotPoint.Split(',')[0]);
                        objGeneTableRvsGPlot.arrGeneColumns[i].Y = Convert.ToInt32(strPlotPoint.Split(',')[1]);
                    }
                }
            }

			// draw y = x line with log=normalized Median
			double dblLogRNorm = 0.0;
			if (Y_min_value < Y_max_value && X_min_value < X_max_value)
			{
				dblLogRNorm = Math.Log10(objGeneTable.getRNorm());
				// These values are not used afterwards; the slope uses dblLogRNorm only.
				dblR = (dblLogRNorm * y_axis_min_value / y_axis_max_value ) - y_axis_min_value;
				dblG = (dblLogRNorm * x_axis_min_value / x_axis_max_value ) - x_axis_min_value;
			}

			// need this code block so when drawing a slope, the normalized median is used and
			// not the one preferred by the user
			if (blnDrawSlope == true)
				plot1.DrawSlope(4, dblLogRNorm, dblLogRNorm);

		}

		/// <summary>
		/// Overlay version of RvsG for several slides. Each slide gets its own translucent colour,
		/// no point positions are stored, and the diagonal uses slide 0's RNorm.
		/// </summary>
		public void RvsG2(PictureBox PBox, GeneTable[] arrGeneTable, int intPlotNumFileLoaded, string strDataDirectory, string Y_label, string X_label,
			int Y_min_value, int Y_max_value,int X_min_value, int X_max_value, int plot_size, bool blnDrawSlope)
		{

			int width_PBox = PBox.Size.Width;
			int height_PBox = PBox.Size.Height;

			// Points to start plotting within PBox
			int plot_x = 0;
			int plot_y = 0;

			// Limit plot to specified box using extra 25 pixels (border around a box)
			int plot_width = 80;
			int plot_height = 80;
			int x_width_PBox = width_PBox - plot_width - 25;
			int y_height_PBox = height_PBox - plot_height - 25;

			bool bool_start_at_one = true; 

			// new PictureBoxes object and provide a location for the bitmap
			Bitmap b = new Bitmap(PBox.Width, PBox.Height);
			string strDir_temp = strDataDirectory + @"/tmp/" + DateTime.Now.Ticks.ToString() + ".jpeg";
			b.Save(strDir_temp, System.Drawing.Imaging.ImageFormat.Png);
			System.Drawing.Image imgTemp = System.Drawing.Image.FromFile(strDir_temp);
			PBox.Image = imgTemp;
			System.Drawing.Graphics g = Graphics.FromImage(imgTemp);

			// reinitialize variables as they store global mins/maxes of entire dataset
			this.x_axis_max_value = int.MinValue;
			this.x_axis_min_value = int.MaxValue;
			this.y_axis_max_value = int.MinValue;
			this.y_axis_min_value = int.MaxValue;

			// determine the right axis scale
			if (Y_min_value < Y_max_value && X_min_value < X_max_value)
			{
				// X axis
				switch (X_min_value)
				{
					case 0:
						this.x_axis_min_value = 0;
						break;
					case 1:
						this.x_axis_min_value = 0;
						break;
					case 10:
						this.x_axis_min_value = 1;
						break;
					case 100:
						this.x_axis_min_value = 2;
						break;
					case 1000:
						this.x_axis_min_value = 3;
						break;
					case 10000:
						this.x_axis_min_value = 4;
						break;
					default:
						this.x_axis_min_value = 0;
						break;
				}
				// Y axis
				switch (Y_min_value)
				{
					case 0:
						this.y_axis_min_value = 0;
						break;
					case 1:
						this.y_axis_min_value = 0;
						break;
					case 10:
						this.y_axis_min_value = 1;
						break;
					case 100:
						this.y_axis_min_value = 2;
						break;
					case 1000:
						this.y_axis_min_value = 3;
						break;
					case 10000:
						this.y_axis_min_value = 4;
						break;
					default:
						this.y_axis_min_value = 0;
						break;
				}
				this.x_axis_max_value = Convert.ToInt32(Math.Log10(X_max_value));
				this.y_axis_max_value = Convert.ToInt32(Math.Log10(Y_max_value));
			}
			else
			{

				// determine max/min on both axis from dataset when no slider value are specified
				for (int j = 0; j < intPlotNumFileLoaded; j++)
				{
					for (int i = 0; i < arrGeneTable[j].intNumRows; i++)
					{
						// x axis, each slide's readings scaled by its RNorm as its points are below
						if (arrGeneTable[j].arrGeneColumns[i].G * arrGeneTable[j].getRNorm() > this.x_axis_max_value)
						{
							this.x_axis_max_value = (int)Math.Ceiling(arrGeneTable[j].arrGeneColumns[i].G * arrGeneTable[j].getRNorm());
						}
						if (arrGeneTable[j].arrGeneColumns[i].G * arrGeneTable[j].getRNorm() < this.x_axis_min_value)
						{
							this.x_axis_min_value = (int)Math.Floor(arrGeneTable[j].arrGeneColumns[i].G * arrGeneTable[j].getRNorm());
						}
						// y axis
						if (arrGeneTable[j].arrGeneColumns[i].R * arrGeneTable[j].getRNorm() > this.y_axis_max_value)
						{
							this.y_axis_max_value = (int)Math.Ceiling(arrGeneTable[j].arrGeneColumns[i].R * arrGeneTable[j].getRNorm());
						}
						if (arrGeneTable[j].arrGeneColumns[i].R * arrGeneTable[j].getRNorm() < this.y_axis_min_value)
						{
							this.y_axis_min_value = (int)Math.Floor(arrGeneTable[j].arrGeneColumns[i].R * arrGeneTable[j].getRNorm());
						}
					}
				}

				// The log conversion runs once, after the scan of all slides; the axes run from the
				// decade at or below the min to the decade at or above the max
				this.x_axis_max_value = (int)Math.Ceiling(Math.Log10(this.x_axis_max_value));
				this.y_axis_max_value = (int)Math.Ceiling(Math.Log10(this.y_axis_max_value));

				// assign 0 to the min if its value is less than 1 or no subtraction is performed below

				if (this.x_axis_min_value > 1)
				{
					this.x_axis_min_value = (int)Math.Floor(Math.Log10(this.x_axis_min_value));
				}
				else
				{
					this.x_axis_min_value = 0;
				}

				if (this.y_axis_min_value > 1)
				{
					this.y_axis_min_value = (int)Math.Floor(Math.Log10(this.y_axis_min_value));
				}
				else
				{
					this.y_axis_min_value = 0;
				}
				
			}
			
			// adjust axis with no span
			if (this.x_axis_max_value == this.x_axis_min_value)
			{
				this.x_axis_max_value = this.x_axis_max_value + 1;
			}
			if (this.y_axis_max_value == this.y_axis_min_value)
			{
				this.y_axis_max_value = this.y_axis_max_value + 1;
			}
			
			// final x and y values
			int x_final_max=0, y_final_max=0;
			x_final_max = this.x_axis_max_value - this.x_axis_min_value;
			y_final_max = this.y_axis_max_value - this.y_axis_min_value;
		
			// create Plot
			xyplot plot1 = new xyplot(g, plot_x, plot_y, width_PBox, height_PBox, Color.White);
			plot1.setPlotInfo(plot_width, plot_height, x_width_PBox, y_height_PBox, x_final_max - 1, y_final_max - 1, Color.Blue, Color.Gray, // make line clear
				bool_start_at_one);
			plot1.setPlotAxisInfo(x_final_max, y_final_max, X_label + " (Overlay)", Y_label + " (Overlay)", Color.Black);


			// set axis increments for #'s and show canvas
			plot1.labelAxisPoints(this.x_axis_min_value, this.x_axis_max_value, this.y_axis_min_value, this.y_axis_max_value,
				Color.Black, true);

			double dblR = 0.0, dblG = 0.0;
			for (int j = 0; j < intPlotNumFileLoaded; j++)
			{
				for (int i = 0; i < arrGeneTable[j].intNumRows; i++)
				{
					dblR = arrGeneTable[j].arrGeneColumns[i].R;
					dblG = arrGeneTable[j].arrGeneColumns[i].G;

					if (dblR >= 0.0) { dblR = Math.Log10(dblR *  arrGeneTable[j].getRNorm()); }
					else { dblR = 0.0; }

					if (dblG >= 0.0) { dblG = Math.Log10(dblG * arrGeneTable[j].getRNorm()); }
					else { dblG = 0.0; }

					if (dblR > 0.0 && dblG > 0.0)
					{
						// log10 of ratio e.g when pct <= 10% then pct = 0
						Math.Abs(dblR / dblG);
						
						// determine color of each slide here
						Color objColor;
						// Slides 0 to 3 get red, blue, green and orange at alpha 100, and every
						// later slide gets brown, so overlaps stay visible.
						if (j == 0)
						{
							objColor = Color.FromArgb(100, Color.Red); 
						}
						else if (j == 1)
						{
							objColor = Color.FromArgb(100, Color.Blue); 
						}
						else if (j == 2)
						{
							objColor = Color.FromArgb(100, Color.Green); 
						}
						else if (j == 3)
						{
							objColor = Color.FromArgb(100, Color.Orange); 
						}
						else
						{
							objColor = Color.FromArgb(100, Color.Brown); 
						}
						
						//to handle 0 values
						dblR = dblR - y_axis_min_value;
						dblG = dblG - x_axis_min_value;
						if (dblR >= 0 && dblG >= 0)
						{
							// plot the pg against gene ratio
							plot1.plotPoint(dblG, dblR, plot_size, "", objColor);
						}
					}
				}
			}

			// draw y = x line with log=normalized Median
			double dblLogRNorm = 0.0;
			if (Y_min_value < Y_max_value && X_min_value < X_max_value)
			{
				// The slope is centred on the log of slide 0's RNorm.
				dblLogRNorm = Math.Log10(arrGeneTable[0].getRNorm());
				dblR = (dblLogRNorm * y_axis_min_value / y_axis_max_value ) - y_axis_min_value;
				dblG = (dblLogRNorm * x_axis_min_value / x_axis_max_value ) - x_axis_min_value;
			}
			// need this code block so when drawing a slope, the normalized median is used and
			// not the one preferred by the user
			if (blnDrawSlope == true)
				plot1.DrawSlope(4, dblLogRNorm, dblLogRNorm);
		}

		/// <param name="objGeneTable">GeneTable containing gene data to plot</param>
		/// <param name="strDataDirectory">path of temp directory to save plot in</param>
		/// <param name="plot_size">size of flag to distinguish points</param>
		public void AvsM(PictureBox PBox, GeneTable objGeneTable, string strDataDirectory, string Y_label, string X_label, 
					     int Y_min_value, int Y_max_value,int X_min_value, int X_max_value, int plot_size)
		{

			int width_PBox = PBox.Size.Width;
			int height_PBox = PBox.Size.Height;

			// Points to start plotting within PBox
			int plot_x = 0;
			int plot_y = 0;

			// Limit plot to specified box using extra 25 pixels (border around a box)
			int plot_width = 80;
			int plot_height = 80;
			int x_width_PBox = width_PBox - plot_width - 25;
			int y_height_PBox = height_PBox - plot_height - 25;

			// new PictureBoxes object and provide a location for the bitmap
			Bitmap b = new Bitmap(PBox.Width, PBox.Height);
			string strDir_temp = strDataDirectory + @"/tmp/" + DateTime.Now.Ticks.ToString() + ".jpeg";
			b.Save(strDir_temp, System.Drawing.Imaging.ImageFormat.Png);
			System.Drawing.Image imgTemp = System.Drawing.Image.FromFile(strDir_temp);
			PBox.Image = imgTemp;
			System.Drawing.Graphics g = Graphics.FromImage(imgTemp);
			
			// create Plot
			xyplot plot1 = new xyplot(g, plot_x, plot_y, width_PBox, height_PBox, Color.Black);

            // R/G Values
            double dblR = 0.0, dblG = 0.0;

            // Get a count of rows in GeneTable where
            // F543_X does not equal "-", G532_X > 0,R635_X > 0
            int intGeneCount = 0;
            // A row counts when its Flags has no "-" and both channels are positive, so the logs
            // below are always finite. The same test is repeated in the fill loop, so both must
            // change together.
            for (int i = 0; i < objGeneTable.intNumRows; i++)
            {
                // Flag col not contain "-" && G532_Mean > 0 && R635_Mean > 0
                if (objGeneTable.arrGeneColumns[i].Flags.IndexOf("-") < 0
                    && objGeneTable.arrGeneColumns[i].G > 0
                    && objGeneTable.arrGeneColumns[i].R > 0)
                {
                    intGeneCount++;
                }
            }

            // Nothing is drawn when no row qualifies. The picture box keeps the blank image that
            // was loaded above.
            if (intGeneCount == 0) { return; }

            // Queue used to calculate the A and M Values from R/G
            CHoldSmoothValue[] arrqM_A = new CHoldSmoothValue[intGeneCount];
            double[] arrM = new double[intGeneCount];
            double[] arrA = new double[intGeneCount];

            int intGeneCounter = 0;
            for (int i = 0; i < objGeneTable.intNumRows; i++)
            {
                if (objGeneTable.arrGeneColumns[i].Flags.IndexOf("-") < 0
                    && objGeneTable.arrGeneColumns[i].G > 0
                    && objGeneTable.arrGeneColumns[i].R > 0)
                {
                    dblR = objGeneTable.arrGeneColumns[i].R;
                    dblG = objGeneTable.arrGeneColumns[i].G;

                    // arrM holds the log of the geometric mean intensity and arrA holds the log of
                    // the square root of R/G, both as natural logs. For example, R=400 and G=100
                    // give M=ln200≈5.30 and A=ln2≈0.69.
                    arrM[intGeneCounter] = Math.Log((Math.Sqrt(dblR * dblG)));
                    arrA[intGeneCounter] = Math.Log((Math.Sqrt(dblR / dblG)));

                    arrqM_A[intGeneCounter] = new CHoldSmoothValue();
                    arrqM_A[intGeneCounter].M = arrM[intGeneCounter];
                    arrqM_A[intGeneCounter].A = arrA[intGeneCounter];
                    arrqM_A[intGeneCounter].index = i;

                    intGeneCounter++;
                }
            }

            //  sort M and A values in ascending order
            Array.Sort(arrM, arrqM_A);
            Array.Sort(arrA);

            this.x_axis_max_value = (int)Math.Ceiling(arrM[arrM.Length - 1]);
            this.x_axis_min_value = (int)Math.Floor(arrM[0]);
            this.y_axis_max_value = (int)Math.Ceiling(arrA[arrA.Length - 1]);
            this.y_axis_min_value = (int)Math.Floor(arrA[0]);

			// Zero based consider the middle
            int x_final_max = 0;
            int y_final_max = 0;
			// User limits are taken as plain values here, not as decade indexes.
			if (Y_min_value < Y_max_value && X_min_value < X_max_value)
			{
				this.x_axis_max_value = X_max_value;
				this.x_axis_min_value = X_min_value;
				this.y_axis_max_value = Y_max_value;
				this.y_axis_min_value = Y_min_value;
				x_final_max = x_axis_max_value - x_axis_min_value;
				y_final_max = y_axis_max_value - y_axis_min_value;
			}
			else
			{

                // x axis
                if (Math.Abs(this.x_axis_max_value) > Math.Abs(this.x_axis_min_value))
                {
                    x_final_max = Math.Abs(this.x_axis_max_value * 2);
                    this.x_axis_min_value = -this.x_axis_max_value;
                }
                else
                {
                    x_final_max = Math.Abs(this.x_axis_min_value * 2);
                    this.x_axis_max_value = -this.x_axis_min_value;
                }
                // y axis
                if (Math.Abs(this.y_axis_max_value) > Math.Abs(this.y_axis_min_value))
                {
                    y_final_max = Math.Abs(this.y_axis_max_value * 2);
                    this.y_axis_min_value = -this.y_axis_max_value;
                }
                else
                {
                    y_final_max = Math.Abs(this.y_axis_min_value * 2);
                    this.y_axis_max_value = -this.y_axis_min_value;
                }
			}

			// Create the Plot
			int x_max_final = x_final_max - 1;
			int y_max_final = y_final_max - 1;
			bool bool_start_at_one = true;
			plot1.setPlotInfo(plot_width, plot_height, x_width_PBox, y_height_PBox, x_max_final, y_max_final, Color.Blue, Color.Gray, // make line clear
				              bool_start_at_one);
			plot1.setPlotAxisInfo(x_final_max, y_final_max, X_label, Y_label, Color.LightGreen);

			// set axis increments for #'s and show canvas
			plot1.labelAxisPoints(this.x_axis_min_value, this.x_axis_max_value, this.y_axis_min_value, this.y_axis_max_value,
						          Color.White, false);

            // Plot the points
            double valR, valG;
            for (int i = 0; i < arrqM_A.Length; i++)
            {
                valR = arrqM_A[i].M - x_axis_min_value;
                valG = arrqM_A[i].A - y_axis_min_value;

                if (valR >= 0 && valG >= 0)
                {
                    // plot the pg against gene ratio
                    plot1.plotPoint(valR, valG, plot_size, "", Color.Red);
                }
            }
		}

        /// <param name="objGeneTable">GeneTable containing gene data to plot</param>
        /// <param name="strDataDirectory">path of temp directory to save plot in</param>
        /// <param name="plot_size">size of flag to distinguish points</param>
		public void AvsM2(PictureBox PBox, GeneTable[] objGeneTable, int intPlotNumFileLoaded, string strDataDirectory, string Y_label, string X_label,
			int Y_min_value, int Y_max_value,int X_min_value, int X_max_value, int plot_size)
		{

			int width_PBox = PBox.Size.Width;
			int height_PBox = PBox.Size.Height;

			// Points to start plotting within PBox
			int plot_x = 0;
			int plot_y = 0;

			// Limit plot to specified box using extra 25 pixels (border around a box)
			int plot_width = 80;
			int plot_height = 80;
			int x_width_PBox = width_PBox - plot_width - 25;
			int y_height_PBox = height_PBox - plot_height - 25;

			// new PictureBoxes object and provide a location for the bitmap
			Bitmap b = new Bitmap(PBox.Width, PBox.Height);
			string strDir_temp = strDataDirectory + @"/tmp/" + DateTime.Now.Ticks.ToString() + ".jpeg";
			b.Save(strDir_temp, System.Drawing.Imaging.ImageFormat.Png);
			System.Drawing.Image imgTemp = System.Drawing.Image.FromFile(strDir_temp);
			PBox.Image = imgTemp;
			System.Drawing.Graphics g = Graphics.FromImage(imgTemp);

			// create Plot
			xyplot plot1 = new xyplot(g, plot_x, plot_y, width_PBox, height_PBox, Color.White);

            // R/G Values
            double dblR = 0.0, dblG = 0.0;

            // Get a count of rows in GeneTable where
            // F543_X does not equal "-", G532_X > 0,R635_X > 0
            int intGeneCount = 0;
            int x_final_max = 0;
            int y_final_max = 0;

            // Holders for slides 0 to 4. A sixth slide would fill none of them.
            CHoldSmoothValue[] arrqM_A = null;
            CHoldSmoothValue[] arrqM_APlot2 = null;
            CHoldSmoothValue[] arrqM_APlot3 = null;
            CHoldSmoothValue[] arrqM_APlot4 = null;
            CHoldSmoothValue[] arrqM_APlot5 = null;


            for (int j = 0; j < intPlotNumFileLoaded; j++)
            {
                intGeneCount = 0;
                for (int i = 0; i < objGeneTable[j].intNumRows; i++)
                {
                    // Flag col not contain "-" && G532_Mean > 0 && R635_Mean > 0
                    if (objGeneTable[j].arrGeneColumns[i].Flags.IndexOf("-") < 0
                        && objGeneTable[j].arrGeneColumns[i].G > 0
                        && objGeneTable[j].arrGeneColumns[i].R > 0)
                    {
                        intGeneCount++;
                    }
                }

                // A slide with no qualifying rows ends the whole method before anything is
                // plotted, including slides that were already processed.
                if (intGeneCount == 0) { return; }

                // Queue used to calculate the A and M Values from R/G
                if (j == 0)
                {
                    arrqM_A = new CHoldSmoothValue[intGeneCount];
                }
                else if (j == 1)
                {
                    arrqM_APlot2 = new CHoldSmoothValue[intGeneCount];
                }
                else if (j == 2)
                {
                    arrqM_APlot3 = new CHoldSmoothValue[intGeneCount];
                }
                else if (j == 3)
                {
                    arrqM_APlot4 = new CHoldSmoothValue[intGeneCount];
                }
                else if (j == 4)
                {
                    arrqM_APlot5 = new CHoldSmoothValue[intGeneCount];
                }

                double[] arrM;
                double[] arrA;

                arrM = new double[intGeneCount];
                arrA = new double[intGeneCount];

                int intGeneCounter = 0;
                for (int i = 0; i < objGeneTable[j].intNumRows; i++)
                {
                    if (j == 0)
                    {
                        if (objGeneTable[j].arrGeneColumns[i].Flags.IndexOf("-") < 0
                            && objGeneTable[j].arrGeneColumns[i].G > 0
                            && objGeneTable[j].arrGeneColumns[i].R > 0)
                        {
                            dblR = objGeneTable[j].arrGeneColumns[i].R;
                            dblG = objGeneTable[j].arrGeneColumns[i].G;

                            arrM[intGeneCounter] = Math.Log(Math.Sqrt(dblR * dblG));
                            arrA[intGeneCounter] = Math.Log(Math.Sqrt(dblR / dblG));

                            arrqM_A[intGeneCounter] = new CHoldSmoothValue();
                            arrqM_A[intGeneCounter].M = arrM[intGeneCounter];
                            arrqM_A[intGeneCounter].A = arrA[intGeneCounter];
                            arrqM_A[intGeneCounter].index = i;

                            intGeneCounter++;
                        }
                    }
                    else if (j == 1)
                    {
                        if (objGeneTable[j].arrGeneColumns[i].Flags.IndexOf("-") < 0
                            && objGeneTable[j].arrGeneColumns[i].G > 0
                            && objGeneTable[j].arrGeneColumns[i].R > 0)
                        {
                            dblR = objGeneTable[j].arrGeneColumns[i].R;
                            dblG = objGeneTable[j].arrGeneColumns[i].G;

                            arrM[intGeneCounter] = Math.Log(Math.Sqrt(dblR * dblG));
                            arrA[intGeneCounter] = Math.Log(Math.Sqrt(dblR / dblG));

                            arrqM_APlot2[intGeneCounter] = new CHoldSmoothValue();
                            arrqM_APlot2[intGeneCounter].M = arrM[intGeneCounter];
                            arrqM_APlot2[intGeneCounter].A = arrA[intGeneCounter];
                            arrqM_APlot2[intGeneCounter].index = i;

                            intGeneCounter++;
                        }
                    }
                    else if (j == 2)
                    {
                        if (objGeneTable[j].arrGeneColumns[i].Flags.IndexOf("-") < 0
                            && objGeneTable[j].arrGeneColumns[i].G > 0
                            && objGeneTable[j].arrGeneColumns[i].R > 0)
                        {
                            dblR = objGeneTable[j].arrGeneColumns[i].R;
                            dblG = objGeneTable[j].arrGeneColumns[i].G;

                            arrM[intGeneCounter] = Math.Log(Math.Sqrt(dblR * dblG));
                            arrA[intGeneCounter] = Math.Log(Math.Sqrt(dblR / dblG));

                            arrqM_APlot3[intGeneCounter] = new CHoldSmoothValue();
                            arrqM_APlot3[intGeneCounter].M = arrM[intGeneCounter];
                            arrqM_APlot3[intGeneCounter].A = arrA[intGeneCounter];
                            arrqM_APlot3[intGeneCounter].index = i;

                            intGeneCounter++;
                        }
                    }
                    else if (j == 3)
                    {
                        if (objGeneTable[j].arrGeneColumns[i].Flags.IndexOf("-") < 0
                            && objGeneTable[j].arrGeneColumns[i].G > 0
                            && objGeneTable[j].arrGeneColumns[i].R > 0)
                        {
                            dblR = objGeneTable[j].arrGeneColumns[i].R;
                            dblG = objGeneTable[j].arrGeneColumns[i].G;

                            arrM[intGeneCounter] = Math.Log(Math.Sqrt(dblR * dblG));
                            arrA[intGeneCounter] = Math.Log(Math.Sqrt(dblR / dblG));

                            arrqM_APlot4[intGeneCounter] = new CHoldSmoothValue();
                            arrqM_APlot4[intGeneCounter].M = arrM[intGeneCounter];
                            arrqM_APlot4[intGeneCounter].A = arrA[intGeneCounter];
                            arrqM_APlot4[intGeneCounter].index = i;

                            intGeneCounter++;
                        }
                    }
                    else if (j == 4)
                    {
                        if (objGeneTable[j].arrGeneColumns[i].Flags.IndexOf("-") < 0
                            && objGeneTable[j].arrGeneColumns[i].G > 0
                            && objGeneTable[j].arrGeneColumns[i].R > 0)
                        {
                            dblR = objGeneTable[j].arrGeneColumns[i].R;
                            dblG = objGeneTable[j].arrGeneColumns[i].G;

                            arrM[intGeneCounter] = Math.Log(Math.Sqrt(dblR * dblG));
                            arrA[intGeneCounter] = Math.Log(Math.Sqrt(dblR / dblG));

                            arrqM_APlot5[intGeneCounter] = new CHoldSmoothValue();
                            arrqM_APlot5[intGeneCounter].M = arrM[intGeneCounter];
                            arrqM_APlot5[intGeneCounter].A = arrA[intGeneCounter];
                            arrqM_APlot5[intGeneCounter].index = i;

                            intGeneCounter++;
                        }
                    }
                }

                //  sort M and A values in ascending order
                if (j == 0)
                {
                    Array.Sort(arrM, arrqM_A);
                }
                if (j == 1)
                {
                    Array.Sort(arrM, arrqM_APlot2);
                }
                if (j == 2)
                {
                    Array.Sort(arrM, arrqM_APlot3);
                }
                if (j == 3)
                {
                    Array.Sort(arrM, arrqM_APlot4);
                }
                if (j == 4)
                {
                    Array.Sort(arrM, arrqM_APlot5);
                }
                Array.Sort(arrA);

                // These comparisons run against the fields left from the previous draw, because
                // AvsM2 never resets them, so earlier extremes can widen the axes.
                if (this.x_axis_max_value < (int)Math.Ceiling(arrM[arrM.Length - 1]))
                {
                    this.x_axis_max_value = (int)Math.Ceiling(arrM[arrM.Length - 1]);
                }
                if (this.x_axis_min_value > (int)Math.Floor(arrM[0]))
                {
                    this.x_axis_min_value = (int)Math.Floor(arrM[0]);
                }
                if (this.y_axis_max_value < (int)Math.Ceiling(arrA[arrA.Length - 1]))
                {
                    this.y_axis_max_value = (int)Math.Ceiling(arrA[arrA.Length - 1]);
                }
                if (this.y_axis_min_value > (int)Math.Floor(arrA[0]))
                {
                    this.y_axis_min_value = (int)Math.Floor(arrA[0]);
                }

                // Zero based consider the middle
                if (Y_min_value < Y_max_value && X_min_value < X_max_value)
                {
                    this.x_axis_max_value = X_max_value;
                    this.x_axis_min_value = X_min_value;
                    this.y_axis_max_value = Y_max_value;
                    this.y_axis_min_value = Y_min_value;
                    x_final_max = x_axis_max_value - x_axis_min_value;
                    y_final_max = y_axis_max_value - y_axis_min_value;
                }
                else
                {

                	// x axis
					if (Math.Abs(this.x_axis_max_value) > Math.Abs(this.x_axis_min_value))
					{
						x_final_max = Math.Abs(x_axis_max_value * 2);
						this.x_axis_min_value = -this.x_axis_max_value;
					}
					else
					{
						x_final_max = Math.Abs(this.x_axis_min_value * 2);
						this.x_axis_max_value = -this.x_axis_min_value;
					}
					// y axis
					if (Math.Abs(this.y_axis_max_value) > Math.Abs(this.y_axis_min_value))
					{
						y_final_max = Math.Abs(this.y_axis_max_value * 2);
						this.y_axis_min_value = -this.y_axis_max_value;
					}
					else
					{
						y_final_max = Math.Abs(this.y_axis_min_value * 2);
						this.y_axis_max_value = -this.y_axis_min_value;
					}
                }
			}

            // Create the Plot
			int x_max_final = x_final_max - 1;
			int y_max_final = y_final_max - 1;
			bool bool_start_at_one = true;
			plot1.setPlotInfo(plot_width, plot_height, x_width_PBox, y_height_PBox, x_max_final, y_max_final, Color.Blue, Color.Gray, // make line clear
				bool_start_at_one);
			plot1.setPlotAxisInfo(x_final_max, y_final_max, X_label, Y_label, Color.Black);


			// set axis increments for #'s and show canvas
			plot1.labelAxisPoints(this.x_axis_min_value, this.x_axis_max_value, this.y_axis_min_value, this.y_axis_max_value,
				Color.Black, false);


			// Plot the points
            double valR, valG;
            for (int j = 0; j < intPlotNumFileLoaded; j++)
            {
                if (j == 0)
                {
                    Color objColor = Color.FromArgb(100, Color.Red);

                    for (int i = 0; i < arrqM_A.Length; i++)
                    {
                        valR = arrqM_A[i].M - x_axis_min_value;
                        valG = arrqM_A[i].A - y_axis_min_value;

                        if (valR >= 0 && valG >= 0)
                        {
                            // plot the pg against gene ratio
                            plot1.plotPoint2(valR, valG, plot_size, "", objColor, j);
                        }
                    }
                }
                if (j == 1)
                {
                    Color objColor = Color.FromArgb(100, Color.Blue);

                    for (int i = 0; i < arrqM_APlot2.Length; i++)
                    {
                        valR = arrqM_APlot2[i].M - x_axis_min_value;
                        valG = arrqM_APlot2[i].A - y_axis_min_value;

                        if (valR >= 0 && valG >= 0)
                        {
                            // plot the pg against gene ratio
                            plot1.plotPoint2(valR, valG, plot_size, "", objColor, j);
                        }
                    }
                }
                if (j == 2)
                {
                    Color objColor = Color.FromArgb(100, Color.Green);

                    for (int i = 0; i < arrqM_APlot3.Length; i++)
                    {
                        valR = arrqM_APlot3[i].M - x_axis_min_value;
                        valG = arrqM_APlot3[i].A - y_axis_min_value;

                        if (valR >= 0 && valG >= 0)
                        {
                            // plot the pg against gene ratio
                            plot1.plotPoint2(valR, valG, plot_size, "", objColor, j);
                        }
                    }
                }
                if (j == 3)
                {
                    Color objColor = Color.FromArgb(100, Color.Orange);

                    for (int i = 0; i < arrqM_APlot4.Length; i++)
                    {
                        valR = arrqM_APlot4[i].M - x_axis_min_value;
                        valG = arrqM_APlot4[i].A - y_axis_min_value;

                        if (valR >= 0 && valG >= 0)
                        {
                            // plot the pg against gene ratio
                            plot1.plotPoint2(valR, valG, plot_size, "", objColor, j);
                        }
                    }
                }
                if (j == 4)
                {
                    Color objColor = Color.FromArgb(100, Color.Brown);

                    for (int i = 0; i < arrqM_APlot5.Length; i++)
                    {
                        valR = arrqM_APlot5[i].M - x_axis_min_value;
                        valG = arrqM_APlot5[i].A - y_axis_min_value;

                        if (valR >= 0 && valG >= 0)
                        {
                            // plot the pg against gene ratio
                            plot1.plotPoint2(valR, valG, plot_size, "", objColor, j);
                        }
                    }
                }
            }
		}

		/// <summary>
		/// Draws a histogram of ln(R) in 200 equal-width bins between the smallest and largest log
		/// reading.
		/// </summary>
		public void Histogram(PictureBox PBox, GeneTable objGeneTable, string strDataDirectory, string Y_label, string X_label, 
					          int Y_min_value, int Y_max_value, int X_min_value, int X_max_value, int plot_size)
		{

			int width_PBox = PBox.Size.Width;
			int height_PBox = PBox.Size.Height;

			// Points to start plotting within PBox
			int plot_x = 0;
			int plot_y = 0;

			// Limit plot to specified box using extra 25 pixels (border around a box)
			int plot_width = 80;
			int plot_height = 80;
			int x_width_PBox = width_PBox - plot_width - 25;
			int y_height_PBox = height_PBox - plot_height - 25;

			int x_final_max = 5;
			int y_final_max = 5;
			bool bool_start_at_one = true;

			// new PictureBoxes object and provide a location for the bitmap
			Bitmap b = new Bitmap(PBox.Width, PBox.Height);
			string strDir_temp = strDataDirectory + @"/tmp/" + DateTime.Now.Ticks.ToString() + ".jpeg";
			b.Save(strDir_temp, System.Drawing.Imaging.ImageFormat.Png);
			System.Drawing.Image imgTemp = System.Drawing.Image.FromFile(strDir_temp);
			PBox.Image = imgTemp;
			System.Drawing.Graphics g = Graphics.FromImage(imgTemp);


			// Queue used to calculate intervals
			double[] arrR = new double[objGeneTable.intNumRows];
			
			// Populate Queue as log of R
			for (int i = 0; i < objGeneTable.intNumRows; i++)
			{
				double dblR = objGeneTable.arrGeneColumns[i].R;

				// Calculate Log before Interval calculation
				if (dblR > 0)
				{
					arrR[i] = Math.Log(dblR);
				}
				else
				{
					// Readings at or below zero are counted as ln value 0, which places them at
					// that point in the bin range.
					arrR[i] = 0;
				}
			}
			
			// sort the log of R
			Array.Sort(arrR);

			// Set the base number of bars in histogram
			int intNumBars = 200;
			// The bin width is one two-hundredth of the log range.
			double intDiff = (arrR[(arrR.Length - 1)] - arrR[0]) / intNumBars;

			int intInd = 0;
			double dblDiff = arrR[0] + intDiff; //start min val of Log(R)
			int[] arrLog10RInterval = new int[intNumBars + 1];
			double[] arrIntervalPivot = new double[intNumBars + 1];
			// Rows are walked in sorted order. The bin advances until the row lies below its upper
			// edge; the last bin takes the largest readings.
			for(int i = 0; i < arrR.Length; i++)
			{
				while (arrR[i] >= dblDiff && intInd < intNumBars)
				{					
					arrIntervalPivot[intInd] = dblDiff;
					dblDiff = dblDiff + intDiff;
					intInd++;
				}
				arrLog10RInterval[intInd] = arrLog10RInterval[intInd] + 1;
			}
			
			// set the number of bars use for histogram
			this.x_axis_max_value = Convert.ToInt32(arrR[(arrR.Length - 1)]) + 1;
			this.x_axis_min_value = Convert.ToInt32(arrR[0]) - 1;
			this.y_axis_max_value = 0;
			this.y_axis_min_value = 0;

			// Set the x and y axis values from user
			int x_desired_min = 0, x_desired_max = 0;
			if (Y_min_value < Y_max_value && X_min_value < X_max_value)
			{
				// User limits are turned into the range of bins whose lower edge lies within
				// them; bin k starts at arrR[0] + k * intDiff.
				x_desired_min = (int)Math.Ceiling((X_min_value - arrR[0]) / intDiff);
				x_desired_max = (int)Math.Floor((X_max_value - arrR[0]) / intDiff);
				this.x_axis_max_value = X_max_value;
				this.x_axis_min_value = X_min_value;
				this.y_axis_max_value = Y_max_value;
				this.y_axis_min_value = Y_min_value;
			}
			else // set the x and y axis values from data
			{
				x_desired_min = 0;
				x_desired_max = intNumBars;
				// calculate max y value
				for (int i = 0; i < arrLog10RInterval.Length; i++)
				{
					if (arrLog10RInterval[i] > this.y_axis_max_value)
					{
						this.y_axis_max_value = arrLog10RInterval[i];
					}
				}
			}
			// fill in user marked values; temp[i] holds bin i + x_desired_min
			int[] temp = new int[x_desired_max - x_desired_min + 1];

			for (int i = 0; i < arrLog10RInterval.Length; i++)
			{
				if (i >= x_desired_min && i <= x_desired_max)
				{
					temp[i - x_desired_min] = arrLog10RInterval[i];
				}
			}
			arrLog10RInterval = temp;

			// set histo y axis
			int y_final_max_histo = this.y_axis_max_value - this.y_axis_min_value;

			// create Plot
			xyplot plot1 = new xyplot(g, plot_x, plot_y, width_PBox, height_PBox, Color.Black);
			plot1.setPlotInfo(plot_width, plot_height, x_width_PBox, y_height_PBox, x_final_max, y_final_max, Color.Blue, Color.Gray, bool_start_at_one);
			plot1.setPlotAxisInfo(this.x_axis_max_value - this.x_axis_min_value, y_final_max_histo, X_label, Y_label, Color.LightGreen);			

			// set axis increments for #'s and show canvas
			plot1.labelAxisPoints(this.x_axis_min_value, this.x_axis_max_value, this.y_axis_min_value, this.y_axis_max_value, Color.White, false);

			// plot bars
			double dblTemp = 0.0;
			Color objColor;
			for (int i = 0; i < arrLog10RInterval.Length; i++)
			{
				// Bar shade comes from each count as a fraction of the y maximum. With user
				// limits, that maximum is the user's Y max.
				dblTemp = arrLog10RInterval[i] * 1.0 / this.y_axis_max_value; // 1.0 to get 0.00 format
				if (dblTemp < 0.25)
				{
					objColor = Color.Blue;
				}
				else if (dblTemp >= 0.25 && dblTemp < 0.5)
				{
					objColor = Color.BlueViolet;
				}
				else if (dblTemp >= 0.5 && dblTemp < 0.75)
				{
					objColor = Color.Purple;
				}
				else
				{
					objColor = Color.Violet;
				}

				// each bar stands over its bin's lower edge on the axis
				plot1.plotBar(arrR[0] + (i + x_desired_min) * intDiff - this.x_axis_min_value, arrLog10RInterval[i], plot_size, objColor);
			}

		}

		/// <summary>
		/// Overlay histogram. The first pass sets the axes from all slides, and the second pass
		/// rebins each slide and draws each bar over its bin's lower edge in its slide colour.
		/// </summary>
		public void Histogram2(PictureBox PBox, GeneTable[] objGeneTable, int intPlotNumFileLoaded, string strDataDirectory, string Y_label, string X_label, 
							   int Y_min_value, int Y_max_value, int X_min_value, int X_max_value, int plot_size)
		{
			int width_PBox = PBox.Size.Width;
			int height_PBox = PBox.Size.Height;

			// Points to start plotting within PBox
			int plot_x = 0;
			int plot_y = 0;

			// Limit plot to specified box using extra 25 pixels (border around a box)
			int plot_width = 80;
			int plot_height = 80;
			int x_width_PBox = width_PBox - plot_width - 25;
			int y_height_PBox = height_PBox - plot_height - 25;

			int x_final_max = 5;
			int y_final_max = 5;
			bool bool_start_at_one = true;

			// new PictureBoxes object and provide a location for the bitmap
			Bitmap b = new Bitmap(PBox.Width, PBox.Height);
			string strDir_temp = strDataDirectory + @"/tmp/" + DateTime.Now.Ticks.ToString() + ".jpeg";
			b.Save(strDir_temp, System.Drawing.Imaging.ImageFormat.Png);
			System.Drawing.Image imgTemp = System.Drawing.Image.FromFile(strDir_temp);
			PBox.Image = imgTemp;
			System.Drawing.Graphics g = Graphics.FromImage(imgTemp);
		
			// create Plot
			xyplot plot1 = new xyplot(g, plot_x, plot_y, width_PBox, height_PBox, Color.White);
			plot1.setPlotInfo(plot_width, plot_height, x_width_PBox, y_height_PBox, x_final_max, y_final_max, Color.Blue, Color.Gray, bool_start_at_one);


			int x_desired_min = 0, x_desired_max = 0;
			int[] arrLog10RInterval = null;
		
			// Every axis starts at 0, so a plot drawn before on this object leaves no range.
			this.x_axis_min_value = 0;
			this.x_axis_max_value = 0;
			this.y_axis_min_value = 0;
			this.y_axis_max_value = 0;
			for (int i = 0; i < intPlotNumFileLoaded; i++)
			{
				// Queue used to calculate intervals
				double[] arrR = new double[objGeneTable[i].intNumRows];
			
				// Populate Queue as log of R
				for (int j = 0; j < objGeneTable[i].intNumRows; j++)
				{
					double dblR = objGeneTable[i].arrGeneColumns[j].R;

					// Calculate Log before Interval calculation
					if (dblR > 0)
					{
						arrR[j] = Math.Log(dblR);
					}
					else
					{
						arrR[j] = 0;
					}
				}
			
				// sort the log of R
				Array.Sort(arrR);

				// Set the base number of bars in histogram
				int intNumBars = 200;
				double intDiff = (arrR[(arrR.Length - 1)] - arrR[0]) / intNumBars;

				int intInd = 0;
				double dblDiff = arrR[0] + intDiff; //start min val of Log(R)
				arrLog10RInterval = new int[intNumBars + 1];
				double[] arrIntervalPivot = new double[intNumBars + 1];
				for(int j = 0; j < arrR.Length; j++)
				{
					while (arrR[j] >= dblDiff && intInd < intNumBars)
					{					
						arrIntervalPivot[intInd] = dblDiff;
						dblDiff = dblDiff + intDiff;
						intInd++;
					}
					arrLog10RInterval[intInd] = arrLog10RInterval[intInd] + 1;
				}
			
				// set the number of bars use for histogram
				if (this.x_axis_max_value < (Convert.ToInt32(arrR[(arrR.Length - 1)]) + 1))
				{
					this.x_axis_max_value = Convert.ToInt32(arrR[(arrR.Length - 1)]) + 1;
				}
				if (this.x_axis_min_value > (Convert.ToInt32(arrR[0]) - 1))
				{
					this.x_axis_min_value = Convert.ToInt32(arrR[0]) - 1;
				}

				// Set the x and y axis values from user, the y max from the data of every slide
				if (Y_min_value < Y_max_value && X_min_value < X_max_value)
				{
					if (this.x_axis_max_value < X_max_value)
					{
						this.x_axis_max_value = X_max_value;
					}
					if (this.x_axis_min_value > X_min_value)
					{
						this.x_axis_min_value = X_min_value;
					}
					if (this.y_axis_max_value < Y_max_value)
					{
						this.y_axis_max_value = Y_max_value;
					}
					if (this.y_axis_min_value > Y_min_value)
					{
						this.y_axis_min_value = Y_min_value;
					}
				}
				else // set the x and y axis values from data
				{
					// calculate max y value
					for (int j = 0; j < arrLog10RInterval.Length; j++)
					{
						if (arrLog10RInterval[j] > this.y_axis_max_value)
						{
							this.y_axis_max_value = arrLog10RInterval[j];
						}
					}
				}
				y_final_max = this.y_axis_max_value - this.y_axis_min_value;

			}

			// set histo y axis
			int y_final_max_histo = this.y_axis_max_value - this.y_axis_min_value;
			plot1.setPlotAxisInfo(this.x_axis_max_value - this.x_axis_min_value, y_final_max_histo, X_label, Y_label, Color.Black);

			// set axis increments for #'s and show canvas
			plot1.labelAxisPoints(this.x_axis_min_value, this.x_axis_max_value, this.y_axis_min_value, this.y_axis_max_value, Color.Black, false);

			// plot bars
			double dblTemp = 0.0;
			Color objColor;
			for (int j = 0; j < intPlotNumFileLoaded; j++)
			{
	
				// Queue used to calculate intervals
				double[] arrR = new double[objGeneTable[j].intNumRows];
			
				// Populate Queue as log of R
				for (int i = 0; i < objGeneTable[j].intNumRows; i++)
				{
					double dblR = objGeneTable[j].arrGeneColumns[i].R;

					// Calculate Log before Interval calculation
					if (dblR > 0)
					{
						arrR[i] = Math.Log(dblR);
					}
					else
					{
						arrR[i] = 0;
					}
				}
			
				// sort the log of R
				Array.Sort(arrR);

				// Set the base number of bars in histogram
				int intNumBars = 200;
				double intDiff = (arrR[(arrR.Length - 1)] - arrR[0]) / intNumBars;

				int intInd = 0;
				double dblDiff = arrR[0] + intDiff; //start min val of Log(R)
				arrLog10RInterval = new int[intNumBars + 1];
				double[] arrIntervalPivot = new double[intNumBars + 1];
				for(int i = 0; i < arrR.Length; i++)
				{
					while (arrR[i] >= dblDiff && intInd < intNumBars)
					{					
						arrIntervalPivot[intInd] = dblDiff;
						dblDiff = dblDiff + intDiff;
						intInd++;
					}
					arrLog10RInterval[intInd] = arrLog10RInterval[intInd] + 1;
				}

				// Each slide keeps those of its own bins whose lower edge lies within the user
				// limits (all without them); temp[i] holds bin i + x_desired_min.
				x_desired_min = 0;
				x_desired_max = intNumBars;
				if (Y_min_value < Y_max_value && X_min_value < X_max_value)
				{
					x_desired_min = (int)Math.Ceiling((X_min_value - arrR[0]) / intDiff);
					x_desired_max = (int)Math.Floor((X_max_value - arrR[0]) / intDiff);
				}
				int[] temp = new int[x_desired_max - x_desired_min + 1];

				for (int i = 0; i < arrLog10RInterval.Length; i++)
				{
					if (i >= x_desired_min && i <= x_desired_max)
					{
						temp[i - x_desired_min] = arrLog10RInterval[i];
					}
				}
				arrLog10RInterval = temp;

				for (int i = 0; i < arrLog10RInterval.Length; i++)
				{
					dblTemp = arrLog10RInterval[i] * 1.0 / this.y_axis_max_value; // 1.0 to get 0.00 format
					if (j == 0)
					{
						objColor = Color.FromArgb(100, Color.Red); 
					}
					else if (j == 1)
					{
						objColor = Color.FromArgb(100, Color.Blue); 
					}
					else if (j == 2)
					{
						objColor = Color.FromArgb(100, Color.Green); 
					}
					else if (j == 3)
					{
						objColor = Color.FromArgb(100, Color.Orange); 
					}
					else
					{
						objColor = Color.FromArgb(100, Color.Brown); 
					}

					// each bar stands over its bin's lower edge on the axis
					plot1.plotBar(arrR[0] + (i + x_desired_min) * intDiff - this.x_axis_min_value, arrLog10RInterval[i], plot_size, objColor);
				}
			}
		}

		/// <summary>
		/// Get the number of digits for X-Axis Minimum
		/// </summary>
		/// <param name="blnLog">Apply Log10</param>
		/// <returns>Number of digits</returns>
		public int get_x_axis_min_value(bool blnLog)
		{
			
			if (blnLog == true)
			{
				// The minimum is an exponent like the max, so a stored 2 reads back as 100; this
				// matches the slider mapping in RvsG, where 100 became 2.
				return this.GetNumDigits(this.x_axis_min_value + 1);
			}
			return this.x_axis_min_value;
		}

		/// <summary>
		/// Get the number of digits for X-Axis Maximum
		/// </summary>
		/// <param name="blnLog">Apply Log10</param>
		/// <returns>Number of digits</returns>
		public int get_x_axis_max_value(bool blnLog)
		{
			if (blnLog == true)
			{
				// The stored max is an exponent, so adding 1 before the lookup means a max of 3
				// reads back as 1000 (10^3), the decade the axis ends on.
				return this.GetNumDigits(this.x_axis_max_value + 1);
			}
			return this.x_axis_max_value;
		}

		/// <summary>
		/// Get the number of digits for Y-Axis Minimum
		/// </summary>
		/// <param name="blnLog">Apply Log10</param>
		/// <returns>Number of digits</returns>
		public int get_y_axis_min_value(bool blnLog)
		{
			if (blnLog == true)
			{
				return this.GetNumDigits(this.y_axis_min_value + 1);
			}
			return this.y_axis_min_value;
		}

		/// <summary>
		/// Get the number of digits for Y-Axis Maximum
		/// </summary>
		/// <param name="blnLog">Apply Log10</param>
		/// <returns>Number of digits</returns>
		public int get_y_axis_max_value(bool blnLog)
		{
			if (blnLog == true)
			{
				// Same offset as the X maximum: a stored exponent of 4 reads back as 10000.
				return this.GetNumDigits(this.y_axis_max_value + 1);
			}
			return this.y_axis_max_value;
		}

		/// <summary>
		/// Calculate Digits
		/// </summary>
		private int GetNumDigits(int number)
		{
			// Maps an axis bound back to a slider value: exponent k gives 10^(k-1), so 3 gives 100
			// and 1 gives 1; 0 gives 0; 7 and 8 both give 1000000, and anything else, including
			// negatives, gives 7.
			int i = number;

			switch (i)

			{
				case 8: 
				case 7: 
					return 1000000;
				case 6: 
					return 100000;
				case 5: 
					return 10000;
				case 4: 
					return 1000;
				case 3: 
					return 100;
				case 2: 
					return 10;
				case 1: 
					return 1;
				case 0: 
					return 0;
				default: 
					return 7;
			}
		}
		
	}


}
