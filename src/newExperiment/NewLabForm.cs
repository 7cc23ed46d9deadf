/*
 * Offers two ways to bring microarray data in, using folders under the data directory supplied by
 * the owning MainForm. On load it fills the genome type, file format and map file drop-downs with
 * the bare file names found in the GeneType, FileFormat and MapFile subfolders. Option 1 checks
 * the selections, a new experiment name and an import file, then hides this form and opens
 * LoadPage1 modally, handing it these values and this form. The import button opens
 * ImportMapFileForm with this form, and the public ReloadImportFile rebuilds the map list and
 * selects a named file. Option 2 moves a chosen folder into the experiments folder, copies any
 * sibling map files and asks MainForm to reload its tree.
 */
namespace microArray.newExperiment {
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.IO;
	

	/// <summary>
	/// Summary description for NewLabForm.
	/// </summary>
	public class NewLabForm : System.Windows.Forms.Form {
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Button btnBrowse;
		private System.Windows.Forms.Button btnNext;
		private System.Windows.Forms.TextBox txtExperimentName;
		private System.Windows.Forms.TextBox txtImportFile;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.ComboBox ICComboMapFile;
		private System.Windows.Forms.ComboBox ICComboFileFormat;
		private System.Windows.Forms.ComboBox ICComboGeneType;
		private System.Windows.Forms.Button ICBtnImport;
		private System.Windows.Forms.GroupBox ICGroupBox1;
		private System.Windows.Forms.GroupBox ICGroupBox2;
		private System.Windows.Forms.TextBox ICTextBoxExistingExp;
		private System.Windows.Forms.Button ICButtonBrowseExisting;
		private System.Windows.Forms.Button ICButtonImportNow;
		private System.Windows.Forms.Button ICButtonCancel;
		/// <summary>
		/// Set once by the constructor; supplies the data directory for every folder read here and
		/// the tree reload after an import.
		/// </summary>
		private MainForm			objMainForm;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Constructor for NewLabForm
		/// </summary>
		/// <param name="objMainForm_in">
		/// MainForm that owns NewLabForm
		/// </param>
		public  NewLabForm(MainForm objMainForm_in) {
			//Required for Windows Form Designer support
			InitializeComponent();
			// Must be set before the form is shown, because the Load handler calls
			// getDataDirectory on it.
			objMainForm = objMainForm_in;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void	Dispose( bool disposing ) {
			if ( disposing ) {
				if ( components != null ) {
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
		private void	InitializeComponent() {
			this.btnBrowse = new System.Windows.Forms.Button();
			this.ICGroupBox1 = new System.Windows.Forms.GroupBox();
			this.ICBtnImport = new System.Windows.Forms.Button();
			this.ICComboMapFile = new System.Windows.Forms.ComboBox();
			this.label7 = new System.Windows.Forms.Label();
			this.ICComboFileFormat = new System.Windows.Forms.ComboBox();
			this.label6 = new System.Windows.Forms.Label();
			this.txtImportFile = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.txtExperimentName = new System.Windows.Forms.TextBox();
			this.ICComboGeneType = new System.Windows.Forms.ComboBox();
			this.label3 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.btnNext = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.ICGroupBox2 = new System.Windows.Forms.GroupBox();
			this.ICButtonCancel = new System.Windows.Forms.Button();
			this.ICButtonImportNow = new System.Windows.Forms.Button();
			this.ICButtonBrowseExisting = new System.Windows.Forms.Button();
			this.ICTextBoxExistingExp = new System.Windows.Forms.TextBox();
			this.ICGroupBox1.SuspendLayout();
			this.ICGroupBox2.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnBrowse
			// 
			this.btnBrowse.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnBrowse.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.btnBrowse.ForeColor = System.Drawing.Color.Navy;
			this.btnBrowse.Location = new System.Drawing.Point(280, 128);
			this.btnBrowse.Name = "btnBrowse";
			this.btnBrowse.Size = new System.Drawing.Size(64, 20);
			this.btnBrowse.TabIndex = 7;
			this.btnBrowse.Text = "browse...";
			this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
			this.btnBrowse.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ICMainForm_KeyDown);
			// 
			// ICGroupBox1
			// 
			this.ICGroupBox1.Controls.Add(this.ICBtnImport);
			this.ICGroupBox1.Controls.Add(this.ICComboMapFile);
			this.ICGroupBox1.Controls.Add(this.label7);
			this.ICGroupBox1.Controls.Add(this.ICComboFileFormat);
			this.ICGroupBox1.Controls.Add(this.label6);
			this.ICGroupBox1.Controls.Add(this.txtImportFile);
			this.ICGroupBox1.Controls.Add(this.label4);
			this.ICGroupBox1.Controls.Add(this.txtExperimentName);
			this.ICGroupBox1.Controls.Add(this.ICComboGeneType);
			this.ICGroupBox1.Controls.Add(this.label3);
			this.ICGroupBox1.Controls.Add(this.label2);
			this.ICGroupBox1.Controls.Add(this.btnBrowse);
			this.ICGroupBox1.Controls.Add(this.btnNext);
			this.ICGroupBox1.Controls.Add(this.btnCancel);
			this.ICGroupBox1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.ICGroupBox1.Location = new System.Drawing.Point(0, 4);
			this.ICGroupBox1.Name = "ICGroupBox1";
			this.ICGroupBox1.Size = new System.Drawing.Size(358, 192);
			this.ICGroupBox1.TabIndex = 12;
			this.ICGroupBox1.TabStop = false;
			this.ICGroupBox1.Text = "Option 1: New Experiment";
			this.ICGroupBox1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ICMainForm_KeyDown);
			// 
			// ICBtnImport
			// 
			this.ICBtnImport.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.ICBtnImport.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.ICBtnImport.ForeColor = System.Drawing.Color.Navy;
			this.ICBtnImport.Location = new System.Drawing.Point(280, 72);
			this.ICBtnImport.Name = "ICBtnImport";
			this.ICBtnImport.Size = new System.Drawing.Size(64, 20);
			this.ICBtnImport.TabIndex = 4;
			this.ICBtnImport.Text = "Import...";
			this.ICBtnImport.Click += new System.EventHandler(this.ICBtnImport_Click);
			this.ICBtnImport.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ICMainForm_KeyDown);
			// 
			// ICComboMapFile
			// 
			this.ICComboMapFile.BackColor = System.Drawing.Color.White;
			this.ICComboMapFile.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.ICComboMapFile.Location = new System.Drawing.Point(116, 72);
			this.ICComboMapFile.Name = "ICComboMapFile";
			this.ICComboMapFile.Size = new System.Drawing.Size(160, 21);
			this.ICComboMapFile.TabIndex = 3;
			this.ICComboMapFile.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ICMainForm_KeyDown);
			// 
			// label7
			// 
			this.label7.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.label7.Location = new System.Drawing.Point(12, 72);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(104, 23);
			this.label7.TabIndex = 18;
			this.label7.Text = "Genome Map File:";
			this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.label7.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ICMainForm_KeyDown);
			// 
			// ICComboFileFormat
			// 
			this.ICComboFileFormat.BackColor = System.Drawing.Color.White;
			this.ICComboFileFormat.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.ICComboFileFormat.Location = new System.Drawing.Point(116, 48);
			this.ICComboFileFormat.Name = "ICComboFileFormat";
			this.ICComboFileFormat.TabIndex = 2;
			this.ICComboFileFormat.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ICMainForm_KeyDown);
			// 
			// label6
			// 
			this.label6.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.label6.Location = new System.Drawing.Point(12, 48);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(104, 23);
			this.label6.TabIndex = 16;
			this.label6.Text = "File Format:";
			this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.label6.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ICMainForm_KeyDown);
			// 
			// txtImportFile
			// 
			this.txtImportFile.BackColor = System.Drawing.Color.White;
			this.txtImportFile.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtImportFile.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.txtImportFile.Location = new System.Drawing.Point(116, 128);
			this.txtImportFile.Name = "txtImportFile";
			this.txtImportFile.Size = new System.Drawing.Size(160, 21);
			this.txtImportFile.TabIndex = 6;
			this.txtImportFile.Text = "";
			this.txtImportFile.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ICMainForm_KeyDown);
			// 
			// label4
			// 
			this.label4.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.label4.Location = new System.Drawing.Point(12, 128);
			this.label4.Name = "label4";
			this.label4.TabIndex = 9;
			this.label4.Text = "Import file :";
			this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.label4.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ICMainForm_KeyDown);
			// 
			// txtExperimentName
			// 
			this.txtExperimentName.BackColor = System.Drawing.Color.White;
			this.txtExperimentName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtExperimentName.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.txtExperimentName.Location = new System.Drawing.Point(116, 104);
			this.txtExperimentName.Name = "txtExperimentName";
			this.txtExperimentName.Size = new System.Drawing.Size(160, 21);
			this.txtExperimentName.TabIndex = 5;
			this.txtExperimentName.Text = "";
			this.txtExperimentName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ICMainForm_KeyDown);
			// 
			// ICComboGeneType
			// 
			this.ICComboGeneType.BackColor = System.Drawing.Color.White;
			this.ICComboGeneType.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.ICComboGeneType.Location = new System.Drawing.Point(116, 24);
			this.ICComboGeneType.Name = "ICComboGeneType";
			this.ICComboGeneType.TabIndex = 1;
			this.ICComboGeneType.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ICMainForm_KeyDown);
			// 
			// label3
			// 
			this.label3.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.label3.Location = new System.Drawing.Point(12, 104);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(104, 23);
			this.label3.TabIndex = 6;
			this.label3.Text = "Experiment name :";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.label3.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ICMainForm_KeyDown);
			// 
			// label2
			// 
			this.label2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.label2.Location = new System.Drawing.Point(12, 24);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(104, 23);
			this.label2.TabIndex = 4;
			this.label2.Text = "Genome Type:";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.label2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ICMainForm_KeyDown);
			// 
			// btnNext
			// 
			this.btnNext.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnNext.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.btnNext.ForeColor = System.Drawing.Color.Navy;
			this.btnNext.Location = new System.Drawing.Point(200, 160);
			this.btnNext.Name = "btnNext";
			this.btnNext.Size = new System.Drawing.Size(76, 23);
			this.btnNext.TabIndex = 11;
			this.btnNext.Text = "next >>";
			this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
			this.btnNext.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ICMainForm_KeyDown);
			// 
			// btnCancel
			// 
			this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnCancel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.btnCancel.ForeColor = System.Drawing.Color.Navy;
			this.btnCancel.Location = new System.Drawing.Point(120, 160);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.TabIndex = 10;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			this.btnCancel.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ICMainForm_KeyDown);
			// 
			// ICGroupBox2
			// 
			this.ICGroupBox2.Controls.Add(this.ICButtonCancel);
			this.ICGroupBox2.Controls.Add(this.ICButtonImportNow);
			this.ICGroupBox2.Controls.Add(this.ICButtonBrowseExisting);
			this.ICGroupBox2.Controls.Add(this.ICTextBoxExistingExp);
			this.ICGroupBox2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.ICGroupBox2.Location = new System.Drawing.Point(0, 208);
			this.ICGroupBox2.Name = "ICGroupBox2";
			this.ICGroupBox2.Size = new System.Drawing.Size(360, 84);
			this.ICGroupBox2.TabIndex = 13;
			this.ICGroupBox2.TabStop = false;
			this.ICGroupBox2.Text = "Option 2: Import Existing Experiment";
			this.ICGroupBox2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ICMainForm_KeyDown);
			// 
			// ICButtonCancel
			// 
			this.ICButtonCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.ICButtonCancel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.ICButtonCancel.ForeColor = System.Drawing.Color.Navy;
			this.ICButtonCancel.Location = new System.Drawing.Point(120, 52);
			this.ICButtonCancel.Name = "ICButtonCancel";
			this.ICButtonCancel.TabIndex = 13;
			this.ICButtonCancel.Text = "Cancel";
			this.ICButtonCancel.Click += new System.EventHandler(this.ICButtonCancel_Click);
			this.ICButtonCancel.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ICMainForm_KeyDown);
			// 
			// ICButtonImportNow
			// 
			this.ICButtonImportNow.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.ICButtonImportNow.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.ICButtonImportNow.ForeColor = System.Drawing.Color.Navy;
			this.ICButtonImportNow.Location = new System.Drawing.Point(200, 52);
			this.ICButtonImportNow.Name = "ICButtonImportNow";
			this.ICButtonImportNow.Size = new System.Drawing.Size(76, 23);
			this.ICButtonImportNow.TabIndex = 12;
			this.ICButtonImportNow.Text = "Import Now";
			this.ICButtonImportNow.Click += new System.EventHandler(this.ICButtonImportNow_Click);
			this.ICButtonImportNow.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ICMainForm_KeyDown);
			// 
			// ICButtonBrowseExisting
			// 
			this.ICButtonBrowseExisting.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.ICButtonBrowseExisting.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.ICButtonBrowseExisting.ForeColor = System.Drawing.Color.Navy;
			this.ICButtonBrowseExisting.Location = new System.Drawing.Point(280, 24);
			this.ICButtonBrowseExisting.Name = "ICButtonBrowseExisting";
			this.ICButtonBrowseExisting.Size = new System.Drawing.Size(64, 20);
			this.ICButtonBrowseExisting.TabIndex = 8;
			this.ICButtonBrowseExisting.Text = "browse...";
			this.ICButtonBrowseExisting.Click += new System.EventHandler(this.ICButtonBrowseExisting_Click);
			this.ICButtonBrowseExisting.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ICMainForm_KeyDown);
			// 
			// ICTextBoxExistingExp
			// 
			this.ICTextBoxExistingExp.BackColor = System.Drawing.Color.White;
			this.ICTextBoxExistingExp.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.ICTextBoxExistingExp.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.ICTextBoxExistingExp.Location = new System.Drawing.Point(8, 24);
			this.ICTextBoxExistingExp.Name = "ICTextBoxExistingExp";
			this.ICTextBoxExistingExp.Size = new System.Drawing.Size(268, 21);
			this.ICTextBoxExistingExp.TabIndex = 6;
			this.ICTextBoxExistingExp.Text = "";
			this.ICTextBoxExistingExp.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ICMainForm_KeyDown);
			// 
			// NewLabForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.BackColor = System.Drawing.Color.LightSteelBlue;
			this.ClientSize = new System.Drawing.Size(362, 298);
			this.Controls.Add(this.ICGroupBox2);
			this.Controls.Add(this.ICGroupBox1);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.ForeColor = System.Drawing.Color.Navy;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "NewLabForm";
			this.Text = "Micoarray Data Input Option";
			this.TopMost = true;
			this.Load += new System.EventHandler(this.microNewExpForm_Load);
			this.ICGroupBox1.ResumeLayout(false);
			this.ICGroupBox2.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		//Description: Called from onLoad event of form.
		//will read data folder and populate combo boxes


		/// <summary>
		/// This function will read the data folder and load
		/// the combo boxes accordingly
		/// </summary>
		private void microNewExpForm_Load(object sender, System.EventArgs e) {
			string strPath = objMainForm.getDataDirectory() + "/GeneType";
			string[] arrFile = Directory.GetFiles(strPath);
			int intIdx = 0;
			int intRightIdx = 0;

			// Read the GeneType folder and
			// get all file names
			for (int intCntr = 0; intCntr<arrFile.Length; intCntr++) {
				// Keeps only the text after the last "/", e.g. ".../GeneType/human.txt" gives
				// intIdx just past the slash and intRightIdx the 9 remaining characters, so
				// "human.txt" is added; with no "/", intIdx is 0 and the whole path is kept.
				intIdx = arrFile[intCntr].LastIndexOf("/") + 1;
				intRightIdx = arrFile[intCntr].Length - intIdx;
				ICComboGeneType.Items.Add(arrFile[intCntr].Substring(intIdx, intRightIdx));
			}
			// set the combo box to DropDownList and
			// set selected index to 0
			ICComboGeneType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			// If the folder holds no files the list is empty and setting index 0 throws
			// ArgumentOutOfRangeException.
			ICComboGeneType.SelectedIndex = 0;


			// Read the FileFormat folder and
			// get all file names
			strPath = objMainForm.getDataDirectory() + "/FileFormat";
			arrFile = Directory.GetFiles(strPath);
			for (int intCntr = 0; intCntr < arrFile.Length; intCntr++) {
				intIdx = arrFile[intCntr].LastIndexOf("/") + 1;
				intRightIdx = arrFile[intCntr].Length - intIdx;
				ICComboFileFormat.Items.Add(arrFile[intCntr].Substring(intIdx, intRightIdx));
			}
			// set the combo box to DropDownList and
			// set selected index to 0
			ICComboFileFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			ICComboFileFormat.SelectedIndex = 0;


			// Read the MapFile folder and
			// get all file names
			strPath = objMainForm.getDataDirectory() + "/MapFile";
			arrFile = Directory.GetFiles(strPath);
			// Only map files are sorted; since they share one folder prefix this orders them by
			// file name, and ReloadImportFile sorts the same way so its indexes line up with this
			// list.
			System.Array.Sort(arrFile);
			for (int intCntr = 0; intCntr < arrFile.Length; intCntr++) {
				intIdx = arrFile[intCntr].LastIndexOf("/") + 1;
				intRightIdx = arrFile[intCntr].Length - intIdx;
				ICComboMapFile.Items.Add(arrFile[intCntr].Substring(intIdx, intRightIdx));
			}
			// set the combo box to DropDownList and
			// set selected index to 0
			ICComboMapFile.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			ICComboMapFile.SelectedIndex = 0;
				
			// disable the text box
			txtImportFile.Enabled = false;
			// focus to the combo box
			ICComboGeneType.Focus();
		}

		//Description: Called from onClick event of btnNext
		//will validate data and load page 1 of microarray data input


		/// <summary>
		/// This function will validate the input and open
		/// the first page of the data input
		/// </summary>
		private void btnNext_Click(object sender, System.EventArgs e) {
			// The first four checks return at once, but the duplicate-name and import-file checks
			// only set this flag, so both messages can appear before the method decides.
			Boolean blnError = false;
			// check the combo box values
			if (ICComboGeneType.Text.Equals("")) {
				MessageBox.Show("Please select a genome type");
				return;
			}
			if (ICComboFileFormat.Text.Equals("")) {
				MessageBox.Show("Please select a file format");
				return;
			}
			if (ICComboMapFile.Text.Equals("")) {
				MessageBox.Show("Please select a map file");
				return;
			}
			if (txtExperimentName.Text.Length == 0) {
				MessageBox.Show("Please enter an experiment name");
				return;
			}
			
			// Check for duplicate experiment name
			string strExpPath;
			string[] arrExpDir;
			strExpPath = objMainForm.getDataDirectory() + "/experiments";
			arrExpDir = Directory.GetDirectories(strExpPath);
			string strDirName = "";
			int		intRightIdx;
			int		intLeftIdx;

			// Get the directories in the experiment folder....
			for (int intCntr = 0; intCntr < arrExpDir.Length; intCntr++) {
				// strip the folder name
				intLeftIdx = arrExpDir[intCntr].LastIndexOf("/") + 1;
				// Unlike the Load loops this holds the full length, so the Substring length is the
				// difference, e.g. ".../experiments/Run1" yields "Run1".
				intRightIdx = arrExpDir[intCntr].Length;
				strDirName = arrExpDir[intCntr].Substring(intLeftIdx, intRightIdx-intLeftIdx);
					// Both sides are lowercased, so "run1" collides with an existing "Run1"
					// folder.
					if (txtExperimentName.Text.ToLower().Equals(strDirName.ToLower())) {
						MessageBox.Show("The experiment you entered already exists");
						blnError = true;
						break;
					}
			}

			// Still checked after a duplicate is found, so a second message may follow the first.
			if (txtImportFile.Text.Length == 0) {
				MessageBox.Show("Please select an import file");
				blnError = true;
			}
			// OK, no errors
			if (blnError == false) {
				// turn off main form
				Visible = false;
				// SelectedItem is one of the bare file names added in the Load handler; ShowDialog
				// below blocks until LoadPage1 closes, with this form already hidden.
				LoadPage1 objMicroArray = new LoadPage1(objMainForm,
												txtImportFile.Text,
												txtExperimentName.Text,
												ICComboFileFormat.SelectedItem.ToString(),
												ICComboGeneType.SelectedItem.ToString(),
												ICComboMapFile.SelectedItem.ToString(),
												this);
				objMicroArray.Name = "Microarray File Input";
				objMicroArray.Text = "";
				objMicroArray.ShowDialog();
				objMicroArray.Focus();
			}
		}

		//Description: Called from onClick event of btnBrowse
		//will open file dialog


		/// <summary>
		/// open a file dialog
		/// </summary>
		/// <param name="sender">
		/// The button object
		/// </param>
		private void btnBrowse_Click(object sender, System.EventArgs e) {
			//Displays a OpenFile Dialog
			OpenFileDialog objFileDialog = new OpenFileDialog();
			// Only OK updates the path; cancelling leaves any earlier choice in place.
			DialogResult objDialogResult = objFileDialog.ShowDialog();
			if (objDialogResult == DialogResult.OK) {
				// display the path in the text box
				txtImportFile.Text = objFileDialog.FileName;
				// The text box stays disabled, so the import path can only come from this dialog.
				txtImportFile.Enabled = false;
			}
		}

		private void btnCancel_Click(object sender, System.EventArgs e) {
			Close();
		}

		private void ICBtnImport_Click(object sender, System.EventArgs e) {
			// Modal, and given this form so it can refresh the map list after an import.
			ImportMapFileForm objImportMapFileForm = new ImportMapFileForm(objMainForm,this);
			objImportMapFileForm.ShowDialog();
		}


		// This function is activated by successful import within ImportMapFileForm
		public void ReloadImportFile(string strNewMapFileName) {
			// Stays 0 if no file name matches, so the first map file is selected in that case.
			int intNewItemIndex = 0;

			// Cleared first so rebuilding does not duplicate the existing entries.
			ICComboMapFile.Items.Clear();
			// Read the MapFile folder and
			// get all file names
			string strPath = objMainForm.getDataDirectory() + "/MapFile";
			string[] arrFile = Directory.GetFiles(strPath);
			System.Array.Sort(arrFile);
			int intIdx = 0;
			int intRightIdx = 0;
			for (int intCntr = 0; intCntr < arrFile.Length; intCntr++) {
				intIdx = arrFile[intCntr].LastIndexOf("/") + 1;
				intRightIdx = arrFile[intCntr].Length - intIdx;
				ICComboMapFile.Items.Add(arrFile[intCntr].Substring(intIdx, intRightIdx));
				// Exact, case-sensitive match on the bare file name; because items are added in
				// sorted order, intCntr is also the combo index.
				if (arrFile[intCntr].Substring(intIdx, intRightIdx).Equals(strNewMapFileName))
					intNewItemIndex = intCntr;
			}
			// set the combo box to DropDownList and
			// set selected index to intNewItemIndex
			ICComboMapFile.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			ICComboMapFile.SelectedIndex = intNewItemIndex;
			Refresh();
		}

		private void ICButtonBrowseExisting_Click(object sender, System.EventArgs e) {
			FolderBrowserDialog ICFolderBrowserDialog = new FolderBrowserDialog();
			System.Windows.Forms.DialogResult objDialogResult =  ICFolderBrowserDialog.ShowDialog();
			// Only a confirmed choice replaces the path in the text box.
			if (objDialogResult == System.Windows.Forms.DialogResult.OK) {
				ICTextBoxExistingExp.Text = ICFolderBrowserDialog.SelectedPath;
			}
		}

		private void ICButtonImportNow_Click(object sender, System.EventArgs e) {
			// don't allow import if the name collides with an exisitng experiment
			// in the destination
			string strImportPath;
			string strImportName;

			strImportPath = ICTextBoxExistingExp.Text;
			// Last path segment becomes the experiment name, e.g. "a/exps/Run7" gives "Run7".
			strImportName = strImportPath.Substring(strImportPath.LastIndexOf("/")+1,
													strImportPath.Length-(strImportPath.LastIndexOf("/")+1));

			// Refuses rather than merging into an existing experiment folder of the same name.
			if (Directory.Exists(objMainForm.getDataDirectory()+"/experiments/"+strImportName)) {
				MessageBox.Show("The experiement '"+strImportName+"' already exist.  Please rename the existing experiment first.");
				return;
			}
			// The folder leaves its old location, so the map folder lookup below works only from
			// the saved path string.
			Directory.Move(strImportPath,objMainForm.getDataDirectory()+"/experiments/"+strImportName);
			// Now, get its map file so it is available as a choice in the combo box...
			// Stip the mapfile path from the original path....
			string strExperimentDir = strImportPath.Substring(0, strImportPath.LastIndexOf("/"));
			strExperimentDir = strExperimentDir.Substring(0, strExperimentDir.LastIndexOf("/"));

			if (Directory.Exists(strExperimentDir+"/MapFile/")) {
				string tmp_str1 = strExperimentDir+"/MapFile/";
				string tmp_str2 = objMainForm.getDataDirectory()+"/MapFile/";
				string[] arrFile = Directory.GetFiles(tmp_str1);
				// Reduces each path to its bare file name so it can be joined to both folders.
				for (int i=0; i<arrFile.Length; i++)
					arrFile[i] = arrFile[i].Substring(arrFile[i].LastIndexOf("/")+1,
						arrFile[i].Length-(arrFile[i].LastIndexOf("/")+1));
				// Copies only names absent from the data MapFile folder, so existing map files of
				// the same name are kept unchanged.
				for (int i=0; i<arrFile.Length; i++)
					if (!File.Exists(tmp_str2+arrFile[i]))
						// Copy the file
						File.Copy(tmp_str1+arrFile[i], tmp_str2+arrFile[i]);
			}

			// Reloads the main tree so the moved experiment appears before this form closes.
			objMainForm.InitialLoadTree();
			Close();
		}

		private void ICButtonCancel_Click(object sender, System.EventArgs e) {
			Close();
		}
	
		/// <summary>
		/// Every control's KeyDown is wired here, so Escape closes the form whichever control has
		/// focus.
		/// </summary>
		private void ICMainForm_KeyDown(object sender,System.Windows.Forms.KeyEventArgs e) {
			if (e.KeyCode == Keys.Escape) {
				Close();
			}
		}
	}
}
