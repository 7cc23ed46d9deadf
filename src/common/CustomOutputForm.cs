/*
 * Lets the user pick gene map and measurement columns and writes them, one line per table row, to
 * a tab-separated UTF-8 text file. The constructor only stores the main form, the table file name
 * and an optional list of extra array files. The Load handler then reads the table, decides from
 * the file and its map setting which checkboxes are enabled, and opens the gene map if one is
 * named. The save handler branches on whether a map was opened: without one it writes the table's
 * own values after each Unique ID, and with one it looks each ID up in the map and writes map
 * columns first. Both paths build every cell through AddText, which puts a tab before a cell when
 * the caller asks for one.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Text;

namespace microArray.common
{
	/// <summary>
	/// Summary description for CustomOutputForm.
	/// </summary>
	public class CustomOutputForm : System.Windows.Forms.Form
	{
		private microArray.MainForm objMainForm;
		private string strFileName;
		/// <summary>
		/// Optional list of extra array files; when not null, R, G, Ratio and Flag are written once
		/// per file. The save handler replaces each entry in place with its name after the last
		/// '/', and since arrays are references this changes the caller's array too.
		/// </summary>
		private string [] arrFileNames;
		/// <summary>
		/// Stays null when the table names no map; the save handler uses that null to choose the
		/// path that makes no map lookups.
		/// </summary>
		private microArray.common.GeneMap objGeneMap;
		/// <summary>
		/// Set in the Load handler to the table read from strFileName; every output row comes from
		/// it, so saving depends on Load having run first.
		/// </summary>
		private microArray.common.GeneTable objGeneTable;
		private System.Windows.Forms.Button ICBtnSave;
		/// <summary>
		/// Checkboxes ICMap1 to ICMap22 choose columns; for 1 to 13 the number is also the index
		/// into a gene map row's Map array in the save path with a map.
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
		private System.Windows.Forms.CheckBox ICMap14;
		private System.Windows.Forms.CheckBox ICMap15;
		private System.Windows.Forms.CheckBox ICMap16;
		private System.Windows.Forms.CheckBox ICMap17;
		private System.Windows.Forms.CheckBox ICMap18;
		private System.Windows.Forms.CheckBox ICMap19;
		private System.Windows.Forms.CheckBox ICMap20;
		private System.Windows.Forms.CheckBox ICMap21;
		private System.Windows.Forms.CheckBox ICMap22;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Only stores the arguments; no file is read until the Load event, so objGeneTable and
		/// objGeneMap are still null until the form is shown.
		/// </summary>
		public CustomOutputForm(MainForm objMainForm_in, string strFileName_in, string [] arrFileNames_in)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			objMainForm = objMainForm_in;
			strFileName = strFileName_in;
			arrFileNames = arrFileNames_in;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The designer container is disposed only on an explicit Dispose call, not from a
			// finalizer; the disposing flag tells the two apart.
			if (disposing)
			{
				if (components != null) 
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
			this.ICMap14 = new System.Windows.Forms.CheckBox();
			this.ICMap15 = new System.Windows.Forms.CheckBox();
			this.ICMap16 = new System.Windows.Forms.CheckBox();
			this.ICMap17 = new System.Windows.Forms.CheckBox();
			this.ICMap18 = new System.Windows.Forms.CheckBox();
			this.ICMap19 = new System.Windows.Forms.CheckBox();
			this.ICMap20 = new System.Windows.Forms.CheckBox();
			this.ICMap21 = new System.Windows.Forms.CheckBox();
			this.ICMap22 = new System.Windows.Forms.CheckBox();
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
			// ICMap14
			// 
			this.ICMap14.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.ICMap14.Location = new System.Drawing.Point(312, 112);
			this.ICMap14.Name = "ICMap14";
			this.ICMap14.Size = new System.Drawing.Size(128, 24);
			this.ICMap14.TabIndex = 28;
			this.ICMap14.Text = "Standard Dev Value";
			// 
			// ICMap15
			// 
			this.ICMap15.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.ICMap15.Location = new System.Drawing.Point(312, 136);
			this.ICMap15.Name = "ICMap15";
			this.ICMap15.TabIndex = 29;
			this.ICMap15.Text = "P Test value";
			// 
			// ICMap16
			// 
			this.ICMap16.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.ICMap16.Location = new System.Drawing.Point(448, 40);
			this.ICMap16.Name = "ICMap16";
			this.ICMap16.Size = new System.Drawing.Size(128, 24);
			this.ICMap16.TabIndex = 30;
			this.ICMap16.Text = "Coefficient Variation";
			// 
			// ICMap17
			// 
			this.ICMap17.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.ICMap17.Location = new System.Drawing.Point(448, 64);
			this.ICMap17.Name = "ICMap17";
			this.ICMap17.TabIndex = 31;
			this.ICMap17.Text = "R value";
			// 
			// ICMap18
			// 
			this.ICMap18.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.ICMap18.Location = new System.Drawing.Point(448, 88);
			this.ICMap18.Name = "ICMap18";
			this.ICMap18.TabIndex = 32;
			this.ICMap18.Text = "G value";
			// 
			// ICMap19
			// 
			this.ICMap19.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.ICMap19.Location = new System.Drawing.Point(448, 112);
			this.ICMap19.Name = "ICMap19";
			this.ICMap19.Size = new System.Drawing.Size(112, 24);
			this.ICMap19.TabIndex = 33;
			this.ICMap19.Text = "Normalized Ratio";
			// 
			// ICMap20
			// 
			this.ICMap20.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.ICMap20.Location = new System.Drawing.Point(448, 136);
			this.ICMap20.Name = "ICMap20";
			this.ICMap20.TabIndex = 34;
			this.ICMap20.Text = "Flag";
			// 
			// ICMap21
			// 
			this.ICMap21.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.ICMap21.Location = new System.Drawing.Point(584, 40);
			this.ICMap21.Name = "ICMap21";
			this.ICMap21.Size = new System.Drawing.Size(120, 24);
			this.ICMap21.TabIndex = 35;
			this.ICMap21.Text = "Logical Agreement";
			// 
			// ICMap22
			// 
			this.ICMap22.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.ICMap22.Location = new System.Drawing.Point(584, 64);
			this.ICMap22.Name = "ICMap22";
			this.ICMap22.Size = new System.Drawing.Size(120, 24);
			this.ICMap22.TabIndex = 36;
			this.ICMap22.Text = "Sample Used";
			// 
			// CustomOutputForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.BackColor = System.Drawing.Color.LightSteelBlue;
			this.ClientSize = new System.Drawing.Size(712, 205);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.ICMap22,
																		  this.ICMap21,
																		  this.ICMap16,
																		  this.ICMap20,
																		  this.ICMap19,
																		  this.ICMap18,
																		  this.ICMap17,
																		  this.ICMap15,
																		  this.ICMap14,
																		  this.ICMap13,
																		  this.ICMap12,
																		  this.ICMap11,
																		  this.ICMap10,
																		  this.ICMap9,
																		  this.ICMap8,
																		  this.ICMap7,
																		  this.ICMap6,
																		  this.ICMap5,
																		  this.ICMap4,
																		  this.ICMap3,
																		  this.ICMap2,
																		  this.label1,
																		  this.ICMap1,
																		  this.ICBtnSave});
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.ForeColor = System.Drawing.Color.Navy;
			this.Name = "CustomOutputForm";
			this.Text = "Custom Output";
			this.Load += new System.EventHandler(this.CustomOutputForm_Load);
			this.ResumeLayout(false);

		}
		#endregion

		private void ICBtnSave_Click(object sender, System.EventArgs e)
		{
			// ErrorFound is true when no box at all is checked, so an empty selection never opens
			// the save dialog.
			if (ErrorFound())
			{
				MessageBox.Show("Please select at least one column to output");
				return;
			}

			Stream myStream;
			// No map was opened: this path writes Unique ID plus the table's own values and never
			// reads map columns 2 to 13, which Load has disabled.
			if (objGeneMap == null)                   
			{
				SaveFileDialog saveFileDialog1 = new SaveFileDialog();

				saveFileDialog1.Filter = "txt files (*.txt)|*.txt|All files (*.*)|*.*";
				// FilterIndex is one-based, so 2 preselects the all-files filter.
				saveFileDialog1.FilterIndex = 2 ;
				saveFileDialog1.RestoreDirectory = true ;

				if(saveFileDialog1.ShowDialog() == DialogResult.OK)
				{
					if ((myStream = saveFileDialog1.OpenFile())!= null)
					{
						// The wait cursor stays until the stream is closed after the last row.
						this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
						GeneTable [] arrGeneTable = null;
						if (arrFileNames != null)
						{
							// One table per extra file, loaded in the order given; header and row
							// loops use the same order, so per-file cells line up with their
							// headers.
							arrGeneTable = new microArray.common.GeneTable[arrFileNames.Length];
							for (int intCount = 0; intCount < arrGeneTable.Length; intCount++)
							{
								arrGeneTable[intCount] = new GeneTable();
								arrGeneTable[intCount].loadFromFile(arrFileNames[intCount]);
								// Shortened only after loading, because loadFromFile needs the
								// full path while the header only needs the name.
								arrFileNames[intCount] = GetFileNameOnly(arrFileNames[intCount]);
							}
						}

						bool blnNeedComma = false;
						// Unique ID is always the first column here, whatever ICMap1 says, so
						// every later cell on the line is preceded by a tab.
						AddText(myStream, blnNeedComma, "Unique ID");
						blnNeedComma = true;
						if (ICMap14.Checked)
						{
							AddText(myStream, blnNeedComma, ICMap14.Text);
							blnNeedComma = true;
						}
						if (ICMap15.Checked)
						{
							AddText(myStream, blnNeedComma, ICMap15.Text);
							blnNeedComma = true;
						}
						if (ICMap16.Checked)
						{
							AddText(myStream, blnNeedComma, ICMap16.Text);
							blnNeedComma = true;
						}
						// With extra files each checked measurement becomes one column per file,
						// e.g. two files a.txt and b.txt with R checked give the headers "R Value
						// (a.txt)" and "R Value (b.txt)".
						if (arrGeneTable != null)
						{
							if (ICMap17.Checked)
							{
								for (int intCount = 0; intCount < arrGeneTable.Length; intCount++)
								{
									AddText(myStream, blnNeedComma, "R Value (" + arrFileNames[intCount] + ")");
								}
								blnNeedComma = true;
							}
							if (ICMap18.Checked)
							{
								for (int intCount = 0; intCount < arrGeneTable.Length; intCount++)
								{
									AddText(myStream, blnNeedComma, "G Value (" + arrFileNames[intCount] + ")");
								}
								blnNeedComma = true;
							}
							if (ICMap19.Checked)
							{
								for (int intCount = 0; intCount < arrGeneTable.Length; intCount++)
								{
									AddText(myStream, blnNeedComma, "Ratio (" + arrFileNames[intCount] + ")");
								}
								blnNeedComma = true;
							}
							if (ICMap20.Checked)
							{
								for (int intCount = 0; intCount < arrGeneTable.Length; intCount++)
								{
									AddText(myStream, blnNeedComma, "Flag (" + arrFileNames[intCount] + ")");
								}
								blnNeedComma = true;
							}
						}
						else
						{
							// Without extra files the measurement comes from the main table, as
							// one column under the checkbox text.
							if (ICMap17.Checked)
							{
								AddText(myStream, blnNeedComma, ICMap17.Text);
								blnNeedComma = true;
							}
							if (ICMap18.Checked)
							{
								AddText(myStream, blnNeedComma, ICMap18.Text);
								blnNeedComma = true;
							}
							if (ICMap19.Checked)
							{
								AddText(myStream, blnNeedComma, ICMap19.Text);
								blnNeedComma = true;
							}
							if (ICMap20.Checked)
							{
								AddText(myStream, blnNeedComma, ICMap20.Text);
								blnNeedComma = true;
							}							
						}
						if (ICMap21.Checked)
						{
							AddText(myStream, blnNeedComma, ICMap21.Text);
							blnNeedComma = true;
						}
						if (ICMap22.Checked)
						{
							AddText(myStream, blnNeedComma, ICMap22.Text);
							blnNeedComma = true;
						}						
						// The header line ends with CRLF, written with no tab before it.
						AddText(myStream, false, "\r\n");

						// One output line per table row, in table order; the cells must follow the
						// header block above column for column.
						for (int intCount1 = 0; intCount1 < objGeneTable.intNumRows; intCount1++)
						{
							blnNeedComma = false;

							// An empty ID writes an empty cell, so the row keeps the same
							// number of cells as the header.
							AddText(myStream, blnNeedComma, objGeneTable.arrGeneColumns[intCount1].ID);
							blnNeedComma = true;

							if (ICMap14.Checked)
							{
								// -1 marks a missing value and is written as N/A rather than as a
								// number.
								if (objGeneTable.arrGeneColumns[intCount1].Std_dev == -1)
								{
									AddText(myStream, blnNeedComma, "N/A");
								}
								else
								{
									AddText(myStream, blnNeedComma, objGeneTable.arrGeneColumns[intCount1].Std_dev.ToString());
								}
								blnNeedComma = true;
							}
							
							if (ICMap15.Checked)
							{
								if (objGeneTable.arrGeneColumns[intCount1].P_test == -1)
								{
									AddText(myStream, blnNeedComma, "N/A");
								}
								else
								{
									AddText(myStream, blnNeedComma, objGeneTable.arrGeneColumns[intCount1].P_test.ToString());
								}
								blnNeedComma = true;
							}

							if (ICMap16.Checked)
							{
								if (objGeneTable.arrGeneColumns[intCount1].CVariation == -1)
								{
									AddText(myStream, blnNeedComma, "N/A");
								}
								else
								{
									AddText(myStream, blnNeedComma, objGeneTable.arrGeneColumns[intCount1].CVariation.ToString());
								}
								blnNeedComma = true;
							}
						
							if (arrGeneTable != null)
							{
								if (ICMap17.Checked)
								{
									// Each row reads its own spot's row from every merged table:
									// a treated file holds spot intIndex in row intIndex.
									for (int intCount = 0; intCount < arrGeneTable.Length; intCount++)
									{
										AddText(myStream, blnNeedComma, arrGeneTable[intCount].arrGeneColumns[objGeneTable.arrGeneColumns[intCount1].intIndex].R.ToString());
									}
									blnNeedComma = true;
								}
								if (ICMap18.Checked)
								{
									for (int intCount = 0; intCount < arrGeneTable.Length; intCount++)
									{
										AddText(myStream, blnNeedComma, arrGeneTable[intCount].arrGeneColumns[objGeneTable.arrGeneColumns[intCount1].intIndex].G.ToString());
									}
									blnNeedComma = true;
								}
								if (ICMap19.Checked)
								{
									for (int intCount = 0; intCount < arrGeneTable.Length; intCount++)
									{
										AddText(myStream, blnNeedComma, arrGeneTable[intCount].arrGeneColumns[objGeneTable.arrGeneColumns[intCount1].intIndex].Ratio.ToString());
									}
									blnNeedComma = true;
								}
								if (ICMap20.Checked)
								{
									for (int intCount = 0; intCount < arrGeneTable.Length; intCount++)
									{
										AddText(myStream, blnNeedComma, arrGeneTable[intCount].arrGeneColumns[objGeneTable.arrGeneColumns[intCount1].intIndex].Flags);
									}
									blnNeedComma = true;
								}
							}
							else
							{
								if (ICMap17.Checked)
								{
									AddText(myStream, blnNeedComma, objGeneTable.arrGeneColumns[intCount1].R.ToString());
									blnNeedComma = true;
								}
								if (ICMap18.Checked)
								{
									AddText(myStream, blnNeedComma, objGeneTable.arrGeneColumns[intCount1].G.ToString());
									blnNeedComma = true;
								}
								if (ICMap19.Checked)
								{
									AddText(myStream, blnNeedComma, objGeneTable.arrGeneColumns[intCount1].Ratio.ToString());
									blnNeedComma = true;
								}
								if (ICMap20.Checked)
								{
									AddText(myStream, blnNeedComma, objGeneTable.arrGeneColumns[intCount1].Flags);
									blnNeedComma = true;
								}
							}
							
							if (ICMap21.Checked)
							{
								if (objGeneTable.arrGeneColumns[intCount1].LogicalAgreement == -1)
								{
									AddText(myStream, blnNeedComma, "N/A");
								}
								else
								{
									AddText(myStream, blnNeedComma, objGeneTable.arrGeneColumns[intCount1].LogicalAgreement.ToString());
								}
								blnNeedComma = true;
							}
							if (ICMap22.Checked)
							{
								AddText(myStream, blnNeedComma, objGeneTable.arrGeneColumns[intCount1].SampleUsed.ToString());
								blnNeedComma = true;
							}
							// Ends the row; the next row starts again with no leading tab.
							AddText(myStream, false, "\r\n");
						}
						
						// Closing the stream flushes the written bytes to the file before the
						// cursor is restored.
						myStream.Close();
						this.Cursor = System.Windows.Forms.Cursors.Default;	
					}
				}
				MessageBox.Show("The file has been saved.");
				// The form closes after the message, and the return keeps control out of the map
				// path below.
				this.Close();	
				return;
			}
			// With a map: intRow holds the map row found for the current table row's ID.
			int intRow;
			SaveFileDialog saveFileDialog = new SaveFileDialog();

            saveFileDialog.Filter = "txt files (*.txt)|*.txt|All files (*.*)|*.*";
            saveFileDialog.FilterIndex = 2 ;
            saveFileDialog.RestoreDirectory = true ;

			if(saveFileDialog.ShowDialog() == DialogResult.OK) 
			{
				// Same per-file loading and name shortening as in the path without a map, here
				// done before the output file is opened.
				GeneTable [] arrGeneTable = null;
				if (arrFileNames != null)
				{
					arrGeneTable = new microArray.common.GeneTable[arrFileNames.Length];
					for (int intCount = 0; intCount < arrGeneTable.Length; intCount++)
					{
						arrGeneTable[intCount] = new microArray.common.GeneTable();
						arrGeneTable[intCount].loadFromFile(arrFileNames[intCount]);
						arrFileNames[intCount] = GetFileNameOnly(arrFileNames[intCount]);
					}
				}

				if((myStream = saveFileDialog.OpenFile())!= null)
				{
					bool blnNeedComma = false;
					// Header cells follow checkbox order 1 to 22, and each data row below follows
					// the same order, so a new column has to be added in both places.
					if (ICMap1.Checked)
					{
						AddText(myStream, blnNeedComma, ICMap1.Text);
						blnNeedComma = true;
					}
					if (ICMap2.Checked)
					{
						AddText(myStream, blnNeedComma, ICMap2.Text);
						blnNeedComma = true;
					}
					if (ICMap3.Checked)
					{
						AddText(myStream, blnNeedComma, ICMap3.Text);
						blnNeedComma = true;
					}
					if (ICMap4.Checked)
					{
						AddText(myStream, blnNeedComma, ICMap4.Text);
						blnNeedComma = true;
					}
					if (ICMap5.Checked)
					{
						AddText(myStream, blnNeedComma, ICMap5.Text);
						blnNeedComma = true;
					}
					if (ICMap6.Checked)
					{
						AddText(myStream, blnNeedComma, ICMap6.Text);
						blnNeedComma = true;
					}
					if (ICMap7.Checked)
					{
						AddText(myStream, blnNeedComma, ICMap7.Text);
						blnNeedComma = true;
					}
					if (ICMap8.Checked)
					{
						AddText(myStream, blnNeedComma, ICMap8.Text);
						blnNeedComma = true;
					}
					if (ICMap9.Checked)
					{
						AddText(myStream, blnNeedComma, ICMap9.Text);
						blnNeedComma = true;
					}
					if (ICMap10.Checked)
					{
						AddText(myStream, blnNeedComma, ICMap10.Text);
						blnNeedComma = true;
					}
					if (ICMap11.Checked)
					{
						AddText(myStream, blnNeedComma, ICMap11.Text);
						blnNeedComma = true;
					}
					if (ICMap12.Checked)
					{
						AddText(myStream, blnNeedComma, ICMap12.Text);
						blnNeedComma = true;
					}
					if (ICMap13.Checked)
					{
						AddText(myStream, blnNeedComma, ICMap13.Text);
						blnNeedComma = true;
					}
					if (ICMap14.Checked)
					{
						AddText(myStream, blnNeedComma, ICMap14.Text);
						blnNeedComma = true;
					}
					if (ICMap15.Checked)
					{
						AddText(myStream, blnNeedComma, ICMap15.Text);
						blnNeedComma = true;
					}
					if (ICMap16.Checked)
					{
						AddText(myStream, blnNeedComma, ICMap16.Text);
						blnNeedComma = true;
					}
					// Per-file headers, one per extra file for each checked measurement, as in the
					// path without a map.
					if (arrGeneTable != null)
					{
						if (ICMap17.Checked)
						{
							for (int intCount = 0; intCount < arrGeneTable.Length; intCount++)
							{
								AddText(myStream, blnNeedComma, "R Value (" + arrFileNames[intCount] + ")");
							}
							blnNeedComma = true;
						}
						if (ICMap18.Checked)
						{
							for (int intCount = 0; intCount < arrGeneTable.Length; intCount++)
							{
								AddText(myStream, blnNeedComma, "G Value (" + arrFileNames[intCount] + ")");
							}
							blnNeedComma = true;
						}
						if (ICMap19.Checked)
						{
							for (int intCount = 0; intCount < arrGeneTable.Length; intCount++)
							{
								AddText(myStream, blnNeedComma, "Ratio (" + arrFileNames[intCount] + ")");
							}
							blnNeedComma = true;
						}
						if (ICMap20.Checked)
						{
							for (int intCount = 0; intCount < arrGeneTable.Length; intCount++)
							{
								AddText(myStream, blnNeedComma, "Flag (" + arrFileNames[intCount] + ")");
							}
							blnNeedComma = true;
						}
					}
					else
					{
						if (ICMap17.Checked)
						{
							AddText(myStream, blnNeedComma, ICMap17.Text);
							blnNeedComma = true;
						}
						if (ICMap18.Checked)
						{
							AddText(myStream, blnNeedComma, ICMap18.Text);
							blnNeedComma = true;
						}
						if (ICMap19.Checked)
						{
							AddText(myStream, blnNeedComma, ICMap19.Text);
							blnNeedComma = true;
						}
						if (ICMap20.Checked)
						{
							AddText(myStream, blnNeedComma, ICMap20.Text);
							blnNeedComma = true;
						}							
					}
					if (ICMap21.Checked)
					{
						AddText(myStream, blnNeedComma, ICMap21.Text);
						blnNeedComma = true;
					}
					if (ICMap22.Checked)
					{
						AddText(myStream, blnNeedComma, ICMap22.Text);
						blnNeedComma = true;
					}						
					AddText(myStream, false, "\r\n");


					intRow = 0;
					// A row is written only when its ID is found in the map, so the file can have
					// fewer lines than the table has rows.
					for (int intCount1 = 0; intCount1 < objGeneTable.intNumRows; intCount1++)
					{
						blnNeedComma = false;
						
						// An empty ID or the literal "empty" is not looked up; it gets intRow -1,
						// which drops the row.
						if ((objGeneTable.arrGeneColumns[intCount1].ID.Length > 0) && (!objGeneTable.arrGeneColumns[intCount1].ID.Equals("empty")))
						{
							// The result is used as a map row index only when it is zero or more;
							// a negative result drops the row.
							intRow = objGeneMap.getIndex(objGeneTable.arrGeneColumns[intCount1].ID);
						}
						else
						{
							intRow = -1;
						}
						
						if (intRow >= 0)
						{
							if (ICMap1.Checked)
							{
								// Map[1] to Map[13] line up with checkboxes 1 to 13 and with their
								// header cells above.
								AddText(myStream, blnNeedComma, objGeneMap.arrGeneMapRow[intRow].Map[1]);
								blnNeedComma = true;
							}
							if (ICMap2.Checked)
							{
								AddText(myStream, blnNeedComma, objGeneMap.arrGeneMapRow[intRow].Map[2]);
								blnNeedComma = true;
							}
							if (ICMap3.Checked)
							{
								AddText(myStream, blnNeedComma, objGeneMap.arrGeneMapRow[intRow].Map[3]);
								blnNeedComma = true;
							}
							if (ICMap4.Checked)
							{
								AddText(myStream, blnNeedComma, objGeneMap.arrGeneMapRow[intRow].Map[4]);
								blnNeedComma = true;
							}
							if (ICMap5.Checked)
							{
								AddText(myStream, blnNeedComma, objGeneMap.arrGeneMapRow[intRow].Map[5]);
								blnNeedComma = true;
							}
							if (ICMap6.Checked)
							{
								AddText(myStream, blnNeedComma, objGeneMap.arrGeneMapRow[intRow].Map[6]);
								blnNeedComma = true;
							}
							if (ICMap7.Checked)
							{
								AddText(myStream, blnNeedComma, objGeneMap.arrGeneMapRow[intRow].Map[7]);
								blnNeedComma = true;
							}
							if (ICMap8.Checked)
							{
								AddText(myStream, blnNeedComma, objGeneMap.arrGeneMapRow[intRow].Map[8]);
								blnNeedComma = true;
							}
							if (ICMap9.Checked)
							{
								AddText(myStream, blnNeedComma, objGeneMap.arrGeneMapRow[intRow].Map[9]);
								blnNeedComma = true;
							}
							if (ICMap10.Checked)
							{
								AddText(myStream, blnNeedComma, objGeneMap.arrGeneMapRow[intRow].Map[10]);
								blnNeedComma = true;
							}
							if (ICMap11.Checked)
							{
								AddText(myStream, blnNeedComma, objGeneMap.arrGeneMapRow[intRow].Map[11]);
								blnNeedComma = true;
							}
							if (ICMap12.Checked)
							{
								AddText(myStream, blnNeedComma, objGeneMap.arrGeneMapRow[intRow].Map[12]);
								blnNeedComma = true;
							}
							if (ICMap13.Checked)
							{
								AddText(myStream, blnNeedComma, objGeneMap.arrGeneMapRow[intRow].Map[13]);
								blnNeedComma = true;
							}
							if (ICMap14.Checked)
							{
								if (objGeneTable.arrGeneColumns[intCount1].Std_dev == -1)
								{
									AddText(myStream, blnNeedComma, "N/A");
								}
								else
								{
									AddText(myStream, blnNeedComma, objGeneTable.arrGeneColumns[intCount1].Std_dev.ToString());
								}
								blnNeedComma = true;
							}
							if (ICMap15.Checked)
							{
								if (objGeneTable.arrGeneColumns[intCount1].P_test == -1)
								{
									AddText(myStream, blnNeedComma, "N/A");
								}
								else
								{
									AddText(myStream, blnNeedComma, objGeneTable.arrGeneColumns[intCount1].P_test.ToString());
								}
								blnNeedComma = true;
							}
							if (ICMap16.Checked)
							{
								if (objGeneTable.arrGeneColumns[intCount1].CVariation == -1)
								{
									AddText(myStream, blnNeedComma, "N/A");
								}
								else
								{
									AddText(myStream, blnNeedComma, objGeneTable.arrGeneColumns[intCount1].CVariation.ToString());
								}
								blnNeedComma = true;
							}
						
							if (arrGeneTable != null)
							{
								if (ICMap17.Checked)
								{
									for (int intCount = 0; intCount < arrGeneTable.Length; intCount++)
									{
										// intIndex picks the same spot's row in each extra file,
										// as in the path without a map.
										AddText(myStream, blnNeedComma, arrGeneTable[intCount].arrGeneColumns[objGeneTable.arrGeneColumns[intCount1].intIndex].R.ToString());
									}
									blnNeedComma = true;
								}
								if (ICMap18.Checked)
								{
									for (int intCount = 0; intCount < arrGeneTable.Length; intCount++)
									{
										AddText(myStream, blnNeedComma, arrGeneTable[intCount].arrGeneColumns[objGeneTable.arrGeneColumns[intCount1].intIndex].G.ToString());
									}
									blnNeedComma = true;
								}
								if (ICMap19.Checked)
								{
									for (int intCount = 0; intCount < arrGeneTable.Length; intCount++)
									{
										AddText(myStream, blnNeedComma, arrGeneTable[intCount].arrGeneColumns[objGeneTable.arrGeneColumns[intCount1].intIndex].Ratio.ToString());
									}
									blnNeedComma = true;
								}
								if (ICMap20.Checked)
								{
									for (int intCount = 0; intCount < arrGeneTable.Length; intCount++)
									{
										AddText(myStream, blnNeedComma, arrGeneTable[intCount].arrGeneColumns[objGeneTable.arrGeneColumns[intCount1].intIndex].Flags);
									}
									blnNeedComma = true;
								}
							}
							else
							{
								if (ICMap17.Checked)
								{
									AddText(myStream, blnNeedComma, objGeneTable.arrGeneColumns[intCount1].R.ToString());
									blnNeedComma = true;
								}
								if (ICMap18.Checked)
								{
									AddText(myStream, blnNeedComma, objGeneTable.arrGeneColumns[intCount1].G.ToString());
									blnNeedComma = true;
								}
								if (ICMap19.Checked)
								{
									AddText(myStream, blnNeedComma, objGeneTable.arrGeneColumns[intCount1].Ratio.ToString());
									blnNeedComma = true;
								}
								if (ICMap20.Checked)
								{
									AddText(myStream, blnNeedComma, objGeneTable.arrGeneColumns[intCount1].Flags.ToString());
									blnNeedComma = true;
								}
							}
							
							if (ICMap21.Checked)
							{
								AddText(myStream, blnNeedComma, objGeneTable.arrGeneColumns[intCount1].LogicalAgreement.ToString());
								blnNeedComma = true;
							}
							if (ICMap22.Checked)
							{
								AddText(myStream, blnNeedComma, objGeneTable.arrGeneColumns[intCount1].SampleUsed.ToString());
								blnNeedComma = true;
							}
							// Ends the row; dropped rows write nothing, not even a line break.
							AddText(myStream, false, "\r\n");
						}
					}
					myStream.Close();
				}
			}	
			MessageBox.Show("The file has been saved.");
			this.Close();
		}

		/// <summary>
		/// Writes one cell as UTF-8 bytes, with a tab before it when blnNeedComma is true; despite
		/// the name, the separator is a tab. UTF8Encoding(true) is set to offer a byte order mark,
		/// but GetBytes never includes one, so no BOM reaches the file. A null strValue makes
		/// GetBytes throw.
		/// </summary>
		private static void AddText(System.IO.Stream myStream, bool blnNeedComma, string strValue)
		{
			Byte[] bCRLF;
			if (blnNeedComma)
			{
				UTF8Encoding utf8 = new UTF8Encoding(true);
				bCRLF = utf8.GetBytes("\t");
				myStream.Write(bCRLF, 0, bCRLF.Length);
			}

			Byte[] ba;
			UTF8Encoding utf81 = new UTF8Encoding(true);
			ba = utf81.GetBytes(strValue);
			myStream.Write(ba, 0, ba.Length);
		}

		/// <summary>
		/// Runs before the user can click Save; it fills objGeneTable and objGeneMap and enables
		/// only the checkboxes the loaded data can supply.
		/// </summary>
		private void CustomOutputForm_Load(object sender, System.EventArgs e)
		{
			// This instance is used only to call the loader, whose returned table then replaces
			// it.
			objGeneTable = new GeneTable();
			// The five statistics boxes start disabled and are enabled only for a gene-list file
			// with enough fields.
			ICMap14.Enabled = false;
			ICMap15.Enabled = false;
			ICMap16.Enabled = false;
			ICMap21.Enabled = false;
			ICMap22.Enabled = false;

			// Any path containing "gene-list" is read with loadGeneFromFile; all other paths use
			// loadFromFile.
			if (strFileName.IndexOf("gene-list") >= 0)
			{
				objGeneTable = objGeneTable.loadGeneFromFile(strFileName);

				StreamReader objStream;
				objStream = new System.IO.StreamReader(strFileName); 
				string strLine = objStream.ReadLine();
				//skip the first line
				strLine = objStream.ReadLine();
				// The second line is the first data line; more than 13 comma-separated fields,
				// e.g. 14, means it carries the extra statistics, so boxes 14, 15, 16, 21 and 22
				// are enabled.
				if (strLine.Split(new char[] {','}).Length > 13)
				{
					ICMap14.Enabled = true;
					ICMap15.Enabled = true;
					ICMap16.Enabled = true;
					ICMap21.Enabled = true;
					ICMap22.Enabled = true;
				}
				objStream.Close();
				objStream = null;			
			}
			else
			{
				objGeneTable = objGeneTable.loadFromFile(strFileName); 
			}

			// The comparison ignores case, so "(None)" also means no map; any other value is
			// passed to GeneMap as the map file.
			if (objGeneTable.strMapFile.ToLower().Equals("(none)"))
			{
				objGeneMap = null;
			}
			else
			{
				objGeneMap = new GeneMap(objMainForm, objGeneTable.strMapFile);
			}

			// Without a map, ICMap1 stays enabled among the map columns because Unique ID comes
			// from the table itself.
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
		/// Returns true when none of the 22 boxes is checked; a single checked box is enough to
		/// return false.
		/// </summary>
		private bool ErrorFound()
		{
			if (ICMap1.Checked || ICMap2.Checked || ICMap3.Checked || ICMap4.Checked || 
				ICMap5.Checked || ICMap6.Checked || ICMap7.Checked || ICMap8.Checked || 
				ICMap9.Checked || ICMap10.Checked || ICMap11.Checked || ICMap12.Checked || 
				ICMap13.Checked || ICMap14.Checked || ICMap15.Checked || ICMap16.Checked || 
				ICMap17.Checked || ICMap18.Checked || ICMap19.Checked || ICMap20.Checked || 
				ICMap21.Checked || ICMap22.Checked)
			{
				return false;
			}
			return true;
		}

		private string GetFileNameOnly(string strFileName)
		{
			// Only '/' counts as a separator. For "data/run1.txt" the last '/' is at 4, so
			// intStart is 5 and intLength is 13 - 5 = 8, giving "run1.txt"; with no '/'
			// LastIndexOf gives -1, intStart is 0 and the whole string comes back.
			int intStart = strFileName.LastIndexOf('/') + 1;
			int intLength = strFileName.Length - intStart;
			return strFileName.Substring(intStart, intLength);
		}
	}
}
