namespace microArray.common
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;

	/// <summary>
	/// Saves the genes of a result, the rows of its table with blnSaveThis set, as a gene-list
	/// file of the result's experiment (data/experiments/lab/gene-list/name), with the gene
	/// information only.
	/// </summary>
	public class SaveFileForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label ICLabelSource;
		private System.Windows.Forms.TextBox ICTextBoxMessage;
		private System.Windows.Forms.Label ICLabelFileName;
		private System.Windows.Forms.TextBox ICTextBoxFileName;
		private System.Windows.Forms.Button ICButtonSave;
		private System.Windows.Forms.Button ICButtonCancel;
		private MainForm objMainForm;
		private GeneTable objGeneTable;
		private string strModule;
		private string strMessage;
		private bool blnLoadTree;
		private bool blnStatistics;

		/// <summary>
		/// strModule names the tab the result comes from; the table's file name (e.g.
		/// ".../experiments/lab/treated/{multiple- 3}.dat" for a result of three files) names the
		/// source and its experiment; blnLoadTree shows the saved gene-list in the tree;
		/// strMessage tells how the result was found and goes into the file's header.
		/// </summary>
		public SaveFileForm(string strModule_in, MainForm objMainForm_in, GeneTable objGeneTable_in, bool blnLoadTree_in, string strMessage_in)
			: this(strModule_in, objMainForm_in, objGeneTable_in, blnLoadTree_in, false, strMessage_in)
		{
		}

		/// <summary>
		/// As above; blnStatistics also saves the replicate statistics of each gene.
		/// </summary>
		public SaveFileForm(string strModule_in, MainForm objMainForm_in, GeneTable objGeneTable_in, bool blnLoadTree_in, bool blnStatistics_in, string strMessage_in)
		{
			InitializeComponent();
			strModule = strModule_in;
			objMainForm = objMainForm_in;
			objGeneTable = objGeneTable_in;
			blnLoadTree = blnLoadTree_in;
			blnStatistics = blnStatistics_in;
			strMessage = strModule + ": " + strMessage_in;
			this.Text = "Save " + strModule + " Result";
			string strSource = objGeneTable.getFileName();
			ICLabelSource.Text = "Genes of " + strSource.Substring(strSource.IndexOf("/experiments/") + 13) + ":";
			ICTextBoxMessage.Text = strMessage;
		}

		/// <summary>
		/// The main form is told that this window is closing.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				objMainForm.CloseSaveFileForm(this);
				objMainForm.FocusNow();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.ICLabelSource = new System.Windows.Forms.Label();
			this.ICTextBoxMessage = new System.Windows.Forms.TextBox();
			this.ICLabelFileName = new System.Windows.Forms.Label();
			this.ICTextBoxFileName = new System.Windows.Forms.TextBox();
			this.ICButtonSave = new System.Windows.Forms.Button();
			this.ICButtonCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// ICLabelSource
			// 
			this.ICLabelSource.ForeColor = System.Drawing.Color.Navy;
			this.ICLabelSource.Location = new System.Drawing.Point(8, 8);
			this.ICLabelSource.Name = "ICLabelSource";
			this.ICLabelSource.Size = new System.Drawing.Size(376, 16);
			this.ICLabelSource.TabIndex = 0;
			// 
			// ICTextBoxMessage
			// 
			this.ICTextBoxMessage.BackColor = System.Drawing.Color.White;
			this.ICTextBoxMessage.Location = new System.Drawing.Point(8, 28);
			this.ICTextBoxMessage.Multiline = true;
			this.ICTextBoxMessage.Name = "ICTextBoxMessage";
			this.ICTextBoxMessage.ReadOnly = true;
			this.ICTextBoxMessage.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.ICTextBoxMessage.Size = new System.Drawing.Size(376, 56);
			this.ICTextBoxMessage.TabIndex = 1;
			this.ICTextBoxMessage.TabStop = false;
			// 
			// ICLabelFileName
			// 
			this.ICLabelFileName.ForeColor = System.Drawing.Color.Navy;
			this.ICLabelFileName.Location = new System.Drawing.Point(8, 96);
			this.ICLabelFileName.Name = "ICLabelFileName";
			this.ICLabelFileName.Size = new System.Drawing.Size(104, 16);
			this.ICLabelFileName.TabIndex = 2;
			this.ICLabelFileName.Text = "Gene-list name:";
			// 
			// ICTextBoxFileName
			// 
			this.ICTextBoxFileName.Location = new System.Drawing.Point(112, 94);
			this.ICTextBoxFileName.Name = "ICTextBoxFileName";
			this.ICTextBoxFileName.Size = new System.Drawing.Size(272, 20);
			this.ICTextBoxFileName.TabIndex = 3;
			// 
			// ICButtonSave
			// 
			this.ICButtonSave.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.ICButtonSave.ForeColor = System.Drawing.Color.Navy;
			this.ICButtonSave.Location = new System.Drawing.Point(216, 124);
			this.ICButtonSave.Name = "ICButtonSave";
			this.ICButtonSave.Size = new System.Drawing.Size(80, 20);
			this.ICButtonSave.TabIndex = 4;
			this.ICButtonSave.Text = "Save";
			this.ICButtonSave.Click += new System.EventHandler(this.ICButtonSave_Click);
			// 
			// ICButtonCancel
			// 
			this.ICButtonCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.ICButtonCancel.ForeColor = System.Drawing.Color.Navy;
			this.ICButtonCancel.Location = new System.Drawing.Point(304, 124);
			this.ICButtonCancel.Name = "ICButtonCancel";
			this.ICButtonCancel.Size = new System.Drawing.Size(80, 20);
			this.ICButtonCancel.TabIndex = 5;
			this.ICButtonCancel.Text = "Cancel";
			this.ICButtonCancel.Click += new System.EventHandler(this.ICButtonCancel_Click);
			// 
			// SaveFileForm
			// 
			this.AcceptButton = this.ICButtonSave;
			this.CancelButton = this.ICButtonCancel;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.LightSteelBlue;
			this.ClientSize = new System.Drawing.Size(392, 153);
			this.Controls.Add(this.ICLabelSource);
			this.Controls.Add(this.ICTextBoxMessage);
			this.Controls.Add(this.ICLabelFileName);
			this.Controls.Add(this.ICTextBoxFileName);
			this.Controls.Add(this.ICButtonSave);
			this.Controls.Add(this.ICButtonCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.Name = "SaveFileForm";
			this.Text = "Save";
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// Writes the gene-list under the name typed, shows it in the tree and closes.
		/// </summary>
		private void ICButtonSave_Click(object sender, System.EventArgs e)
		{
			if (ICTextBoxFileName.Text.Trim().Length == 0)
			{
				MessageBox.Show("Please enter a name for the gene-list");
				return;
			}
			objGeneTable.WriteGeneList(objMainForm.getDataDirectory() + "/experiments/" + objGeneTable.getLabName() + "/gene-list/" + ICTextBoxFileName.Text.Trim(), strMessage, blnStatistics);
			if (blnLoadTree)
				objMainForm.loadTree();
			this.Close();
		}

		private void ICButtonCancel_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
	}
}
