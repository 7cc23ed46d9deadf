/*
 * This is the first page of the load wizard. It previews the import file and fixes the header row
 * number and the column delimiter. If a saved file format is chosen, its first line gives the
 * header row and the field is locked. Next passes these values to LoadPage2, along with the values
 * received from NewLabForm, which are passed on unchanged. The page hides rather than closes, so
 * LoadPage2 can show it again.
 */
namespace microArray.newExperiment
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;
	using System.IO;

	/// <summary>
	/// First page of the load wizard. It shows the first lines of the import file and takes the
	/// 1-based line number of its header row and the delimiter of its columns. A saved file format
	/// gives the header row from its first line, "line_number=N". Next opens LoadPage2; Back shows
	/// NewLabForm again.
	/// </summary>
	public class LoadPage1 : System.Windows.Forms.Form
	{
		private MainForm objMainForm;
		private NewLabForm objNewLabForm;
		private string strImportFile;
		private string strExperimentName;
		private string strFileFormat;
		private string strGeneType;
		private string strMapFile;
		// One delimiter per entry of ICComboDelimiter, in the same order.
		private char[] arrDelimiters = new char[] {'\t', ',', ';'};
		private System.Windows.Forms.GroupBox ICGroupBox1;
		private System.Windows.Forms.Label ICLabelFile;
		private System.Windows.Forms.TextBox ICTextBoxFile;
		private System.Windows.Forms.TextBox ICTextBoxPreview;
		private System.Windows.Forms.Label ICLabelHeaderRow;
		private System.Windows.Forms.NumericUpDown ICNumericHeaderRow;
		private System.Windows.Forms.Label ICLabelDelimiter;
		private System.Windows.Forms.ComboBox ICComboDelimiter;
		private System.Windows.Forms.Button ICButtonBack;
		private System.Windows.Forms.Button ICButtonNext;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public LoadPage1(MainForm objMainForm_in, string strImportFile, string strExperimentName, string strFileFormat, string strGeneType, string strMapFile, NewLabForm objNewLabForm)
		{
			InitializeComponent();
			objMainForm = objMainForm_in;
			this.strImportFile = strImportFile;
			this.strExperimentName = strExperimentName;
			this.strFileFormat = strFileFormat;
			this.strGeneType = strGeneType;
			this.strMapFile = strMapFile;
			this.objNewLabForm = objNewLabForm;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if ( disposing )
			{
				if ( components != null )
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
			this.ICGroupBox1 = new System.Windows.Forms.GroupBox();
			this.ICLabelFile = new System.Windows.Forms.Label();
			this.ICTextBoxFile = new System.Windows.Forms.TextBox();
			this.ICTextBoxPreview = new System.Windows.Forms.TextBox();
			this.ICLabelHeaderRow = new System.Windows.Forms.Label();
			this.ICNumericHeaderRow = new System.Windows.Forms.NumericUpDown();
			this.ICLabelDelimiter = new System.Windows.Forms.Label();
			this.ICComboDelimiter = new System.Windows.Forms.ComboBox();
			this.ICButtonBack = new System.Windows.Forms.Button();
			this.ICButtonNext = new System.Windows.Forms.Button();
			this.ICGroupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ICNumericHeaderRow)).BeginInit();
			this.SuspendLayout();
			// 
			// ICGroupBox1
			// 
			this.ICGroupBox1.Controls.Add(this.ICLabelFile);
			this.ICGroupBox1.Controls.Add(this.ICTextBoxFile);
			this.ICGroupBox1.Controls.Add(this.ICTextBoxPreview);
			this.ICGroupBox1.Controls.Add(this.ICLabelHeaderRow);
			this.ICGroupBox1.Controls.Add(this.ICNumericHeaderRow);
			this.ICGroupBox1.Controls.Add(this.ICLabelDelimiter);
			this.ICGroupBox1.Controls.Add(this.ICComboDelimiter);
			this.ICGroupBox1.Controls.Add(this.ICButtonBack);
			this.ICGroupBox1.Controls.Add(this.ICButtonNext);
			this.ICGroupBox1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.ICGroupBox1.Location = new System.Drawing.Point(4, 4);
			this.ICGroupBox1.Name = "ICGroupBox1";
			this.ICGroupBox1.Size = new System.Drawing.Size(552, 360);
			this.ICGroupBox1.TabIndex = 0;
			this.ICGroupBox1.TabStop = false;
			this.ICGroupBox1.Text = "Import File:";
			// 
			// ICLabelFile
			// 
			this.ICLabelFile.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.ICLabelFile.Location = new System.Drawing.Point(12, 24);
			this.ICLabelFile.Name = "ICLabelFile";
			this.ICLabelFile.Size = new System.Drawing.Size(104, 21);
			this.ICLabelFile.TabIndex = 1;
			this.ICLabelFile.Text = "Import file :";
			this.ICLabelFile.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// ICTextBoxFile
			// 
			this.ICTextBoxFile.BackColor = System.Drawing.Color.White;
			this.ICTextBoxFile.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.ICTextBoxFile.Enabled = false;
			this.ICTextBoxFile.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.ICTextBoxFile.Location = new System.Drawing.Point(116, 24);
			this.ICTextBoxFile.Name = "ICTextBoxFile";
			this.ICTextBoxFile.Size = new System.Drawing.Size(424, 21);
			this.ICTextBoxFile.TabIndex = 2;
			this.ICTextBoxFile.Text = "";
			// 
			// ICTextBoxPreview
			// 
			this.ICTextBoxPreview.BackColor = System.Drawing.Color.White;
			this.ICTextBoxPreview.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.ICTextBoxPreview.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.ICTextBoxPreview.Location = new System.Drawing.Point(12, 52);
			this.ICTextBoxPreview.Multiline = true;
			this.ICTextBoxPreview.Name = "ICTextBoxPreview";
			this.ICTextBoxPreview.ReadOnly = true;
			this.ICTextBoxPreview.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.ICTextBoxPreview.Size = new System.Drawing.Size(528, 236);
			this.ICTextBoxPreview.TabIndex = 3;
			this.ICTextBoxPreview.TabStop = false;
			this.ICTextBoxPreview.Text = "";
			this.ICTextBoxPreview.WordWrap = false;
			// 
			// ICLabelHeaderRow
			// 
			this.ICLabelHeaderRow.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.ICLabelHeaderRow.Location = new System.Drawing.Point(12, 296);
			this.ICLabelHeaderRow.Name = "ICLabelHeaderRow";
			this.ICLabelHeaderRow.Size = new System.Drawing.Size(148, 21);
			this.ICLabelHeaderRow.TabIndex = 4;
			this.ICLabelHeaderRow.Text = "Line # of the header row :";
			this.ICLabelHeaderRow.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// ICNumericHeaderRow
			// 
			this.ICNumericHeaderRow.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.ICNumericHeaderRow.Location = new System.Drawing.Point(160, 296);
			this.ICNumericHeaderRow.Maximum = new System.Decimal(new int[] {10000, 0, 0, 0});
			this.ICNumericHeaderRow.Minimum = new System.Decimal(new int[] {1, 0, 0, 0});
			this.ICNumericHeaderRow.Name = "ICNumericHeaderRow";
			this.ICNumericHeaderRow.Size = new System.Drawing.Size(64, 21);
			this.ICNumericHeaderRow.TabIndex = 5;
			this.ICNumericHeaderRow.Value = new System.Decimal(new int[] {1, 0, 0, 0});
			// 
			// ICLabelDelimiter
			// 
			this.ICLabelDelimiter.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.ICLabelDelimiter.Location = new System.Drawing.Point(260, 296);
			this.ICLabelDelimiter.Name = "ICLabelDelimiter";
			this.ICLabelDelimiter.Size = new System.Drawing.Size(68, 21);
			this.ICLabelDelimiter.TabIndex = 6;
			this.ICLabelDelimiter.Text = "Delimiter :";
			this.ICLabelDelimiter.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// ICComboDelimiter
			// 
			this.ICComboDelimiter.BackColor = System.Drawing.Color.White;
			this.ICComboDelimiter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ICComboDelimiter.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.ICComboDelimiter.Items.AddRange(new object[] {"Tab", "Comma", "Semicolon"});
			this.ICComboDelimiter.Location = new System.Drawing.Point(328, 296);
			this.ICComboDelimiter.Name = "ICComboDelimiter";
			this.ICComboDelimiter.Size = new System.Drawing.Size(96, 21);
			this.ICComboDelimiter.TabIndex = 7;
			// 
			// ICButtonBack
			// 
			this.ICButtonBack.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.ICButtonBack.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.ICButtonBack.ForeColor = System.Drawing.Color.Navy;
			this.ICButtonBack.Location = new System.Drawing.Point(396, 328);
			this.ICButtonBack.Name = "ICButtonBack";
			this.ICButtonBack.Size = new System.Drawing.Size(64, 22);
			this.ICButtonBack.TabIndex = 9;
			this.ICButtonBack.Text = "<< Back";
			this.ICButtonBack.Click += new System.EventHandler(this.ICButtonBack_Click);
			// 
			// ICButtonNext
			// 
			this.ICButtonNext.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.ICButtonNext.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.ICButtonNext.ForeColor = System.Drawing.Color.Navy;
			this.ICButtonNext.Location = new System.Drawing.Point(468, 328);
			this.ICButtonNext.Name = "ICButtonNext";
			this.ICButtonNext.Size = new System.Drawing.Size(64, 22);
			this.ICButtonNext.TabIndex = 8;
			this.ICButtonNext.Text = "Next >>";
			this.ICButtonNext.Click += new System.EventHandler(this.ICButtonNext_Click);
			// 
			// LoadPage1
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.LightSteelBlue;
			this.ClientSize = new System.Drawing.Size(560, 370);
			this.Controls.Add(this.ICGroupBox1);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.ForeColor = System.Drawing.Color.Navy;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "LoadPage1";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Micro-array Data File Input";
			this.Load += new System.EventHandler(this.LoadPage1_Load);
			this.ICGroupBox1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ICNumericHeaderRow)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Shows the first 50 lines of the import file, numbered as the header row is counted,
		/// and the header row of a saved file format.
		/// </summary>
		private void LoadPage1_Load(object sender, System.EventArgs e)
		{
			ICTextBoxFile.Text = strImportFile;
			StreamReader objStreamReader = new StreamReader(strImportFile);
			string strBuffer = objStreamReader.ReadLine();
			string strPreview = "";
			for (int intCounter = 1; strBuffer != null && intCounter <= 50; intCounter++)
			{
				strPreview += intCounter.ToString() + ":  " + strBuffer + "\r\n";
				strBuffer = objStreamReader.ReadLine();
			}
			objStreamReader.Close();
			ICTextBoxPreview.Text = strPreview;
			// Tab is the default. Next uses SelectedIndex to index arrDelimiters, so it must never
			// be -1; the DropDownList style keeps typed values out.
			ICComboDelimiter.SelectedIndex = 0;
			// "(new)" is compared without regard to case; any other value is a file name under
			// FileFormat.
			if (!strFileFormat.ToLower().Equals("(new)"))
			{
				objStreamReader = new StreamReader(objMainForm.getDataDirectory()+"/FileFormat/"+strFileFormat);
				// For a first line "line_number=12", Split('=')[1] gives "12" and the field
				// becomes 12. The field is then locked, so it keeps the format's value.
				ICNumericHeaderRow.Value = Convert.ToInt32(objStreamReader.ReadLine().Split('=')[1]);
				objStreamReader.Close();
				ICNumericHeaderRow.Enabled = false;
			}
		}

		/// <summary>
		/// Hides this page, as NewLabForm hides itself, and opens the column mapping. LoadPage2
		/// shows this page again on Back.
		/// </summary>
		private void ICButtonNext_Click(object sender, System.EventArgs e)
		{
			// The page is hidden, not closed, so it stays alive for LoadPage2's Back button;
			// ShowDialog blocks here until LoadPage2 closes.
			Visible = false;
			LoadPage2 objLoadPage2 = new LoadPage2(objMainForm, Convert.ToInt32(ICNumericHeaderRow.Value), strImportFile, strExperimentName, strFileFormat, strGeneType, strMapFile, arrDelimiters[ICComboDelimiter.SelectedIndex], this);
			objLoadPage2.ShowDialog();
		}

		private void ICButtonBack_Click(object sender, System.EventArgs e)
		{
			// Brings back NewLabForm, which hid itself before opening this page; Close then
			// disposes this page.
			objNewLabForm.Visible = true;
			Close();
		}
	}
}
