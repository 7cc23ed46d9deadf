/*
 * Draws a framed plot area, axis titles and labels, and scaled points, bars and lines onto a
 * caller-supplied Graphics inside the rectangle (gx, gy, gwidth, gheight). Calls depend on order:
 * the constructor fills the background, setPlotInfo fixes the plot origin and size and draws the
 * frame and grid, and setPlotAxisInfo sets the axis maxima used to scale data values. A value v
 * maps to actual_px + v*pwidth/x_axis_max_value across, and upward from actual_py by the matching
 * Y term. plotPoint2 also counts hits per pixel in arrPoints.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
namespace microArray.plots
{
	public class xyplot
	{
		private Graphics g;
		private int gx;
		private int gy;
		private int gwidth;
		private int gheight;
		private Color gBackgroundColor;
		/// <summary>
		/// Hit count per pixel, indexed relative to (gx, gy); plotPoint2 increments it only for
		/// points that land inside the drawing area.
		/// </summary>
		private int[,] arrPoints;
		
		private int px;
		private int py;
		private int actual_px;
		private int actual_py;
		private int pwidth;
		private int pheight;
		private int px_num_scale;
		private int py_num_scale;
		private Color axis_color;
		private Color grid_color;
		private bool show_grid = false;
		
		private int x_axis_max_value;
		private int y_axis_max_value;
		private String x_axis_description;
		private String y_axis_description;
		private Color description_color;
		
		public xyplot(Graphics g_in, int gx_in, int gy_in, int gwidth_in, int gheight_in, Color gBackgroundColor_in)
		{
			g = g_in;
			gx = gx_in;
			gy = gy_in;
			gwidth = gwidth_in;
			gheight = gheight_in;
			gBackgroundColor = gBackgroundColor_in;
			
			SolidBrush brush = new SolidBrush(gBackgroundColor);
			g.FillRectangle(brush, gx, gy, gwidth, gheight);
			
			arrPoints = new int[gwidth, gheight];
		}
		
		public void setPlotInfo(int px_in, int py_in, int pwidth_in, int pheight_in, int px_num_scale_in, int py_num_scale_in, Color axis_color_in, Color grid_color_in, bool show_grid_in)
		{
			px = px_in;
			py = py_in;
			pwidth = pwidth_in;
			pheight = pheight_in;
			px_num_scale = px_num_scale_in;
			py_num_scale = py_num_scale_in;
			// The X origin adds gx, the horizontal offset of the drawing area.
			actual_px = px + gx;
			// Y origin measured up from the bottom edge of the drawing area: gy 0, gheight 400 and
			// py 50 give 350.
			actual_py = gy + gheight - py;
			show_grid = show_grid_in;
			
			axis_color = axis_color_in;
			grid_color = grid_color_in;
			Pen axis_pen = new Pen(axis_color);
			Pen grid_pen = new Pen(grid_color_in);
			Point p1 = new Point(actual_px, actual_py);
			Point p2 = new Point(actual_px, actual_py-pheight);
			Point p3 = new Point(actual_px+pwidth, actual_py);
			Point p4 = new Point(actual_px+pwidth, actual_py-pheight);
			g.DrawLine(axis_pen, p1, p2);
			g.DrawLine(axis_pen, p2, p4);
			g.DrawLine(axis_pen, p4, p3);
			g.DrawLine(axis_pen, p3, p1);
			if (px_num_scale>0 && show_grid)
			{
				for (int i=0; i<=px_num_scale-1; i++)
				{
					// px_num_scale interior lines split the width into px_num_scale + 1 cells in
					// integer pixels: pwidth 300 with 2 lines puts them at 100 and 200.
					Point p5 = new Point(actual_px+pwidth*(i+1)/(px_num_scale+1),p2.Y);
					Point p6 = new Point(actual_px+pwidth*(i+1)/(px_num_scale+1),p1.Y);
					g.DrawLine(grid_pen, p5, p6);
				}
			}
			if (py_num_scale>0 && show_grid)
			{
				for (int i=0; i<=py_num_scale-1; i++)
				{
					Point p5 = new Point(actual_px,p2.Y+pheight*(i+1)/(py_num_scale+1));
					Point p6 = new Point(actual_px+pwidth,p2.Y+pheight*(i+1)/(py_num_scale+1));
					g.DrawLine(grid_pen, p5, p6);
				}
			}
		}
		
		public void setPlotAxisInfo(int x_axis_max_value_in, int y_axis_max_value_in, String x_axis_description_in, String y_axis_description_in, Color description_color_in)
		{
			x_axis_max_value = x_axis_max_value_in;
			y_axis_max_value = y_axis_max_value_in;
			// Maxima of zero or less become 1 so later scaling never divides by zero.
			if (x_axis_max_value<=0)
				x_axis_max_value=1;
			if (y_axis_max_value<=0)
				y_axis_max_value=1;
			x_axis_description = x_axis_description_in;
			y_axis_description = y_axis_description_in;
			description_color = description_color_in;
			
			Font font1 = new Font("Arial", 10);
			SolidBrush brush = new SolidBrush(description_color);
			StringFormat format = new StringFormat(StringFormatFlags.NoWrap);
			// Centres the X title by guessing 6 pixels per character, so half its width is Length
			// * 3, and places it 20 pixels below the axis.
			PointF hoptionslocation = new PointF((Int32)(actual_px+pwidth/2-x_axis_description.Length*3), (Int32)(actual_py+20));
			g.DrawString(x_axis_description, font1, brush, hoptionslocation, format);
			// After a 180 degree rotation a point (x, y) draws at (-x, -y), so the Y title
			// position is given negated and lands about 70 pixels left of the axis; the second
			// rotation brings the total to 360 degrees and restores the orientation for later
			// calls.
			g.RotateTransform(180);            
			PointF veptionslocation = new PointF((Int32)(-actual_px+70), (Int32)(-actual_py+pheight/2-y_axis_description.Length*3));
			format = new StringFormat(StringFormatFlags.DirectionRightToLeft | StringFormatFlags.DirectionVertical);
			g.DrawString(y_axis_description, font1, brush, veptionslocation, format);
			g.RotateTransform(180);
		}
		
		public void labelAxisPoints(int minX, int maxX, int minY, int maxY, Color color, Boolean blnLog)
		{
			Font font1 = new Font("Arial", 10);
			SolidBrush brush = new SolidBrush(color);
			StringFormat format = new StringFormat(StringFormatFlags.NoWrap);
			double dbValue = 0.0;
			String strValue = "";
			PointF point;

			// Draws px_num_scale + 2 labels, one at each end and one per grid line; linear labels
			// step evenly, so min 0, max 10 and 4 lines give 0, 2, 4, 6, 8, 10.
			for (int i=0; i<=px_num_scale+1; i++)
			{
				if(blnLog)
				{
					if(i==0) 
					{
						// Log scale labels powers of ten starting at minX, the decade the points
						// are placed from: minX 2 gives 100, 1000, 10000.
						dbValue = Math.Pow(10,(minX+i));
					}
					else
					{
						dbValue = Math.Pow(10,(minX+i));
					}
					strValue = dbValue.ToString("#,##0;-#,##0;0");
				}
				else
				{
					dbValue = minX+i*(maxX-minX)/(((double)px_num_scale+1.0));
					strValue = dbValue.ToString("#,##0.0;-#,##0.0;0.0");
				}
				// Shifted left 5 pixels per character to centre the text under its tick, and set 5
				// pixels below the axis.
				point = new PointF((Int32)(actual_px+pwidth*i/(px_num_scale+1)-5*strValue.Length), (Int32)(actual_py+5));
				g.DrawString(strValue, font1, brush, point, format);
			}
			
			dbValue = 0.0;
			for (int i=0; i<=py_num_scale+1; i++)
			{
				if(blnLog)
				{
					if(i==0) 
					{
						dbValue = Math.Pow(10,(minY+i));
					}
					else
					{
						dbValue = Math.Pow(10,(minY+i));
					}
					// Y labels sit 20 pixels plus 5 per character left of the axis and 5 pixels
					// above their tick; log labels climb one power of ten per tick from 10^minY.
					point = new PointF((Int32)(actual_px-20-5*dbValue.ToString("#,##0;-#,##0;0").Length), (Int32)(actual_py-pheight*i/(py_num_scale+1)-5));
					g.DrawString(dbValue.ToString("#,##0;-#,##0;0"), font1, brush, point, format);
				}
				else
				{
					dbValue = minY+i*(maxY-minY)/(((double)py_num_scale+1.0));
					point = new PointF((Int32)(actual_px-20-5*dbValue.ToString("#,##0.0;-#,##0.0;0.0").Length), (Int32)(actual_py-pheight*i/(py_num_scale+1)-5));
					g.DrawString(dbValue.ToString("#,##0.0;-#,##0.0;0.0"), font1, brush, point, format);
				}
			}
		}

		/// <summary>
		/// Same layout as labelAxisPoints, but the X axis shows shortened file names at the
		/// interior ticks instead of numbers, and log Y exponents start one lower: minY 2 gives 10,
		/// 100, 1000.
		/// </summary>
		public void labelAxisPoints2(int minX, int maxX, int minY, int maxY, Color color, Boolean blnLog, String[] arrFileName)
		{
			Font font1 = new Font("Arial", 10);
			SolidBrush brush = new SolidBrush(color);
			StringFormat format = new StringFormat(StringFormatFlags.NoWrap);
			double dbValue = 0.0;
			String strValue = "";
			PointF point;
			int intCounter = 0;
			for (int i=0; i<=px_num_scale+1; i++)
			{
				if(blnLog)
				{
					if(i==0) 
					{
						dbValue = Math.Pow(10,minX+i-1);
					}
					else
					{
						dbValue = Math.Pow(10,minX+i-1);
					}
					strValue = dbValue.ToString("#,##0;-#,##0;0");
				}
				else
				{
					dbValue = minX+i*(maxX-minX)/(((double)px_num_scale+1.0));
					strValue = dbValue.ToString("#,##0.0;-#,##0.0;0.0");
				}
				point = new PointF((Int32)(actual_px+pwidth*i/(px_num_scale+1)-5*strValue.Length), (Int32)(actual_py+5));
				// Only ticks 1 through px_num_scale get a name, taken from arrFileName[i - 1], so
				// the array needs at least px_num_scale entries; the end ticks stay blank.
				if (i!=0 && i!=(px_num_scale+1))
				{
					String strGraphLabel=arrFileName[intCounter];
					// Keeps the text after the last '/' (the whole string when there is none),
					// then its first 5 characters: "data/sampleA.txt" becomes "sampl".
					strGraphLabel=strGraphLabel.Substring(strGraphLabel.LastIndexOf(@"/")+1,strGraphLabel.Length-strGraphLabel.LastIndexOf(@"/")-1);
					strGraphLabel=strGraphLabel.Substring(0,Math.Min(5,strGraphLabel.Length));
					g.DrawString(strGraphLabel, font1, brush, point, format);
					intCounter++;
				}
			}
			
			dbValue = 0.0;
			for (int i=0; i<=py_num_scale+1; i++)
			{
				if(blnLog)
				{
					if(i==0) 
					{
						dbValue = Math.Pow(10,(minY+i-1));
					}
					else
					{
						dbValue = Math.Pow(10,(minY+i-1));
					}
					point = new PointF((Int32)(actual_px-20-5*dbValue.ToString("#,##0;-#,##0;0").Length), (Int32)(actual_py-pheight*i/(py_num_scale+1)-5));
					g.DrawString(dbValue.ToString("#,##0;-#,##0;0"), font1, brush, point, format);
				}
				else
				{
					dbValue = minY+i*(maxY-minY)/(((double)py_num_scale+1.0));
					point = new PointF((Int32)(actual_px-20-5*dbValue.ToString("#,##0.0;-#,##0.0;0.0").Length), (Int32)(actual_py-pheight*i/(py_num_scale+1)-5));
					g.DrawString(dbValue.ToString("#,##0.00;-#,##0.00;0.00"), font1, brush, point, format);
				}
			}
		}
		
		/// <summary>
		/// Draws one point as a dot and returns its pixel position as "x,y".
		/// </summary>
		public string plotPoint(double x_value, double y_value, int size, string shape, Color color)
		{
			return plotPoint2(x_value, y_value, size, shape, color, 0);
		}

		/// <summary>
		/// Draws one point of the file at intFileIndex; each of the files gets its own shape: dot,
		/// square, diamond, triangle, cross.
		/// </summary>
		public string plotPoint2(double x_value, double y_value, int size, string shape, Color color, int intFileIndex)
		{
			// Linear scaling: pwidth 300, x maximum 10 and x 2.5 give actual_px + 75; Y subtracts
			// because screen Y grows downward.
			int new_x_value = actual_px + Convert.ToInt32(x_value*(pwidth*1.0/x_axis_max_value));
			int new_y_value = actual_py - Convert.ToInt32(y_value*(pheight*1.0/y_axis_max_value));
			// The pixel is counted only inside the drawing area; the shape is drawn either way.
			if (new_x_value-gx >= 0 && new_x_value-gx < gwidth && new_y_value-gy >= 0 && new_y_value-gy < gheight)
			{
				arrPoints[new_x_value-gx, new_y_value-gy]++;
			}

			SolidBrush brush = new SolidBrush(color);
			int half = size/2;
			// Square and dot are size wide and centred; diamond, triangle and cross reach size
			// pixels each way, so they span twice as far. A negative index leaves a negative
			// remainder and falls to the dot.
			switch (intFileIndex % 5)
			{
				case 1:
					g.FillRectangle(brush, new_x_value-half, new_y_value-half, size, size);
					break;
				case 2:
					g.FillPolygon(brush, new Point[] {new Point(new_x_value, new_y_value-size), new Point(new_x_value+size, new_y_value), new Point(new_x_value, new_y_value+size), new Point(new_x_value-size, new_y_value)});
					break;
				case 3:
					g.FillPolygon(brush, new Point[] {new Point(new_x_value, new_y_value-size), new Point(new_x_value+size, new_y_value+size), new Point(new_x_value-size, new_y_value+size)});
					break;
				case 4:
					Pen pen = new Pen(color);
					g.DrawLine(pen, new_x_value-size, new_y_value-size, new_x_value+size, new_y_value+size);
					g.DrawLine(pen, new_x_value-size, new_y_value+size, new_x_value+size, new_y_value-size);
					break;
				default:
					g.FillEllipse(brush, new_x_value-half, new_y_value-half, size, size);
					break;
			}
			return new_x_value + "," + new_y_value;
		}
		
		public void plotBar(double x_value, double y_value, int size, Color color)
		{
			int new_x_value = actual_px + Convert.ToInt32(x_value*(pwidth*1.0/x_axis_max_value));
			int new_y_value =	actual_py - Convert.ToInt32(y_value*(pheight*1.0/y_axis_max_value));

			SolidBrush	brush = new SolidBrush(color);
			// The bar's left edge sits at the data X, and it runs down from the data Y to the X
			// axis, so its height is actual_py minus the scaled Y.
			g.FillRectangle(brush, new_x_value, new_y_value, size, (actual_py-new_y_value));
		}
		
		public void DrawSlope(float fltPenWidth, double x_value, double y_value)
		{
			int x1;
			int y1;
			int x2;
			int y2;

			// With unequal maxima the line ends at the scaled data point and starts 18% of dx
			// right and 18% of dy up from the origin; with equal maxima the data point is ignored
			// and the full plot diagonal is drawn, trimmed 18% at both ends.
			if (x_axis_max_value != y_axis_max_value)
			{
				x1 = Convert.ToInt32(this.px);
				y1 = Convert.ToInt32(this.gheight - this.py);
				x2 = actual_px + Convert.ToInt32(x_value*(pwidth*1.0/x_axis_max_value));
				y2 = actual_py - Convert.ToInt32(y_value*(pheight*1.0/y_axis_max_value));

				x1 = actual_px;
				y1 = actual_py;

				int dx;
				int dy;
				dx = Math.Abs(x2-x1);
				dy = Math.Abs(y2-y1);
				// Origin (50, 350) and target (250, 150) give dx = dy = 200, so the line starts at
				// (86, 314).
				Point startPoint = new Point(Convert.ToInt32(x1+dx*.18),Convert.ToInt32(y1-dy*.18));
				Point ToPoint = new Point(Convert.ToInt32(x2),Convert.ToInt32(y2));
				g.DrawLine(new Pen(new SolidBrush(Color.SeaGreen), fltPenWidth), startPoint, ToPoint);
			}
			else
			{
				x1 = actual_px;
				y1 = actual_py;
				x2 = actual_px + this.pwidth;
				y2 = actual_py - this.pheight;
				int dx;
				int dy;
				dx = Math.Abs(x2-x1);
				dy = Math.Abs(y2-y1);
				Point startPoint = new Point(Convert.ToInt32(x1+dx*.18),Convert.ToInt32(y1-dy*.18));
				Point ToPoint = new Point(Convert.ToInt32(x2-dx*.18),Convert.ToInt32(y2+dy*.18));

				g.DrawLine(new Pen(new SolidBrush(Color.SeaGreen), fltPenWidth), startPoint, ToPoint);
			}
		}
		/// <summary>
		/// Mid-height horizontal line trimmed by 20% of the width at each end: pwidth 300 draws
		/// from actual_px + 60 to actual_px + 240.
		/// </summary>
		public void DrawHorizon(float fltPenWidth) 
		{
			int x1 = Convert.ToInt32(actual_px);
			int y1 = Convert.ToInt32(actual_py - this.pheight / 2);
			int x2 = Convert.ToInt32(actual_px + this.pwidth);
			int y2 = y1;

			int dx;
			int dy;
			dx = Math.Abs(x2-x1);
			dy = Math.Abs(y2-y1);
			Point startPoint = new Point(Convert.ToInt32(x1+dx*.2),y1);
			Point ToPoint = new Point(Convert.ToInt32(x2-dx*.2),y2);
			
			g.DrawLine(new Pen(new SolidBrush(Color.SeaGreen), fltPenWidth), startPoint, ToPoint);
		}

		/// <summary>
		/// Scales both data points the same way as plotPoint2 and joins them with a one-pixel line
		/// in the given colour.
		/// </summary>
		public void DrawConnectPoints(double x_value1, double y_value1, double x_value2, double y_value2, int size, Color color)
		{
			int new_x_value1 = actual_px + Convert.ToInt32(x_value1*(pwidth*1.0/x_axis_max_value));
			int new_y_value1 =	actual_py - Convert.ToInt32(y_value1*(pheight*1.0/y_axis_max_value));
			int new_x_value2 = actual_px + Convert.ToInt32(x_value2*(pwidth*1.0/x_axis_max_value));
			int new_y_value2 =	actual_py - Convert.ToInt32(y_value2*(pheight*1.0/y_axis_max_value));

			SolidBrush	brush = new SolidBrush(color);
			g.DrawLine(new Pen(color), new_x_value1, new_y_value1, new_x_value2, new_y_value2);
		}
	}
}
