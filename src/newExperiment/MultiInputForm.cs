/*
 * Collects further scan files in the same format as an already loaded first file, parses each one
 * into a GeneTable, and hands them all to AlgorithmForm. The constructor receives the first file's
 * parsed table along with the settings used to parse it: delimiter, selected column positions,
 * starting line and grid size. Browsing reuses those settings in loadOriginalFile for each added
 * file. A DataSet table bound to the grid holds one row per file in the same order as
 * arrGeneTable, so a grid row index is also a table index, and row 0 is the first file. Next trims
 * the buffer to the loaded count, reads optional group numbers from the grid, and opens
 * AlgorithmForm modally.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.IO;
using microArray.common;

namespace microArray.newExperiment
{
	/// <summary>
	/// Summary description for MultiInputForm.
	/// </summary>
	public class MultiInputForm : System.Windows.Forms.Form
	{
        private string strFileName;
        private MainForm objMainForm;
        private LoadPage2 objLoadPage2;
        /// <summary>
        /// Separator passed to string.Split for every line of each added file.
        /// </summary>
        private char chDelimiter;
        /// <summary>
        /// When true, loadOriginalFile swaps the 635 and 532 column positions and the R and G
        /// positions.
        /// </summary>
        private bool blnControlReversed;
        /// <summary>
        /// A line with fewer tokens than this is rejected before any token is read.
        /// </summary>
        private int intMaxSelectedColumn;
        /// <summary>
        /// Token positions of the required columns in a line, indexed as listed in
        /// loadOriginalFile.
        /// </summary>
        private int[] arrSelectedColumns;
        /// <summary>
        /// 1-based number of the first line parsed as data; earlier lines are skipped.
        /// </summary>
        private int intStartingRowNumber;
        /// <summary>
        /// Stays null until the first browse, then becomes a buffer of intMaxGeneTables slots with
        /// the first file in slot 0.
        /// </summary>
        private GeneTable[] arrGeneTable;
        /// <summary>
        /// The already parsed first file, passed in by the caller.
        /// </summary>
        private GeneTable objGeneTable0;
        /// <summary>
        /// Size of the buffer that btnBrowse allocates or grows back to.
        /// </summary>
        private int intMaxGeneTables = 30;
        /// <summary>
        /// Count of used buffer slots and grid rows, the first file included, so it starts at 1.
        /// </summary>
        private int intNumGeneTables = 1;
        private Label label1;
        private RadioButton radioNoMore;
        private RadioButton radioMultiple;
        private Button btnNext;
        private string strExperimentName;
        private string strGeneType;
        private string strFileFormat;
        private string strMapFile;
        private int intNumBlocks;
        private int intNumCols;
        private int intNumRows;
        private DataSet objDataSet;
        private Button btnBrowse;
        private Button btnCancel;
        /// <summary>
        /// Label stored as strOriginalFileName on the first file's table.
        /// </summary>
        private string strOriginalFileName = "";
        private CheckBox ICCheckGrouping;
        private Button btnClear;
        private GroupBox ICGroup;
        private DataGridTableStyle ICDataGridTableStyle;
        private DataGridTextBoxColumn ICDataGridTextBoxColumn1;
        private DataGridTextBoxColumn ICDataGridTextBoxColumn2;
        private Button ICButtonClear;
        private DataGrid ICDataGrid;
        private System.ComponentModel.Container components = null;

		public MultiInputForm(
            MainForm objMainForm_in, 
            string strFileName_in, 
            string strExperimentName_in,
            int intMaxSelectedColumn_in, 
            int[] arrSelectedColumns_in, 
            int intStartingRowNumber_in, 
            GeneTable objGeneTable_in,
            string strFileFormat_in,
            string strGeneType_in,
            string strMapFile_in,
            char chDelimiter_in,
            int intNumBlocks_in,
            int intNumCols_in,
            int intNumRows_in,
            bool blnControlReversed_in,
            LoadPage2 objLoadPage2)
		{
			InitializeComponent();
            strOriginalFileName = strFileName_in;
            strExperimentName = strExperimentName_in;
            this.objMainForm = objMainForm_in;
            this.strFileName = strFileName_in;
            this.intMaxSelectedColumn = intMaxSelectedColumn_in;
            this.arrSelectedColumns = arrSelectedColumns_in;
            this.intStartingRowNumber = intStartingRowNumber_in;
            this.strFileFormat = strFileFormat_in;
            this.strGeneType = strGeneType_in;
            this.strMapFile = strMapFile_in;
            this.objGeneTable0 = objGeneTable_in;
            this.chDelimiter = chDelimiter_in;
            this.intNumBlocks = intNumBlocks_in;
            this.intNumCols = intNumCols_in;
            this.intNumRows = intNumRows_in;
            // The grid's backing store: one "GeneTable" table with a Group and a File column,
            // starting with the first file marked "N/A".
            this.objDataSet = new DataSet();
            this.blnControlReversed = blnControlReversed_in;

            objDataSet.Tables.Add("GeneTable");
            objDataSet.Tables["GeneTable"].Columns.Add("Group");
            objDataSet.Tables["GeneTable"].Columns.Add("File");
            objDataSet.Tables["GeneTable"].Rows.Add(new Object[] {"N/A", strFileName});
            ICDataGrid.SetDataBinding(objDataSet, "GeneTable");
            // Sizes the file column from the path length, e.g. a 60-character path gives a width
            // of 300.
            ICDataGridTextBoxColumn2.Width = strFileName.Length * 5;
            this.objLoadPage2 = objLoadPage2;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only the designer container is released here; the data set and tables are left to
			// the garbage collector.
			if( disposing )
			{
				if(components != null)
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
			this.label1 = new System.Windows.Forms.Label();
			this.ICGroup = new System.Windows.Forms.GroupBox();
			this.ICButtonClear = new System.Windows.Forms.Button();
			this.ICDataGrid = new System.Windows.Forms.DataGrid();
			this.ICDataGridTableStyle = new System.Windows.Forms.DataGridTableStyle();
			this.ICDataGridTextBoxColumn1 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.ICDataGridTextBoxColumn2 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.ICCheckGrouping = new System.Windows.Forms.CheckBox();
			this.btnClear = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnBrowse = new System.Windows.Forms.Button();
			this.btnNext = new System.Windows.Forms.Button();
			this.radioNoMore = new System.Windows.Forms.RadioButton();
			this.radioMultiple = new System.Windows.Forms.RadioButton();
			this.ICGroup.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ICDataGrid)).BeginInit();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.LightSteelBlue;
			this.label1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.label1.ForeColor = System.Drawing.Color.Navy;
			this.label1.Location = new System.Drawing.Point(8, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(520, 40);
			this.label1.TabIndex = 0;
			this.label1.Text = "You may select multiple files of the same format as the initial file at this time " +
				"by holding the ctrl-key and click on the files while your browse.";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// ICGroup
			// 
			this.ICGroup.Controls.Add(this.ICButtonClear);
			this.ICGroup.Controls.Add(this.ICDataGrid);
			this.ICGroup.Controls.Add(this.ICCheckGrouping);
			this.ICGroup.Controls.Add(this.btnClear);
			this.ICGroup.Controls.Add(this.btnCancel);
			this.ICGroup.Controls.Add(this.btnBrowse);
			this.ICGroup.Controls.Add(this.btnNext);
			this.ICGroup.Controls.Add(this.radioNoMore);
			this.ICGroup.Controls.Add(this.radioMultiple);
			this.ICGroup.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.ICGroup.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.ICGroup.Location = new System.Drawing.Point(0, 45);
			this.ICGroup.Name = "ICGroup";
			this.ICGroup.Size = new System.Drawing.Size(544, 248);
			this.ICGroup.TabIndex = 1;
			this.ICGroup.TabStop = false;
			// 
			// ICButtonClear
			// 
			this.ICButtonClear.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.ICButtonClear.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.ICButtonClear.ForeColor = System.Drawing.Color.Navy;
			this.ICButtonClear.Location = new System.Drawing.Point(344, 48);
			this.ICButtonClear.Name = "ICButtonClear";
			this.ICButtonClear.Size = new System.Drawing.Size(68, 20);
			this.ICButtonClear.TabIndex = 14;
			this.ICButtonClear.Text = "Clear All";
			this.ICButtonClear.Click += new System.EventHandler(this.ICButtonClear_Click);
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
			this.ICDataGrid.Location = new System.Drawing.Point(8, 72);
			this.ICDataGrid.Name = "ICDataGrid";
			this.ICDataGrid.ParentRowsBackColor = System.Drawing.Color.Gainsboro;
			this.ICDataGrid.ParentRowsForeColor = System.Drawing.Color.MidnightBlue;
			this.ICDataGrid.SelectionBackColor = System.Drawing.Color.CadetBlue;
			this.ICDataGrid.SelectionForeColor = System.Drawing.Color.WhiteSmoke;
			this.ICDataGrid.Size = new System.Drawing.Size(528, 112);
			this.ICDataGrid.TabIndex = 13;
			this.ICDataGrid.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
																								   this.ICDataGridTableStyle});
			// 
			// ICDataGridTableStyle
			// 
			this.ICDataGridTableStyle.DataGrid = this.ICDataGrid;
			this.ICDataGridTableStyle.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
																													this.ICDataGridTextBoxColumn1,
																													this.ICDataGridTextBoxColumn2});
			this.ICDataGridTableStyle.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.ICDataGridTableStyle.MappingName = "GeneTable";
			// 
			// ICDataGridTextBoxColumn1
			// 
			this.ICDataGridTextBoxColumn1.Format = "";
			this.ICDataGridTextBoxColumn1.FormatInfo = null;
			this.ICDataGridTextBoxColumn1.MappingName = "Group";
			this.ICDataGridTextBoxColumn1.Width = 50;
			// 
			// ICDataGridTextBoxColumn2
			// 
			this.ICDataGridTextBoxColumn2.Format = "";
			this.ICDataGridTextBoxColumn2.FormatInfo = null;
			this.ICDataGridTextBoxColumn2.MappingName = "File";
			this.ICDataGridTextBoxColumn2.ReadOnly = true;
			this.ICDataGridTextBoxColumn2.Width = 400;
			// 
			// ICCheckGrouping
			// 
			this.ICCheckGrouping.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.ICCheckGrouping.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.ICCheckGrouping.ForeColor = System.Drawing.Color.Navy;
			this.ICCheckGrouping.Location = new System.Drawing.Point(4, 44);
			this.ICCheckGrouping.Name = "ICCheckGrouping";
			this.ICCheckGrouping.Size = new System.Drawing.Size(328, 24);
			this.ICCheckGrouping.TabIndex = 12;
			this.ICCheckGrouping.Text = "Click here if you like to group the files";
			this.ICCheckGrouping.CheckedChanged += new System.EventHandler(this.ICCheckGrouping_CheckedChanged);
			// 
			// btnClear
			// 
			this.btnClear.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnClear.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnClear.ForeColor = System.Drawing.Color.Navy;
			this.btnClear.Location = new System.Drawing.Point(416, 48);
			this.btnClear.Name = "btnClear";
			this.btnClear.Size = new System.Drawing.Size(120, 20);
			this.btnClear.TabIndex = 11;
			this.btnClear.Text = "Delete Selected Row";
			this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnCancel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnCancel.ForeColor = System.Drawing.Color.Navy;
			this.btnCancel.Location = new System.Drawing.Point(4, 216);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.TabIndex = 9;
			this.btnCancel.Text = "<< Back";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// btnBrowse
			// 
			this.btnBrowse.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnBrowse.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnBrowse.ForeColor = System.Drawing.Color.Navy;
			this.btnBrowse.Location = new System.Drawing.Point(124, 20);
			this.btnBrowse.Name = "btnBrowse";
			this.btnBrowse.Size = new System.Drawing.Size(68, 20);
			this.btnBrowse.TabIndex = 2;
			this.btnBrowse.Text = "browse...";
			this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
			// 
			// btnNext
			// 
			this.btnNext.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnNext.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnNext.ForeColor = System.Drawing.Color.Navy;
			this.btnNext.Location = new System.Drawing.Point(84, 216);
			this.btnNext.Name = "btnNext";
			this.btnNext.TabIndex = 8;
			this.btnNext.Text = "next >>";
			this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
			// 
			// radioNoMore
			// 
			this.radioNoMore.Checked = true;
			this.radioNoMore.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.radioNoMore.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.radioNoMore.ForeColor = System.Drawing.Color.Navy;
			this.radioNoMore.Location = new System.Drawing.Point(4, 188);
			this.radioNoMore.Name = "radioNoMore";
			this.radioNoMore.Size = new System.Drawing.Size(512, 24);
			this.radioNoMore.TabIndex = 7;
			this.radioNoMore.TabStop = true;
			this.radioNoMore.Text = "No additional files are needed for this experiment";
			this.radioNoMore.CheckedChanged += new System.EventHandler(this.radioNoMore_CheckedChanged);
			// 
			// radioMultiple
			// 
			this.radioMultiple.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.radioMultiple.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.radioMultiple.ForeColor = System.Drawing.Color.Navy;
			this.radioMultiple.Location = new System.Drawing.Point(4, 20);
			this.radioMultiple.Name = "radioMultiple";
			this.radioMultiple.Size = new System.Drawing.Size(120, 24);
			this.radioMultiple.TabIndex = 1;
			this.radioMultiple.Text = "Select multiple files";
			// 
			// MultiInputForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.LightSteelBlue;
			this.ClientSize = new System.Drawing.Size(544, 293);
			this.Controls.Add(this.ICGroup);
			this.Controls.Add(this.label1);
			this.Name = "MultiInputForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "microMultiInputForm";
			this.ICGroup.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ICDataGrid)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion


        private void btnNext_Click(object sender, System.EventArgs e)
        {
            // The previous page is hidden before any check below, so it stays hidden even when a
            // check returns early.
            this.objLoadPage2.Visible = false;
            // Without a browse there is no table buffer, and only the first file is passed on.
            if (radioMultiple.Checked && this.arrGeneTable != null)
            {
                // Copies only the used slots, e.g. three loaded files in the 30-slot buffer become
                // a 3-element array, so AlgorithmForm sees no null entries.
                GeneTable[] arrGeneTable_new = new GeneTable[intNumGeneTables];
                for (int i = 0; i < arrGeneTable_new.Length; i++)
                {
                    arrGeneTable_new[i] = arrGeneTable[i];
                }

                arrGeneTable = arrGeneTable_new;

                // Grouping applies only when at least one file was added; with only the first
                // file, no group is read.
                if (ICCheckGrouping.Checked && arrGeneTable.Length > 1)
                {
                    // Grid rows are read by the same index as tables, so every row must hold an
                    // integer, including the first file's "N/A" and the "Group #" text of added
                    // rows.
                    for (int i = 0; i < intNumGeneTables; i++)
                    {
                        try
                        {
                            arrGeneTable[i].intGroupNumber = Convert.ToInt32(objDataSet.Tables["GeneTable"].Rows[i]["Group"]);
                            // Zero passes this check; only negative numbers are refused, and the
                            // form stays open for correction.
                            if (arrGeneTable[i].intGroupNumber < 0)
                            {
                                MessageBox.Show("The Group Number must be a positive integer value");
                                arrGeneTable[i].intGroupNumber = -1;
                                return;
                            }
                        }
                        catch (Exception exceptNumberFormat)
                        {
                            MessageBox.Show("Group must be a integer number.");
                            System.Console.Write(exceptNumberFormat);
                            return;
                        }
                    }
                }
                if (ICCheckGrouping.Checked && arrGeneTable.Length > 1)
                {
                    string strMessage = "Group #\tFile\n";
                    strMessage += "-------\t------\n";
                    for (int i = 0; i < arrGeneTable.Length; i++)
                    {
                        // Paths over 50 characters show only their last 50, e.g. an 80-character
                        // path shows Substring(30, 50) after "...".
                        if (arrGeneTable[i].strOriginalFileName.Length > 50)
                            strMessage += arrGeneTable[i].intGroupNumber + "\t..." + arrGeneTable[i].strOriginalFileName.Substring(arrGeneTable[i].strOriginalFileName.Length - 50, 50) + "\n";
                        else
                            strMessage += arrGeneTable[i].intGroupNumber + "\t" + arrGeneTable[i].strOriginalFileName + "\n";
                    }
                    // The default button is No, so pressing Enter returns to the form without
                    // going on.
                    if ((MessageBox.Show("Is this correct?\n\n" + strMessage, "Confirm",
                        MessageBoxButtons.YesNo,
                        MessageBoxIcon.Question,
                        MessageBoxDefaultButton.Button2) 
                        == DialogResult.No))
                        return;
                }
                // Both branches pass the same arguments; only the table array differs, and this
                // form is hidden while the modal AlgorithmForm runs.
                AlgorithmForm objAlgorithmForm = new AlgorithmForm(objMainForm, strFileName, strExperimentName, arrGeneTable, strGeneType, intNumBlocks, intNumCols, intNumRows, blnControlReversed, this);
                objAlgorithmForm.Text = "Microarray Algorithm";
                this.Visible = false;
                objAlgorithmForm.ShowDialog();
                objAlgorithmForm.Dispose();
            }
            else
            {
                // Taken when "no more files" is selected or nothing was browsed, so only the first
                // file's table is sent.
                this.arrGeneTable = new GeneTable[1];
                this.arrGeneTable[0] = this.objGeneTable0;
                this.arrGeneTable[0].strMapFile = this.strMapFile;
                this.arrGeneTable[0].strOriginalFileName = this.strOriginalFileName;
                AlgorithmForm objAlgorithmForm = new AlgorithmForm(objMainForm, strFileName, strExperimentName, arrGeneTable, strGeneType, intNumBlocks, intNumCols, intNumRows, blnControlReversed, this);
                objAlgorithmForm.Text = "Microarray Algorithm";
                this.Visible = false;
                objAlgorithmForm.ShowDialog();
                objAlgorithmForm.Dispose();
            }
        }

        private void btnBrowse_Click(object sender, System.EventArgs e)
        {
            // Rebuilds the one-row table, in the same way as the constructor, if no data set
            // exists.
            if (this.objDataSet == null)
            {
                this.objDataSet = new DataSet();
                objDataSet.Tables.Add("GeneTable");
                objDataSet.Tables["GeneTable"].Columns.Add("Group");
                objDataSet.Tables["GeneTable"].Columns.Add("File");
                objDataSet.Tables["GeneTable"].Rows.Add(new Object[] {"N/A", strFileName});
            }
            if (this.arrGeneTable == null)
            {
                // The first browse creates the buffer and puts the first file in slot 0 with its
                // map file and label.
                this.arrGeneTable = new GeneTable[this.intMaxGeneTables];
                this.arrGeneTable[0] = this.objGeneTable0;
                this.arrGeneTable[0].strMapFile = this.strMapFile;
                this.arrGeneTable[0].strOriginalFileName = this.strOriginalFileName;
            }
            else if (this.arrGeneTable.Length < this.intMaxGeneTables)
            {
                // Next trims the buffer to the files loaded; it grows back for this browse.
                Array.Resize(ref this.arrGeneTable, this.intMaxGeneTables);
            }
            // Browsing means multiple files are wanted, so the radio buttons are switched to
            // match.
            if (this.radioNoMore.Checked)
            {
                this.radioMultiple.Checked = true;
                this.radioNoMore.Checked = false;
            }
            OpenFileDialog objFileDialog = new OpenFileDialog();
            objFileDialog.Multiselect = true;
            // The file dialog is created fresh on each click, and a Cancel result changes nothing.
            DialogResult result = objFileDialog.ShowDialog();
            if (result == DialogResult.OK)
            {
                int intMaxLenght = 0;
                for (int i = 0; i < objFileDialog.FileNames.Length; i++)
                {
                    // The grid row is added before parsing, so it can be taken off the end again
                    // if parsing fails.
                    if(this.ICCheckGrouping.Checked)
                        objDataSet.Tables["GeneTable"].Rows.Add(new Object[] {"Group #", objFileDialog.FileNames[i]});
                    else
                        objDataSet.Tables["GeneTable"].Rows.Add(new Object[] {"N/A", objFileDialog.FileNames[i]});
                    // Each file is parsed with the first file's settings; a file that fails has
                    // already shown its own message.
                    GeneTable objLoadedTable = this.loadOriginalFile(objFileDialog.FileNames[i]);
                    if (objLoadedTable == null)
                    {
                        objDataSet.Tables["GeneTable"].Rows.RemoveAt(objDataSet.Tables["GeneTable"].Rows.Count - 1);
                        continue;
                    }
                    // New tables go to slot intNumGeneTables, right after the last used one, so
                    // the grid rows and buffer slots stay in step.
                    this.arrGeneTable[this.intNumGeneTables] = objLoadedTable;
                    this.arrGeneTable[this.intNumGeneTables].strMapFile = this.strMapFile;
                    this.arrGeneTable[this.intNumGeneTables].strOriginalFileName = objFileDialog.FileNames[i];
                    if(intMaxLenght < objFileDialog.FileNames[i].Length)
                    {
                        intMaxLenght = objFileDialog.FileNames[i].Length;
                    }
                    this.intNumGeneTables++;
                }
                ICDataGrid.SetDataBinding(objDataSet, "GeneTable");
                // The width follows the longest path chosen in this browse only, e.g. 72
                // characters gives 360.
                ICDataGridTextBoxColumn2.Width = intMaxLenght * 5;
            }
        }

        /// <summary>
        /// Reads one scan file into a GeneTable with one slot per spot, indexed by block, column
        /// and row. Returns null after a message box when a line has too few tokens or a spot
        /// position repeats, or when a number cannot be read or a position lies outside the grid.
        /// </summary>
        private GeneTable loadOriginalFile(string strFileName)
        {
            // Reads line by line; the reader is closed before each early return and after the last
            // line.
            StreamReader objStreamReader = new StreamReader(strFileName);
            string strLine = objStreamReader.ReadLine();
            GeneTable objGeneTable = new GeneTable();
            int intNumEmpty = 0;
            // Marks which grid slots the file filled, sized blocks × cols × rows; unmarked slots
            // get placeholders after reading.
            bool[] fltBlockAccountedFor = new bool[this.intNumCols * this.intNumRows * this.intNumBlocks];
            int[] sortArray = new int[fltBlockAccountedFor.Length];
            int iHeader, iDelimiter, iRow;
            
            int intDeleteRow = 0;
            // Line count is 1-based so it matches intStartingRowNumber and the line numbers shown
            // in messages.
            int intNumLine = 1;
            while (strLine != null)
            {
                if (intNumLine >= this.intStartingRowNumber)
                {
                    try
                    {
                        string[] strTokens = strLine.Split(this.chDelimiter);
                        // A too-short line ends the whole load, not just that line.
                        if (strTokens.Length < this.intMaxSelectedColumn)
                        {
                            MessageBox.Show("There is a problem on line # " + intNumLine.ToString() + ".  The data in this row did not contain the data needed.  Please correct the data file");
                            objStreamReader.Close();
                            return null;
                        }
                        // arrSelectedColumns holds token positions: index 2 is the block, 3 the row
                        // (iDelimiter) and 4 the column (iRow), in the order of CRequiredColumnNames.
                        iHeader = System.Convert.ToInt32(strTokens[this.arrSelectedColumns[2]]);
                        // Example with intNumCols 4 and intNumRows 3: block 2, row token 3, column
                        // token 2 give (2-1) + (3-1)×3 + (2-1)×4×3 = 19.
                        iRow = System.Convert.ToInt32(strTokens[this.arrSelectedColumns[4]]);
                        iDelimiter = System.Convert.ToInt32(strTokens[this.arrSelectedColumns[3]]);
                        // Flattens 1-based (block, row, column) into a 0-based slot as LoadPage2 does:
                        // the column varies fastest, then the row, then the block. A position outside
                        // the configured grid throws IndexOutOfRange on the next line, reported below.
                        intDeleteRow = iRow - 1 + ((iDelimiter - 1) * this.intNumRows) + ((iHeader - 1) * this.intNumCols * this.intNumRows);

                        fltBlockAccountedFor[intDeleteRow] = true;
                        sortArray[intDeleteRow] = intDeleteRow;
                        // A second line for the same block, row and column rejects the whole file.
                        if (objGeneTable.arrGeneColumns[intDeleteRow] != null)
                        {
                            MessageBox.Show("Error!  The file contained the duplicated block, column and row.  Please correct error in the file " + strFileName);
                            objStreamReader.Close();
                            return null;
                        }
                        objGeneTable.arrGeneColumns[intDeleteRow] = new GeneColumns();
                        objGeneTable.arrGeneColumns[intDeleteRow].ID = strTokens[this.arrSelectedColumns[1]];
                        // A spot with a blank ID is kept but relabelled "empty".
                        if (objGeneTable.arrGeneColumns[intDeleteRow].ID.Length == 0)
                        {
                            objGeneTable.arrGeneColumns[intDeleteRow].ID = "empty";
                            intNumEmpty++;
                        }
                        objGeneTable.arrGeneColumns[intDeleteRow].Block = System.Convert.ToInt32(strTokens[this.arrSelectedColumns[2]]);
                        objGeneTable.arrGeneColumns[intDeleteRow].Row = System.Convert.ToInt32(strTokens[this.arrSelectedColumns[3]]);
                        objGeneTable.arrGeneColumns[intDeleteRow].Column = System.Convert.ToInt32(strTokens[this.arrSelectedColumns[4]]);
                        // With blnControlReversed the 635 values come from positions 7 and 8 and
                        // the 532 values from 5 and 6; otherwise the other way round.
                        objGeneTable.arrGeneColumns[intDeleteRow].F635 = System.Convert.ToDouble(strTokens[this.arrSelectedColumns[blnControlReversed ? 7 : 5]]);
                        objGeneTable.arrGeneColumns[intDeleteRow].B635 = System.Convert.ToDouble(strTokens[this.arrSelectedColumns[blnControlReversed ? 8 : 6]]);
                        objGeneTable.arrGeneColumns[intDeleteRow].F532 = System.Convert.ToDouble(strTokens[this.arrSelectedColumns[blnControlReversed ? 5 : 7]]);
                        objGeneTable.arrGeneColumns[intDeleteRow].B532 = System.Convert.ToDouble(strTokens[this.arrSelectedColumns[blnControlReversed ? 6 : 8]]);
                        objGeneTable.arrGeneColumns[intDeleteRow].R = System.Convert.ToDouble(strTokens[this.arrSelectedColumns[blnControlReversed ? 10 : 9]]);
                        objGeneTable.arrGeneColumns[intDeleteRow].G = System.Convert.ToDouble(strTokens[this.arrSelectedColumns[blnControlReversed ? 9 : 10]]);
                        objGeneTable.arrGeneColumns[intDeleteRow].Flags = strTokens[this.arrSelectedColumns[11]];
                        // These are doubles, so a G of zero gives infinity or NaN instead of an
                        // exception.
                        objGeneTable.arrGeneColumns[intDeleteRow].Ratio = objGeneTable.arrGeneColumns[intDeleteRow].R / objGeneTable.arrGeneColumns[intDeleteRow].G;
                        objGeneTable.arrGeneColumns[intDeleteRow].intIndex = intDeleteRow;
                        objGeneTable.arrGeneColumns[intDeleteRow].blnSaveThis = true;
                        // Counts spots read from the file; placeholders are added to the same
                        // count further down.
                        objGeneTable.intNumRows++;
                    }
                    catch (Exception)
                    {
                        // Bad numbers, missing tokens at a selected position, and positions
                        // outside the grid all end here, and the failing line's text is shown.
                        MessageBox.Show("There is a problem loading your file.  Line #" + intNumLine.ToString() + ":" + strLine);
                        objStreamReader.Close();
                        return null;
                    }
                }
                strLine = objStreamReader.ReadLine();
                intNumLine++;
            }
            objStreamReader.Close();
            objStreamReader = null;
            // this section is needed for a file that does not includes all elements
            int intNumAddedSpots = 0;
            int blockRowCol;
            // Fills each slot the file did not cover, so the table always has one entry per grid
            // position.
            for (int i = 0; i < fltBlockAccountedFor.Length; i++)
            {
                if (!fltBlockAccountedFor[i])
                {
                    intNumAddedSpots++;
                    objGeneTable.arrGeneColumns[i] = new GeneColumns();
                    // Decodes the slot back into 1-based coordinates, as LoadPage2 does; the
                    // placeholder counts as a row, so every chip has one row per slot.
                    objGeneTable.arrGeneColumns[i].Block = i / (this.intNumCols * this.intNumRows);
                    // Reverses the index from the read loop: for i = 19 with 4 cols and 3 rows,
                    // Block = 1, blockRowCol = 7, Row = 2, Column = 1, then +1 each gives block 2,
                    // row 3, column 2.
                    blockRowCol = i - (objGeneTable.arrGeneColumns[i].Block * this.intNumCols * this.intNumRows);
                    objGeneTable.arrGeneColumns[i].Row = blockRowCol / this.intNumRows;
                    objGeneTable.arrGeneColumns[i].Column = blockRowCol - (objGeneTable.arrGeneColumns[i].Row * this.intNumRows);
                    objGeneTable.arrGeneColumns[i].Block++;
                    objGeneTable.arrGeneColumns[i].Row++;
                    objGeneTable.arrGeneColumns[i].Column++;
                    // Placeholders get these flag and ID values; their intensity fields are not
                    // set here.
                    objGeneTable.arrGeneColumns[i].Flags = "-50";
                    objGeneTable.arrGeneColumns[i].ID = "empty";
                    objGeneTable.arrGeneColumns[i].intIndex = i;
                    sortArray[i] = i;
                    objGeneTable.intNumRows++;
                }
            }
            // Sorts the spots by the keys in sortArray; every slot carries its own index as key.
            Array.Sort(sortArray, objGeneTable.arrGeneColumns);
            return objGeneTable;
        }

        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            // Shows the previous page again and closes this form, dropping all files added here.
            this.objLoadPage2.Visible = true;
            this.Close();
        }

        private void btnClear_Click(object sender, System.EventArgs e)
        {
            int CurrentRowIndex = this.ICDataGrid.CurrentRowIndex;
            // Row 0 is the first file and is always kept.
            if (CurrentRowIndex == 0)
            {
                MessageBox.Show("You can not remove the original file.");
                return;
            }
            // Shifts later tables down one slot to match the grid row that is removed, e.g.
            // removing row 2 of 4 moves slot 3 into slot 2.
            for (int i = CurrentRowIndex; i < this.intNumGeneTables - 1; i++)
            {
                this.arrGeneTable[i] = this.arrGeneTable[i+1];
            }
            this.intNumGeneTables--;
            objDataSet.Tables["GeneTable"].Rows.RemoveAt(CurrentRowIndex);
            // Rebinding refreshes the grid after the row is removed.
            ICDataGrid.SetDataBinding(objDataSet, "GeneTable");
        }

        private void ICCheckGrouping_CheckedChanged(object sender, System.EventArgs e)
        {
            // The Group column can be edited only while grouping is checked; existing cells keep
            // the text they had.
            if (this.objDataSet != null)
            {
                if (ICCheckGrouping.Checked)
                    ICDataGridTextBoxColumn1.ReadOnly = false;
                else
                    ICDataGridTextBoxColumn1.ReadOnly = true;
            }
        }

        /// <summary>
        /// Choosing "no more files" rebuilds the grid with only the first file, and the count
        /// goes back to 1 with it; the next browse overwrites the loaded tables from slot 1.
        /// </summary>
        private void radioNoMore_CheckedChanged(object sender, System.EventArgs e)
        {
            if (this.radioNoMore.Checked)
            {
                // A new data set replaces the grid contents; the buffer keeps its tables, but the
                // lowered count makes them count as unused.
                objDataSet = new DataSet();
                objDataSet.Tables.Add("GeneTable");
                objDataSet.Tables["GeneTable"].Columns.Add("Group");
                objDataSet.Tables["GeneTable"].Columns.Add("File");
                objDataSet.Tables["GeneTable"].Rows.Add(new Object[] {"N/A", strFileName});
                ICDataGrid.SetDataBinding(objDataSet, "GeneTable");
                this.intNumGeneTables = 1;
            }
        }

        private void ICButtonClear_Click(object sender, System.EventArgs e)
        {
            for (int i = 1; i < this.intNumGeneTables - 1; i++)
            {
                this.arrGeneTable[i+1] = this.arrGeneTable[i];
            }
            // Rows are removed from the end backwards, so the indexes still to be removed stay
            // valid, and row 0 stays.
            for (int i = this.intNumGeneTables - 1; i > 0; i--)
            {
                this.objDataSet.Tables["GeneTable"].Rows.RemoveAt(i);
            }
            // Back to the first file only; the next browse writes into the buffer again from slot
            // 1.
            this.intNumGeneTables = 1;
            this.ICDataGrid.SetDataBinding(this.objDataSet, "GeneTable");
        }
	}
}
