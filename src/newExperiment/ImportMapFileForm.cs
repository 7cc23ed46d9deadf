/*
 * Lets the user pick a delimited text file, preview its first rows under a row of combo boxes, and
 * map each file column to one of the fixed target names. The mapped rows are then saved as a
 * character-shifted map file. Loading the form opens the file dialog and calls LoadGrid, and
 * LoadGrid runs again to rebuild the preview whenever the delimiter or header option changes. On
 * submit, checkUserInput validates the mapping and fills arrSelectedColumnNumber, which
 * getSelectedColumns hands to the write loop. The file is written under the main form's data
 * directory in MapFile, and the lab form is then told to reload it by name.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using System.IO;

namespace microArray.newExperiment
{
	public class ImportMapFileForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Set by LoadGrid from the radio buttons and reused by btnSubmit_Click to split data
		/// lines, so a preview must have run before submit.
		/// </summary>
		private char chDelimiter;
		private MainForm				objMainForm;
		private NewLabForm				objNewLabForm;
		private string					strFileName;
		private int						intNumColumns;
		private System.Windows.Forms.Button btnSubmit;
		/// <summary>
		/// One combo box per preview column, and each SelectedIndex is a position in
		/// CImportColumn's name list.
		/// </summary>
		ComboBox[]						arrHeaderComboBox;
		CImportColumn[]					arrColumnNames;
		private System.Windows.Forms.DataGrid ICDataGrid;
		private System.Windows.Forms.GroupBox ICGroupBox;
		private System.Windows.Forms.Button ICButtonCancel;
		private System.Windows.Forms.RadioButton ICRadioButtonTab;
		private System.Windows.Forms.Label ICLabel1;
		private System.Windows.Forms.RadioButton radioButton1;
		private System.Windows.Forms.CheckBox ICCheckBoxHeader;
		private System.Windows.Forms.Label ICLabel2;
		private System.Windows.Forms.TextBox ICTextBoxMapName;
		/// <summary>
		/// Indexed by target name position, and each entry holds the file column chosen for that
		/// name; checkUserInput fills it.
		/// </summary>
		private int[]					arrSelectedColumnNumber;
		private System.ComponentModel.Container components = null;

		public ImportMapFileForm(MainForm objMainForm_in, NewLabForm objNewLabForm_in)
		{
			InitializeComponent();
			objMainForm		= objMainForm_in;
			objNewLabForm	= objNewLabForm_in;
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			this.btnSubmit = new System.Windows.Forms.Button();
			this.ICGroupBox = new System.Windows.Forms.GroupBox();
			this.ICTextBoxMapName = new System.Windows.Forms.TextBox();
			this.ICLabel2 = new System.Windows.Forms.Label();
			this.ICCheckBoxHeader = new System.Windows.Forms.CheckBox();
			this.radioButton1 = new System.Windows.Forms.RadioButton();
			this.ICLabel1 = new System.Windows.Forms.Label();
			this.ICRadioButtonTab = new System.Windows.Forms.RadioButton();
			this.ICButtonCancel = new System.Windows.Forms.Button();
			this.ICDataGrid = new System.Windows.Forms.DataGrid();
			this.ICGroupBox.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ICDataGrid)).BeginInit();
			this.SuspendLayout();
			// 
			// btnSubmit
			// 
			this.btnSubmit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnSubmit.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnSubmit.ForeColor = System.Drawing.Color.Navy;
			this.btnSubmit.Location = new System.Drawing.Point(496, 52);
			this.btnSubmit.Name = "btnSubmit";
			this.btnSubmit.Size = new System.Drawing.Size(96, 22);
			this.btnSubmit.TabIndex = 2;
			this.btnSubmit.Text = "Import File Now";
			this.btnSubmit.Click += new System.EventHandler(this.btnSubmit_Click);
			// 
			// ICGroupBox
			// 
			this.ICGroupBox.BackColor = System.Drawing.Color.LightSteelBlue;
			this.ICGroupBox.Controls.Add(this.ICTextBoxMapName);
			this.ICGroupBox.Controls.Add(this.ICLabel2);
			this.ICGroupBox.Controls.Add(this.ICCheckBoxHeader);
			this.ICGroupBox.Controls.Add(this.radioButton1);
			this.ICGroupBox.Controls.Add(this.ICLabel1);
			this.ICGroupBox.Controls.Add(this.ICRadioButtonTab);
			this.ICGroupBox.Controls.Add(this.ICButtonCancel);
			this.ICGroupBox.Controls.Add(this.btnSubmit);
			this.ICGroupBox.Dock = System.Windows.Forms.DockStyle.Top;
			this.ICGroupBox.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.ICGroupBox.ForeColor = System.Drawing.Color.Navy;
			this.ICGroupBox.Location = new System.Drawing.Point(0, 0);
			this.ICGroupBox.Name = "ICGroupBox";
			this.ICGroupBox.Size = new System.Drawing.Size(792, 80);
			this.ICGroupBox.TabIndex = 5;
			this.ICGroupBox.TabStop = false;
			this.ICGroupBox.Text = "Load Data Options";
			// 
			// ICTextBoxMapName
			// 
			this.ICTextBoxMapName.Location = new System.Drawing.Point(352, 52);
			this.ICTextBoxMapName.Name = "ICTextBoxMapName";
			this.ICTextBoxMapName.Size = new System.Drawing.Size(140, 21);
			this.ICTextBoxMapName.TabIndex = 11;
			this.ICTextBoxMapName.Text = "";
			// 
			// ICLabel2
			// 
			this.ICLabel2.Location = new System.Drawing.Point(8, 56);
			this.ICLabel2.Name = "ICLabel2";
			this.ICLabel2.Size = new System.Drawing.Size(348, 16);
			this.ICLabel2.TabIndex = 10;
			this.ICLabel2.Text = "Map file name (to be displayed in the drop down selection) :";
			this.ICLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// ICCheckBoxHeader
			// 
			this.ICCheckBoxHeader.Location = new System.Drawing.Point(232, 24);
			this.ICCheckBoxHeader.Name = "ICCheckBoxHeader";
			this.ICCheckBoxHeader.Size = new System.Drawing.Size(184, 24);
			this.ICCheckBoxHeader.TabIndex = 9;
			this.ICCheckBoxHeader.Text = "First Line is Column Header";
			this.ICCheckBoxHeader.CheckedChanged += new System.EventHandler(this.ICCheckBoxHeader_CheckedChanged);
			// 
			// radioButton1
			// 
			this.radioButton1.Location = new System.Drawing.Point(148, 24);
			this.radioButton1.Name = "radioButton1";
			this.radioButton1.Size = new System.Drawing.Size(76, 24);
			this.radioButton1.TabIndex = 8;
			this.radioButton1.Text = "Comma";
			this.radioButton1.CheckedChanged += new System.EventHandler(this.radioButton1_CheckedChanged);
			// 
			// ICLabel1
			// 
			this.ICLabel1.Location = new System.Drawing.Point(8, 24);
			this.ICLabel1.Name = "ICLabel1";
			this.ICLabel1.Size = new System.Drawing.Size(68, 23);
			this.ICLabel1.TabIndex = 7;
			this.ICLabel1.Text = "Delimiter :";
			this.ICLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// ICRadioButtonTab
			// 
			this.ICRadioButtonTab.Checked = true;
			this.ICRadioButtonTab.Location = new System.Drawing.Point(84, 24);
			this.ICRadioButtonTab.Name = "ICRadioButtonTab";
			this.ICRadioButtonTab.Size = new System.Drawing.Size(52, 24);
			this.ICRadioButtonTab.TabIndex = 6;
			this.ICRadioButtonTab.TabStop = true;
			this.ICRadioButtonTab.Text = "Tab";
			this.ICRadioButtonTab.CheckedChanged += new System.EventHandler(this.ICRadioButtonTab_CheckedChanged);
			// 
			// ICButtonCancel
			// 
			this.ICButtonCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.ICButtonCancel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.ICButtonCancel.ForeColor = System.Drawing.Color.Navy;
			this.ICButtonCancel.Location = new System.Drawing.Point(596, 52);
			this.ICButtonCancel.Name = "ICButtonCancel";
			this.ICButtonCancel.Size = new System.Drawing.Size(64, 22);
			this.ICButtonCancel.TabIndex = 5;
			this.ICButtonCancel.Text = "Cancel";
			this.ICButtonCancel.Click += new System.EventHandler(this.ICButtonCancel_Click);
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
			this.ICDataGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ICDataGrid.FlatMode = true;
			this.ICDataGrid.Font = new System.Drawing.Font("Tahoma", 8F);
			this.ICDataGrid.ForeColor = System.Drawing.Color.MidnightBlue;
			this.ICDataGrid.GridLineColor = System.Drawing.Color.Gainsboro;
			this.ICDataGrid.GridLineStyle = System.Windows.Forms.DataGridLineStyle.None;
			this.ICDataGrid.HeaderBackColor = System.Drawing.Color.MidnightBlue;
			this.ICDataGrid.HeaderFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.ICDataGrid.HeaderForeColor = System.Drawing.Color.WhiteSmoke;
			this.ICDataGrid.LinkColor = System.Drawing.Color.Teal;
			this.ICDataGrid.Location = new System.Drawing.Point(0, 80);
			this.ICDataGrid.Name = "ICDataGrid";
			this.ICDataGrid.ParentRowsBackColor = System.Drawing.Color.Gainsboro;
			this.ICDataGrid.ParentRowsForeColor = System.Drawing.Color.MidnightBlue;
			this.ICDataGrid.SelectionBackColor = System.Drawing.Color.CadetBlue;
			this.ICDataGrid.SelectionForeColor = System.Drawing.Color.WhiteSmoke;
			this.ICDataGrid.Size = new System.Drawing.Size(792, 405);
			this.ICDataGrid.TabIndex = 6;
			// 
			// ImportMapFileForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.LightSteelBlue;
			this.ClientSize = new System.Drawing.Size(792, 485);
			this.Controls.Add(this.ICDataGrid);
			this.Controls.Add(this.ICGroupBox);
			this.Name = "ImportMapFileForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Import Map File Preview";
			this.Load += new System.EventHandler(this.micorInputFileForm_Load);
			this.ICGroupBox.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ICDataGrid)).EndInit();
			this.ResumeLayout(false);

		}

		/// <summary>
		/// A cancelled dialog closes the form and leaves strFileName null, so the name-derivation
		/// step below is skipped.
		/// </summary>
		private void micorInputFileForm_Load(object sender, System.EventArgs e)
		{
			OpenFileDialog	objFileOpen		= new OpenFileDialog();
			DialogResult	objResult		= objFileOpen.ShowDialog();

			if (objResult == DialogResult.OK)
			{  
				strFileName		= objFileOpen.FileName;
				AutoScroll=true; 
	  			LoadGrid();      
			}
			else 
			{
				Close();
			}
			
			if(strFileName!=null)
			{
				// The default map name is the part between the last '/' and the last '.'; for
				// "a/b/genes.txt", start is 3 and end is 9, giving Substring(4, 5) = "genes".
				int start	= strFileName.LastIndexOf("/");
				int end		= strFileName.LastIndexOf(".");
				string n	= "";
				// With no dot after the last slash, everything after the slash is used: for
				// "a/b/genes", end is -1, so Substring(4, 5) = "genes".
				if(end>start)
				{
					n			= strFileName.Substring(start+1,end-start-1);
				}
				else
				{
					n			= strFileName.Substring(start+1,strFileName.Length-start-1);
				}
				ICTextBoxMapName.Text	= n;
			}
			Refresh();	
		}

		private void LoadGrid()
		{
			// Fixed at 13, the same as the number of names in CImportColumn, so each combo box
			// index lines up with a name index and a grid column.
			intNumColumns					= 13;			
			int lblWidth					= 75;
			int lblHeight					= 14;
			int maxDisplayRow				= 50;
			int tophMargin					= 0;
			int topvMargin					= 77;
			arrColumnNames					= new CImportColumn[intNumColumns];
			this.arrHeaderComboBox			= new ComboBox[intNumColumns];
			
			for ( int j=0; j < intNumColumns; j++)
			{
				arrColumnNames[j]			= new CImportColumn();
				this.arrHeaderComboBox[j]	= new ComboBox();
				// Boxes sit side by side, with box j starting at x = j*75 (box 4 at x = 300), all
				// at y = 77.
				this.arrHeaderComboBox[j].Location		= new Point(tophMargin+j*lblWidth, topvMargin);
				this.arrHeaderComboBox[j].Name			= j.ToString();
				this.arrHeaderComboBox[j].Size			= new Size(lblWidth, lblHeight);
				this.arrHeaderComboBox[j].DataSource	= arrColumnNames[j].getColumnNames();
				this.arrHeaderComboBox[j].SelectionChangeCommitted 
										+= new EventHandler(comboBox_SelectedValueChanged);
				this.arrHeaderComboBox[j].BringToFront();	
			}
			this.Controls.AddRange(this.arrHeaderComboBox);
			
			// Brought to front again after AddRange so the boxes stay above the other controls in
			// z-order.
			for ( int j=0; j < intNumColumns; j++)
			{
				this.arrHeaderComboBox[j].BringToFront();
			}

			DataSet objGeneDataSet = new DataSet();
			// Grid columns are named "0" to "12" and made read-only, and the grid itself is
			// disabled further down, so the preview cannot be edited.
			objGeneDataSet.Tables.Add("GeneTable");
			for (int i=0; i<intNumColumns; i++)
			{
				objGeneDataSet.Tables["GeneTable"].Columns.Add(i.ToString());
			}
			foreach (DataColumn objDataColumn in objGeneDataSet.Tables["GeneTable"].Columns)
			{
				objDataColumn.ReadOnly = true;
			}

			// The first line is read before the header check so it can either be matched as a
			// header or fall through as the first data row.
			StreamReader objStreamReader = new StreamReader(strFileName);
			string line = objStreamReader.ReadLine();
			if (ICRadioButtonTab.Checked)
			{
				chDelimiter='\t';
			}
			else
			{
				chDelimiter=',';
			}
			if (ICCheckBoxHeader.Checked)
			{
				string[] arrHeader;
				if (ICRadioButtonTab.Checked)
				{
					arrHeader	= line.Split('\t');
				}
				else
				{
					arrHeader	= line.Split(',');
				}
				for (int j=0; j<arrHeader.Length && j<intNumColumns; j++)
				{
					for (int k=0; k<arrColumnNames.Length; k++)
					{
						// Header cells are compared case-insensitively against the name list. A
						// match preselects that name in the combo box above the same column, and
						// an unmatched cell leaves its box unchanged.
						if(arrHeader[j].ToLower().Equals(arrColumnNames[0].getColumnNames()[k].ToLower()))
						{
							this.arrHeaderComboBox[j].SelectedIndex = k;
							break;
						}
					}
				}
                // Moves past the header so the preview loop starts at the first data line.
                line = objStreamReader.ReadLine();
			}

			int		SkyViewRowCounter	= 0;
			while (line != null)
			{
				// Only the first 50 lines are shown; btnSubmit_Click reads the whole file again
				// later.
				if(SkyViewRowCounter>=maxDisplayRow)
				{
					break;
				}
				SkyViewRowCounter++;
				String[] words				= line.Split(chDelimiter);
				// Fields past the 13th are dropped, and a line with fewer fields fills only the
				// leading cells of its row.
				object[] objArgArrayArg		= new object[Math.Min(words.Length, intNumColumns)];
				for (int j=0; j<objArgArrayArg.Length; j++)
				{
					objArgArrayArg[j]		= words[j];
				}
				objGeneDataSet.Tables["GeneTable"].Rows.Add(objArgArrayArg);
				line						= objStreamReader.ReadLine();
			}

			objStreamReader.Close();
			objStreamReader					= null;
			ICDataGrid.RowHeadersVisible	= false;
			ICDataGrid.ColumnHeadersVisible	= false;
			ICDataGrid.SetDataBinding(objGeneDataSet,"GeneTable");
			ICDataGrid.Enabled				= false;
			ICDataGrid.Refresh();

			Refresh();
		}		

		private void btnSubmit_Click(object sender, System.EventArgs e)
		{
			//this method will be executed when user selects import button. It checks to ensure that user
			//has selected relavent information in the combo box
			bool	strResult		= false;
			string	strTargetDir	= "";
			strTargetDir			= objMainForm.getDataDirectory() + "/MapFile";
			if(strResult==false && checkUserInput())
			{		
				this.Cursor = Cursors.WaitCursor;
				// The source file is reopened from the start, and the header line, if flagged, is
				// discarded so only data rows are written.
				StreamReader objStreamReader = new StreamReader(strFileName);
				if (ICCheckBoxHeader.Checked)
				{
					objStreamReader.ReadLine();
				}
				string[] arrFilePath	= Directory.GetFiles(objMainForm.getDataDirectory()
										+ "/MapFile");
				foreach(string searchFileName in arrFilePath)
				{                                                                           
					// Any file in MapFile whose lowercased path contains the entered name after
					// position 0 triggers the prompt, so a name that is part of another map's name
					// also asks. Answering Yes stops the search and writes under the entered name.
					if(searchFileName.ToLower().IndexOf(
						ICTextBoxMapName.Text.ToLower())>0)
					{
						DialogResult dr = MessageBox.Show(
							"You have entered an existing map file name.  "+
							"Do you wish to overwrite the current file?",
							"",MessageBoxButtons.YesNo);
						if (dr== DialogResult.No)
						{	
							this.Cursor		= Cursors.Default;
							return;
						}	
						else
						{
							break;
						}
					}
				}
				StreamWriter objStreamWriter	= new StreamWriter(
												objMainForm.getDataDirectory() 
												+ "/MapFile/"
												+ ICTextBoxMapName.Text);
				string line						= "";
				CImportColumn	objColumnList	= new CImportColumn();
				string[] arrColumnNames			= objColumnList.getColumnNames();
				// The first written line is "Index" followed by all 13 names, tab-separated, in
				// the same order as the data fields.
				line							= "Index"+"\t"+arrColumnNames[0];
				for(int i=1;i<arrColumnNames.Length;i++)
				{
					line						= line+"\t"+arrColumnNames[i];
				}
				objStreamWriter.WriteLine(Encrypt(line));
				line							= objStreamReader.ReadLine();
				while (line != null)
				{
					string[] arrWords				= line.Split(chDelimiter);
					// Each data line starts with "1" and then takes, for each name position k,
					// field arrSelectedColumnNumber[k] of the source line. For example, if combo
					// box 3 holds "Gene Name" (position 1), the second field written is
					// arrWords[3].
					line							= "1";
					foreach (int intColumn in getSelectedColumns())
					{
						line						= line+"\t"+arrWords[intColumn];
					}
					objStreamWriter.WriteLine(Encrypt(line));
					line						= objStreamReader.ReadLine();
				}
				objStreamWriter.Close();
				objStreamReader.Close();
				objStreamWriter					= null;
				objStreamReader					= null;
				// The lab form reloads using the map name, which is also the written file's name.
				objNewLabForm.ReloadImportFile(ICTextBoxMapName.Text);
				this.Cursor						= Cursors.Default;
				Close();
			}
			return;
		}

		/// <summary>
		/// Fires after each committed selection and only warns, changing no selection. It can show
		/// one message per earlier column that has a later duplicate, and position 0 is exempt from
		/// the check.
		/// </summary>
		private void comboBox_SelectedValueChanged(object sender, System.EventArgs e)
		{
			int		preSelectedIndex				= 0;
			int		preSelectedColumnNumber			= 0;
			int		currentSelectedColumnNumber		= 0;
			for (int i=0; i<intNumColumns-1; i++)
			{
				preSelectedColumnNumber				= i+1;
				preSelectedIndex					= this.arrHeaderComboBox[i].SelectedIndex;
				if (preSelectedIndex!=0)
				{
					for (int j=i+1;j<intNumColumns;j++)
					{
						currentSelectedColumnNumber	= j+1;
						if (preSelectedIndex==this.arrHeaderComboBox[j].SelectedIndex)
						{
							MessageBox.Show("Error: column #"+ preSelectedColumnNumber +
								" and column #" + currentSelectedColumnNumber +
								" has the same selected data.  Please reselect!");
							break;
						}
					}
				}
			}
		}
		/// <summary>
		/// Returns false at the first duplicate pair, or when any name other than position 0 is
		/// unselected; on success, arrSelectedColumnNumber is ready for the write loop.
		/// </summary>
		public bool checkUserInput()
		{
			int		preSelectedIndex				= 0;
			int		preSelectedColumnNumber			= 0;
			int		currentSelectedColumnNumber		= 0;
			
			for (int i=0; i<intNumColumns-1; i++)
			{
				preSelectedColumnNumber				= i+1;
				preSelectedIndex					= this.arrHeaderComboBox[i].SelectedIndex;
				if (preSelectedIndex!=0)
				{
					for (int j=i+1;j<intNumColumns;j++)
					{
						currentSelectedColumnNumber	= j+1;
						if (preSelectedIndex==this.arrHeaderComboBox[j].SelectedIndex)
						{
							MessageBox.Show("Error: column #"+ preSelectedColumnNumber +
								" and column #" + currentSelectedColumnNumber +
								" has the same selected data.  Please reselect!");
							return false;
						}
					}
				}
			}
			CImportColumn objColumnList						= new CImportColumn();
			string[] arrColumnList							= objColumnList.getColumnNames();
			bool[] arrSelectedColumn						= new bool[arrColumnList.Length];
			arrSelectedColumnNumber							= new int[arrColumnList.Length];
			for (int i=0; i<arrColumnList.Length; i++)
			{
				arrSelectedColumn[i]						= false;
				arrSelectedColumnNumber[i]					= 0;
			}

			// When several boxes share a position, the highest-numbered box wins. After the
			// duplicate check only position 0 can be shared, and its entry stays 0 if no box holds
			// it.
			for (int i=0;i<intNumColumns;i++)
			{
				if(this.arrHeaderComboBox[i].SelectedIndex>=0)
				{
					for (int j=0; j<arrColumnList.Length; j++)
					{
						if (this.arrHeaderComboBox[i].SelectedIndex==j)
						{
							arrSelectedColumn[j]			= true;
							arrSelectedColumnNumber[j]		= i;
							break;
						}
					}
				}
			}
			bool isComplete									= true;
			bool isSelectedColumnFilled						= true;
			// Starting at 1 means the first name is never required.
			for (int i=1; i<arrColumnList.Length; i++)
			{ 		
				if(arrSelectedColumn[i]==false)
				{
					isComplete								= false;
				}
			}
			if (isComplete==false)
			{
				string strMissingColumns					= "";
				for (int i=1; i<arrColumnList.Length; i++)
				{ 		
					if(arrSelectedColumn[i]==false)
					{
						if (strMissingColumns.Length==0)
						{
							strMissingColumns				= arrColumnList[i];
						}
						else
						{
							strMissingColumns				= strMissingColumns +
								                              ", " + arrColumnList[i];
						}
					}
				}
				MessageBox.Show("You did not select all the required columns to match your data!  " +
					"You are missing the following columns : " + strMissingColumns);
				return false;
			}
			return true;
		}
		public int[] getSelectedColumns()
		{
			return arrSelectedColumnNumber;
		}

		/// <summary>
		/// Both radio buttons raise CheckedChanged when the choice flips, so one switch rebuilds
		/// the preview twice.
		/// </summary>
		private void radioButton1_CheckedChanged(object sender, System.EventArgs e)
		{
			LoadGrid();
		}

		private void ICRadioButtonTab_CheckedChanged(object sender, System.EventArgs e)
		{
			LoadGrid();
		}

		private void ICButtonCancel_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// Rebuilds the preview so the first line is either matched as a header or shown as data.
		/// </summary>
		private void ICCheckBoxHeader_CheckedChanged(object sender, System.EventArgs e)
		{
			LoadGrid();
		}

		/// <summary>
		/// Shifts each character code up by 100 before writing. Characters equal to '\n' are not
		/// shifted and keep the array's default value, and Convert.ToChar throws OverflowException
		/// for codes above 65435.
		/// </summary>
		string Encrypt(string plainText)
		{
			char[] plainTextChar = plainText.ToCharArray();
			char[] encrptTextChar = new char[plainTextChar.Length];
			for (int i=0;i<plainTextChar.Length;i++)
			{
				if (plainTextChar[i]!='\n')
				{
				encrptTextChar[i]=Convert.ToChar(
					Convert.ToInt32(plainTextChar[i])+100);
				}
			}
			string encrptText = new string(encrptTextChar);
			return encrptText;
		}
	}
}
