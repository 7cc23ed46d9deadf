/*
 * Lets the user pick which gene map columns and Venn ratio columns to write, then saves the chosen
 * genes as a tab-separated text file. The constructor only stores the caller's ID list, inclusion
 * flags and up to four ratio arrays. The Load handler then reads the gene table from the given
 * file and builds a GeneMap unless the table's map file is "(none)", leaving objGeneMap null
 * otherwise. The save handler branches on that field: with no map it writes only IDs and ratios,
 * and with a map it looks each ID up and writes the checked map columns. AddText performs every
 * write into the chosen file.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Text;

namespace microArray.common 
{
	public class CustomOutputFormVenn : System.Windows.Forms.Form
	{
		// instance variables
			private MainForm			objMainForm;
			/// <summary>
			/// Path of the gene table file read in the Load handler; a name containing "gene-list"
			/// selects a different loader.
			/// </summary>
			private string				strFileName;
			/// <summary>
			/// Null when the gene table names no map file; the save handler uses this to choose
			/// between ID-only output and gene map column output.
			/// </summary>
			private GeneMap				objGeneMap;
			private GeneTable			objGeneTable;
			/// <summary>
			/// Number of ratio columns to write; only the four ratio arrays below supply values, so
			/// values can appear only for positions 1 to 4.
			/// </summary>
			private int                 intNumVenn;
			private string[]			arrIDVenn;
			/// <summary>
			/// Inclusion flag per gene; the no-map branch reads it at the same position as
			/// arrIDVenn, while the map branch reads it at the gene map index.
			/// </summary>
			private bool[]				arrBlnVennAll;
			/// <summary>
			/// First of four ratio arrays, chosen by column position k = 1 to 4 when the Ratio(s)
			/// box is checked; each is indexed the same way as arrBlnVennAll in the branch that
			/// reads it.
			/// </summary>
			private double[]            arrRatioVenn1;
			private double[]            arrRatioVenn2;
			private double[]            arrRatioVenn3;
			private double[]            arrRatioVenn4;
		//

		private System.Windows.Forms.Button ICBtnSave;
		/// <summary>
		/// ICMap1 to ICMap13 select gene map columns 1 to 13 by matching number, both for the
		/// header (arrHeaders) and for each row value (Map).
		/// </summary>
		private System.Windows.Forms.CheckBox ICMap1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.CheckBox ICMap2;
		private System.Windows.Forms.CheckBox ICMap3;
		private System.Windows.Forms.CheckBox ICMap4;
		private System.Windows.Forms.CheckBox ICMap8;
		private System.Windows.Forms.CheckBox ICMap7;
		private System.Windows.Forms.CheckBox ICMap6;
		private System.Windows.Forms.CheckBox ICMap5;
		private System.Windows.Forms.CheckBox ICMap9;
		private System.Windows.Forms.CheckBox ICMap10;
		private System.Windows.Forms.CheckBox ICMap11;
		private System.Windows.Forms.CheckBox ICMap12;
		private System.Windows.Forms.CheckBox ICMap13;
		/// <summary>
		/// The Ratio(s) box; unlike the map column boxes from ICMap2 on, it stays enabled when
		/// there is no gene map.
		/// </summary>
		private System.Windows.Forms.CheckBox ICMap19;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// InitializeComponent runs first so the controls exist; the arrays are kept by reference,
		/// not copied, so the caller's later changes are seen at save time.
		/// </summary>
		public CustomOutputFormVenn(MainForm objMainForm_in, string strFileName_in, int intNumVenn, string[] arrIDVenn, 
			                       bool[] arrBlnVennAll, double[] arrRatioVenn1, double[] arrRatioVenn2, 
								   double[] arrRatioVenn3, double[] arrRatioVenn4)
		{
			// required
			InitializeComponent();

			// initial settings
				objMainForm = objMainForm_in;
				strFileName = strFileName_in;
				this.intNumVenn = intNumVenn;
				this.arrRatioVenn1 = arrRatioVenn1;
				this.arrRatioVenn2 = arrRatioVenn2;
				this.arrRatioVenn3 = arrRatioVenn3;
				this.arrRatioVenn4 = arrRatioVenn4;
				this.arrIDVenn = arrIDVenn;
				this.arrBlnVennAll = arrBlnVennAll;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components !=null)
				{
					components.Dispose();
				}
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
			this.ICBtnSave = new System.Windows.Forms.Button();
			this.ICMap1 = new System.Windows.Forms.CheckBox();
			this.label1 = new System.Windows.Forms.Label();
			this.ICMap2 = new System.Windows.Forms.CheckBox();
			this.ICMap3 = new System.Windows.Forms.CheckBox();
			this.ICMap4 = new System.Windows.Forms.CheckBox();
			this.ICMap8 = new System.Windows.Forms.CheckBox();
			this.ICMap7 = new System.Windows.Forms.CheckBox();
			this.ICMap6 = new System.Windows.Forms.CheckBox();
			this.ICMap5 = new System.Windows.Forms.CheckBox();
			this.ICMap9 = new System.Windows.Forms.CheckBox();
			this.ICMap10 = new System.Windows.Forms.CheckBox();
			this.ICMap11 = new System.Windows.Forms.CheckBox();
			this.ICMap12 = new System.Windows.Forms.CheckBox();
			this.ICMap13 = new System.Windows.Forms.CheckBox();
			this.ICMap19 = new System.Windows.Forms.CheckBox();
			this.SuspendLayout();
			// 
			// ICBtnSave
			// 
			this.ICBtnSave.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.ICBtnSave.Location = new System.Drawing.Point(16, 168);
			this.ICBtnSave.Name = "ICBtnSave";
			this.ICBtnSave.Size = new System.Drawing.Size(96, 23);
			this.ICBtnSave.TabIndex = 13;
			this.ICBtnSave.Text = "Save Output";
			this.ICBtnSave.Click += new System.EventHandler(this.ICBtnSave_Click);
			// 
			// ICMap1
			// 
			this.ICMap1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.ICMap1.Location = new System.Drawing.Point(16, 40);
			this.ICMap1.Name = "ICMap1";
			this.ICMap1.TabIndex = 14;
			this.ICMap1.Text = "Unique ID";
			// 
			// label1
			// 
			this.label1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.label1.Location = new System.Drawing.Point(8, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(296, 23);
			this.label1.TabIndex = 15;
			this.label1.Text = "Please select the following gene map columns to output";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// ICMap2
			// 
			this.ICMap2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.ICMap2.Location = new System.Drawing.Point(16, 64);
			this.ICMap2.Name = "ICMap2";
			this.ICMap2.TabIndex = 16;
			this.ICMap2.Text = "Gene Name";
			// 
			// ICMap3
			// 
			this.ICMap3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.ICMap3.Location = new System.Drawing.Point(16, 88);
			this.ICMap3.Name = "ICMap3";
			this.ICMap3.Size = new System.Drawing.Size(120, 24);
			this.ICMap3.TabIndex = 17;
			this.ICMap3.Text = "Chromosome Map";
			// 
			// ICMap4
			// 
			this.ICMap4.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.ICMap4.Location = new System.Drawing.Point(16, 112);
			this.ICMap4.Name = "ICMap4";
			this.ICMap4.TabIndex = 18;
			this.ICMap4.Text = "Description";
			// 
			// ICMap8
			// 
			this.ICMap8.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.ICMap8.Location = new System.Drawing.Point(160, 88);
			this.ICMap8.Name = "ICMap8";
			this.ICMap8.Size = new System.Drawing.Size(136, 24);
			this.ICMap8.TabIndex = 22;
			this.ICMap8.Text = "GO biological process";
			// 
			// ICMap7
			// 
			this.ICMap7.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.ICMap7.Location = new System.Drawing.Point(160, 64);
			this.ICMap7.Name = "ICMap7";
			this.ICMap7.TabIndex = 21;
			this.ICMap7.Text = "DBid";
			// 
			// ICMap6
			// 
			this.ICMap6.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.ICMap6.Location = new System.Drawing.Point(160, 40);
			this.ICMap6.Name = "ICMap6";
			this.ICMap6.TabIndex = 20;
			this.ICMap6.Text = "Array Location";
			// 
			// ICMap5
			// 
			this.ICMap5.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.ICMap5.Location = new System.Drawing.Point(16, 136);
			this.ICMap5.Name = "ICMap5";
			this.ICMap5.Size = new System.Drawing.Size(128, 24);
			this.ICMap5.TabIndex = 19;
			this.ICMap5.Text = "Functional Category";
			// 
			// ICMap9
			// 
			this.ICMap9.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.ICMap9.Location = new System.Drawing.Point(160, 112);
			this.ICMap9.Name = "ICMap9";
			this.ICMap9.Size = new System.Drawing.Size(136, 24);
			this.ICMap9.TabIndex = 23;
			this.ICMap9.Text = "GO molecular function";
			// 
			// ICMap10
			// 
			this.ICMap10.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.ICMap10.Location = new System.Drawing.Point(160, 136);
			this.ICMap10.Name = "ICMap10";
			this.ICMap10.Size = new System.Drawing.Size(144, 24);
			this.ICMap10.TabIndex = 24;
			this.ICMap10.Text = "GO cellular component";
			// 
			// ICMap11
			// 
			this.ICMap11.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.ICMap11.Location = new System.Drawing.Point(312, 40);
			this.ICMap11.Name = "ICMap11";
			this.ICMap11.TabIndex = 25;
			this.ICMap11.Text = "RefSeq";
			// 
			// ICMap12
			// 
			this.ICMap12.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.ICMap12.Location = new System.Drawing.Point(312, 64);
			this.ICMap12.Name = "ICMap12";
			this.ICMap12.TabIndex = 26;
			this.ICMap12.Text = "UniGene";
			// 
			// ICMap13
			// 
			this.ICMap13.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.ICMap13.Location = new System.Drawing.Point(312, 88);
			this.ICMap13.Name = "ICMap13";
			this.ICMap13.Size = new System.Drawing.Size(120, 24);
			this.ICMap13.TabIndex = 27;
			this.ICMap13.Text = "GeneBank Number";
			// 
			// ICMap19
			// 
			this.ICMap19.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.ICMap19.Location = new System.Drawing.Point(312, 112);
			this.ICMap19.Name = "ICMap19";
			this.ICMap19.TabIndex = 33;
			this.ICMap19.Text = "Ratio(s)";
			// 
			// CustomOutputFormVenn
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.BackColor = System.Drawing.Color.LightSteelBlue;
			this.ClientSize = new System.Drawing.Size(712, 205);
			this.Controls.Add(this.ICMap19);
			this.Controls.Add(this.ICMap13);
			this.Controls.Add(this.ICMap12);
			this.Controls.Add(this.ICMap11);
			this.Controls.Add(this.ICMap10);
			this.Controls.Add(this.ICMap9);
			this.Controls.Add(this.ICMap8);
			this.Controls.Add(this.ICMap7);
			this.Controls.Add(this.ICMap6);
			this.Controls.Add(this.ICMap5);
			this.Controls.Add(this.ICMap4);
			this.Controls.Add(this.ICMap3);
			this.Controls.Add(this.ICMap2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.ICMap1);
			this.Controls.Add(this.ICBtnSave);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.ForeColor = System.Drawing.Color.Navy;
			this.Name = "CustomOutputFormVenn";
			this.Text = "Gene List Custom Output";
			this.Load += new System.EventHandler(this.CustomOutputForm_Load);
			this.ResumeLayout(false);

		}
		#endregion
		/// <summary>
		/// Rejects the click when no box is checked; otherwise asks for a file, writes one header
		/// line and one line per included gene, and closes the form.
		/// </summary>
		private void ICBtnSave_Click(object sender, System.EventArgs e)
		{			
			if (ErrorFound())
			{
				MessageBox.Show("Please select at least one column to output");
			}
			else
			{
				// Without a gene map only the ID and ratio columns can be written, so the ID
				// column is written whether or not ICMap1 is checked.
				if (objGeneMap == null)
				{
					SaveFileDialog saveFileDialog2 = new SaveFileDialog();
			
					saveFileDialog2.Filter = "txt files (*.txt)|*.txt|All files (*.*)|*.*" ;
					// FilterIndex is 1-based, so 2 makes "All files (*.*)" the default filter.
					saveFileDialog2.FilterIndex = 2 ;
					// Puts the process's current directory back after the dialog closes.
					saveFileDialog2.RestoreDirectory = true ;

					if(saveFileDialog2.ShowDialog() == DialogResult.OK)
					{
						Stream myStream;
				
						if((myStream = saveFileDialog2.OpenFile()) != null)
						{
							// Tracks whether a value is already on the current line, so AddText
							// puts a tab only between values and never at the start of a line.
							bool blnNeedComma = false;
							AddText(myStream, blnNeedComma, "Unique ID");
							blnNeedComma = true;
							if (ICMap19.Checked)
							{
								// Header names are numbered from 1, e.g. intNumVenn = 3 gives
								// "Venn Ratio (1)", "Venn Ratio (2)" and "Venn Ratio (3)".
								for (int i = 1; i <= intNumVenn; i++)
								{
									AddText(myStream, blnNeedComma, "Venn Ratio (" + i + ")");
								}
								blnNeedComma = true;
							}
							// The line end is written with no leading tab.
							AddText(myStream, false, "\r\n");

							for (int j = 0; j < arrIDVenn.Length; j++)
							{
								// Genes whose flag is false are left out; every array is read at
								// the same position j here.
								if (arrBlnVennAll[j])
								{
									blnNeedComma = false;
									// An empty ID writes nothing and leaves the flag false, so the
									// next value on that line gets no leading tab.
									if (arrIDVenn[j].Length > 0)
									{
										AddText(myStream, blnNeedComma, arrIDVenn[j]);
										blnNeedComma = true;
									}
									if (ICMap19.Checked)
									{
										if (ICMap19.Checked)
										{
											for (int k = 1; k <= intNumVenn; k++)
											{
												// Position k picks the ratio array; for k above 4 no
												// branch matches and nothing is written.
												if (k == 1)
													AddText(myStream, blnNeedComma, arrRatioVenn1[j].ToString());
												else if (k == 2)
													AddText(myStream, blnNeedComma, arrRatioVenn2[j].ToString());
												else if (k == 3)
													AddText(myStream, blnNeedComma, arrRatioVenn3[j].ToString());
												else if (k == 4)
													AddText(myStream, blnNeedComma, arrRatioVenn4[j].ToString());
											}
										}
										blnNeedComma = true;
									}

									AddText(myStream, false, "\r\n");
								}
							}
							// Closing flushes and releases the file chosen in the dialog.
							myStream.Close();
						}
					}
				}
				else
				{
					int ind;
					Stream myStream;
					SaveFileDialog saveFileDialog1 = new SaveFileDialog();
			
					saveFileDialog1.Filter = "txt files (*.txt)|*.txt|All files (*.*)|*.*" ;
					saveFileDialog1.FilterIndex = 2 ;
					saveFileDialog1.RestoreDirectory = true ;

					if(saveFileDialog1.ShowDialog() == DialogResult.OK)
					{
						if((myStream = saveFileDialog1.OpenFile()) != null)
						{
							// add headers
							bool blnNeedComma = false;

							if (ICMap1.Checked)
							{
								// Header text comes from the gene map's own header row at the same
								// column number as the box.
								AddText(myStream, blnNeedComma, objGeneMap.arrHeaders[1]);
								blnNeedComma = true;
							}
							if (ICMap2.Checked)
							{
								AddText(myStream, blnNeedComma, objGeneMap.arrHeaders[2]);
								blnNeedComma = true;
							}
							if (ICMap3.Checked)
							{
								AddText(myStream, blnNeedComma, objGeneMap.arrHeaders[3]);
								blnNeedComma = true;
							}
							if (ICMap4.Checked)
							{
								AddText(myStream, blnNeedComma, objGeneMap.arrHeaders[4]);
								blnNeedComma = true;
							}
							if (ICMap5.Checked)
							{
								AddText(myStream, blnNeedComma, objGeneMap.arrHeaders[5]);
								blnNeedComma = true;
							}
							if (ICMap6.Checked)
							{
								AddText(myStream, blnNeedComma, objGeneMap.arrHeaders[6]);
								blnNeedComma = true;
							}
							if (ICMap7.Checked)
							{
								AddText(myStream, blnNeedComma, objGeneMap.arrHeaders[7]);
								blnNeedComma = true;
							}
							if (ICMap8.Checked)
							{
								AddText(myStream, blnNeedComma, objGeneMap.arrHeaders[8]);
								blnNeedComma = true;
							}
							if (ICMap9.Checked)
							{
								AddText(myStream, blnNeedComma, objGeneMap.arrHeaders[9]);
								blnNeedComma = true;
							}
							if (ICMap10.Checked)
							{
								AddText(myStream, blnNeedComma, objGeneMap.arrHeaders[10]);
								blnNeedComma = true;
							}
							if (ICMap11.Checked)
							{
								AddText(myStream, blnNeedComma, objGeneMap.arrHeaders[11]);
								blnNeedComma = true;
							}
							if (ICMap12.Checked)
							{
								AddText(myStream, blnNeedComma, objGeneMap.arrHeaders[12]);
								blnNeedComma = true;
							}
							if (ICMap13.Checked)
							{
								AddText(myStream, blnNeedComma, objGeneMap.arrHeaders[13]);
								blnNeedComma = true;
							}

							if (ICMap19.Checked)
							{
								for (int i = 1; i <= intNumVenn; i++)
								{
									AddText(myStream, blnNeedComma, "Venn Ratio (" + i + ")");
								}
								blnNeedComma = true;
							}

							AddText(myStream, false, "\r\n");

							// add rows
							ind = 0;
							for (int j = 0; j < arrIDVenn.Length; j++)
							{
								blnNeedComma = false;
								// Empty IDs and the literal "empty" are not looked up; they get
								// index -1, which skips the row.
								if ((arrIDVenn[j].Length > 0) && (!arrIDVenn[j].Equals("empty")))
									ind = objGeneMap.getIndex(arrIDVenn[j]);
								else
									ind = -1;

								// Only a non-negative map index passes; from here on the inclusion
								// flag and ratio arrays are read at that gene map index, not at
								// the list position j.
								if ((ind >= 0) && (arrBlnVennAll[ind]))
								{
									if (ICMap1.Checked)
									{
										// Each row value is the gene map row's Map entry with the
										// same column number as its header.
										AddText(myStream, blnNeedComma, objGeneMap.arrGeneMapRow[ind].Map[1]);
										blnNeedComma = true;
									}
									if (ICMap2.Checked)
									{
										AddText(myStream, blnNeedComma, objGeneMap.arrGeneMapRow[ind].Map[2]);
										blnNeedComma = true;
									}
									if (ICMap3.Checked)
									{
										AddText(myStream, blnNeedComma, objGeneMap.arrGeneMapRow[ind].Map[3]);
										blnNeedComma = true;
									}
									if (ICMap4.Checked)
									{
										AddText(myStream, blnNeedComma, objGeneMap.arrGeneMapRow[ind].Map[4]);
										blnNeedComma = true;
									}
									if (ICMap5.Checked)
									{
										AddText(myStream, blnNeedComma, objGeneMap.arrGeneMapRow[ind].Map[5]);
										blnNeedComma = true;
									}
									if (ICMap6.Checked)
									{
										AddText(myStream, blnNeedComma, objGeneMap.arrGeneMapRow[ind].Map[6]);
										blnNeedComma = true;
									}
									if (ICMap7.Checked)
									{
										AddText(myStream, blnNeedComma, objGeneMap.arrGeneMapRow[ind].Map[7]);
										blnNeedComma = true;
									}
									if (ICMap8.Checked)
									{
										AddText(myStream, blnNeedComma, objGeneMap.arrGeneMapRow[ind].Map[8]);
										blnNeedComma = true;
									}
									if (ICMap9.Checked)
									{
										AddText(myStream, blnNeedComma, objGeneMap.arrGeneMapRow[ind].Map[9]);
										blnNeedComma = true;
									}
									if (ICMap10.Checked)
									{
										AddText(myStream, blnNeedComma, objGeneMap.arrGeneMapRow[ind].Map[10]);
										blnNeedComma = true;
									}
									if (ICMap11.Checked)
									{
										AddText(myStream, blnNeedComma, objGeneMap.arrGeneMapRow[ind].Map[11]);
										blnNeedComma = true;
									}
									if (ICMap12.Checked)
									{
										AddText(myStream, blnNeedComma, objGeneMap.arrGeneMapRow[ind].Map[12]);
										blnNeedComma = true;
									}
									if (ICMap13.Checked)
									{
										AddText(myStream, blnNeedComma, objGeneMap.arrGeneMapRow[ind].Map[13]);
										blnNeedComma = true;
									}
									if (ICMap19.Checked)
									{
										for (int k = 1; k <= intNumVenn; k++)
										{
											if (k == 1)
												AddText(myStream, blnNeedComma, arrRatioVenn1[ind].ToString());
											else if (k == 2)
												AddText(myStream, blnNeedComma, arrRatioVenn2[ind].ToString());
											else if (k == 3)
												AddText(myStream, blnNeedComma, arrRatioVenn3[ind].ToString());
											else if (k == 4)
												AddText(myStream, blnNeedComma, arrRatioVenn4[ind].ToString());
										}
										blnNeedComma = true;
									}

									AddText(myStream, false, "\r\n");
								}
							}
							myStream.Close();
						}
					}
				}
				// Reached after either branch, including when the dialog was cancelled, so every
				// click that passes ErrorFound ends by closing the form.
				MessageBox.Show("The file has been saved.");
				this.Close();			
			}
		}
		/// <summary>
		/// Writes strValue as UTF-8, with a tab first when blnNeedComma is true; GetBytes emits no
		/// byte order mark, so each call adds only the separator and value bytes.
		/// </summary>
		private static void AddText(Stream myStream, bool blnNeedComma, string strValue)
		{
			if (blnNeedComma)
			{
				Byte[] info = new UTF8Encoding(true).GetBytes("\t"); 
				myStream.Write(info, 0, info.Length);
			}

			Byte[] info2 = new UTF8Encoding(true).GetBytes(strValue); 
			myStream.Write(info2, 0, info2.Length);
		}

		/// <summary>
		/// Loads the gene table named by strFileName, using loadGeneFromFile when the name contains
		/// "gene-list" and loadFromFile otherwise, then decides whether a gene map exists.
		/// </summary>
		private void CustomOutputForm_Load(object sender, System.EventArgs e)
		{
			objGeneTable = new GeneTable();

			if (strFileName.IndexOf("gene-list") >= 0)
			{
				objGeneTable = objGeneTable.loadGeneFromFile(strFileName);
				StreamReader reader = new StreamReader(strFileName);
				string strLine = reader.ReadLine();
				strLine = reader.ReadLine();
				reader.Close();
				reader = null;
			}
			else
			{
				objGeneTable = objGeneTable.loadFromFile(strFileName);
			}

			// The "(none)" check ignores case; any other map file name is passed to GeneMap.
			if (objGeneTable.strMapFile.ToLower().Equals("(none)"))
				objGeneMap = null;
			else
				objGeneMap = new GeneMap(objMainForm, objGeneTable.strMapFile);

			// With no map, only ICMap1 (Unique ID) and ICMap19 (Ratio(s)) stay usable.
			if (objGeneMap == null)
			{
				ICMap2.Enabled = false;
				ICMap3.Enabled = false;
				ICMap4.Enabled = false;
				ICMap5.Enabled = false;
				ICMap6.Enabled = false;
				ICMap7.Enabled = false;
				ICMap8.Enabled = false;
				ICMap9.Enabled = false;
				ICMap10.Enabled = false;
				ICMap11.Enabled = false;
				ICMap12.Enabled = false;
				ICMap13.Enabled = false;
			}
		}

	/// <summary>
	/// Returns true when none of the 14 column boxes is checked, which the save handler treats as
	/// an error.
	/// </summary>
	private bool ErrorFound()
	{
		if ((ICMap1.Checked)||
			(ICMap2.Checked)||
			(ICMap3.Checked)||
			(ICMap4.Checked)||
			(ICMap5.Checked)||
			(ICMap6.Checked)||
			(ICMap7.Checked)||
			(ICMap8.Checked)||
			(ICMap9.Checked)||
			(ICMap10.Checked)||
			(ICMap11.Checked)||
			(ICMap12.Checked)||
			(ICMap13.Checked)||
			(ICMap19.Checked))
		return false;

		return true;
	}

	/// <summary>
	/// Returns the text after the last '/', e.g. "a/b/c.txt" gives ind1 = 4, len = 5 and "c.txt";
	/// with no '/', LastIndexOf gives -1, so the whole string is returned.
	/// </summary>
	private string GetFileNameOnly(string strFileName)
	{
		int ind1 = strFileName.LastIndexOf('/') + 1;
		int len  = strFileName.Length - ind1;
		return strFileName.Substring(ind1, len);
	}

	/// <summary>
	/// Linear scan of arrIDVenn; == on strings compares values, so a match needs identical text,
	/// case included.
	/// </summary>
	private bool VennIDExists(string ID)
	{
		for (int i = 0; i < arrIDVenn.Length; i++)
		{
			if (arrIDVenn[i] == ID)
				return true;
		}
		return false;
	}
	}
}
