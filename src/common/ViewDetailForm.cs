/*
 * Shows a detail window for one or more comma-separated gene IDs, drawing on a set of replicate
 * data files. The constructor reads the map-file name from the header of the first replicate file
 * and loads a GeneMap. On load, the form lists each gene's map fields, writing RefSeq and GenBank
 * entries as clickable links, and fills a read-only grid with each replicate's R, G, ratio and
 * flags. fillDataGrid must run before either plot method, because it fills arrPlotRatioValues,
 * which both plots read. A single ID gets a bar chart and a saveable list of genes within 5% of it
 * by score. Several IDs get a point-and-line plot per gene, which is redrawn when a grid row is
 * deleted.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.IO;
using System.Diagnostics;
using System.Drawing.Drawing2D;
using microArray.plots;
namespace microArray.common
{
	public class ViewDetailForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Picture box whose image SaveNow writes; it is set from the plot on each mouse press over
		/// it.
		/// </summary>
		private PictureBox objPictureBoxForSaveImage;
		private System.Windows.Forms.DataGrid ICDataGrid;
		private System.Windows.Forms.RichTextBox ICTextboxDescription;
		private System.Windows.Forms.Button ICBtnSaveSimilarGene;
		private System.Windows.Forms.RichTextBox ICRichtextSimilarGenes;
		private System.Windows.Forms.PictureBox ICPicturePlot;
		/// <summary>
		/// Start (inclusive) and end (exclusive) of the similar-gene window in the sorted table,
		/// set by loadSimilarGenes.
		/// </summary>
		private int intBefore5 = 0;
		private int intAfter5 = 0;
		private GeneMap objGeneMap;
		private MainForm objMainForm;
		/// <summary>
		/// Created only by loadSimilarGenes, so it stays null in the multi-gene view; the save
		/// button uses that to tell the two views apart.
		/// </summary>
		private microArray.replicate.ReplicateTables objReplicateTables;
		// Required designer variable.
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Comma-separated gene IDs, where any comma means the multi-gene view. It is rebuilt from
		/// the remaining rows when a grid row is deleted.
		/// </summary>
		private string IDs;
		private string strLabName;
		/// <summary>
		/// Replicate data file paths. The first line of the first file is a tab-separated header of
		/// name=value pairs, and loadSimilarGenes needs the first path to contain "treated".
		/// </summary>
		private string[] arrReplicateFileList;
		/// <summary>
		/// One key array per replicate table, each holding a copy of the same per-row score, used
		/// to sort every table into the same order.
		/// </summary>
		private double[][] arrRatios;
		/// <summary>
		/// Ratio per replicate file and gene in file-major order, so index k*geneCount+m holds file
		/// k, gene m. It is filled by fillDataGrid and the row-deleting handler and read by both
		/// plot methods.
		/// </summary>
		private double[] arrPlotRatioValues;
		private System.Data.DataSet ds;
	
		public ViewDetailForm(MainForm objMainForm_in, string IDs_in, string strLabName_in, string[] arrReplicateFileList_in)
		{
			InitializeComponent();
			IDs					= IDs_in;
			objMainForm			= objMainForm_in;
			strLabName			= strLabName_in;
			this.MinimumSize	= new Size(500, 300);
			arrReplicateFileList = arrReplicateFileList_in;
			//Load the gene table with the same experiment name
			System.IO.StreamReader sr		= new System.IO.StreamReader(arrReplicateFileList[0]);
			// Only the header line is read. Its tab-separated parts are scanned for one whose text
			// before '=' is MapFile, and the text after that '=' becomes the map name: a part
			// "MapFile=genes.map" gives "genes.map". If no part matches, GeneMap gets an empty
			// string.
			string strText 					= sr.ReadLine();
			string[] parts					= strText.Split('\t');
			string mapFile					= "";
			for (int i=0;i<parts.Length;i++)
			{
				if (parts[i].Split('=')[0].Equals("MapFile")) 
				{
					mapFile		= parts[i].Split('=')[1];
					break;
				}
			}
			objGeneMap			= new GeneMap(objMainForm, mapFile);
			ICBtnSaveSimilarGene.Focus();
		}

		/*
		 * This notifies the main form that this form is closing
		 * */
		protected override void Dispose( bool disposing )
		{
			// The main form is notified before anything is released, on every call whether
			// disposing is true or false; designer components are disposed only when disposing is
			// true.
			objMainForm.CloseViewDetailForm(this);
			if( disposing )
				if(components != null)
				{
					components.Dispose();
				}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			this.ICTextboxDescription = new System.Windows.Forms.RichTextBox();
			this.ICDataGrid = new System.Windows.Forms.DataGrid();
			this.ICPicturePlot = new System.Windows.Forms.PictureBox();
			this.ICBtnSaveSimilarGene = new System.Windows.Forms.Button();
			this.ICRichtextSimilarGenes = new System.Windows.Forms.RichTextBox();
			((System.ComponentModel.ISupportInitialize)(this.ICDataGrid)).BeginInit();
			this.SuspendLayout();
			// 
			// ICTextboxDescription
			// 
			this.ICTextboxDescription.BackColor = System.Drawing.Color.LightSteelBlue;
			this.ICTextboxDescription.Location = new System.Drawing.Point(8, 8);
			this.ICTextboxDescription.Name = "ICTextboxDescription";
			this.ICTextboxDescription.Size = new System.Drawing.Size(412, 176);
			this.ICTextboxDescription.TabIndex = 9;
			this.ICTextboxDescription.Text = "";
			this.ICTextboxDescription.LinkClicked += new System.Windows.Forms.LinkClickedEventHandler(this.ICTextboxDescription_LinkClicked);
			this.ICTextboxDescription.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ICMainForm_KeyDown);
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
			this.ICDataGrid.FlatMode = true;
			this.ICDataGrid.Font = new System.Drawing.Font("Tahoma", 8F);
			this.ICDataGrid.ForeColor = System.Drawing.Color.MidnightBlue;
			this.ICDataGrid.GridLineColor = System.Drawing.Color.Gainsboro;
			this.ICDataGrid.GridLineStyle = System.Windows.Forms.DataGridLineStyle.None;
			this.ICDataGrid.HeaderBackColor = System.Drawing.Color.MidnightBlue;
			this.ICDataGrid.HeaderFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.ICDataGrid.HeaderForeColor = System.Drawing.Color.WhiteSmoke;
			this.ICDataGrid.LinkColor = System.Drawing.Color.Teal;
			this.ICDataGrid.Location = new System.Drawing.Point(424, 8);
			this.ICDataGrid.Name = "ICDataGrid";
			this.ICDataGrid.ParentRowsBackColor = System.Drawing.Color.Gainsboro;
			this.ICDataGrid.ParentRowsForeColor = System.Drawing.Color.MidnightBlue;
			this.ICDataGrid.SelectionBackColor = System.Drawing.Color.CadetBlue;
			this.ICDataGrid.SelectionForeColor = System.Drawing.Color.WhiteSmoke;
			this.ICDataGrid.Size = new System.Drawing.Size(448, 176);
			this.ICDataGrid.TabIndex = 0;
			this.ICDataGrid.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ICMainForm_KeyDown);
			// 
			// ICPicturePlot
			// 
			this.ICPicturePlot.Location = new System.Drawing.Point(424, 192);
			this.ICPicturePlot.Name = "ICPicturePlot";
			this.ICPicturePlot.Size = new System.Drawing.Size(448, 204);
			this.ICPicturePlot.TabIndex = 2;
			this.ICPicturePlot.TabStop = false;
			this.ICPicturePlot.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ICPicturePlot_MouseDown);
			this.ICPicturePlot.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ICMainForm_KeyDown);
			// 
			// ICBtnSaveSimilarGene
			// 
			this.ICBtnSaveSimilarGene.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.ICBtnSaveSimilarGene.Location = new System.Drawing.Point(136, 368);
			this.ICBtnSaveSimilarGene.Name = "ICBtnSaveSimilarGene";
			this.ICBtnSaveSimilarGene.Size = new System.Drawing.Size(128, 23);
			this.ICBtnSaveSimilarGene.TabIndex = 11;
			this.ICBtnSaveSimilarGene.Text = "Save Similar Genes";
			this.ICBtnSaveSimilarGene.Click += new System.EventHandler(this.ICBtnSaveSimilarGene_Click);
			this.ICBtnSaveSimilarGene.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ICMainForm_KeyDown);
			// 
			// ICRichtextSimilarGenes
			// 
			this.ICRichtextSimilarGenes.BackColor = System.Drawing.Color.LightSteelBlue;
			this.ICRichtextSimilarGenes.Location = new System.Drawing.Point(8, 188);
			this.ICRichtextSimilarGenes.Name = "ICRichtextSimilarGenes";
			this.ICRichtextSimilarGenes.Size = new System.Drawing.Size(412, 172);
			this.ICRichtextSimilarGenes.TabIndex = 10;
			this.ICRichtextSimilarGenes.Text = "";
			this.ICRichtextSimilarGenes.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ICMainForm_KeyDown);
			// 
			// ViewDetailForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.BackColor = System.Drawing.Color.LightSteelBlue;
			this.ClientSize = new System.Drawing.Size(880, 397);
			this.Controls.Add(this.ICTextboxDescription);
			this.Controls.Add(this.ICRichtextSimilarGenes);
			this.Controls.Add(this.ICDataGrid);
			this.Controls.Add(this.ICBtnSaveSimilarGene);
			this.Controls.Add(this.ICPicturePlot);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.ForeColor = System.Drawing.Color.Navy;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Name = "ViewDetailForm";
			this.Text = "Gene Detail";
			this.Load += new System.EventHandler(this.CVDetail_Load);
			((System.ComponentModel.ISupportInitialize)(this.ICDataGrid)).EndInit();
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ICMainForm_KeyDown);
			this.ResumeLayout(false);

		}
		/*
		 * This function will be called when the form is loaded
		 * 
		 */
		private void CVDetail_Load(object sender, System.EventArgs e)
		{
			// Cleared because the text below is built by appending field by field.
			ICTextboxDescription.Text ="";

			string s	= IDs;
			string[] arrIDs	= s.Split(',');
			int[] indices	= new int[arrIDs.Length];
			// Without map rows the method returns at once, so the grid, the gene list and the plot
			// all stay empty.
			if (objGeneMap.arrGeneMapRow==null)
			{
				MessageBox.Show("There are no map file loaded for this experiment");
				return;
			}
			for (int i=0;i<indices.Length;i++)
			{
					indices[i] = objGeneMap.getIndex(arrIDs[i]);
					for (int j=0;j<objGeneMap.arrGeneMapRow[indices[i]].Map.Length;j++)
					{
						if (objGeneMap.arrHeaders[j].ToUpper().Equals("REFSEQ")) 
						{
							ICTextboxDescription.Text	= ICTextboxDescription.Text+objGeneMap.arrHeaders[j]+": http://refseq="+objGeneMap.arrGeneMapRow[indices[i]].Map[j]+"\n";
						}
						else if (objGeneMap.arrHeaders[j].ToUpper().Equals("GENBANK NUMBER")) 
						{
							ICTextboxDescription.Text	= ICTextboxDescription.Text+objGeneMap.arrHeaders[j]+": http://genbank_number="+objGeneMap.arrGeneMapRow[indices[i]].Map[j]+"\n";
						}
						else 
						{
							ICTextboxDescription.Text	= ICTextboxDescription.Text+objGeneMap.arrHeaders[j]+": "+objGeneMap.arrGeneMapRow[indices[i]].Map[j]+"\n";
						}
					}
					ICTextboxDescription.Text = ICTextboxDescription.Text + "\n";
			}
				//set the textbox into read only mode
				ICTextboxDescription.ReadOnly	= true;

				// Both branches make the same call because fillDataGrid checks for a comma itself.
				// It has to run before the plot calls below, since it fills arrPlotRatioValues.
				if (IDs.IndexOf(",")>=0) 
				{
					fillDataGrid(IDs);
				}
				else 
				{
					fillDataGrid(IDs);
				}

				// Several genes are only listed; a single gene gets the similar-gene search, which
				// also creates objReplicateTables for the save button.
				if (IDs.IndexOf(",")>=0) 
				{
					ICRichtextSimilarGenes.Text = "Selected Genes:\n";
					for (int i=0;i<arrIDs.Length;i++) 
					{
						ICRichtextSimilarGenes.Text	= ICRichtextSimilarGenes.Text+ arrIDs[i]+"\n";
					}
				}
				else 
				{
					loadSimilarGenes(IDs);
				}
				
				//set the textbox into read only mode
				ICRichtextSimilarGenes.ReadOnly	= true;

				if (IDs.IndexOf(",")>=0) 
				{
					plotMultiRatioValue(IDs);
				}
				else 
				{
					plotRatioValue();
				}
				//set cursor at save button
				ICBtnSaveSimilarGene.Focus();
		}

		/*
		 * This function will draw the plot background
		 * */
		private void ICPanelPlot_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			//Initialize variable
			Graphics gr = e.Graphics;
			gr.FillEllipse(new SolidBrush(Color.Black), 0, 0, this.ICPicturePlot.Size.Width, this.ICPicturePlot.Size.Height);
			int iTotalData			= this.arrReplicateFileList.Length;
			int iTotalInterval		= 5;
			int iLeftMargin			= 10;
			int iRightMargin		= 10;
			microArray.plots.xyplot p				= new xyplot(gr, 0, 0, this.ICPicturePlot.Size.Width, this.ICPicturePlot.Size.Height, Color.Black);
			p.setPlotInfo(iLeftMargin, iRightMargin, this.ICPicturePlot.Width-iLeftMargin*2, this.ICPicturePlot.Size.Height-iRightMargin*2, iTotalData-1,  5, Color.Gray, Color.White ,true);
			p.setPlotAxisInfo(iTotalData, iTotalInterval, "Value", "Ratio", Color.LightGreen);
		}

		/*
		 * This function will fill the data grid
		 * */
		private void fillDataGrid(string IDs)
		{
			// Columns are ID, then Color/Shape only when several IDs are shown, then four per
			// replicate file, numbered from 1 when there is more than one file. For 2 files and 3
			// IDs that gives ID, Color/Shape, R-1, G-1, Ratio-1, Flags-1, R-2, G-2, Ratio-2,
			// Flags-2: 10 columns.
			ds = new DataSet();
			ds.Tables.Add("GeneTable");
			ds.Tables["GeneTable"].Columns.Add("ID");
			if (IDs.IndexOf(',')>=0) 
			{
				ds.Tables["GeneTable"].Columns.Add("Color/Shape");
			}

			int iVal = 0;
			if (arrReplicateFileList.Length>1) 
			{
				for (int i=0;i<arrReplicateFileList.Length;i++) 
				{
					iVal = (i+1);
					ds.Tables["GeneTable"].Columns.Add("R-"+iVal,typeof(double));
					ds.Tables["GeneTable"].Columns.Add("G-"+iVal,typeof(double));
					ds.Tables["GeneTable"].Columns.Add("Ratio-"+iVal,typeof(double));
					ds.Tables["GeneTable"].Columns.Add("Flags-"+iVal);
				}
			}
			else 
			{
				ds.Tables["GeneTable"].Columns.Add("R",typeof(double));
				ds.Tables["GeneTable"].Columns.Add("G",typeof(double));
				ds.Tables["GeneTable"].Columns.Add("Ratio",typeof(double));
				ds.Tables["GeneTable"].Columns.Add("Flags");
			}
			//set readonly
			foreach ( DataColumn col in ds.Tables["GeneTable"].Columns )
			{
				col.ReadOnly = true ;
			}

			string r;
			System.IO.StreamReader objStrereader;
			string path	= "";
			string line	= "";
			string[] v	= null;
			r	= IDs;
			string[] arrIDs	= r.Split(',');
			arrPlotRatioValues	= new double[this.arrReplicateFileList.Length*arrIDs.Length];
			double[] arrR		= new double[this.arrReplicateFileList.Length*arrIDs.Length];
			double[] arrG		= new double[this.arrReplicateFileList.Length*arrIDs.Length];
			string[] arrFlag	= new string[this.arrReplicateFileList.Length*arrIDs.Length];
			// Flags start as empty strings so the ToString calls below still work for a gene that
			// matched no line.
			for (int t=0;t<arrFlag.Length;t++) 
			{
				arrFlag[t] = "";
			}
			int j =0;
			// Each file is reread once per ID. Its first line, the header, is skipped, and each
			// comma-separated line whose field 1 equals the ID supplies R, G, flags and ratio from
			// fields 9 to 12. j counts matches across all files, so the file-major layout holds
			// only while each ID matches exactly one line per file.
			for (int k=0;k<this.arrReplicateFileList.Length;k++) 
			{
				for (int m=0;m<arrIDs.Length;m++)
				{
					path		= this.arrReplicateFileList[k];
					objStrereader	= new System.IO.StreamReader(path);
					line		= objStrereader.ReadLine();
					line		= objStrereader.ReadLine();
					while (line!=null)
					{
						//load the data
						v	= line.Split(',');
						if (arrIDs[m].Equals(v[1])) 
						{
							arrR[j]				= Convert.ToDouble(v[9]);
							arrG[j]				= Convert.ToDouble(v[10]);
							arrFlag[j]			= v[11];
							arrPlotRatioValues[j]	= Convert.ToDouble(v[12]);
							j++;
						}
						line = objStrereader.ReadLine();
					}
					objStrereader.Close();
				}
			}
			// Rows are assembled from the file-major arrays: with 3 IDs and 2 files, gene 1 takes
			// index 1 from file 0 and index 4 from file 1. Values go in as strings, and the
			// DataTable converts them to the double columns.
			j = 0;
			for (int m=0;m<arrIDs.Length;m++)
			{
				if (IDs.IndexOf(',')>=0) 
				{
					// Multi-gene rows carry the extra Color/Shape cell, so file k's four values
					// start at 2+4k here, not at 1+4k as in the single-gene branch.
					object[] data	= new object[2+4*this.arrReplicateFileList.Length];
					data[0]			= arrIDs[m].ToString();
					data[1]			= getColorShape(m);
					for (int k=0;k<this.arrReplicateFileList.Length;k++) 
					{
						j				= m+k*arrIDs.Length;
						data[(1+k*4+1)]	= arrR[j].ToString();
						data[(1+k*4+2)]	= arrG[j].ToString();
						data[(1+k*4+3)]	= arrPlotRatioValues[j].ToString();
						data[(1+k*4+4)]	= arrFlag[j].ToString();
					}
					ds.Tables["GeneTable"].Rows.Add(data);
				}
				else 
				{
					object[] data	= new object[1+4*this.arrReplicateFileList.Length];
					data[0]			= arrIDs[m].ToString();
					for (int k=0;k<this.arrReplicateFileList.Length;k++) 
					{
						j           = m+k*arrIDs.Length;
						data[k*4+1] = arrR[j].ToString();
						data[k*4+2] = arrG[j].ToString();
						data[k*4+3] = arrPlotRatioValues[j].ToString();
						data[k*4+4] = arrFlag[j].ToString();
					}
					ds.Tables["GeneTable"].Rows.Add(data);
				}
			}
			// The handler runs while the deleted row is still in the table, which
			// ViewDetailForm_RowDeleting relies on to skip it.
			ds.Tables["GeneTable"].RowDeleting +=new DataRowChangeEventHandler(ViewDetailForm_RowDeleting);
			ICDataGrid.RowHeadersVisible		= true;
			//Bind the table to the grid.
			ICDataGrid.SetDataBinding(ds, "GeneTable");
		}

		private void loadSimilarGenes(string ID)
		{
			// The sample file is everything before the first "treated" in the first replicate
			// path, plus "treated/1.dat"; a first path without "treated" makes Substring throw.
			objReplicateTables = new microArray.replicate.ReplicateTables(arrReplicateFileList);
			string sampleFile	= arrReplicateFileList[0].Substring(0, arrReplicateFileList[0].IndexOf("treated"));
			sampleFile			= sampleFile + "treated/1.dat";
			objReplicateTables.loadReplicateTables(arrReplicateFileList, sampleFile);
			ICRichtextSimilarGenes.Text	= "Similar Genes:\n\n";
			arrRatios				= new double[objReplicateTables.arrGeneTables.Length][];
			for (int i=0;i<objReplicateTables.arrGeneTables.Length;i++) 
			{
				arrRatios[i] = new Double[objReplicateTables.arrGeneTables[0].intNumRows];
			}
			double sum=0.0;
			// Each row's score is the square root of the sum of squared ratios over all tables,
			// skipping any table whose flags for that row contain '-'. Ratios 3 and 4 in two
			// unflagged tables give 5; a row flagged in every table scores 0.
			for (int j=0;j<objReplicateTables.arrGeneTables[0].intNumRows;j++) 
			{
				sum				= 0;
				for (int i=0;i<objReplicateTables.arrGeneTables.Length;i++)
				{
					if (objReplicateTables.arrGeneTables[i].arrGeneColumns[j].Flags.IndexOf("-")<0) 
					{
						sum				= sum+Math.Pow(objReplicateTables.arrGeneTables[i].arrGeneColumns[j].Ratio, 2);
					}
				}
				arrRatios[0][j]	= Math.Sqrt(sum);
			}

			// Each table needs its own copy of the scores because Array.Sort reorders the key
			// array along with the items. Sorting every table by the same keys puts their rows in
			// ascending score order.
			for (int i=1;i<arrRatios.Length;i++) 
			{
				Array.Copy(arrRatios[0], arrRatios[i], arrRatios[0].Length);
			}
			
			for (int i=0;i<objReplicateTables.arrGeneTables.Length;i++) 
			{
				Array.Sort(arrRatios[i], objReplicateTables.arrGeneTables[i].arrGeneColumns);
			}
			int iStart	= 0;
			// The selected gene is searched for in the sorted table 0, so iStart is its rank by
			// score.
			for (int i=0;i<objReplicateTables.arrGeneTables[0].intNumRows;i++) 
			{
				if (objReplicateTables.arrGeneTables[0].arrGeneColumns[i].ID.Equals(ID)) 
				{
					iStart = i;
					break;
				}
			}
			
			// The window reaches 5% of the row count on each side of the selected gene, as the
			// label says. For example, with 2000 rows and the gene at position 500, rows 400 to
			// 599 are marked, 200 genes. If the ID is not found, iStart stays at 0.
			intBefore5	= iStart-Convert.ToInt32((objReplicateTables.arrGeneTables[0].intNumRows*0.05));
			intAfter5	= iStart+Convert.ToInt32((objReplicateTables.arrGeneTables[0].intNumRows*0.05));
			// Clamped to the table, with intAfter5 exclusive. A gene at rank 10 of 2000 rows gets
			// rows 0 to 109, 110 genes. Convert.ToInt32 rounds halves to even, so both 30 rows
			// (1.5) and 50 rows (2.5) give a reach of 2.
			if (intBefore5<0) 
			{
				intBefore5 = 0;
			}
			if (intAfter5>objReplicateTables.arrGeneTables[0].intNumRows) 
			{
				intAfter5 = objReplicateTables.arrGeneTables[0].intNumRows;
			}
			int iTotal = intAfter5-intBefore5;
			// This replaces the heading set above, so the list starts with this count line.
			ICRichtextSimilarGenes.Text	= "Similar Genes (+/- 5%) Total Count = "+iTotal+"\n\n";
			// A loaded table has every row marked, so the others are unmarked first.
			for (int j=0;j<objReplicateTables.arrGeneTables[0].intNumRows;j++) 
			{
				objReplicateTables.arrGeneTables[0].arrGeneColumns[j].blnSaveThis	= false;
			}
			// The rows of table 0 marked here are what the save button passes on to SaveFileForm.
			for (int j=intBefore5;j<intAfter5;j++) 
			{
				objReplicateTables.arrGeneTables[0].arrGeneColumns[j].blnSaveThis	= true;
				ICRichtextSimilarGenes.Text	= ICRichtextSimilarGenes.Text+ objReplicateTables.arrGeneTables[0].arrGeneColumns[j].ID+"\n";
			}
		}

		private void plotRatioValue()
		{
			Bitmap ICbitmapBarchart 	= new Bitmap(this.ICPicturePlot.Width, this.ICPicturePlot.Height);
			// The blank bitmap goes through a tick-named picture file under the data directory's tmp
			// folder, and the plot is drawn onto the loaded copy. Image.FromFile keeps that file
			// locked while the picture box shows the image.
			string filename				= objMainForm.getDataDirectory()+"/tmp/"+DateTime.Now.Ticks.ToString()+".jpeg";
			ICbitmapBarchart.Save(filename, System.Drawing.Imaging.ImageFormat.Png);
			System.Drawing.Image imgPhoto	= System.Drawing.Image.FromFile(filename);
			int iWidth						= this.ICPicturePlot.Size.Width;
			int iHeight						= this.ICPicturePlot.Size.Height;
			ICPicturePlot.Image		= imgPhoto;		
			ICPicturePlot.Image		= imgPhoto;
			// All drawing goes onto imgPhoto, the image the picture box shows; the Refresh at the
			// end repaints it.
			Graphics myGraphic		= Graphics.FromImage(imgPhoto);
			int Ox					= 0;
			int Oy					= 0;
			int iLeftMargin			= 5;
			int iUpperMargin		= 5;
			int iRightMargin		= iWidth-iLeftMargin-5;
			int iLowerMargin		= iHeight-iUpperMargin-5;
			int iCountUnit			= 0;
			int iCountForEachUnit	= 5;
			bool blnGrid			= true;
			// Single-gene bar chart with 5-pixel margins and one bar per entry of
			// arrPlotRatioValues, which here holds one ratio per replicate file.
			microArray.plots.barplot p	= new barplot(myGraphic, Ox, Oy, iWidth, iHeight, Color.Black);
			p.setPlotInfo(iLeftMargin, iUpperMargin, iRightMargin, iLowerMargin, iCountUnit, iCountForEachUnit, Color.White, Color.Gray, blnGrid);
			double dbMaxRatioVal	= Double.MinValue;
			double dbMinRatioVal	= Double.MaxValue;
			for (int i=0;i<arrPlotRatioValues.Length;i++) 
			{
				if (arrPlotRatioValues[i]>dbMaxRatioVal) 
				{
					dbMaxRatioVal = arrPlotRatioValues[i];
				}
				if (arrPlotRatioValues[i]<dbMinRatioVal) 
				{
					dbMinRatioVal = arrPlotRatioValues[i];
				}
			}
			int iXTotal;
			int iYTotal;
			bool blnNoCondition	= false;
			// The vertical range is 1.5 times the largest magnitude, rounded and at least 1, then
			// doubled, with 2 raised to 3. A max of 1.2 and no negatives gives 2, doubled to 4. A
			// max of 0.5 gives 1, doubled to 2, then raised to 3. A min of -3 with a max of 1
			// gives -4.5, rounded to -4, so 4, doubled to 8.
			if (dbMinRatioVal<0) 
			{
				blnNoCondition = true;
			}
			if (blnNoCondition) 
			{
				if (Math.Abs(dbMinRatioVal)>dbMaxRatioVal) 
				{
					iYTotal = Math.Abs(Convert.ToInt32(dbMinRatioVal*1.5));
				}
				else 
				{
					iYTotal = Math.Abs(Convert.ToInt32(dbMaxRatioVal*1.5));
				}
				if (iYTotal<1) 
				{
					//round to 1.0 incase it is fraction
					iYTotal = 1;
				}
			}
			else 
			{
				iYTotal = Math.Abs(Convert.ToInt32(dbMaxRatioVal*1.5));
				if (iYTotal<1) 
				{
					iYTotal = 1;
				}
			}
			iYTotal						= iYTotal *2;
			if (iYTotal==2) 
			{
				iYTotal++;
			}
			// One x slot per bar plus one, so the loop below runs once per ratio value.
			iXTotal						= this.arrPlotRatioValues.Length+1;
			p.setPlotAxisInfo(iXTotal, iYTotal, "Ratio", "Count", Color.LightGreen);
			string SetName	= "";
			// With a negative ratio the bars stand on a zero line half way up the plot, so the
			// negative ones hang below it.
			if (blnNoCondition)
			{
				myGraphic.TranslateTransform(0, -iLowerMargin/2);
			}
			for (int i=0;i<iXTotal-1;i++) 
			{
				// The label is the file name after the last '/', cut to at most 5 characters. The
				// file list is indexed by bar number, which lines up because a single gene has one
				// ratio per file.
				SetName = this.arrReplicateFileList[i];
				SetName = SetName.Substring(SetName.LastIndexOf("/")+1, SetName.Length-SetName.LastIndexOf("/")-1);
				SetName = SetName.Substring(0, Math.Min(5, SetName.Length));

				//set the color
				{
					// i%3 is always 0, 1 or 2, so the bars cycle through Khaki, GreenYellow and
					// Gold.
					if (i%3==0)
					{ 
						p.plotBar2(i+1, arrPlotRatioValues[i] , 20,	"", Color.Khaki		 ,SetName);
					}
					else if (i%3==1)
					{ 
						p.plotBar2(i+1, arrPlotRatioValues[i] , 20,	"", Color.GreenYellow,	SetName);
					}
					else if (i%3==2)
					{ 
						p.plotBar2(i+1, arrPlotRatioValues[i] , 20,	"", Color.Gold       ,SetName);
					}
					else if (i%3==3)
					{ 
						p.plotBar2(i+1, arrPlotRatioValues[i] , 20,	"", Color.LightBlue,SetName);
					}
					else if (i%3==4)
					{ 
						p.plotBar2(i+1, arrPlotRatioValues[i] , 20,	"", Color.NavajoWhite,SetName);
					}
					else if (i%3==5)
					{ 
						p.plotBar2(i+1, arrPlotRatioValues[i] , 20,	"", Color.SpringGreen,SetName);
					}
					else if (i%3==6)
					{ 
						p.plotBar2(i+1, arrPlotRatioValues[i] , 20,	"", Color.Turquoise, SetName);
					}
					else if (i%3==7)
					{ 
						p.plotBar2(i+1, arrPlotRatioValues[i] , 20,	"", Color.Orange, SetName);
					}
					else 
					{ 
						p.plotBar2(i+1, arrPlotRatioValues[i] , 20,	"", Color.White, SetName);
					}
				}
			}
			this.ICPicturePlot.Refresh();
		}

		private void ICBtnSaveSimilarGene_Click(object sender, System.EventArgs e)
		{
			// objReplicateTables is created only for a single gene, so null means the multi-gene
			// view.
			if (objReplicateTables == null) 
			{
				MessageBox.Show("This function is not supported when multiple genes are selected");
			}
			else 
			{
				if (objReplicateTables.arrGeneTables[0]!=null) 
				{
					// Table 0 holds the sorted rows, with blnSaveThis marking the +/- 5% window
					// chosen by loadSimilarGenes.
					objReplicateTables.arrGeneTables[0].setFileName(arrReplicateFileList[0]);
					SaveFileForm saveForm	= new SaveFileForm("Similar", objMainForm,objReplicateTables.arrGeneTables[0] , true, true, "Similar Genes (+/- 5%)");
					saveForm.StartPosition	= FormStartPosition.CenterScreen;
					saveForm.ShowDialog();
				}
			}
		}

		private void plotMultiRatioValue(string IDs)
		{
			// Same temp-file image setup as plotRatioValue, but with wider margins for the axis
			// labels.
			Bitmap ICbitmapBarchart 	= new Bitmap(this.ICPicturePlot.Width, this.ICPicturePlot.Height);
			string filename				= objMainForm.getDataDirectory()+"/tmp/"+DateTime.Now.Ticks.ToString()+".jpeg";
			ICbitmapBarchart.Save(filename, System.Drawing.Imaging.ImageFormat.Png);
			System.Drawing.Image imgPhoto	= System.Drawing.Image.FromFile(filename);
			int iWidth						= this.ICPicturePlot.Size.Width;
			int iHeight						= this.ICPicturePlot.Size.Height;
			ICPicturePlot.Image		= imgPhoto;		
			ICPicturePlot.Image		= imgPhoto;
			Graphics myGraphic		= Graphics.FromImage(imgPhoto);
			int Ox					= 0;
			int Oy					= 0;
			int iLeftMargin			= 55;
			int iUpperMargin		= 40;
			int iRightMargin		= iWidth-iLeftMargin-10;
			int iLowerMargin		= iHeight-iUpperMargin-10;
			int iYLabelTotal		= 3; // it is the default one
			bool blnGrid			= true;
			microArray.plots.xyplot p	= new xyplot(myGraphic, Ox, Oy, iWidth, iHeight, Color.Black);
			string[] parts			= IDs.Split(',');
			// Genes are counted across each file; with file-major ratios, length divided by the
			// gene count is the number of replicate files.
			int iHorizontalCount	= parts.Length;
			int iLineCount			= arrPlotRatioValues.Length/iHorizontalCount;
			p.setPlotInfo(iLeftMargin, iUpperMargin, iRightMargin, iLowerMargin, iLineCount, iYLabelTotal, Color.White, Color.Gray, blnGrid);
			double dbMaxRatioVal	= Double.MinValue;
			double dbMinRatioVal	= Double.MaxValue;
			for (int i=0;i<arrPlotRatioValues.Length;i++) 
			{
				if (arrPlotRatioValues[i]>dbMaxRatioVal) 
				{
					dbMaxRatioVal = arrPlotRatioValues[i];
				}
				if (arrPlotRatioValues[i]<dbMinRatioVal) 
				{
					dbMinRatioVal = arrPlotRatioValues[i];
				}
			}
			// The vertical range is the rounded maximum ratio plus one, with a floor of 1. A max
			// of 2.6 gives 3, then 4. A max of 0.3 rounds to 0, and both the range and the top
			// label become 1.
			int iXTotal				= Convert.ToInt32(dbMaxRatioVal);
			if (iXTotal<1) 
			{
				//round to 1.0 incase it is fraction
				iXTotal = 1;
			}
			int iYTotal				= this.arrPlotRatioValues.Length/iHorizontalCount+1; //one extra on right and one extra on left
			int iLabelYNumber		= Convert.ToInt32(dbMaxRatioVal);
			int iMinLabelNumber		= 0;
			if (iLabelYNumber==0) 
			{
				iLabelYNumber	= 1;	
				iXTotal			= 1;
			}
			else 
			{
				iLabelYNumber++;	
				iXTotal++;
			}
			p.setPlotAxisInfo(iYTotal, iXTotal, "# Replicates", "", Color.LightGreen);
			p.labelAxisPoints2(0, iYTotal, iMinLabelNumber, iLabelYNumber, Color.White, false, this.arrReplicateFileList);
				int iYPoint				= 0;
				int iGeneCount			= 0;
				Color cl				= Color.White;
				string shape			= "";
				MyPointInfo[]	pointInfo		= new MyPointInfo[arrPlotRatioValues.Length];
				for (int j=0;j<arrPlotRatioValues.Length;j++)
				{
						// Point j belongs to gene j%geneCount and file j/geneCount, drawn at x =
						// file+1. With 3 genes and 2 files, j=4 is gene 1 at x=2.
						iGeneCount	= j%iHorizontalCount;
						iYPoint		= j/iHorizontalCount+1;
					// Shape and color depend only on the gene index, and every index past 7 is a
					// pink circle. The grid's Color/Shape text comes from getColorShape with the
					// same index, so an edit to one list needs the matching edit in the other.
					if (iGeneCount==0) 
					{
						shape	= "circle";
						cl		= Color.Khaki;
					}
					else if (iGeneCount==1)
					{
						shape	= "rectangle";	
						cl		= Color.Green;
					}
					else if (iGeneCount==2)
					{
						shape	= "diamond";	
						cl		= Color.Red;
					}
					else if (iGeneCount==3)
					{ 
						shape	= "triangle";	
						cl		= Color.Blue;
					}
					else if (iGeneCount==4)
					{ 
						shape	= "circle";	
						cl		= Color.Orange;
					}
					else if (iGeneCount==5)
					{ 

						shape	= "rectangle";	
						cl		= Color.Yellow;
					}	
					else if (iGeneCount==6)
					{ 
						shape	= "circle";	
						cl		= Color.Turquoise;
					}	
					else if (iGeneCount==7)
					{ 
						shape	= "rectangle";	
						cl		= Color.White;

					}
					else 
					{
						shape	= "circle";
						cl		= Color.Pink;

					}
					pointInfo[j] = new MyPointInfo();
					//directly put the convertedRatioScore because you don't want to keep caculating it
					pointInfo[j].dbYValue			= arrPlotRatioValues[j];
					pointInfo[j].intSize			= 10;
					pointInfo[j].intXPoint			= iYPoint;
					pointInfo[j].myColor			= cl;
					pointInfo[j].strShape			= shape;
					pointInfo[j].intID				= iGeneCount;
				}
				// A gene's points sit every geneCount entries. Each point is joined to the same
				// gene's point in the next file, and the point in the last file has no successor.
				for (int j=0;j<iHorizontalCount;j++)
				{
					iYPoint						= j+1;
					for (int k=j;k<pointInfo.Length-iHorizontalCount;k=k+iHorizontalCount) 
					{
						p.DrawConnectPoints(pointInfo[k].intXPoint, pointInfo[k].dbYValue, pointInfo[k+iHorizontalCount].intXPoint, pointInfo[k+iHorizontalCount].dbYValue, pointInfo[k].intSize, pointInfo[k].myColor);
					}
				}
				// Markers are drawn after all the lines so they sit on top of them.
				for (int j=0;j<pointInfo.Length;j++)
				{
					p.plotPoint(pointInfo[j].intXPoint, pointInfo[j].dbYValue, pointInfo[j].intSize, pointInfo[j].strShape, pointInfo[j].myColor);
				}
			ICPicturePlot.Refresh();
		}

		//Grid search result datagrid row removing event
		private void ViewDetailForm_RowDeleting(object sender, System.Data.DataRowChangeEventArgs e)
		{
			//rebuild the search result
			IDs = "";
			// Counts the surviving rows in order, so the remaining genes get consecutive
			// Color/Shape labels that match the indices plotMultiRatioValue will use.
			int iKept = 0;
			for (int i=0;i<ds.Tables["GeneTable"].Rows.Count;i++)
			{
				// The row being deleted is the event's row, and the remaining IDs are rebuilt
				// without it. If no rows are left, the plot is not redrawn.
				if (ds.Tables["GeneTable"].Rows[i]!=e.Row) 
				{
					IDs	= IDs+ds.Tables["GeneTable"].Rows[i][0]+",";
					if (ds.Tables["GeneTable"].Columns.Contains("Color/Shape"))
					{
						// Read-only is lifted only for this write and restored straight after.
						ds.Tables["GeneTable"].Columns["Color/Shape"].ReadOnly = false;
						ds.Tables["GeneTable"].Rows[i]["Color/Shape"] = getColorShape(iKept);
						ds.Tables["GeneTable"].Columns["Color/Shape"].ReadOnly = true;
					}
					iKept++;
				}
			}
			if (IDs.Length==0) 
			{
				return;
			}
			//remove the last ","
			IDs				= IDs.Substring(0, IDs.LastIndexOf(','));
			//replot again
			System.IO.StreamReader objStrereader;
			string path		= "";
			string line		= "";
			string[] v		= null;
			// Only the ratios are reread, using the same file-major scan as fillDataGrid. The grid
			// keeps its own rows, and the multi-gene plot is used even when a single gene is left.
			string[] arrIDs	= IDs.Split(',');
			arrPlotRatioValues	= new double[this.arrReplicateFileList.Length*arrIDs.Length];
			double[] arrR		= new double[this.arrReplicateFileList.Length*arrIDs.Length];
			double[] arrG		= new double[this.arrReplicateFileList.Length*arrIDs.Length];
			string[] arrFlag	= new string[this.arrReplicateFileList.Length*arrIDs.Length];
			int j				= 0;
			for (int k=0;k<this.arrReplicateFileList.Length;k++) 
			{
				for (int m=0;m<arrIDs.Length;m++)
				{
					path		= this.arrReplicateFileList[k];
					objStrereader	= new System.IO.StreamReader(path);
					line		= objStrereader.ReadLine();
					line		= objStrereader.ReadLine();
					while (line!=null)
					{
						//load the data
						v	= line.Split(',');
						if (arrIDs[m].Equals(v[1])) 
						{
							arrPlotRatioValues[j]		= Convert.ToDouble(v[12]);
							j++;
						}
						line = objStrereader.ReadLine();
					}
					objStrereader.Close();
				}
			}
			plotMultiRatioValue(IDs);
		}

		//return the color and shape information
		private string getColorShape(int intID)
		{
			// Text for the grid's Color/Shape column; every index of 8 or more gives Pink/Circle.
			string str = "";
			if (intID==0)
			{ 
				str = "Khaki/Circle";
			}
			else if (intID==1)
			{ 
				str = "Green/Square";
			}
			else if (intID==2)
			{ 
				str = "Red/Diamond";
			}
			else if (intID==3)
			{ 
				str = "Blue/Triangle";
			}
			else if (intID==4)
			{ 
				str = "Orange/Circle";
			}
			else if (intID==5)
			{ 

				str = "SpringGreen/Square";
			}	
			else if (intID==6)
			{ 
				str = "Turquoise/Circle";
			}	
			else if (intID==7)
			{ 
				str = "White/Square";
			}
			else 
			{
				str = "Pink/Circle";
			}
			return str;
		}

		private void ICLabelUniGene_Click(object sender, System.EventArgs e)
		{
		
		}

		private void ICTextboxDescription_LinkClicked(object sender, System.Windows.Forms.LinkClickedEventArgs e)
		{
			string name = e.LinkText.Substring(e.LinkText.IndexOf("="), e.LinkText.Length-e.LinkText.IndexOf("="));
			if (e.LinkText.ToUpper().IndexOf("REFSEQ")>=0) 
			{
				Process.Start("http://www.ncbi.nlm.nih.gov/entrez/query.fcgi?db=gene&cmd=search&term="+name.Replace("=",""));
			}
			else if (e.LinkText.ToUpper().IndexOf("GENBANK_NUMBER")>=0) 
			{
				Process.Start("http://www.ncbi.nlm.nih.gov/entrez/query.fcgi?db=gene&cmd=search&term="+name.Replace("=","").Replace("_", "+"));
			}
		}


		private void ICPicturePlot_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Every press on the plot replaces its context menu with a new one-item menu wired to
			// SaveNow.
			if (ICPicturePlot.Visible==true) 
			{
				this.objPictureBoxForSaveImage	= ICPicturePlot;
				MenuItem[] items				= new MenuItem[1];
				items[0]						= new MenuItem("Save Image...");
				items[0].Enabled				= true;
				items[0].Click					+= new System.EventHandler(SaveNow);
				objPictureBoxForSaveImage.ContextMenu = new ContextMenu(items);
			}
		}
		/// <summary>
		/// This is to save the image from picture box
		/// </summary>
		private void SaveNow(object sender, EventArgs e)
		{
			SaveFileDialog fdlg			= new SaveFileDialog();
			fdlg.Filter					= "Bitmap Image |*.bmp";
			fdlg.Title					= "Save an Image File";
			fdlg.ShowDialog();
			// A cancelled dialog leaves FileName empty, so nothing is written in that case.
			if(fdlg.FileName != "")
			{
				// The shown plot image is written as BMP to the stream OpenFile returns, whatever
				// extension was typed.
				System.IO.FileStream fs = (System.IO.FileStream)fdlg.OpenFile();
				objPictureBoxForSaveImage.Image.Save(fs, System.Drawing.Imaging.ImageFormat.Bmp);
				fs.Close();
			}
		}

		private void ICMainForm_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// This handler is wired to the form and every control, so Escape closes the window
			// whichever control has focus.
			if (e.KeyCode==Keys.Escape) 
			{
				//now close the form
				this.Close();
			}
		}
	}
}
