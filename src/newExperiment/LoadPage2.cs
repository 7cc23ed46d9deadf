/*
 * A Windows Forms page that maps the columns of a delimited microarray data file onto the names
 * given by CRequiredColumnNames, then loads the file into a gene table laid out on a block, row
 * and column grid and opens the multiple-input form. On load it reads the header line and, unless
 * the format is "(new)", a saved format file of name=index pairs. It then builds one label and one
 * drop-down per name and preselects columns from the saved pairs, or for "(none)" by matching
 * header text. Submitting checks that no column is picked twice, optionally saves the choices as a
 * format file, and calls loadOriginalFile. That method reads the data file twice: first to find
 * the grid size, then to fill one slot per spot. The grid maxima and the progress popup are
 * fields, so the popup must exist before loading and the maxima are handed on to MultiInputForm.
 */
namespace microArray.newExperiment
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;
	using System.IO;

	public class LoadPage2 : System.Windows.Forms.Form
	{
		/// <summary>
		/// Stores the choices made on LoadPage1, which stays hidden behind this page and is shown
		/// again by Back. The "customize" check below only sets the checkbox's first state, because
		/// the Load handler sets its visibility again for every format.
		/// </summary>
		public LoadPage2 (MainForm objMainForm_in, int intStartingRowNumber, string strFileName_in, string strExperimentName_in, string strFileFormat_in, string strGenomeType_in, string strMapFile_in, char chDelimiter_in, LoadPage1 objLoadPage1)
		{
		
			// Basic constructor provided by Form
			
			InitializeComponent();
			strFileName =strFileName_in;
			strExperimentName = strExperimentName_in;
			strFileFormat = strFileFormat_in;
			strGenomeType = strGenomeType_in;
			strMapFile = strMapFile_in;
			objMainForm = objMainForm_in;
			chDelimiter = chDelimiter_in;
			this.intStartingRowNumber = intStartingRowNumber;
			this.objLoadPage1 = objLoadPage1;
			if (strFileFormat.ToLower().Equals("customize"))
			{
				checkSaveGenomeFormat.Visible = true;
			}
		}

		/// <summary>
		///    Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose (disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.btnSubmit = new System.Windows.Forms.Button();
			this.txtGenomeFormat = new System.Windows.Forms.TextBox();
			this.checkSaveGenomeFormat = new System.Windows.Forms.CheckBox();
			this.label2 = new System.Windows.Forms.Label();
			this.ICRadioReverseControl = new System.Windows.Forms.RadioButton();
			this.ICRadioControl = new System.Windows.Forms.RadioButton();
			this.ICButtonCancel = new System.Windows.Forms.Button();
			this.ICGroupBox2 = new System.Windows.Forms.GroupBox();
			this.ICGroupBox1 = new System.Windows.Forms.GroupBox();
			this.ICGroupBox2.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnSubmit
			// 
			this.btnSubmit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnSubmit.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnSubmit.ForeColor = System.Drawing.Color.Navy;
			this.btnSubmit.Location = new System.Drawing.Point(136, 92);
			this.btnSubmit.Name = "btnSubmit";
			this.btnSubmit.Size = new System.Drawing.Size(64, 22);
			this.btnSubmit.TabIndex = 2;
			this.btnSubmit.Text = "Next >>";
			this.btnSubmit.Click += new System.EventHandler(this.btnSubmit_Click);
			// 
			// txtGenomeFormat
			// 
			this.txtGenomeFormat.BackColor = System.Drawing.Color.White;
			this.txtGenomeFormat.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtGenomeFormat.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.txtGenomeFormat.ForeColor = System.Drawing.Color.Navy;
			this.txtGenomeFormat.Location = new System.Drawing.Point(148, 62);
			this.txtGenomeFormat.Name = "txtGenomeFormat";
			this.txtGenomeFormat.Size = new System.Drawing.Size(88, 21);
			this.txtGenomeFormat.TabIndex = 4;
			this.txtGenomeFormat.Text = "";
			// 
			// checkSaveGenomeFormat
			// 
			this.checkSaveGenomeFormat.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.checkSaveGenomeFormat.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.checkSaveGenomeFormat.ForeColor = System.Drawing.Color.Navy;
			this.checkSaveGenomeFormat.Location = new System.Drawing.Point(18, 60);
			this.checkSaveGenomeFormat.Name = "checkSaveGenomeFormat";
			this.checkSaveGenomeFormat.Size = new System.Drawing.Size(124, 24);
			this.checkSaveGenomeFormat.TabIndex = 3;
			this.checkSaveGenomeFormat.Text = "Save genome format";
			this.checkSaveGenomeFormat.CheckedChanged += new System.EventHandler(this.checkSaveGenomeFormat_CheckedChanged);
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(18, 32);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(60, 23);
			this.label2.TabIndex = 8;
			this.label2.Text = "Control:";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// ICRadioReverseControl
			// 
			this.ICRadioReverseControl.Location = new System.Drawing.Point(154, 32);
			this.ICRadioReverseControl.Name = "ICRadioReverseControl";
			this.ICRadioReverseControl.Size = new System.Drawing.Size(72, 24);
			this.ICRadioReverseControl.TabIndex = 7;
			this.ICRadioReverseControl.Text = "532/635";
			// 
			// ICRadioControl
			// 
			this.ICRadioControl.Checked = true;
			this.ICRadioControl.Location = new System.Drawing.Point(78, 32);
			this.ICRadioControl.Name = "ICRadioControl";
			this.ICRadioControl.Size = new System.Drawing.Size(72, 24);
			this.ICRadioControl.TabIndex = 6;
			this.ICRadioControl.TabStop = true;
			this.ICRadioControl.Text = "635/532";
			// 
			// ICButtonCancel
			// 
			this.ICButtonCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.ICButtonCancel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.ICButtonCancel.ForeColor = System.Drawing.Color.Navy;
			this.ICButtonCancel.Location = new System.Drawing.Point(66, 92);
			this.ICButtonCancel.Name = "ICButtonCancel";
			this.ICButtonCancel.Size = new System.Drawing.Size(64, 22);
			this.ICButtonCancel.TabIndex = 5;
			this.ICButtonCancel.Text = "<< Back";
			this.ICButtonCancel.Click += new System.EventHandler(this.ICButtonCancel_Click);
			// 
			// ICGroupBox2
			// 
			this.ICGroupBox2.Controls.Add(this.label2);
			this.ICGroupBox2.Controls.Add(this.ICRadioReverseControl);
			this.ICGroupBox2.Controls.Add(this.ICRadioControl);
			this.ICGroupBox2.Controls.Add(this.txtGenomeFormat);
			this.ICGroupBox2.Controls.Add(this.checkSaveGenomeFormat);
			this.ICGroupBox2.Controls.Add(this.btnSubmit);
			this.ICGroupBox2.Controls.Add(this.ICButtonCancel);
			this.ICGroupBox2.Location = new System.Drawing.Point(12, 276);
			this.ICGroupBox2.Name = "ICGroupBox2";
			this.ICGroupBox2.Size = new System.Drawing.Size(284, 138);
			this.ICGroupBox2.TabIndex = 9;
			this.ICGroupBox2.TabStop = false;
			this.ICGroupBox2.Text = "Options:";
			// 
			// ICGroupBox1
			// 
			this.ICGroupBox1.Location = new System.Drawing.Point(12, 12);
			this.ICGroupBox1.Name = "ICGroupBox1";
			this.ICGroupBox1.Size = new System.Drawing.Size(282, 260);
			this.ICGroupBox1.TabIndex = 10;
			this.ICGroupBox1.TabStop = false;
			this.ICGroupBox1.Text = "Column Selection:";
			// 
			// LoadPage2
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.LightSteelBlue;
			this.ClientSize = new System.Drawing.Size(306, 427);
			this.Controls.Add(this.ICGroupBox1);
			this.Controls.Add(this.ICGroupBox2);
			this.Name = "LoadPage2";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Micro-array Data File Input Mapping";
			this.Load += new System.EventHandler(this.micorInputFileForm_Load);
			this.ICGroupBox2.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private void micorInputFileForm_Load(object sender, System.EventArgs e)
		{
			this.AutoScroll = true;
			
			string strBuffer = null;
			string strHeaderInfo = "";
			string[] arrFileFormatData;
			string[] arrHeader;
			char[] delimiter;
			
			if (!strFileFormat.ToLower().Equals("(new)"))
			{
				checkSaveGenomeFormat.Visible = false;
				txtGenomeFormat.Visible = false;
				
				// A format file holds "line_number=N" on its first line, as written by saveGenome,
				// and one "label=index" pair on each later line. The later lines are joined with
				// commas, so "Block=0" and "ID=3" become "Block=0,ID=3".
				string strFileSpec = objMainForm.getDataDirectory()+"/FileFormat/"+strFileFormat;
				StreamReader objStreamReader = new StreamReader(strFileSpec);
				strBuffer = objStreamReader.ReadLine();
				delimiter = new char[]{'='};
				arrFileFormatData = strBuffer.Split(delimiter);
				strBuffer = objStreamReader.ReadLine();
				while (strBuffer != null)
				{
					if (strHeaderInfo.Length == 0)
					{
						strHeaderInfo = strBuffer;
					}
					else
					{
						strHeaderInfo+=(","+strBuffer);
					}
					strBuffer = objStreamReader.ReadLine();
				}
				objStreamReader.Close();
				objStreamReader = new StreamReader(strFileName);
				// Reading exactly intStartingRowNumber lines leaves strBuffer holding that 1-based
				// line, which is used as the header row. For example, 3 leaves the third line.
				for (int intCounter=0; intCounter<intStartingRowNumber; intCounter++)
				{
					strBuffer = objStreamReader.ReadLine();
				}
				objStreamReader.Close();
				delimiter = new char[]{chDelimiter};
				arrRowData = strBuffer.Split(delimiter);
			}
			else
			{
				checkSaveGenomeFormat.Visible = true;
				txtGenomeFormat.Visible = true;
				StreamReader objStreamReader = new StreamReader(strFileName);
				for (int intCounter=0; intCounter<intStartingRowNumber; intCounter++)
				{
					strBuffer = objStreamReader.ReadLine();
				}
				delimiter = new char[]{chDelimiter};
				arrRowData = strBuffer.Split(delimiter);
			}
			for (int i = 0; i < arrRowData.Length; i++) 
			{
				// Quotes are removed so that the drop-down entries and the header-text matching
				// below see bare cell text.
				arrRowData[i]=arrRowData[i].Replace("\"" , "");
			}
			
			CRequiredColumnNames objHeader = new CRequiredColumnNames();
			arrHeader = objHeader.getColumnNames();
			
			int intWidth = 130;
			int intHeight = 20;
			int intX = 100;
			int intY = 10;
			
			// Index 0 of these arrays is never filled, because every loop starts at 1. The same
			// offset is used by checkUserInput, saveGenome and the column indexes built in
			// btnSubmit_Click.
			arrColumnNames = new CRequiredColumnNames[arrHeader.Length];
			arrHeaderComboBox = new System.Windows.Forms.ComboBox[arrHeader.Length];
			arrHeaderLabel = new System.Windows.Forms.Label[arrHeader.Length];
			
			for (int i=1; i<arrHeader.Length; i++)
			{
				arrHeaderLabel[i] = new System.Windows.Forms.Label();
				arrHeaderLabel[i].Text = arrHeader[i];
				arrHeaderLabel[i].Location = new System.Drawing.Point(intX-75, intY + (i*intHeight));
				arrHeaderLabel[i].Size = new System.Drawing.Size(intWidth, intHeight);
				this.arrHeaderLabel[i].BringToFront();
			}
			
			for (int i=1; i<arrHeader.Length; i++)
			{
				//Create ComboBox controls and add them to the form in this for loop.
				arrHeaderComboBox[i] = new System.Windows.Forms.ComboBox();
				//Name the ComboBoxes using their index within the for loop (i)
				arrHeaderComboBox[i].Location = new System.Drawing.Point(intX, intY + (i*intHeight));
				// Each drop-down is named by its index in the required-name list.
				arrHeaderComboBox[i].Name = i.ToString();
				arrHeaderComboBox[i].Size = new System.Drawing.Size(intWidth, intHeight);
				
				// Each drop-down gets its own copy of the header cells. In WinForms, controls
				// bound to the same list object share one position within a BindingContext, so a
				// shared array would make every drop-down follow the same selection.
				String[] arrData = new string[arrRowData.Length];
				System.Array.Copy(arrRowData, arrData, arrRowData.Length);
				arrHeaderComboBox[i].DataSource = arrData;

				arrHeaderComboBox[i].DropDownStyle = ComboBoxStyle.DropDownList; // This option specifies that the user can't enter his or her own text - it has to be selected from the exist values in the combo box. 
				this.arrHeaderComboBox[i].BringToFront() ;
			}
			this.ICGroupBox1.Controls.AddRange(arrHeaderComboBox);
			this.ICGroupBox1.Controls.AddRange(arrHeaderLabel);
 
			// Saved pairs are applied by label name, ignoring case. An index that is not a number
			// or is past the end of the header raises an exception, which reports the problem and
			// closes the page.
			if (!strFileFormat.ToLower().Equals("(none)"))
			{
				try
				{
					string[] arrHeaderMatchData = strHeaderInfo.Split(',');
					for (int i = 1; i <this.arrHeaderLabel.Length; i++)
					{
						for (int j = 0; j < arrHeaderMatchData.Length; j++)
						{
							if (arrHeaderLabel[i].Text.ToLower().Equals(arrHeaderMatchData[j].Split('=')[0].ToLower()))
							{
								arrHeaderComboBox[i].SelectedIndex = Convert.ToInt32(arrHeaderMatchData[j].Split('=')[1]);
								break;
							}
						}
					}
				}
				catch (Exception ex)
				{
					MessageBox.Show("There is a problem mapping the file format with the file data.  The process can not continue.  "+ex.ToString());
					this.Close();
				}
			}
			else
			{
				// With no saved format, each label picks the first header cell whose text equals
				// it, ignoring case. A label named "Block" selects index 0 if the header starts
				// with "Block".
				for (int i = 1; i <this.arrHeaderLabel.Length; i++)
				{
					for (int j = 0; j < arrRowData.Length; j++)
					{
						if (arrHeaderLabel[i].Text.ToLower().Equals(arrRowData[j].ToLower()))
						{
							arrHeaderComboBox[i].SelectedIndex = j;
							break;
						}
					}
				}
			}
			Refresh();
		}

		/// <summary>
		/// button = submit
		/// </summary>

		private void btnSubmit_Click(object sender, System.EventArgs e)
		{
			// btnSubmit_Click works in this order: validate the format name, check for repeated
			// columns, show progress, optionally save, load, then open the next form.
			Cursor = Cursors.WaitCursor;
			bool blnContinue = false;
			string strDir = objMainForm.getDataDirectory()+"/FileFormat";
			if (checkSaveGenomeFormat.Checked)
			{
				if (txtGenomeFormat.Text.Length == 0)
				{
					MessageBox.Show("Please enter a name for the genome format");
					// Here blnContinue set to true stops the submit rather than letting it go on.
					blnContinue = true;
				}
				else
				{
					string[] arrFiles = Directory.GetFiles (strDir);
					for (int i=0; i<arrFiles.Length; i++)
					{
						// Compares the text after the last '/' of each listed path with the
						// entered name, ignoring case.
						if (arrFiles [i].Substring(arrFiles[i].LastIndexOf("/")+1, arrFiles[i].Length-arrFiles[i].LastIndexOf("/")-1).ToLower().Equals(this.txtGenomeFormat.Text.ToLower()))
						{
							MessageBox.Show("The genome format file name <"+txtGenomeFormat.Text+"> already exists");
							txtGenomeFormat.Focus();
							blnContinue = true;
							break;
						}
					}		
				}
			}
			if (!blnContinue)
			{
				if(checkUserInput())
				{
					this.objPP = new PopupProgress();
					objPP.Show();
					if (checkSaveGenomeFormat.Checked)
					{
						// The saved line number is the header line, so loading with this format
						// later reads the same header line.
						saveGenome(strDir, txtGenomeFormat.Text, this.intStartingRowNumber.ToString());
					}
					
					// Index 0 stays 0 and is not read by loadOriginalFile, which uses indexes 1 to
					// 11.
					int[] arrUserInput = new int[arrHeaderComboBox.Length];
					for (int i = 1; i < arrHeaderComboBox.Length; i++)
					{
						arrUserInput[i] = arrHeaderComboBox[i].SelectedIndex;
					}
	
					// Data starts on the line after the header. The header's field count is the
					// minimum each data line must have.
					microArray.common.GeneTable objGeneTable = loadOriginalFile(strFileName, arrRowData.Length, arrUserInput, this.intStartingRowNumber+1);
					objPP.SetCompletionStatus(0);
					// A null result means loadOriginalFile has already shown its own message.
					if (objGeneTable != null && objGeneTable.strErrorMessage.Length > 0)
					{
						MessageBox.Show(objGeneTable.strErrorMessage);
						return;
					}
					if (objGeneTable != null)
					{
						objLoadPage1.Visible = false;
						objPP.Visible = false;
						objPP.Close();
						objPP = null;
						Visible = false;
						
						// Passes on the grid maxima found while loading and the channel-order
						// choice, so the next form sees the same layout.
						MultiInputForm objMultiInput = new MultiInputForm(objMainForm, strFileName, strExperimentName, arrRowData.Length, arrUserInput, this.intStartingRowNumber+1, objGeneTable, strFileFormat, strGenomeType, strMapFile, chDelimiter, this.intNumBlocks, this.intNumCols, this.intNumRows, ICRadioReverseControl.Checked, this);
						objMultiInput.Name = "Micro-array Multiple Input File Form";
						objMultiInput.Text = "Micro-array Multiple Input File Form";
						objMultiInput.ShowDialog();
						objMultiInput.Focus();
					}
				}		
			}
			Cursor = Cursors.Default;
		}

		/// <summary>
		/// check box = save genome format
		/// </summary>

		private void checkSaveGenomeFormat_CheckedChanged(object sender, System.EventArgs e)
		{
			if (checkSaveGenomeFormat.Checked)
			{
				txtGenomeFormat.Visible = true;
			}
			else
			{
				txtGenomeFormat.Visible = false;
			}
		}

		/// <summary>
		/// load original file
		/// </summary>

		private microArray.common.GeneTable loadOriginalFile (string strFileName, int intMaxSelectedColumn, int[] arrSelectedColumns, int intStartingRowNumber)
		{
			// loadOriginalFile reads the file in two passes because the slot array can only be
			// sized once the largest block, row and column are known.
			StreamReader objStreamReader = new System.IO.StreamReader(strFileName);
			string strBuffer = objStreamReader.ReadLine();
			int[] arrRows;
			int[] arrCols;

			int intReadLineCounter = 1;

			objPP.SetCompletionStatus(10);
			while (strBuffer != null)
			{
				// The line counter is 1-based, so lines before intStartingRowNumber, including the
				// header, are skipped.
				if (intReadLineCounter>=intStartingRowNumber)
				{
					try
					{
						string[] arrData = (strBuffer.Replace("\"" , "")).Split(chDelimiter);
						int intBlock = Convert.ToInt32(arrData[arrSelectedColumns[2] ]);
						// The maxima are fields that only grow and are not reset at the start of a
						// call, so a second submit on the same page starts from the values of the
						// first.
						if (intBlock > intNumBlocks)
						{
							intNumBlocks = intBlock;
						}
						// Index 3 is the row and 4 the column, so intNumCols counts the rows and
						// intNumRows the columns; the slots below and BackgroundCorrection use them so.
						int intCol = Convert.ToInt32(arrData[arrSelectedColumns[3] ]);
						if (intCol > intNumCols)
						{
							intNumCols = intCol;
						}
						int intRow = Convert.ToInt32(arrData[arrSelectedColumns[4] ]);
						if (intRow > intNumRows)
						{
							intNumRows = intRow;
						}
					}
					catch (Exception ex)
					{
						MessageBox.Show("There is a problem loading your file.  Line #"+intReadLineCounter.ToString()+":"+strBuffer);
						ex.ToString();
						return null;
					}
				}
				intReadLineCounter++;
				strBuffer = objStreamReader.ReadLine();
			}
			objStreamReader.Close();
			objStreamReader = null;

			objPP.SetCompletionStatus(20);
			objStreamReader = new System.IO.StreamReader(strFileName);
			strBuffer = objStreamReader.ReadLine();
			microArray.common.GeneTable objGeneData = new microArray.common.GeneTable();
			int intMissingIds = 0;
			// One slot per block, row and column combination. For example, 2 blocks, 3 rows and 4
			// columns give 24 slots.
			arrRows = new int[intNumCols*intNumRows*intNumBlocks];
			arrCols = new int[arrRows.Length];
			
			intReadLineCounter=1;
			if (!strMapFile.Equals("(none)"))
			{
				objGeneMap = new microArray.common.GeneMap(objMainForm, strMapFile);
			}
			objPP.SetCompletionStatus(30);
			while (strBuffer != null)
			{
				if (intReadLineCounter>=intStartingRowNumber)
				{
					try
					{
						string[] arrData = (strBuffer.Replace("\"" , "")).Split(chDelimiter);
						// A line with fewer fields than the header is rejected before any index
						// into it is used.
						if (arrData.Length<intMaxSelectedColumn)
						{
							MessageBox.Show("There is a problem on line # "+intReadLineCounter.ToString()+".  The data in this row did not contain the data needed.  Please correct the data file");
							return null;
						}
						int intBlock = Convert.ToInt32(arrData[arrSelectedColumns[2] ]);
						int intCol = Convert.ToInt32(arrData[arrSelectedColumns[4] ]);
						int intRow = Convert.ToInt32(arrData[arrSelectedColumns[3] ]);
						// The layout is row-major within each block, with intNumRows holding the
						// largest column. With 4 columns, 3 rows and block 2, row 3, column 2, the
						// position is 1 + 2*4 + 1*12 = 21.
						int intPosition = (intCol-1)+(intRow-1)*intNumRows+(intBlock-1)*intNumCols*intNumRows;
						arrRows[intPosition]=1;
						arrCols[intPosition] = intPosition;
						// A slot that is already filled means a second line gave the same block,
						// row and column.
						if (objGeneData.arrGeneColumns[intPosition] != null)
						{
							MessageBox.Show("Error!  The file contained the duplicated block, column and row.  Please correct error in the file "+strFileName);
							return null;
						}
						objGeneData.arrGeneColumns[intPosition] = new microArray.common.GeneColumns(); 
						objGeneData.arrGeneColumns[intPosition].ID =arrData[arrSelectedColumns[1] ].Replace("\"", "");
						if (objGeneData.arrGeneColumns[intPosition].ID.Length ==0)
						{
							objGeneData.arrGeneColumns[intPosition].ID = "empty";
							intMissingIds++;
						}
						objGeneData.arrGeneColumns[intPosition].Block = Convert.ToInt32(arrData[arrSelectedColumns[2] ]);
						objGeneData.arrGeneColumns[intPosition].Row = Convert.ToInt32(arrData[arrSelectedColumns[3] ]);
						objGeneData.arrGeneColumns[intPosition].Column = Convert.ToInt32(arrData[arrSelectedColumns[4] ]);
						// With "532/635" checked, the 635 and 532 value pairs swap places (5-6
						// against 7-8), as do R and G (9 against 10).
						if (this.ICRadioReverseControl.Checked)
						{
							objGeneData.arrGeneColumns[intPosition].F635 = Convert.ToDouble(arrData[arrSelectedColumns[7] ]);
							objGeneData.arrGeneColumns[intPosition].B635 = Convert.ToDouble(arrData[arrSelectedColumns[8] ]);
							objGeneData.arrGeneColumns[intPosition].F532 = Convert.ToDouble(arrData[arrSelectedColumns[5] ]);
							objGeneData.arrGeneColumns[intPosition].B532 = Convert.ToDouble(arrData[arrSelectedColumns[6] ]);
							objGeneData.arrGeneColumns[intPosition].R = Convert.ToDouble(arrData[arrSelectedColumns[10] ]);
							objGeneData.arrGeneColumns[intPosition].G = Convert.ToDouble(arrData[arrSelectedColumns[9] ]);	
						}
						else
						{	
							objGeneData.arrGeneColumns[intPosition].F635 = Convert.ToDouble(arrData[arrSelectedColumns[5] ]);
							objGeneData.arrGeneColumns[intPosition].B635 = Convert.ToDouble(arrData[arrSelectedColumns[6] ]);
							objGeneData.arrGeneColumns[intPosition].F532 = Convert.ToDouble(arrData[arrSelectedColumns[7] ]);
							objGeneData.arrGeneColumns[intPosition].B532 = Convert.ToDouble(arrData[arrSelectedColumns[8] ]);
							objGeneData.arrGeneColumns[intPosition].R = Convert.ToDouble(arrData[arrSelectedColumns[9] ]);
							objGeneData.arrGeneColumns[intPosition].G = Convert.ToDouble(arrData[arrSelectedColumns[10] ]);
						}
						objGeneData.arrGeneColumns[intPosition].Flags = arrData[arrSelectedColumns[11] ];
						// A zero G cannot be divided, so the spot gets ratio and flag -10000.
						// Otherwise the ratio is R/G, for example 1200/400 = 3.
						if (objGeneData.arrGeneColumns[intPosition].G == 0)
						{
							objGeneData.arrGeneColumns[intPosition].Ratio = -10000;
							objGeneData.arrGeneColumns[intPosition].Flags = "-10000";
						}
						else
						{
							objGeneData.arrGeneColumns[intPosition].Ratio = objGeneData.arrGeneColumns[intPosition].R/objGeneData.arrGeneColumns[intPosition].G;
						}
						objGeneData.arrGeneColumns[intPosition].intIndex = intPosition;
						objGeneData.arrGeneColumns[intPosition].blnSaveThis = true;
						objGeneData.intNumRows ++;
					}
					catch (Exception)
					{
						// A blank or non-numeric value is reported as in the first pass.
						MessageBox.Show("There is a problem loading your file.  Line #"+intReadLineCounter.ToString()+":"+strBuffer);
						objStreamReader.Close();
						return null;
					}
				}
				strBuffer = objStreamReader.ReadLine();
				intReadLineCounter++;                   
			}

			// Grid positions with no line in the file get a placeholder flagged -50 with ID
			// "empty". Its block, row and column are rebuilt from the slot index and shifted back
			// to 1-based values. It counts as a row, so every chip has one row per slot.
			int intMissingCoordinate = 0;
			for (int intCounter = 0; intCounter<arrRows.Length; intCounter++)
			{
				if (arrRows[intCounter]==0)
				{
					intMissingCoordinate ++;
					objGeneData.arrGeneColumns[intCounter] = new microArray.common.GeneColumns();
					// Reverses the position formula. For slot 21 with 3 rows and 4 columns: block
					// 21/12 = 1, remainder 9, row 9/4 = 2, column 9 - 8 = 1, which become block 2,
					// row 3, column 2 after adding 1.
					objGeneData.arrGeneColumns[intCounter].Block = intCounter / (intNumCols*intNumRows);
					int intRemainder = intCounter-(objGeneData.arrGeneColumns[intCounter].Block*intNumCols*intNumRows);
					objGeneData.arrGeneColumns[intCounter].Row = intRemainder / intNumRows;
					objGeneData.arrGeneColumns[intCounter].Column = intRemainder - (objGeneData.arrGeneColumns[intCounter].Row) *intNumRows;
					objGeneData.arrGeneColumns[intCounter].Block += 1;
					objGeneData.arrGeneColumns[intCounter].Row += 1;
					objGeneData.arrGeneColumns[intCounter].Column += 1;
					objGeneData.arrGeneColumns[intCounter].Flags = "-50";
					objGeneData.arrGeneColumns[intCounter].ID = "empty";
					objGeneData.arrGeneColumns[intCounter].intIndex = intCounter;
					arrCols[intCounter] = intCounter;
					objGeneData.intNumRows ++;
				}
			}
			// Orders entries by arrCols. Every slot's key equals its own index, so entries stay in
			// slot order and arrRows[i] still describes entry i.
			System.Array.Sort(arrCols, objGeneData.arrGeneColumns);

			objPP.SetCompletionStatus(50);
			// IDs are compared through the hash codes of their upper-case forms. The map's hash
			// list is sorted so BinarySearch can be used. IDs of the file not found are flagged
			// -2000 and collected for the report.
			string strIdMissingFromMapFile = "";
			if (objGeneMap != null)
			{
				string[] strMainColumn = new string[objGeneData.intNumRows];
				string[] strMapColumn = new string[objGeneMap.arrGeneMapRow.Length];
				for (int i = 0; i <strMainColumn.Length; i++)
				{
					strMainColumn[i] = objGeneData.arrGeneColumns[i].ID;
				}
				for (int i = 0; i <strMapColumn.Length; i++)
				{
					strMapColumn[i] = objGeneMap.arrGeneMapRow[i].Map[1];
				}
				
				int[] arrMain = new int[strMainColumn.Length];
				int[] arrMap = new int[strMapColumn.Length];
				
				for (int i = 0; i < arrMain.Length; i++)
				{
					// Upper-casing first makes the comparison ignore case.
					arrMain[i] = strMainColumn[i].ToUpper().GetHashCode();
				}
				for (int i = 0; i < arrMap.Length; i++)
				{
					arrMap[i] = strMapColumn[i].ToUpper().GetHashCode();
				}
				System.Array.Sort(arrMap);
				int intMissingCount=0;
				int intPosition = 0;
				for (int i = 0; i < arrMain.Length; i++)
				{
					intPosition = System.Array.BinarySearch(arrMap, arrMain[i]);
					// Placeholder slots have arrRows 0 and are not flagged or reported. A -2000
					// flag replaces any flag set earlier, including -10000.
					if (intPosition<0 && arrRows[i]==1)
					{
						objGeneData.arrGeneColumns[i].Flags = "-2000";
						intMissingCount ++;
						if (strIdMissingFromMapFile.Length==0)
						{
							strIdMissingFromMapFile = objGeneData.arrGeneColumns[i].ID;
						}
						else
						{
							strIdMissingFromMapFile += "\t" + objGeneData.arrGeneColumns[i].ID;
						}
					}
				}

				objPP.SetCompletionStatus(80);

				if (intMissingCount>0)
				{
					// Sorting groups equal IDs into runs that are counted. For example, "B", "A",
					// "B" sorts to A, B, B and yields the lines "1 A" and "2 B".
					string[] arrIdMissList = strIdMissingFromMapFile.Split('\t');
					System.Array.Sort(arrIdMissList);
					string strFinal="";
					string strIdString = arrIdMissList[0];
					int intIdCounter = 0;
					int intCounter;
					for (intCounter = 0; intCounter < arrIdMissList.Length; intCounter++)
					{
						if (arrIdMissList[intCounter].Equals(strIdString))
						{
							intIdCounter ++;
						}
						else
						{
							strFinal = strFinal+"\n"+intIdCounter.ToString()+"\t"+strIdString;
							intIdCounter = 1;
							strIdString = arrIdMissList[intCounter];
						}
						// Stops collecting once the text passes 200 characters. The message then
						// shows only the first 200 characters.
						if (strFinal.Length > 200)
						{
							break;
						}
					}
					strFinal = strFinal+"\n"+intIdCounter.ToString()+"\t"+strIdString;
					if (strFinal.Length > 200)
					{
						MessageBox.Show("There are "+intMissingCount.ToString()+" rows with IDs missing in the map file.  These value can not be participated in data treatment calculations and may cause errors.  Following are the missing IDs:\n\nCount\tID\n--------\t--------"+strFinal.Substring(0, 200)+"... (truncated)");
					}
					else
					{
						MessageBox.Show("There are "+intMissingCount.ToString()+" rows with IDs missing in the map file.  These value can not be participated in data treatment calculations and may cause errors.  Following are the missing IDs:\n\nCount\tID\n--------\t--------"+strFinal);
					}
				}
			}
		
			objStreamReader.Close();
			objStreamReader = null;

			objPP.SetCompletionStatus(100);
			// Reports how many placeholder slots were created for grid positions that had no line
			// in the file.
			if (intMissingCoordinate>0)
			{
				MessageBox.Show("Warning!  There are "+intMissingCoordinate.ToString()+" missing block, column, and rows info.  These Gene will be assigned zero values.");
			}
			return objGeneData;
		}

		/// <summary>
		/// checks that no field is selected more than once
		/// </summary>

		public bool checkUserInput()
		{
			// Each choice is kept between line breaks, which no header text holds, so only an
			// exact repeat of an earlier choice is rejected.
			string strReq = "\n";
			// An example: with strReq "\nBlock\nRow\n", choosing "Row" again finds "\nRow\n" and
			// fails.
			for (int i = 1; i < arrHeaderComboBox.Length; i++)
			{
				if (strReq.IndexOf("\n"+arrHeaderComboBox[i].Text+"\n")>=0)
				{
					MessageBox.Show("Error!  The field <"+arrHeaderComboBox[i].Text+"> exists more than once in the selection.");
					return false;
				}
				else
				{
					strReq+=arrHeaderComboBox[i].Text+"\n";
				}
			}
			return true;
		}
		
		/// <summary>
		/// saves a genome format to disk
		/// </summary>
		
		public void saveGenome (string strDir, string strFileName, string strStartLineNumber)
		{
			// Writes the layout read back by the Load handler: "line_number=N" first, then
			// "label=index" for each drop-down. An existing file of the same name is overwritten.
			string strFilePathName = strDir+"/"+strFileName;
			StreamWriter objStreamWriter = new StreamWriter(strFilePathName, false);
			objStreamWriter.WriteLine("line_number="+strStartLineNumber);
			for (int i = 1; i < arrHeaderLabel.Length; i++)
			{
				string strData = arrHeaderLabel[i].Text+"="+arrHeaderComboBox[i].SelectedIndex.ToString();
				objStreamWriter.WriteLine(strData);
			}
			objStreamWriter.Close();
		}

		/// <summary>
		/// the button BACK
		/// </summary>

		private void ICButtonCancel_Click(object sender, System.EventArgs e)
		{
			// Shows the first page again before closing this one, since that page was hidden on
			// submit.
			objLoadPage1.Visible = true;
			Close();
		}

		private MainForm objMainForm;
		private LoadPage1 objLoadPage1;
		/// <summary>
		/// Created in btnSubmit_Click before loadOriginalFile runs, because that method reports
		/// progress through it.
		/// </summary>
		private PopupProgress objPP;
		private microArray.common.GeneMap objGeneMap = null;
		private char chDelimiter;
		/// <summary>
		/// Grid maxima found by loadOriginalFile. intNumCols holds the largest row and intNumRows
		/// the largest column, as the comment in that method explains.
		/// </summary>
		private int intNumBlocks = 0;
		private int intNumCols = 0;
		private int intNumRows = 0;
		private string strFileName;
		private string strGenomeType;
		private string strMapFile;
		/// <summary>
		/// "(new)" means no saved format file is read, and "(none)" means columns are matched by
		/// header text. Any other value names a file in the FileFormat directory.
		/// </summary>
		private string strFileFormat;
		private string strExperimentName;
		/// <summary>
		/// The header cells, with quotes removed. Their count is the minimum field count required
		/// of every data line.
		/// </summary>
		private string[] arrRowData;
		private int intStartingRowNumber = 0;
		
		private System.Windows.Forms.TextBox txtGenomeFormat;
		private System.Windows.Forms.CheckBox checkSaveGenomeFormat;

		private System.Windows.Forms.Button btnSubmit;
		/// <summary>
		/// Index 0 is unused, as for arrHeaderLabel. Each SelectedIndex is a position in
		/// arrRowData.
		/// </summary>
		private System.Windows.Forms.ComboBox[] arrHeaderComboBox;
		private System.Windows.Forms.Label[] arrHeaderLabel;
		private CRequiredColumnNames[] arrColumnNames;

		private System.Windows.Forms.Button ICButtonCancel;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.RadioButton ICRadioControl;

		private System.Windows.Forms.GroupBox ICGroupBox2;
		private System.Windows.Forms.GroupBox ICGroupBox1;
		private System.Windows.Forms.RadioButton ICRadioReverseControl;

		private System.ComponentModel.Container components = null;
	}
}
