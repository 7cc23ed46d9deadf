/*
 * Draws a bar chart onto a caller-supplied Graphics surface in device pixels. The constructor
 * paints the background, then setPlotInfo must run to fix the plot origin (actual_px, actual_py)
 * and draw the frame and grid. setPlotAxisInfo must follow to set the axis maxima used for scaling
 * and the label colour, before plotBar2 and labelAxisPoints draw bars and tick labels from that
 * shared state. Device y grows downward, so bars and labels are placed by subtracting from
 * actual_py.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;

namespace microArray.plots
{
	public class barplot
	{
		private Graphics g;
		
		/// <summary>
		/// Bounds of the graphic area; setPlotInfo offsets the plot origin from gx and from the
		/// bottom edge gy + gheight.
		/// </summary>
		private int gx;
		private int gy;
		private int gwidth;
		private int gheight;
		
		private Color gBackgroundColor;
		
		private int px;//x-coordinate of the origin of the plot area
		/// <summary>
		/// Distance of the plot origin above the bottom of the graphic area, measured upward.
		/// </summary>
		private int py;
		
		private int actual_px;//actual x coordinate including the blank region
		private int actual_py;
		
		private int pwidth; //width of the plot area
		private int pheight;
		
		private int px_num_scale; //number of the scales in x-axis
		private int py_num_scale;
		
		private Color axis_color;
		private Color grid_color;
		
		private bool show_grid = false;
		/// <summary>
		/// Data values that map to the full plot width and height; plotBar2 divides by them, so
		/// setPlotAxisInfo must run first to make them at least 1.
		/// </summary>
		private int x_axis_max_value;
		private int y_axis_max_value;
		private String x_axis_description;
		private String y_axis_description;
		private Color description_color;
		//***************************************************************************************************
		// Constructor of the bar plot. Instantiate the graphic properties of the plot. The coordinate of
		// the graphic area is given by gx, gy, gwidth, and gheight.
		//***************************************************************************************************
		public barplot(Graphics g_in, int gx_in, int gy_in, int gwidth_in, int gheight_in, Color gBackgroundColor_in)
		{
			g = g_in;
			gx = gx_in;
			gy = gy_in;
			gwidth  = gwidth_in;
			gheight = gheight_in;
			gBackgroundColor = gBackgroundColor_in;
			
			//------------fill the back ground color----------------------
			SolidBrush brush = new SolidBrush(gBackgroundColor);
			g.FillRectangle(brush, gx, gy, gwidth, gheight);
		
		
		}
		
		//*******************************************************************
		// Set the plot area inside the graphic area, draw its frame and grid
		//*******************************************************************
		public void setPlotInfo(int px_in, int py_in, int pwidth_in, int pheight_in, int px_num_scale_in, int py_num_scale_in, Color axis_color_in, Color grid_color_in, bool show_grid_in)
		{
			px = px_in;
			py = py_in;
			pwidth = pwidth_in;
			pheight = pheight_in;
			px_num_scale = px_num_scale_in;
			py_num_scale = py_num_scale_in;
			axis_color = axis_color_in;
			grid_color = grid_color_in;
			show_grid = show_grid_in;
			actual_px = gx + px;
			// Turns the upward offset py into a downward device y, e.g. gy 0, gheight 400, py 50
			// gives actual_py 350.
			actual_py = gy + gheight - py;
			
			g.DrawRectangle(new Pen(axis_color), actual_px, actual_py - pheight, pwidth, pheight);
			if(show_grid)
			{
				Pen grid_pen = new Pen(grid_color);
				for(int i = 1; i <= px_num_scale; i++)
				{
					int x = actual_px + pwidth*i/(px_num_scale + 1);
					g.DrawLine(grid_pen, x, actual_py - pheight, x, actual_py);
				}
				for(int i = 1; i <= py_num_scale; i++)
				{
					int y = actual_py - pheight*i/(py_num_scale + 1);
					g.DrawLine(grid_pen, actual_px, y, actual_px + pwidth, y);
				}
			}
		}
		
		//*******************************************************************
		// Draw a bar of the given width centred on x, from the x-axis up to y,
		// with its label above it
		//*******************************************************************
		public void plotBar2(double x_value, double y_value, int width, string shape, Color color, string label)
		{
			// Scales x by pixels per unit, then shifts left by half the bar width to centre it,
			// e.g. pwidth 400, max 10, x 5, width 20 gives actual_px + 190.
			int new_x_value = actual_px + Convert.ToInt32(x_value*(pwidth*1.0/x_axis_max_value)) - width/2;
			int new_y_value = actual_py - Convert.ToInt32(y_value*(pheight*1.0/y_axis_max_value));
			
			// Min and Abs let a negative y_value draw the bar downward from the axis instead of
			// giving a negative height.
			g.FillRectangle(new SolidBrush(color), new_x_value, Math.Min(new_y_value, actual_py), width, Math.Abs(actual_py - new_y_value));
			// The label sits 14 pixels above the bar's upper edge and uses description_color,
			// which setPlotAxisInfo sets.
			g.DrawString(label, new Font("Arial", 8), new SolidBrush(description_color), new PointF(new_x_value, Math.Min(new_y_value, actual_py) - 14));
		}
		
		//*******************************************************************
		// Set the x and y axis information
		//*******************************************************************
		public void setPlotAxisInfo(int x_axis_max_value_in, int y_axis_max_value_in, String x_axis_description_in, String y_axis_description_in, Color description_color_in)
		{
			x_axis_max_value = x_axis_max_value_in;
			y_axis_max_value = y_axis_max_value_in;
			
			// Forcing at least 1 keeps the scaling in plotBar2 from dividing by zero.
			if(x_axis_max_value <= 0)
			{
				x_axis_max_value = 1;
			}
			
			if(y_axis_max_value <= 0)
			{
				y_axis_max_value = 1;
			}
			
			x_axis_description = x_axis_description_in;
			y_axis_description = y_axis_description_in;
			description_color = description_color_in;
			
			Font f14 = new Font("Arial", 10);
			SolidBrush Bsb = new SolidBrush(description_color);
			StringFormat Bsf = new StringFormat(StringFormatFlags.NoWrap);
			PointF BPt = new PointF(actual_px + pwidth/2, actual_py + 20);
			g.DrawString(x_axis_description, f14, Bsb, BPt, Bsf);
			
			// After a 180 degree rotation a point (x, y) lands at (-x, -y), so the coordinates
			// below are negated; the second rotation brings the total to 360 and restores the
			// transform.
			g.RotateTransform(180);
			BPt = new PointF(-actual_px + 50, -actual_py + pheight/2 - 20);
			Bsf = new StringFormat(StringFormatFlags.DirectionRightToLeft | StringFormatFlags.DirectionVertical);
			g.DrawString(y_axis_description, f14, Bsb, BPt, Bsf);
			g.RotateTransform(180);
			
			
		}
		//*******************************************************************
		// label the points in the x-axis and y-axis.
		//*******************************************************************
		public void labelAxisPoints(int minX, int maxX, int minY, int maxY, Color color, Boolean blnLog)
		{
			Font f14 = new Font("Arial", 10);
			SolidBrush Bsb = new SolidBrush(color);
			StringFormat Bsf = new StringFormat(StringFormatFlags.NoWrap);
			PointF BPt;
			int axis_value = 0;
			
			//----Label the points in x-axis------
			for(int i = 0; i <= px_num_scale + 1; i++)
			{
				if(blnLog)
				{
					if(i == 0)
					{
						axis_value = 0;
					}
					else
					{
						// In log mode ticks read 0, 1, 10, 100 and so on, ignoring the min and max
						// arguments.
						axis_value = Convert.ToInt32(Math.Pow(10, i - 1));
					}
				}
				else
				{
					// Integer steps between minX and maxX, e.g. 0 to 100 with 3 scales gives 0,
					// 25, 50, 75, 100.
					axis_value = minX + i * (maxX - minX)/(px_num_scale + 1);
				}
				
				// Shifts left about 5 pixels per character so the text roughly centres on its
				// tick.
				BPt = new PointF(actual_px + pwidth*i/(px_num_scale + 1) - 5*(axis_value.ToString().Length), actual_py + 5);
				g.DrawString(axis_value.ToString(), f14, Bsb, BPt, Bsf);
			}
			
			//---Label the points in y-axis---------
			axis_value = 0;
			for(int i = 0; i <= (py_num_scale + 1); i++)
			{
				if(blnLog)
				{
					if(i == 0)
					{
						axis_value = 0;
					}
					else
					{
						axis_value = Convert.ToInt32(Math.Pow(10, i - 1));
					}
				}
				else
				{
					axis_value = minY + i * (maxY - minY)/(py_num_scale + 1);
				}
				
				// Places y labels left of the axis and raises them 5 pixels to line up with the
				// tick height.
				BPt = new PointF(actual_px - 20 - 5*(axis_value.ToString().Length), actual_py - pheight*i/(py_num_scale + 1) - 5);
				g.DrawString(axis_value.ToString(), f14, Bsb, BPt, Bsf);
			}
		}
	}
}
