/*
 * Shows a set of replicate gene files as one table whose rows are ordered by a combined ratio, and
 * paints coloured bars beside it. The constructor only stores the main form and file list. The
 * Load event then builds the tables through loadDataGrid, which fills arrRatios and binds the
 * grid. The Paint handler reads arrRatios, so it relies on loading having run first.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;

namespace microArray.replicate
{
	/// <summary>
	/// Summary description for ReplicateClusterForm.
	/// </summary>
	public class ReplicateClusterForm : System.Windows.Forms.Form
	{
		private MainForm objMainForm;
		private ReplicateTables objReplicateTables;
		private string[] arrReplicateFileList;
		/// <summary>
		/// One array per file, all holding the same per-row combined ratios, each used as a
		/// separate sort key.
		/// </summary>
		private double[][] arrRatios;
		private System.Data.DataSet ds=null;
		private System.Windows.Forms.DataGrid ICDataGrid;
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.Label ICLabelInfo;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Panel ICPanelPlot;

		public ReplicateClusterForm(MainForm objMainForm_in, string[] arrReplicateFileList_in)
		{
			InitializeComponent();
			objMainForm = objMainForm_in;
			arrReplicateFileList = arrReplicateFileList_in;
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.ICDataGrid = new System.Windows.Forms.DataGrid();
			this.ICLabelInfo = new System.Windows.Forms.Label();
			this.panel1 = new System.Windows.Forms.Panel();
			this.panel2 = new System.Windows.Forms.Panel();
			this.ICPanelPlot = new System.Windows.Forms.Panel();
			((System.ComponentModel.ISupportInitialize)(this.ICDataGrid)).BeginInit();
			this.panel1.SuspendLayout();
			this.panel2.SuspendLayout();
			this.SuspendLayout();
			// 
			// ICDataGrid
			// 
			this.ICDataGrid.AlternatingBackColor = System.Drawing.Color.Lavender;
			this.ICDataGrid.BackColor = System.Drawing.Color.WhiteSmoke;
			this.ICDataGrid.BackgroundColor = System.Drawing.Color.LightGray;
			this.ICDataGrid.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.ICDataGrid.CaptionBackColor = System.Drawing.Color.LightSteelBlue;
			this.ICDataGrid.CaptionForeColor = System.Drawing.Color.MidnightBlue;
			this.ICDataGrid.DataMember = "";
			this.ICDataGrid.Dock = System.Windows.Forms.DockStyle.Left;
			this.ICDataGrid.FlatMode = true;
			this.ICDataGrid.Font = new System.Drawing.Font("Tahoma", 8F);
			this.ICDataGrid.ForeColor = System.Drawing.Color.MidnightBlue;
			this.ICDataGrid.GridLineColor = System.Drawing.Color.Gainsboro;
			this.ICDataGrid.GridLineStyle = System.Windows.Forms.DataGridLineStyle.None;
			this.ICDataGrid.HeaderBackColor = System.Drawing.Color.MidnightBlue;
			this.ICDataGrid.HeaderFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.ICDataGrid.HeaderForeColor = System.Drawing.Color.WhiteSmoke;
			this.ICDataGrid.LinkColor = System.Drawing.Color.Teal;
			this.ICDataGrid.Location = new System.Drawing.Point(0, 0);
			this.ICDataGrid.Name = "ICDataGrid";
			this.ICDataGrid.ParentRowsBackColor = System.Drawing.Color.Gainsboro;
			this.ICDataGrid.ParentRowsForeColor = System.Drawing.Color.MidnightBlue;
			this.ICDataGrid.SelectionBackColor = System.Drawing.Color.CadetBlue;
			this.ICDataGrid.SelectionForeColor = System.Drawing.Color.WhiteSmoke;
			this.ICDataGrid.Size = new System.Drawing.Size(320, 381);
			this.ICDataGrid.TabIndex = 0;
			// 
			// ICLabelInfo
			// 
			this.ICLabelInfo.Location = new System.Drawing.Point(8, 16);
			this.ICLabelInfo.Name = "ICLabelInfo";
			this.ICLabelInfo.Size = new System.Drawing.Size(480, 16);
			this.ICLabelInfo.TabIndex = 2;
			this.ICLabelInfo.Text = "Label";
			this.ICLabelInfo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.ICLabelInfo);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(680, 48);
			this.panel1.TabIndex = 3;
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.ICPanelPlot);
			this.panel2.Controls.Add(this.ICDataGrid);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel2.Location = new System.Drawing.Point(0, 48);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(680, 381);
			this.panel2.TabIndex = 4;
			// 
			// ICPanelPlot
			// 
			this.ICPanelPlot.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ICPanelPlot.Location = new System.Drawing.Point(320, 0);
			this.ICPanelPlot.Name = "ICPanelPlot";
			this.ICPanelPlot.Size = new System.Drawing.Size(360, 381);
			this.ICPanelPlot.TabIndex = 1;
			this.ICPanelPlot.Paint += new System.Windows.Forms.PaintEventHandler(this.ICPanelPlot_Paint);
			// 
			// ReplicateClusterForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.BackColor = System.Drawing.Color.LightSteelBlue;
			this.ClientSize = new System.Drawing.Size(680, 429);
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.panel1);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.ForeColor = System.Drawing.Color.Navy;
			this.Name = "ReplicateClusterForm";
			this.Text = "Clustering";
			this.Load += new System.EventHandler(this.ReplicateClusterForm_Load);
			((System.ComponentModel.ISupportInitialize)(this.ICDataGrid)).EndInit();
			this.panel1.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private void loadDataGrid()
		{
			this.Cursor=System.Windows.Forms.Cursors.WaitCursor;
			objReplicateTables=new ReplicateTables(arrReplicateFileList);
			// The first file path must contain "gene-list", or Substring gets -1 and throws.
			// "C:/d/gene-list/a.txt" becomes "C:/d/" and then "C:/d/treated/1.dat".
			string tempStr=arrReplicateFileList[0].Substring(0,arrReplicateFileList[0].IndexOf("gene-list"));
			tempStr=tempStr+"treated/1.dat";
			objReplicateTables.loadReplicateTables(arrReplicateFileList,tempStr);
			this.ICLabelInfo.Text="Total number of rows = "+objReplicateTables.arrGeneTables[0].intNumRows+" in "+
				objReplicateTables.arrGeneTables.Length+" files";
			arrRatios=new double[objReplicateTables.arrGeneTables.Length][];
			for(int i=0;i<objReplicateTables.arrGeneTables.Length;i++)
			{
				arrRatios[i]=new double[objReplicateTables.arrGeneTables[0].intNumRows];
			}
			double temp;
			// Row counts are taken from the first file, so every file is assumed to have at least
			// that many rows.
			for(int j=0;j<objReplicateTables.arrGeneTables[0].intNumRows;j++)
			{
				temp=0.0;
				for(int i=0;i<objReplicateTables.arrGeneTables.Length;i++)
				{
					// Only entries whose Flags has no "-" count toward the combined ratio. For
					// example, unflagged ratios 3 and 4 give sqrt(9+16)=5.
					if(objReplicateTables.arrGeneTables[i].arrGeneColumns[j].Flags.IndexOf("-")<0)
					{
						temp=temp+Math.Pow(objReplicateTables.arrGeneTables[i].arrGeneColumns[j].Ratio,2);
					}
				}
				arrRatios[0][j]=Math.Sqrt(temp);
			}
			// Array.Sort reorders its key array in place. Sorting with arrRatios[0] would leave it
			// already sorted, so later files would keep their order. Each file therefore gets its
			// own fresh copy of the keys.
			for(int i=1;i<arrRatios.Length;i++)
				Array.Copy(arrRatios[0],arrRatios[i],arrRatios[0].Length);

			// Every file's gene columns are put into ascending order of the same combined values,
			// keeping row j aligned across files.
			for(int i=0;i<objReplicateTables.arrGeneTables.Length;i++)
				Array.Sort(arrRatios[i],objReplicateTables.arrGeneTables[i].arrGeneColumns);

			ds=getDS(arrRatios[0]);
			// Grid sorting is switched off so the displayed rows keep the order produced above.
			ICDataGrid.AllowSorting=false;
			ICDataGrid.SetDataBinding(ds,"GeneTable");
			
			this.Cursor=System.Windows.Forms.Cursors.Default;
		}
		private void reDraw(System.Drawing.Graphics g)
		{
			g.FillEllipse(new System.Drawing.SolidBrush(Color.Red),10,10,500,500);
		}
		private DataSet getDS(double[] arrRatio)
		{
			DataSet dstemp;
			dstemp=new System.Data.DataSet();
			
			dstemp.Tables.Add("GeneTable");
			
			// The columns are laid out as one "Sorted Ratio" column, then an ID/Ratio pair per
			// file. Two files give 5 columns.
			dstemp.Tables["GeneTable"].Columns.Add("Sorted Ratio");
			for(int i=1;i<=objReplicateTables.arrGeneTables.Length;i++)
			{	
				dstemp.Tables["GeneTable"].Columns.Add("ID "+i);
				dstemp.Tables["GeneTable"].Columns.Add("Ratio "+i);
			}
			int columnCount=0;
			foreach (DataColumn c in dstemp.Tables["GeneTable"].Columns)
			{
				c.ReadOnly=true;
				columnCount++;
			}
			int columnIndex=0;
			for(int j=0;j<objReplicateTables.arrGeneTables[0].intNumRows;j++)
			{
				object[] d=new object[columnCount];
				columnIndex=0;
				// arrRatio has already been sorted, so column 0 rises row by row alongside the
				// reordered genes.
				d[columnIndex]=arrRatio[j];
				for(int i=0;i<objReplicateTables.arrGeneTables.Length;i++)
				{
					columnIndex++;
					d[columnIndex]=objReplicateTables.arrGeneTables[i].arrGeneColumns[j].ID;
					columnIndex++;
					d[columnIndex]=objReplicateTables.arrGeneTables[i].arrGeneColumns[j].Ratio;
				}
				dstemp.Tables["GeneTable"].Rows.Add(d);
			}
			return dstemp;
		}

		private void ICPanelPlot_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			System.Drawing.Graphics g=e.Graphics;
			g.Clear(System.Drawing.Color.White);
			int width =100;
			int height=2;
			int gap=5;
			// Draws a fixed range of 500 rows, from 1000 to 1499. Each row is a 2-pixel strip, so
			// strips start at y=0 through y=998. Each file gets a 100-pixel column, with columns
			// 105 pixels apart.
			int begin=1000;
			int end=1500;
			int curheight=0;
			SolidBrush[] arr=new SolidBrush[7];
			arr[0]=new SolidBrush(System.Drawing.Color.Red);
			arr[1]=new SolidBrush(System.Drawing.Color.AliceBlue);
			arr[2]=new SolidBrush(System.Drawing.Color.Aqua);
			arr[3]=new SolidBrush(System.Drawing.Color.Beige);
			arr[4]=new SolidBrush(System.Drawing.Color.Blue);
			arr[5]=new SolidBrush(System.Drawing.Color.BlanchedAlmond);
			arr[6]=new SolidBrush(System.Drawing.Color.Red);
			for(int i=0;i<arrRatios.Length;i++)
			{
				for(int j=begin;j<end;j++)
				{
					curheight=(j-begin)*height;
					// The brush is chosen by the strip's y value modulo 7. For example, j=1003
					// gives y=6 and so brush 6.
					g.FillRectangle(arr[curheight%7],(width+gap)*i,curheight,width,height);
				}
			}
		}

		private void ReplicateClusterForm_Load(object sender, System.EventArgs e)
		{
			loadDataGrid();
		}
	}
}
