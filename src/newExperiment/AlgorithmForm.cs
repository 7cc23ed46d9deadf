#region Using Directives

using System;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;
using System.ComponentModel;
using System.Windows.Forms;

using microArray.plots;
using microArray.common;

#endregion

namespace microArray.newExperiment {
	public partial class AlgorithmForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Held until the finishing click, where it is copied onto every treated table just before
		/// that table is written.
		/// </summary>
		private bool blnControlReversed = false;
		private MultiInputForm objMultiInputForm;
		private System.Windows.Forms.Label label1;
		private string strFileName;
		private string strFileNameSave;
		/// <summary>
		/// The tables as received; they are never processed, only written out as "Original Data"
		/// and used as the source when the working copies are rebuilt.
		/// </summary>
		private GeneTable[] arrGeneTable;
		/// <summary>
		/// Working copies that the per-table algorithms and cross chip normalization replace; these
		/// are what get written as treated data.
		/// </summary>
		private GeneTable[] arrGeneTableCopy;
		/// <summary>
		/// Parallel copies run through the same per-table steps as arrGeneTableCopy; they are only
		/// drawn into the enlarged plots and are never written to disk.
		/// </summary>
		private GeneTable[] arrGeneTableCopyBig;
		private MainForm objMainForm;
		private string strGeneType;
		/// <summary>
		/// Plot that SmoothNormalization draws onto for the regular normalization image; A_vs_MBig
		/// is its enlarged counterpart.
		/// </summary>
		private xyplot A_vs_M;
		private xyplot A_vs_MBig;
		private System.Windows.Forms.Button btnStart;
		private System.Windows.Forms.TextBox txtRadius;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.RadioButton ICRadioMean;
		private System.Windows.Forms.RadioButton ICRadioMedium;
		private System.Windows.Forms.RadioButton ICRadioNoSub;
		private System.Windows.Forms.RadioButton ICRadioTreatment;
		private System.Windows.Forms.Label ICLabelRadiu;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.CheckBox ICCheckBGCorrect;
		private System.Windows.Forms.CheckBox ICCheckNoiseTreat;
		private System.Windows.Forms.RadioButton ICRadioNoiseGlobal;
		private System.Windows.Forms.RadioButton ICRadioNoiseNoBg;
		private System.Windows.Forms.RadioButton ICRadioNoiseMinimum;
		private System.Windows.Forms.CheckBox ICCheckNormalization;
		private System.Windows.Forms.CheckBox ICCheckIntensity;
		private System.Windows.Forms.CheckBox ICCheckCross;
		private System.Windows.Forms.PictureBox ICPictureNorm;
		private System.Windows.Forms.PictureBox ICPictureboxTreatBefore;
		private System.Windows.Forms.PictureBox ICPictureboxTreatAfter;
		private System.Windows.Forms.Button ICButtonClear;
		private System.Windows.Forms.ComboBox ICComboxBox;
		private System.Windows.Forms.PictureBox ICPictureBGBefore;
		private System.Windows.Forms.PictureBox ICPictureBGAfter;
		private System.Windows.Forms.Button btnBack;
		/// <summary>
		/// Tab-separated description of the steps applied, passed to WriteToFile for treated
		/// tables. It is reset for each table inside the processing loop, so after a run it
		/// describes the last table's steps plus any cross chip step.
		/// </summary>
		private string strAlgorithm = "";
		/// <summary>
		/// Block, column and row counts, used only as arguments to BackgroundCorrection.
		/// </summary>
		private int intNumBlocks = 0;
		private int intNumCols = 0;
		private int intNumRows = 0;
		private string strExperimentName;
		/// <summary>
		/// Read by Dispose; only the finishing click sets it to false, so Cancel, Back, an error or
		/// closing the window all lead to the experiment being removed.
		/// </summary>
		private bool blnRemoveExperiment = true;
		/// <summary>
		/// Run counter embedded in every tmp image name. For example, the second run of experiment
		/// "E" saves table 1's before plot as tmp/E-DataTreatBefore1-2.gif, so the viewers only
		/// look for images from the latest run.
		/// </summary>
		private int intReRunCount = 0;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// The controls must exist before ICCheckCross is touched below, so InitializeComponent
		/// runs first.
		/// </summary>
		public AlgorithmForm(MainForm objMainForm_in, string strFileName_in, string strExperimentName_in, GeneTable[] arrGeneTable_in, string strGeneType_in, int intNumBlocks_in, int intNumCols_in, int intNumRows_in, bool blnControlReversed_in, MultiInputForm objMultiInputForm)
		{
			InitializeComponent();

			this.strExperimentName = strExperimentName_in;
			this.objMainForm = objMainForm_in;
			this.strFileName = strFileName_in;
			this.arrGeneTable = arrGeneTable_in;
			// CopyGeneTable reads arrGeneTable, so that field has to be assigned before this call.
			CopyGeneTable();
			this.strGeneType = strGeneType_in;
			this.intNumBlocks = intNumBlocks_in;
			this.intNumCols = intNumCols_in;
			this.intNumRows = intNumRows_in;
			this.objMultiInputForm = objMultiInputForm;

			// Takes the file name between the last '/' and the last '.'. For "data/run/chip1.gpr",
			// s1 is "/chip1.gpr", the last '.' sits at index 6, and Substring(1, 5) yields
			// "chip1". The leading slash is why the slice starts at 1. The path needs a '/' and a
			// later '.' for these calls to succeed.
			int intI = strFileName.LastIndexOf("/");
			int intLength = strFileName.Length;
			String s1 = strFileName.Substring(intI, intLength - intI);
			intI = s1.LastIndexOf(".");
			this.strFileNameSave = s1.Substring(1, intI - 1);

			this.blnControlReversed = blnControlReversed_in;
			// The cross chip option is offered only for more than two tables: three tables show
			// it, two keep it hidden.
			if (arrGeneTable.Length > 2) {
				ICCheckCross.Visible = true;
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Runs before the component cleanup on every dispose while the flag is still set, so
			// an unfinished experiment is removed from MainForm whichever way the form was closed.
			if (blnRemoveExperiment)
				objMainForm.RemoveExperiment(strExperimentName);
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
			this.ICCheckBGCorrect = new System.Windows.Forms.CheckBox();
			this.ICCheckNoiseTreat = new System.Windows.Forms.CheckBox();
			this.ICCheckNormalization = new System.Windows.Forms.CheckBox();
			this.label1 = new System.Windows.Forms.Label();
			this.btnStart = new System.Windows.Forms.Button();
			this.txtRadius = new System.Windows.Forms.TextBox();
			this.btnCancel = new System.Windows.Forms.Button();
			this.ICRadioMean = new System.Windows.Forms.RadioButton();
			this.ICRadioMedium = new System.Windows.Forms.RadioButton();
			this.ICCheckCross = new System.Windows.Forms.CheckBox();
			this.ICCheckIntensity = new System.Windows.Forms.CheckBox();
			this.ICRadioNoSub = new System.Windows.Forms.RadioButton();
			this.ICRadioTreatment = new System.Windows.Forms.RadioButton();
			this.ICLabelRadiu = new System.Windows.Forms.Label();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.ICRadioNoiseMinimum = new System.Windows.Forms.RadioButton();
			this.ICRadioNoiseNoBg = new System.Windows.Forms.RadioButton();
			this.ICRadioNoiseGlobal = new System.Windows.Forms.RadioButton();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.ICPictureNorm = new System.Windows.Forms.PictureBox();
			this.ICPictureboxTreatBefore = new System.Windows.Forms.PictureBox();
			this.ICPictureboxTreatAfter = new System.Windows.Forms.PictureBox();
			this.ICButtonClear = new System.Windows.Forms.Button();
			this.ICComboxBox = new System.Windows.Forms.ComboBox();
			this.ICPictureBGBefore = new System.Windows.Forms.PictureBox();
			this.ICPictureBGAfter = new System.Windows.Forms.PictureBox();
			this.btnBack = new System.Windows.Forms.Button();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.SuspendLayout();
			//
			// ICCheckBGCorrect
			//
			this.ICCheckBGCorrect.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.ICCheckBGCorrect.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.ICCheckBGCorrect.Location = new System.Drawing.Point(8, 16);
			this.ICCheckBGCorrect.Name = "ICCheckBGCorrect";
			this.ICCheckBGCorrect.Size = new System.Drawing.Size(216, 24);
			this.ICCheckBGCorrect.TabIndex = 1;
			this.ICCheckBGCorrect.Text = "Standard Background Correction";
			this.ICCheckBGCorrect.CheckedChanged += new System.EventHandler(this.ICCheckBGCorrect_CheckedChanged);
			//
			// ICCheckNoiseTreat
			//
			this.ICCheckNoiseTreat.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.ICCheckNoiseTreat.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.ICCheckNoiseTreat.Location = new System.Drawing.Point(8, 16);
			this.ICCheckNoiseTreat.Name = "ICCheckNoiseTreat";
			this.ICCheckNoiseTreat.Size = new System.Drawing.Size(248, 24);
			this.ICCheckNoiseTreat.TabIndex = 5;
			this.ICCheckNoiseTreat.Text = "Marginal Quality Data Treatment";
			this.ICCheckNoiseTreat.CheckedChanged += new System.EventHandler(this.ICCheckNoiseTreat_CheckedChanged);
			//
			// ICCheckNormalization
			//
			this.ICCheckNormalization.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.ICCheckNormalization.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.ICCheckNormalization.Location = new System.Drawing.Point(24, 24);
			this.ICCheckNormalization.Name = "ICCheckNormalization";
			this.ICCheckNormalization.Size = new System.Drawing.Size(144, 16);
			this.ICCheckNormalization.TabIndex = 7;
			this.ICCheckNormalization.Text = "Normalization";
			this.ICCheckNormalization.CheckedChanged += new System.EventHandler(this.ICCheckNormalization_CheckedChanged);
			//
			// label1
			//
			this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label1.Location = new System.Drawing.Point(16, 0);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(344, 23);
			this.label1.TabIndex = 6;
			this.label1.Text = "Please select the following algorithm you wish to process your data";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			//
			// btnStart
			//
			this.btnStart.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnStart.ForeColor = System.Drawing.Color.Navy;
			this.btnStart.Location = new System.Drawing.Point(288, 440);
			this.btnStart.Name = "btnStart";
			this.btnStart.TabIndex = 8;
			this.btnStart.Text = "Start";
			this.btnStart.Click += new System.EventHandler(this.btnStart_Click);
			//
			// txtRadius
			//
			this.txtRadius.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtRadius.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.txtRadius.ForeColor = System.Drawing.Color.Navy;
			this.txtRadius.Location = new System.Drawing.Point(192, 88);
			this.txtRadius.Name = "txtRadius";
			this.txtRadius.Size = new System.Drawing.Size(24, 21);
			this.txtRadius.TabIndex = 2;
			this.txtRadius.Text = "1";
			this.txtRadius.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			//
			// btnCancel
			//
			this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnCancel.ForeColor = System.Drawing.Color.Navy;
			this.btnCancel.Location = new System.Drawing.Point(128, 440);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.TabIndex = 9;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			//
			// ICRadioMean
			//
			this.ICRadioMean.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.ICRadioMean.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.ICRadioMean.Location = new System.Drawing.Point(128, 24);
			this.ICRadioMean.Name = "ICRadioMean";
			this.ICRadioMean.Size = new System.Drawing.Size(96, 16);
			this.ICRadioMean.TabIndex = 10;
			this.ICRadioMean.Text = "By Log-Mean";
			this.ICRadioMean.CheckedChanged += new System.EventHandler(this.ICRadioMean_CheckedChanged);
			//
			// ICRadioMedium
			//
			this.ICRadioMedium.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.ICRadioMedium.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.ICRadioMedium.Location = new System.Drawing.Point(224, 24);
			this.ICRadioMedium.Name = "ICRadioMedium";
			this.ICRadioMedium.Size = new System.Drawing.Size(104, 16);
			this.ICRadioMedium.TabIndex = 11;
			this.ICRadioMedium.Text = "By Log-Medium";
			this.ICRadioMedium.CheckedChanged += new System.EventHandler(this.ICRadioMedium_CheckedChanged);
			//
			// ICCheckCross
			//
			this.ICCheckCross.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.ICCheckCross.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.ICCheckCross.Location = new System.Drawing.Point(24, 88);
			this.ICCheckCross.Name = "ICCheckCross";
			this.ICCheckCross.Size = new System.Drawing.Size(248, 16);
			this.ICCheckCross.TabIndex = 12;
			this.ICCheckCross.Text = "Cross Chip Normalization";
			this.ICCheckCross.Visible = false;
			//
			// ICCheckIntensity
			//
			this.ICCheckIntensity.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.ICCheckIntensity.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.ICCheckIntensity.Location = new System.Drawing.Point(24, 56);
			this.ICCheckIntensity.Name = "ICCheckIntensity";
			this.ICCheckIntensity.Size = new System.Drawing.Size(256, 16);
			this.ICCheckIntensity.TabIndex = 13;
			this.ICCheckIntensity.Text = "Dynamic Intensity Based Normalization";
			//
			// ICRadioNoSub
			//
			this.ICRadioNoSub.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.ICRadioNoSub.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.ICRadioNoSub.Location = new System.Drawing.Point(24, 40);
			this.ICRadioNoSub.Name = "ICRadioNoSub";
			this.ICRadioNoSub.Size = new System.Drawing.Size(208, 24);
			this.ICRadioNoSub.TabIndex = 14;
			this.ICRadioNoSub.Text = "No Standard Background Subraction";
			this.ICRadioNoSub.CheckedChanged += new System.EventHandler(this.ICRadioNoSub_CheckedChanged);
			//
			// ICRadioTreatment
			//
			this.ICRadioTreatment.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.ICRadioTreatment.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.ICRadioTreatment.Location = new System.Drawing.Point(24, 64);
			this.ICRadioTreatment.Name = "ICRadioTreatment";
			this.ICRadioTreatment.Size = new System.Drawing.Size(192, 24);
			this.ICRadioTreatment.TabIndex = 16;
			this.ICRadioTreatment.Text = "Refined Background Subtraction";
			this.ICRadioTreatment.CheckedChanged += new System.EventHandler(this.ICRadioTreatment_CheckedChanged);
			//
			// ICLabelRadiu
			//
			this.ICLabelRadiu.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.ICLabelRadiu.Location = new System.Drawing.Point(40, 88);
			this.ICLabelRadiu.Name = "ICLabelRadiu";
			this.ICLabelRadiu.Size = new System.Drawing.Size(160, 16);
			this.ICLabelRadiu.TabIndex = 17;
			this.ICLabelRadiu.Text = "Dynamic Smoothing Radius =";
			this.ICLabelRadiu.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			//
			// groupBox1
			//
			this.groupBox1.Controls.Add(this.txtRadius);
			this.groupBox1.Controls.Add(this.ICRadioNoSub);
			this.groupBox1.Controls.Add(this.ICRadioTreatment);
			this.groupBox1.Controls.Add(this.ICCheckBGCorrect);
			this.groupBox1.Controls.Add(this.ICLabelRadiu);
			this.groupBox1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.groupBox1.Location = new System.Drawing.Point(24, 32);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(368, 120);
			this.groupBox1.TabIndex = 19;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Step 1 : Background correction";
			//
			// groupBox2
			//
			this.groupBox2.Controls.Add(this.ICRadioNoiseMinimum);
			this.groupBox2.Controls.Add(this.ICRadioNoiseNoBg);
			this.groupBox2.Controls.Add(this.ICCheckNoiseTreat);
			this.groupBox2.Controls.Add(this.ICRadioNoiseGlobal);
			this.groupBox2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.groupBox2.Location = new System.Drawing.Point(24, 168);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(368, 128);
			this.groupBox2.TabIndex = 20;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Step 2 : Marginal Quality Data Treatment";
			//
			// ICRadioNoiseMinimum
			//
			this.ICRadioNoiseMinimum.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.ICRadioNoiseMinimum.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.ICRadioNoiseMinimum.Location = new System.Drawing.Point(24, 96);
			this.ICRadioNoiseMinimum.Name = "ICRadioNoiseMinimum";
			this.ICRadioNoiseMinimum.Size = new System.Drawing.Size(280, 24);
			this.ICRadioNoiseMinimum.TabIndex = 24;
			this.ICRadioNoiseMinimum.Text = "Replacing With Lowest Noise to Signal Tolerance";
			this.ICRadioNoiseMinimum.CheckedChanged += new System.EventHandler(this.ICRadioNoiseMinimum_CheckedChanged);
			//
			// ICRadioNoiseNoBg
			//
			this.ICRadioNoiseNoBg.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.ICRadioNoiseNoBg.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.ICRadioNoiseNoBg.Location = new System.Drawing.Point(24, 72);
			this.ICRadioNoiseNoBg.Name = "ICRadioNoiseNoBg";
			this.ICRadioNoiseNoBg.Size = new System.Drawing.Size(304, 24);
			this.ICRadioNoiseNoBg.TabIndex = 23;
			this.ICRadioNoiseNoBg.Text = "Replacing With Background Inclusion Measurement";
			this.ICRadioNoiseNoBg.CheckedChanged += new System.EventHandler(this.ICRadioNoiseNoBg_CheckedChanged);
			//
			// ICRadioNoiseGlobal
			//
			this.ICRadioNoiseGlobal.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.ICRadioNoiseGlobal.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.ICRadioNoiseGlobal.Location = new System.Drawing.Point(24, 32);
			this.ICRadioNoiseGlobal.Name = "ICRadioNoiseGlobal";
			this.ICRadioNoiseGlobal.Size = new System.Drawing.Size(264, 40);
			this.ICRadioNoiseGlobal.TabIndex = 22;
			this.ICRadioNoiseGlobal.Text = "Replacing With 2-Component Global Error Model Variance Threshold";
			this.ICRadioNoiseGlobal.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			this.ICRadioNoiseGlobal.CheckedChanged += new System.EventHandler(this.ICRadioNoiseGlobal_CheckedChanged);
			//
			// groupBox3
			//
			this.groupBox3.Controls.Add(this.ICRadioMean);
			this.groupBox3.Controls.Add(this.ICCheckCross);
			this.groupBox3.Controls.Add(this.ICCheckNormalization);
			this.groupBox3.Controls.Add(this.ICCheckIntensity);
			this.groupBox3.Controls.Add(this.ICRadioMedium);
			this.groupBox3.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.groupBox3.Location = new System.Drawing.Point(24, 312);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(368, 120);
			this.groupBox3.TabIndex = 21;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "Step 3 : Normalization Options";
			//
			// ICPictureNorm
			//
			this.ICPictureNorm.Location = new System.Drawing.Point(416, 320);
			this.ICPictureNorm.Name = "ICPictureNorm";
			this.ICPictureNorm.Size = new System.Drawing.Size(344, 112);
			this.ICPictureNorm.TabIndex = 23;
			this.ICPictureNorm.TabStop = false;
			this.ICPictureNorm.Click += new System.EventHandler(this.ICPictureNorm_Click);
			this.ICPictureNorm.MouseLeave += new System.EventHandler(this.ICPictureNorm_MouseLeave);
			this.ICPictureNorm.MouseEnter += new System.EventHandler(this.ICPictureNorm_MouseEnter);
			//
			// ICPictureboxTreatBefore
			//
			this.ICPictureboxTreatBefore.Location = new System.Drawing.Point(416, 184);
			this.ICPictureboxTreatBefore.Name = "ICPictureboxTreatBefore";
			this.ICPictureboxTreatBefore.Size = new System.Drawing.Size(168, 112);
			this.ICPictureboxTreatBefore.TabIndex = 24;
			this.ICPictureboxTreatBefore.TabStop = false;
			this.ICPictureboxTreatBefore.Click += new System.EventHandler(this.ICPictureboxTreatBefore_Click);
			this.ICPictureboxTreatBefore.MouseLeave += new System.EventHandler(this.ICPictureNorm_MouseLeave);
			this.ICPictureboxTreatBefore.MouseEnter += new System.EventHandler(this.ICPictureNorm_MouseEnter);
			//
			// ICPictureboxTreatAfter
			//
			this.ICPictureboxTreatAfter.Location = new System.Drawing.Point(592, 184);
			this.ICPictureboxTreatAfter.Name = "ICPictureboxTreatAfter";
			this.ICPictureboxTreatAfter.Size = new System.Drawing.Size(168, 112);
			this.ICPictureboxTreatAfter.TabIndex = 25;
			this.ICPictureboxTreatAfter.TabStop = false;
			this.ICPictureboxTreatAfter.Click += new System.EventHandler(this.ICPictureboxTreatAfter_Click);
			this.ICPictureboxTreatAfter.MouseLeave += new System.EventHandler(this.ICPictureNorm_MouseLeave);
			this.ICPictureboxTreatAfter.MouseEnter += new System.EventHandler(this.ICPictureNorm_MouseEnter);
			//
			// ICButtonClear
			//
			this.ICButtonClear.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.ICButtonClear.ForeColor = System.Drawing.Color.Navy;
			this.ICButtonClear.Location = new System.Drawing.Point(208, 440);
			this.ICButtonClear.Name = "ICButtonClear";
			this.ICButtonClear.TabIndex = 26;
			this.ICButtonClear.Text = "Clear";
			this.ICButtonClear.Click += new System.EventHandler(this.ICButtonClear_Click);
			//
			// ICComboxBox
			//
			this.ICComboxBox.Location = new System.Drawing.Point(432, 8);
			this.ICComboxBox.Name = "ICComboxBox";
			this.ICComboxBox.Size = new System.Drawing.Size(144, 21);
			this.ICComboxBox.TabIndex = 27;
			this.ICComboxBox.Visible = false;
			this.ICComboxBox.SelectedIndexChanged += new System.EventHandler(this.ICComboxBox_SelectedIndexChanged);
			//
			// ICPictureBGBefore
			//
			this.ICPictureBGBefore.Location = new System.Drawing.Point(416, 40);
			this.ICPictureBGBefore.Name = "ICPictureBGBefore";
			this.ICPictureBGBefore.Size = new System.Drawing.Size(168, 112);
			this.ICPictureBGBefore.TabIndex = 28;
			this.ICPictureBGBefore.TabStop = false;
			this.ICPictureBGBefore.Click += new System.EventHandler(this.ICPictureboxBGBefore_Click);
			this.ICPictureBGBefore.MouseLeave += new System.EventHandler(this.ICPictureNorm_MouseLeave);
			this.ICPictureBGBefore.MouseEnter += new System.EventHandler(this.ICPictureNorm_MouseEnter);
			//
			// ICPictureBGAfter
			//
			this.ICPictureBGAfter.Location = new System.Drawing.Point(592, 40);
			this.ICPictureBGAfter.Name = "ICPictureBGAfter";
			this.ICPictureBGAfter.Size = new System.Drawing.Size(168, 112);
			this.ICPictureBGAfter.TabIndex = 29;
			this.ICPictureBGAfter.TabStop = false;
			this.ICPictureBGAfter.Click += new System.EventHandler(this.ICPictureboxBGAfter_Click);
			this.ICPictureBGAfter.MouseLeave += new System.EventHandler(this.ICPictureNorm_MouseLeave);
			this.ICPictureBGAfter.MouseEnter += new System.EventHandler(this.ICPictureNorm_MouseEnter);
			//
			// btnBack
			//
			this.btnBack.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnBack.ForeColor = System.Drawing.Color.Navy;
			this.btnBack.Location = new System.Drawing.Point(48, 440);
			this.btnBack.Name = "btnBack";
			this.btnBack.TabIndex = 30;
			this.btnBack.Text = "<< Back";
			this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
			//
			// AlgorithmForm
			//
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.BackColor = System.Drawing.Color.LightSteelBlue;
			this.ClientSize = new System.Drawing.Size(792, 477);
			this.Controls.Add(this.btnBack);
			this.Controls.Add(this.ICPictureBGAfter);
			this.Controls.Add(this.ICPictureBGBefore);
			this.Controls.Add(this.ICComboxBox);
			this.Controls.Add(this.ICButtonClear);
			this.Controls.Add(this.ICPictureboxTreatAfter);
			this.Controls.Add(this.ICPictureboxTreatBefore);
			this.Controls.Add(this.ICPictureNorm);
			this.Controls.Add(this.groupBox3);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnStart);
			this.Controls.Add(this.label1);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.ForeColor = System.Drawing.Color.Navy;
			this.Name = "AlgorithmForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Algorithms";
			this.Load += new System.EventHandler(this.AlgorithmForm_Load);
			this.groupBox1.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.groupBox3.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// Closing here leaves blnRemoveExperiment true, so Dispose removes the experiment.
		/// </summary>
		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// First click (caption "Start") validates options and processes every table; the click
		/// after a successful run (caption "Finished") saves results and closes.
		/// </summary>
		private void btnStart_Click(object sender, System.EventArgs e) {
			bool blnError = false;
			// Makes sure the experiment folder and its raw, plots and gene-list subfolders exist
			// before either mode writes into them.
			string[] arrDirectories = Directory.GetDirectories(objMainForm.getDataDirectory() + "/experiments");
			bool blnFound = false;
			for (int intJ = 0; intJ < arrDirectories.Length; intJ++) {
				if (arrDirectories[intJ].Equals(strExperimentName)) {
					blnFound = true;
					break;
				}
			}
			if (!blnFound) {
				Directory.CreateDirectory(objMainForm.getDataDirectory() + "/experiments/" + strExperimentName);
				Directory.CreateDirectory(objMainForm.getDataDirectory() + "/experiments/" + strExperimentName + "/raw/");
				Directory.CreateDirectory(objMainForm.getDataDirectory() + "/experiments/" + strExperimentName + "/plots/");
				Directory.CreateDirectory(objMainForm.getDataDirectory() + "/experiments/" + strExperimentName + "/gene-list/");
			}

			// Finishing mode; reached only after a processing run has set the caption, so the
			// treated copies and tmp plot images for the current intReRunCount already exist.
			if (btnStart.Text.Equals("Finished")) {
				// Cleared first so that the Close at the end of this branch keeps the experiment
				// instead of removing it.
				blnRemoveExperiment = false;
				this.Cursor = Cursors.WaitCursor;
				//
				// Write Original Data
				//
				for (int intI = 0; intI < arrGeneTable.Length; intI++) {
					GeneTable objGeneTable = arrGeneTable[intI];
					// Original tables are numbered from 1 by array position, e.g. the first table
					// becomes raw/orignal-1.dat.
					objGeneTable.WriteToFile(objMainForm.getDataDirectory() + "/experiments/" + strExperimentName + "/raw/orignal-" + (intI + 1) + ".dat", "Original Data");
				}
				//
				// Write Treated Data
				//
				
				for (int intI = 0; intI < arrGeneTableCopy.Length; intI++) {
					arrGeneTableCopy[intI].blnControlReversed = blnControlReversed;
					// A group number of -1 sends the table to treated/; any other value sends it
					// to treated-<group>/. The file number is still the position in the whole
					// array, so the third table with group 2 becomes treated-2/3.dat.
					if (arrGeneTableCopy[intI].intGroupNumber == -1) {
						if (!Directory.Exists(objMainForm.getDataDirectory() + "/experiments/" + strExperimentName + "/treated/"))
							Directory.CreateDirectory(objMainForm.getDataDirectory() + "/experiments/" + strExperimentName + "/treated/");
						GeneTable objGeneTable = arrGeneTableCopy[intI];
						objGeneTable.WriteToFile(objMainForm.getDataDirectory() + "/experiments/" + strExperimentName + "/treated/" + (intI + 1) + ".dat", strAlgorithm);
					} else {
						if (!Directory.Exists(objMainForm.getDataDirectory() + "/experiments/" + strExperimentName + "/treated-" + arrGeneTableCopy[intI].intGroupNumber + "/"))
							Directory.CreateDirectory(objMainForm.getDataDirectory() + "/experiments/" + strExperimentName + "/treated-" + arrGeneTableCopy[intI].intGroupNumber + "/");
						GeneTable objGeneTable = arrGeneTableCopy[intI];
						objGeneTable.WriteToFile(objMainForm.getDataDirectory() + "/experiments/" + strExperimentName + "/treated-" + arrGeneTableCopy[intI].intGroupNumber + "/" + (intI + 1) + ".dat", strAlgorithm);
					}
				}
				//
				// Finish RvsG
				//
				String s1 = "";
				String s2 = "";
				// Copies each table's enlarged "after" R vs G image from the current run into the
				// experiment's plots folder as R_vs_G-<n>.gif, overwriting any existing file.
				for (int intJ = 0; intJ < arrGeneTableCopy.Length; intJ++) {
					s1 = objMainForm.getDataDirectory() + "/tmp/" + strExperimentName + "-DataTreatAfterBig" + (intJ + 1) + "-" + intReRunCount + ".gif";
					s2 = objMainForm.getDataDirectory() + "/experiments/" + strExperimentName + "/plots/R_vs_G-" + (intJ + 1) + ".gif";
					File.Copy(s1, s2, true);
				}
				// Refreshes MainForm's tree so the newly written experiment appears before this
				// form closes.
				objMainForm.InitialLoadTree();
				this.Close();
				return;
			}

			// The radius is validated only when refined background subtraction is chosen. Empty
			// text, "abc", "0" or "7" all show the prompt and block the run; "1" to "6" pass.
			if (ICCheckBGCorrect.Checked && ICRadioTreatment.Checked) {
				int intRadiusCheck;
				if (this.txtRadius.Text.Length == 0) {
					MessageBox.Show("Please Enter a Radius Value (between 1 - 6)");
					blnError = true;
				}
				else if (!Int32.TryParse(this.txtRadius.Text, out intRadiusCheck) || intRadiusCheck < 1 || intRadiusCheck > 6) {
					MessageBox.Show("Please Enter a Radius Value (between 1 - 6)");
					blnError = true;
				}
			}

			if (!blnError) {
				try {
					// Incremented before any plot is drawn, so every image saved by this run
					// shares the new count and images from earlier runs are no longer picked up by
					// the viewers.
					intReRunCount++;
					this.Cursor = Cursors.WaitCursor;
					// Enlargement factor for the normalization image only; plotRvsGBig uses its
					// own factor of 5.
					int k = 3;
					// The radius is used only by BackgroundCorrection below.
					int intRadiu = Convert.ToInt32(this.txtRadius.Text);
					//
					// Treat each block individually except Normalization
					//
					for (int intI = 0; intI < arrGeneTableCopy.Length; intI++) {
						// Gene type, map file and original file name are copied onto the working
						// tables on every run, because CopyGeneTable does not copy the last two.
						arrGeneTable[intI].strGeneType = strGeneType;
						arrGeneTableCopy[intI].strGeneType = strGeneType;
						arrGeneTableCopy[intI].strMapFile = arrGeneTable[intI].strMapFile;
						arrGeneTableCopy[intI].strOriginalFileName = arrGeneTable[intI].strOriginalFileName; 
							

						if (arrGeneTableCopy[intI] != null) {
	
							// One Algorithms object per copy; each step below is applied to both
							// so the enlarged plots show the same treatment as the regular data.
							Algorithms objAlgorithms_G = new Algorithms(arrGeneTableCopy[intI]);
                            Algorithms objAlgorithms_GBig = new Algorithms(arrGeneTableCopyBig[intI]);
                            strAlgorithm = "";
							plotBG3D(intI + 1, objAlgorithms_G.getGeneTable(), "before");
							plotBG3DBig(intI + 1, objAlgorithms_GBig.getGeneTable(), "before");
							//
							// Background Correction
							//
							if (ICCheckBGCorrect.Checked) {
								// With background correction ticked, any state other than "No
								// subtraction" runs the refined correction using the validated
								// radius.
								if (ICRadioNoSub.Checked) {
									objAlgorithms_G.BackgroundDoNotSubtract();
									objAlgorithms_GBig.BackgroundDoNotSubtract();
									strAlgorithm = strAlgorithm + "\tBackground Correction (No Background Subtraction)";
								}
								else {
									objAlgorithms_G.BackgroundCorrection(intRadiu, intNumBlocks, intNumCols, intNumRows);
									objAlgorithms_GBig.BackgroundCorrection(intRadiu, intNumBlocks, intNumCols, intNumRows);
									strAlgorithm = strAlgorithm + "\tBackground Correction (Background Treated with Radius = " + intRadiu.ToString() + ")";
								}
							}
							plotBG3D(intI + 1, objAlgorithms_G.getGeneTable(), "after");
							plotBG3DBig(intI + 1, objAlgorithms_GBig.getGeneTable(), "after");
							// The R vs G "before" plot is taken after background correction, so it
							// shows the data going into noise treatment and normalization.
							plotRvsG(intI + 1, objAlgorithms_G.getGeneTable(), "before");
							plotRvsGBig(intI + 1, objAlgorithms_GBig.getGeneTable(), "before");
							//
							// Noise Treatment
							//
							if (ICCheckNoiseTreat.Checked) {
								if (ICRadioNoiseGlobal.Checked) {
									strAlgorithm = strAlgorithm + "\tNoise Data Treament (Global Error Calculation)";
									objAlgorithms_G.NoiseGlobalError();
									objAlgorithms_GBig.NoiseGlobalError();
								}
								else if (ICRadioNoiseNoBg.Checked) {
									strAlgorithm = strAlgorithm + "\tNoise Data Treament (No Background Subtraction)";
									objAlgorithms_G.NoiseNoBackground();
									objAlgorithms_GBig.NoiseNoBackground();
								}
								else if (ICRadioNoiseMinimum.Checked) {
									strAlgorithm = strAlgorithm + "\tNoise Data Treament (Below Minium Signal Treatment)";
                                    String s1 = objAlgorithms_G.NoiseMinimumTreatment();
									objAlgorithms_GBig.NoiseMinimumTreatment();
									if (s1.Length > 0) {
										MessageBox.Show(s1);
									}
								}
							}
							// Runs on every table whatever options are ticked.
							objAlgorithms_G.HiddenCleanup();
							objAlgorithms_GBig.HiddenCleanup();
							//
							// Normalization
							//
							bool blnNormalized = false;
							// The flag is passed on to SmoothNormalization when intensity based
							// normalization is also ticked.
							if (ICCheckNormalization.Checked) {
								blnNormalized = true;
								String s1;
								// Mean takes priority; any other state, in practice the Medium
								// radio, selects "medium".
								if (ICRadioMean.Checked) {
									s1 = "mean";
								}
								else {
									s1 = "medium";
								}
								objAlgorithms_G.Normalization(s1);
								objAlgorithms_GBig.Normalization(s1);
								strAlgorithm = strAlgorithm + "\tNormalization (" + s1 + " option)";
							}
							//
							// Dynamic Intensity Based Normalization
							//
							if (ICCheckIntensity.Checked) {
								int intX = 5;
								int intY = 5;
								int intX1 = 0;
								int intY1 = 0;
								int intW = ICPictureNorm.Width;
								int intH = ICPictureNorm.Height;
								int intPlotWidth = intW - intX - 5;
								int intPlotHeight = intH - intY - 5;

								Image img;
								//
								// Regular
								//
								try {
									img = System.Drawing.Image.FromFile(objMainForm.getDataDirectory() + "/images/Normalization.jpeg");
								}
								catch(Exception e1) {
									Bitmap bmp = new Bitmap(ICPictureNorm.Width, ICPictureNorm.Height);
									bmp.Save(objMainForm.getDataDirectory() + "/images/Normalization.jpeg", ImageFormat.Jpeg);
									img = System.Drawing.Image.FromFile(objMainForm.getDataDirectory() + "/images/Normalization.jpeg");
									Console.WriteLine(e1);
								}
								//
								// Zoom
								//
								Image imgBig;
								try {
									imgBig = System.Drawing.Image.FromFile(objMainForm.getDataDirectory() + "/images/NormalizationBig.jpeg");
								}
								catch(Exception e2) {
									Bitmap bmp = new Bitmap(ICPictureNorm.Width * k, ICPictureNorm.Height * k);
									bmp.Save(objMainForm.getDataDirectory() + "/images/NormalizationBig.jpeg", ImageFormat.Jpeg);
									imgBig = System.Drawing.Image.FromFile(objMainForm.getDataDirectory() + "/images/NormalizationBig.jpeg");
									Console.WriteLine(e2);
								}
								//
								// Regular
								//
								ICPictureNorm.Image = img;
								Graphics g = Graphics.FromImage(img);
								Graphics gBig = Graphics.FromImage(imgBig);
								A_vs_M = new xyplot(g, intX1, intY1, intW, intH, Color.Black);
								
								// The regular plot keeps a 5-pixel margin: a 344 by 112 box gives
								// a 334 by 102 plotting area starting at (5, 5).
								intX = 5;
								intY = 5;
								intW = ICPictureNorm.Width;
								intH = ICPictureNorm.Height;
								intPlotWidth = intW - intX - 5;
								intPlotHeight = intH - intY - 5;

								objAlgorithms_G.SmoothNormalization(blnNormalized, A_vs_M, intX, intY, intPlotWidth, intPlotHeight);
								A_vs_M.DrawHorizon(2.0f);

								//
								// Zoom
								//
								intX = 80;
								intY = 80;
								intW = ICPictureNorm.Width * k;
								intH = ICPictureNorm.Height * k;
								intPlotWidth = intW - intX - 25;
								intPlotHeight = intH - intY - 25;

								A_vs_MBig = new xyplot(gBig, intX1, intY1, intW, intH, Color.Black);
								
								objAlgorithms_GBig.SmoothNormalization(blnNormalized, A_vs_MBig, intX, intY, intPlotWidth, intPlotHeight);
								A_vs_MBig.DrawHorizon(5.0f);
								strAlgorithm += "\tSmooth Normalization";
								//
								// Regular
								//
								ICPictureNorm.Image.Save(objMainForm.getDataDirectory() + "/tmp/" + strExperimentName + "-Normalization" + (intI + 1) + "-" + intReRunCount + ".gif", ImageFormat.Gif);
								ICPictureNorm.Refresh();
								//
								// Zoom
								//
								imgBig.Save(objMainForm.getDataDirectory() + "/tmp/" + strExperimentName + "-NormalizationBig" + (intI + 1) + "-" + intReRunCount + ".gif", ImageFormat.Gif);
							}
							// The "after" plots reflect the table after background, noise and
							// normalization steps, but before any cross chip step.
							plotRvsG(intI + 1, objAlgorithms_G.getGeneTable(), "after");
							plotRvsGBig(intI + 1, objAlgorithms_GBig.getGeneTable(), "after");
							// The tables returned by the Algorithms objects replace the working
							// copies, so later steps and the finishing click see the treated
							// values.
							arrGeneTableCopy[intI] = objAlgorithms_G.getGeneTable();
							arrGeneTableCopyBig[intI] = objAlgorithms_GBig.getGeneTable();
							objAlgorithms_G = null;
							objAlgorithms_GBig = null;
						}
					}
					// 
					// Cross Chip Normalization
					//
					if (ICCheckCross.Checked) {
						CrossChipAlgorithm objCrossChipAlgorithm = new CrossChipAlgorithm(arrGeneTableCopy);
						String s1 = objCrossChipAlgorithm.Normalization();
						strAlgorithm = strAlgorithm + "\tCross Chip Normalization";
						if (s1.Length > 0) {
							MessageBox.Show(s1);
						}
						arrGeneTableCopy = objCrossChipAlgorithm.getGeneTables();
					}

					this.Cursor = Cursors.Default;

					// Changing the caption switches the next click into finishing mode.
					btnStart.Text = "Finished";
					ICComboxBox.Visible = true;

					// Adds one entry per table, "treated-1" to "treated-N", matching the 1-based
					// table numbers in the tmp file names. Setting the last index fires
					// SelectedIndexChanged, which displays the last table's images.
					ICComboxBox.Items.Clear();
					int intF = 1;
					for (int intI = 0; intI < arrGeneTableCopy.Length; intI++) {
						ICComboxBox.Items.Add("treated-" + intF);
						intF++;
					}
					ICComboxBox.SelectedIndex = ICComboxBox.Items.Count - 1;
				}
				catch (Exception e1) {
					e1.ToString();
					MessageBox.Show("An error occurred during the algorithm.  Data file may be corrupted.  Please try reloading...");
					this.Close();
				}
			}
		}

		/// <summary>
		/// Ticking the box defaults to refined subtraction; unticking clears both radios so no
		/// choice is left selected under an unticked box.
		/// </summary>
		private void ICCheckBGCorrect_CheckedChanged(object sender, System.EventArgs e) {
			if (ICCheckBGCorrect.Checked == true)
				ICRadioTreatment.Checked = true;
			else {
				ICRadioNoSub.Checked = false;
				ICRadioTreatment.Checked = false;
			}
		}

		/// <summary>
		/// Both radios are cleared first, then Mean becomes the default whenever the box is ticked.
		/// </summary>
		private void ICCheckNormalization_CheckedChanged(object sender, System.EventArgs e) {
			ICRadioMean.Checked = false;
			ICRadioMedium.Checked = false;
			if (ICCheckNormalization.Checked == true)
				ICRadioMean.Checked = true;
		}

		/// <summary>
		/// Choosing Mean ticks the box. If the box was unticked, its handler clears the radios and
		/// checks Mean again, so Mean ends up selected.
		/// </summary>
		private void ICRadioMean_CheckedChanged(object sender, System.EventArgs e) {
			if (ICRadioMean.Checked == true)
					ICCheckNormalization.Checked = true;
		}

		private void ICRadioMedium_CheckedChanged(object sender, System.EventArgs e) {
			// Ticking the box checks Mean, so Medium is checked again after it.
			if (ICRadioMedium.Checked == true)
				ICRadioMedium.Checked = ICCheckNormalization.Checked = true;
		}

		/// <summary>
		/// Ticking defaults to the global error option; unticking clears all three options.
		/// </summary>
		private void ICCheckNoiseTreat_CheckedChanged(object sender, System.EventArgs e) {
			if (ICCheckNoiseTreat.Checked == true) {
				ICRadioNoiseGlobal.Checked = true;
			}
			else {
				ICRadioNoiseGlobal.Checked = false;
				ICRadioNoiseNoBg.Checked = false;
				ICRadioNoiseMinimum.Checked = false;
			}
		}

		/// <summary>
		/// Draws a log-scale R against G scatter for one table onto a template image, or onto a
		/// blank JPEG created at the picture box size if the template cannot be loaded. It shows
		/// the image in the before or after box and saves it as a tmp GIF named by table number and
		/// run count.
		/// </summary>
		private void plotRvsG(int intI, GeneTable objGeneTable, String strBeforeOrAfter) {
			Image img;
			int intW = 0;
			int intH = 0;

			if (strBeforeOrAfter.ToLower().Equals("before")) {
				try {
					img = System.Drawing.Image.FromFile(objMainForm.getDataDirectory() + "/images/DataTreatBefore.jpeg");
				} catch(Exception e1) {
					Console.WriteLine(e1);
					Bitmap bmp = new Bitmap(ICPictureboxTreatBefore.Width, ICPictureboxTreatBefore.Height);
					bmp.Save(objMainForm.getDataDirectory() + "/images/DataTreatBefore.jpeg", ImageFormat.Jpeg);
					img = System.Drawing.Image.FromFile(objMainForm.getDataDirectory() + "/images/DataTreatBefore.jpeg");
				}
				intW = ICPictureboxTreatBefore.Size.Width;
				intH = ICPictureboxTreatBefore.Size.Height;
				ICPictureboxTreatBefore.Image = img;
			}
			else {
				try {
					img = System.Drawing.Image.FromFile(objMainForm.getDataDirectory() + "/images/DataTreatAfter.jpeg");
				}
				catch(Exception e1) {
					Console.WriteLine(e1);
					Bitmap bmp = new Bitmap(ICPictureboxTreatAfter.Width, ICPictureboxTreatAfter.Height);
					bmp.Save(objMainForm.getDataDirectory() + "/images/DataTreatAfter.jpeg", ImageFormat.Jpeg);
					img = System.Drawing.Image.FromFile(objMainForm.getDataDirectory() + "/images/DataTreatAfter.jpeg");
				}
				intW = ICPictureboxTreatAfter.Size.Width;
				intH = ICPictureboxTreatAfter.Size.Height;
				ICPictureboxTreatAfter.Image = img;
			}

			//
			// Regular
			//
			int intX = 0;
			int intY = 0;
			int intX1 = 5;
			int intY1 = 5;
			int intPlotWidth = intW - intX1 - 5;
			int intPlotHeight = intH - intY1 - 5;
			int intMarkerWidth = 5;
			int intMarkerHeight = 5;
			bool blnPlotAxis = true;

			Graphics g = System.Drawing.Graphics.FromImage(img);
			xyplot objXYPlot = new xyplot(g, intX, intY, intW, intH, Color.Black);
			objXYPlot.setPlotInfo(intX1, intY1, intPlotWidth, intPlotHeight, intMarkerWidth, intMarkerHeight, Color.Blue, Color.Gray, blnPlotAxis);

			// Scans every row for the lowest R and G. Negative minimums are raised to 0, and each
			// value is shifted down by its minimum before the log is taken.
			int intMaxG = System.Int32.MinValue;
			int intMinG = System.Int32.MaxValue;
			int intMaxR = System.Int32.MinValue;
			int intMinR = System.Int32.MaxValue;
			for (int intJ = 0; intJ < objGeneTable.intNumRows; intJ++) {
				if (objGeneTable.arrGeneColumns[intJ].G > intMaxG)
					intMaxG = Convert.ToInt32(objGeneTable.arrGeneColumns[intJ].G);
				if (objGeneTable.arrGeneColumns[intJ].G < intMinG)
					intMinG = Convert.ToInt32(objGeneTable.arrGeneColumns[intJ].G);
				if (objGeneTable.arrGeneColumns[intJ].R > intMaxR)
					intMaxR = Convert.ToInt32(objGeneTable.arrGeneColumns[intJ].R);
				if (objGeneTable.arrGeneColumns[intJ].R < intMinR)
					intMinR = Convert.ToInt32(objGeneTable.arrGeneColumns[intJ].R);
			}
			if (intMinG < 0)
				intMinG = 0;
			if (intMinR < 0)
				intMinR = 0;
			int intNumPowerX = 0;
			int intNumPowerY = 0;
			// The axis range is set to 100000 whatever the data holds. With a minimum of 0,
			// Log10(100000) is 5 and the axes get 6 powers each.
			intMaxG = 100000;
			intMaxR = 100000;

			intNumPowerX = Convert.ToInt32(System.Math.Log10(intMaxG - intMinG)) + 1;
			intNumPowerY = Convert.ToInt32(System.Math.Log10(intMaxR - intMinR)) + 1;
			objXYPlot.setPlotAxisInfo(intNumPowerX, intNumPowerY, "G", "R", Color.LightGreen);

			double dblR = 0;
			double dblG = 0;
			double dblE = 0;
			for (int intJ = 0; intJ < objGeneTable.intNumRows; intJ++) {

                dblR = objGeneTable.arrGeneColumns[intJ].R - intMinR;
                dblG = objGeneTable.arrGeneColumns[intJ].G - intMinG;
                if (strBeforeOrAfter.ToLower().Equals("before")) {
                    dblR = Math.Log10(dblR);
                    dblG = Math.Log10(dblG);
                }
                else {
					// For the after plot, both R and G are scaled by the table's RNorm before the
					// log.
					dblR = Math.Log10(dblR * objGeneTable.RNorm);
					dblG = Math.Log10(dblG * objGeneTable.RNorm);
                }
				
                // Only points whose logs are both non-negative are plotted, which means shifted
                // values of at least 1. Zero gives negative infinity and a negative value gives
                // NaN, and both fail this test.
                if (dblR >= 0 && dblG >= 0) {
					// The colour key is the ratio of log R to log G. A zero log G sets it to -1,
					// which lands in the darkest band.
					if (dblG == 0)
						dblE = -1;
					else 
						dblE = Math.Abs(dblR / dblG);
	                    
					Color clrB;
					// Bands run from dark blue below 0.1, through blues and yellow-greens, to pure
					// yellow between 0.91 and 1.11, then through orange to red at 5 and above. For
					// example, R = 1000 and G = 100 give logs 3 and 2, a ratio of 1.5, and the
					// colour (255, 153, 0).
					if (dblE < .1)
						clrB = Color.FromArgb(0, 0, 51);
					else if (dblE >= .11 && dblE < .21)
						clrB = Color.FromArgb(0, 0, 102);
					else if (dblE >= .21 && dblE < .31)
						clrB = Color.FromArgb(0, 0, 153);
					else if (dblE >= .31 && dblE < .41)
						clrB = Color.FromArgb(0, 51, 204);
					else if (dblE >= .41 && dblE < .51)
						clrB = Color.FromArgb(0, 51, 204);
					else if (dblE >= .51 && dblE < .61)
						clrB = Color.FromArgb(0, 51, 255);
					else if (dblE >= .61 && dblE < .76)
						clrB = Color.FromArgb(153, 255, 0);
					else if (dblE >= .76 && dblE < .81)
						clrB = Color.FromArgb(204, 255, 0);
					else if (dblE >= .81 && dblE < .86)
						clrB = Color.FromArgb(255, 255, 102);
					else if (dblE >= .86 && dblE < .91)
						clrB = Color.FromArgb(255, 255, 51);
					else if (dblE >= .91 && dblE < 1.11)
						clrB = Color.FromArgb(255, 255, 0);
					else if (dblE >= 1.11 && dblE < 1.26)
						clrB = Color.FromArgb(255, 204, 0);
					else if (dblE >= 1.26 && dblE < 1.41)
						clrB = Color.FromArgb(255, 153, 51);
					else if (dblE >= 1.41 && dblE < 1.56)
						clrB = Color.FromArgb(255, 153, 0);
					else if (dblE >= 1.56 && dblE < 1.76)
						clrB = Color.FromArgb(255, 102, 51);
					else if (dblE >= 1.76 && dblE < 1.96)
						clrB = Color.FromArgb(255, 102, 0);
					else if (dblE >= 1.96 && dblE < 2.26)
						clrB = Color.FromArgb(255, 51, 51);
					else if (dblE >= 2.26  && dblE < 5)
						clrB = Color.FromArgb(255, 51, 0);
					else   
						clrB = Color.FromArgb(255, 0, 0);

					if (dblE >= 1.2)
						objXYPlot.plotPoint(dblG, dblR, 2, "", clrB);
                    else if (dblE <= 0.8)
                        objXYPlot.plotPoint(dblG, dblR, 2, "", clrB);
	                else 
                        objXYPlot.plotPoint(dblG, dblR, 2, "", clrB);
                }
            }

			objXYPlot.DrawSlope(2.0f, 0, 0);

			//
			// Regular
			//
			if (strBeforeOrAfter.ToLower().Equals("before")) {
				// Saved as tmp/<experiment>-DataTreatBefore<n>-<run>.gif or the DataTreatAfter
				// name; these are the files the combo box handler reloads.
				ICPictureboxTreatBefore.Image.Save(objMainForm.getDataDirectory() + "/tmp/" + strExperimentName + "-DataTreatBefore" + intI + "-" + intReRunCount + ".gif", ImageFormat.Gif);
				ICPictureboxTreatBefore.Refresh();
			}
			else {
				ICPictureboxTreatAfter.Image.Save(objMainForm.getDataDirectory() + "/tmp/" + strExperimentName + "-DataTreatAfter" + intI + "-" + intReRunCount + ".gif", ImageFormat.Gif);
				ICPictureboxTreatAfter.Refresh();
			}
		}

		/// <summary>
		/// Builds the enlarged R vs G plot at five times the picture box size on its own template
		/// image. It is never shown in a picture box; it is only saved to tmp for the
		/// click-to-enlarge popups and the finishing copy.
		/// </summary>
		private void plotRvsGBig(int intI, GeneTable objGeneTable, String strBeforeOrAfter) {
			Image img;
			int intW = 0;
			int intH = 0;
			int k = 5;
			if (strBeforeOrAfter.ToLower().Equals("before")) {
				try {
					img = System.Drawing.Image.FromFile(objMainForm.getDataDirectory() + "/images/DataTreatBeforeBig.jpeg");
				} catch(Exception e1) {
					Console.WriteLine(e1);
					Bitmap bmp = new Bitmap(ICPictureboxTreatBefore.Width * k, ICPictureboxTreatBefore.Height * k);
					bmp.Save(objMainForm.getDataDirectory() + "/images/DataTreatBeforeBig.jpeg", ImageFormat.Jpeg);
					img = System.Drawing.Image.FromFile(objMainForm.getDataDirectory() + "/images/DataTreatBeforeBig.jpeg");
				}
				intW = ICPictureboxTreatBefore.Size.Width * k;
				intH = ICPictureboxTreatBefore.Size.Height * k;
			}
			else {
				try {
					img = System.Drawing.Image.FromFile(objMainForm.getDataDirectory() + "/images/DataTreatAfterBig.jpeg");
				}
				catch(Exception e1) {
					Console.WriteLine(e1);
					Bitmap bmp = new Bitmap(ICPictureboxTreatAfter.Width * k, ICPictureboxTreatAfter.Height * k);
					bmp.Save(objMainForm.getDataDirectory() + "/images/DataTreatAfterBig.jpeg", ImageFormat.Jpeg);
					img = System.Drawing.Image.FromFile(objMainForm.getDataDirectory() + "/images/DataTreatAfterBig.jpeg");
				}
				intW = ICPictureboxTreatAfter.Size.Width * k;
				intH = ICPictureboxTreatAfter.Size.Height * k;
			}
			//
			// Zoom
			//
			int intX = 0;
			int intY = 0;
			// Enlarged margins: an 80-pixel offset and 25 pixels on the far side, so a 168 by 112
			// box becomes 840 by 560 with a 735 by 455 plotting area.
			int intX1 = 80;
			int intY1 = 80;
			int intPlotWidth = intW - intX1 - 25;
			int intPlotHeight = intH - intY1 - 25;
			int intMarkerWidth = 5;
			int intMarkerHeight = 5;
			bool blnPlotAxis = true;
			Graphics g = System.Drawing.Graphics.FromImage(img);
			xyplot objXYPlot = new xyplot(g, intX, intY, intW, intH, Color.Black);
			objXYPlot.setPlotInfo(intX1, intY1, intPlotWidth, intPlotHeight, intMarkerWidth, intMarkerHeight, Color.Blue, Color.Gray, blnPlotAxis);

			int intMaxG = System.Int32.MinValue;
			int intMinG = System.Int32.MaxValue;
			int intMaxR = System.Int32.MinValue;
			int intMinR = System.Int32.MaxValue;
			for (int intJ = 0; intJ < objGeneTable.intNumRows; intJ++) {
				if (objGeneTable.arrGeneColumns[intJ].G > intMaxG)
					intMaxG = Convert.ToInt32(objGeneTable.arrGeneColumns[intJ].G);
				if (objGeneTable.arrGeneColumns[intJ].G < intMinG)
					intMinG = Convert.ToInt32(objGeneTable.arrGeneColumns[intJ].G);
				if (objGeneTable.arrGeneColumns[intJ].R > intMaxR)
					intMaxR = Convert.ToInt32(objGeneTable.arrGeneColumns[intJ].R);
				if (objGeneTable.arrGeneColumns[intJ].R < intMinR)
					intMinR = Convert.ToInt32(objGeneTable.arrGeneColumns[intJ].R);
			}
			if (intMinG < 0)
				intMinG = 0;
			if (intMinR < 0)
				intMinR = 0;
			int intNumPowerX = 0;
			int intNumPowerY = 0;
			intMaxG = 100000;
			intMaxR = 100000;

			intNumPowerX = Convert.ToInt32(System.Math.Log10(intMaxG - intMinG)) + 1;
			intNumPowerY = Convert.ToInt32(System.Math.Log10(intMaxR - intMinR)) + 1;
			objXYPlot.setPlotAxisInfo(intNumPowerX, intNumPowerY, "G value", "R value", Color.LightGreen);

			objXYPlot.labelAxisPoints(0, intMaxG, intMinR, intMaxR, Color.White, true);
			double dblR = 0;
			double dblG = 0;
			double dblE = 0;
			for (int intJ = 0; intJ < objGeneTable.intNumRows; intJ++) {
				// Unlike the regular plot, the raw R and G values are logged without subtracting
				// the minimums.
				dblR = objGeneTable.arrGeneColumns[intJ].R;
				dblG = objGeneTable.arrGeneColumns[intJ].G;
                if (strBeforeOrAfter.ToLower().Equals("before")) {
                    dblR = Math.Log10(dblR);
                    dblG = Math.Log10(dblG);
                }
                else {
                    dblR = Math.Log10(dblR * objGeneTable.RNorm);
                    dblG = Math.Log10(dblG * objGeneTable.RNorm);
                }

				if (dblR >= 0 && dblG >= 0) {
					if (dblG == 0)
						dblE = -1;
					else 
						dblE = Math.Abs(dblR / dblG);

					Color clrB;
					if (dblE < .1)
						clrB = Color.FromArgb(0, 0, 51);
					else if (dblE >= .11 && dblE < .21)
						clrB = Color.FromArgb(0, 0, 102);
					else if (dblE >= .21 && dblE < .31)
						clrB = Color.FromArgb(0, 0, 153);
					else if (dblE >= .31 && dblE < .41)
						clrB = Color.FromArgb(0, 51, 204);
					else if (dblE >= .41 && dblE < .51)
						clrB = Color.FromArgb(0, 51, 204);
					else if (dblE >= .51 && dblE < .61)
						clrB = Color.FromArgb(0, 51, 255);
					else if (dblE >= .61 && dblE < .76)
						clrB = Color.FromArgb(153, 255, 0);
					else if (dblE >= .76 && dblE < .81)
						clrB = Color.FromArgb(204, 255, 0);
					else if (dblE >= .81 && dblE < .86)
						clrB = Color.FromArgb(255, 255, 102);
					else if (dblE >= .86 && dblE < .91)
						clrB = Color.FromArgb(255, 255, 51);
					else if (dblE >= .91 && dblE < 1.11)
						clrB = Color.FromArgb(255, 255, 0);
					else if (dblE >= 1.11 && dblE < 1.26)
						clrB = Color.FromArgb(255, 204, 0);
					else if (dblE >= 1.26 && dblE < 1.41)
						clrB = Color.FromArgb(255, 153, 51);
					else if (dblE >= 1.41 && dblE < 1.56)
						clrB = Color.FromArgb(255, 153, 0);
					else if (dblE >= 1.56 && dblE < 1.76)
						clrB = Color.FromArgb(255, 102, 51);
					else if (dblE >= 1.76 && dblE < 1.96)
						clrB = Color.FromArgb(255, 102, 0);
					else if (dblE >= 1.96 && dblE < 2.26)
						clrB = Color.FromArgb(255, 51, 51);
					else if (dblE >= 2.26  && dblE < 5)
						clrB = Color.FromArgb(255, 51, 0);
					else   
						clrB = Color.FromArgb(255, 0, 0);

					if (dblE >= 1.2)
						objXYPlot.plotPoint(dblG, dblR, 2, "", clrB);
                    else if (dblE <= 0.8)
                        objXYPlot.plotPoint(dblG, dblR, 2, "", clrB);
					else 
						objXYPlot.plotPoint(dblG, dblR, 2, "", clrB);
				}
			}

			objXYPlot.DrawSlope(5.0f, 0, 0);

			//
			// Zoom
			//
			if (strBeforeOrAfter.ToLower().Equals("before"))
				img.Save(objMainForm.getDataDirectory() + "/tmp/" + strExperimentName + "-DataTreatBeforeBig" + intI + "-" + intReRunCount + ".gif", ImageFormat.Gif);
			else
				img.Save(objMainForm.getDataDirectory() + "/tmp/" + strExperimentName + "-DataTreatAfterBig" + intI + "-" + intReRunCount + ".gif", ImageFormat.Gif);
		}

		/// <summary>
		/// Resets the option boxes, whose handlers also clear their radios, and returns the caption
		/// to "Start" so the next click processes again. It reloads the template images and
		/// rebuilds the working copies from the original tables. intReRunCount is not reset, so the
		/// next run still gets a fresh number. The background picture boxes are only refreshed and
		/// keep their images.
		/// </summary>
		private void ICButtonClear_Click(object sender, System.EventArgs e) {
			ICCheckBGCorrect.Checked = false;
			ICCheckNoiseTreat.Checked = false;
			ICCheckNormalization.Checked = false;
			ICCheckIntensity.Checked = false;
			ICCheckCross.Checked = false;
			btnStart.Text = "Start";

			Image img = Image.FromFile(objMainForm.getDataDirectory() + "/images/DataTreatBefore.jpeg");
			ICPictureboxTreatBefore.Image = img;
			Image img2 = Image.FromFile(objMainForm.getDataDirectory() + "/images/DataTreatAfter.jpeg");
			ICPictureboxTreatAfter.Image = img2;
			Image img3 = Image.FromFile(objMainForm.getDataDirectory() + "/images/Normalization.jpeg");
			ICPictureNorm.Image = img3;
			ICComboxBox.Visible = false;
			ICPictureboxTreatBefore.Refresh();
			ICPictureboxTreatAfter.Refresh();
			ICPictureNorm.Refresh();
			ICPictureBGBefore.Refresh();
			ICPictureBGAfter.Refresh();
			ICComboxBox.Text = "";
			// Without this rebuild, the next run would apply the algorithms to data that was
			// already treated.
			CopyGeneTable();
		}

		/// <summary>
		/// Rebuilds both sets of working copies row by row from arrGeneTable, creating new
		/// GeneColumns objects so the algorithms never alter the original rows. Fields not listed
		/// here keep whatever a new GeneTable starts with.
		/// </summary>
		private void CopyGeneTable() {
			arrGeneTableCopy = null;
			arrGeneTableCopyBig = null;
			arrGeneTableCopy = new GeneTable[arrGeneTable.Length];
			arrGeneTableCopyBig = new GeneTable[arrGeneTable.Length];
			for (int intI = 0; intI < arrGeneTable.Length; intI++) {
				arrGeneTableCopy[intI] = new GeneTable();
				arrGeneTableCopyBig[intI] = new GeneTable();
				for (int intJ = 0; intJ < arrGeneTable[intI].intNumRows; intJ++) {
					arrGeneTableCopy[intI].arrGeneColumns[intJ] = new GeneColumns();
					arrGeneTableCopy[intI].arrGeneColumns[intJ].ID = arrGeneTable[intI].arrGeneColumns[intJ].ID;
					arrGeneTableCopy[intI].arrGeneColumns[intJ].Block = arrGeneTable[intI].arrGeneColumns[intJ].Block;
					arrGeneTableCopy[intI].arrGeneColumns[intJ].Column = arrGeneTable[intI].arrGeneColumns[intJ].Column;
					arrGeneTableCopy[intI].arrGeneColumns[intJ].Row = arrGeneTable[intI].arrGeneColumns[intJ].Row;
					arrGeneTableCopy[intI].arrGeneColumns[intJ].B532 = arrGeneTable[intI].arrGeneColumns[intJ].B532;
					arrGeneTableCopy[intI].arrGeneColumns[intJ].B635 = arrGeneTable[intI].arrGeneColumns[intJ].B635;
					arrGeneTableCopy[intI].arrGeneColumns[intJ].F532 = arrGeneTable[intI].arrGeneColumns[intJ].F532;
					arrGeneTableCopy[intI].arrGeneColumns[intJ].F635 = arrGeneTable[intI].arrGeneColumns[intJ].F635;
					arrGeneTableCopy[intI].arrGeneColumns[intJ].R = arrGeneTable[intI].arrGeneColumns[intJ].R;
					arrGeneTableCopy[intI].arrGeneColumns[intJ].G = arrGeneTable[intI].arrGeneColumns[intJ].G;
					arrGeneTableCopy[intI].arrGeneColumns[intJ].Flags = arrGeneTable[intI].arrGeneColumns[intJ].Flags;
					arrGeneTableCopy[intI].arrGeneColumns[intJ].Ratio = arrGeneTable[intI].arrGeneColumns[intJ].Ratio;
					arrGeneTableCopy[intI].arrGeneColumns[intJ].intIndex = arrGeneTable[intI].arrGeneColumns[intJ].intIndex;
					arrGeneTableCopy[intI].arrGeneColumns[intJ].blnSaveThis = arrGeneTable[intI].arrGeneColumns[intJ].blnSaveThis;
					arrGeneTableCopyBig[intI].arrGeneColumns[intJ] = new GeneColumns();
					arrGeneTableCopyBig[intI].arrGeneColumns[intJ].ID = arrGeneTable[intI].arrGeneColumns[intJ].ID;
					arrGeneTableCopyBig[intI].arrGeneColumns[intJ].Block = arrGeneTable[intI].arrGeneColumns[intJ].Block;
					arrGeneTableCopyBig[intI].arrGeneColumns[intJ].Column = arrGeneTable[intI].arrGeneColumns[intJ].Column;
					arrGeneTableCopyBig[intI].arrGeneColumns[intJ].Row = arrGeneTable[intI].arrGeneColumns[intJ].Row;
					arrGeneTableCopyBig[intI].arrGeneColumns[intJ].B532 = arrGeneTable[intI].arrGeneColumns[intJ].B532;
					arrGeneTableCopyBig[intI].arrGeneColumns[intJ].B635 = arrGeneTable[intI].arrGeneColumns[intJ].B635;
					arrGeneTableCopyBig[intI].arrGeneColumns[intJ].F532 = arrGeneTable[intI].arrGeneColumns[intJ].F532;
					arrGeneTableCopyBig[intI].arrGeneColumns[intJ].F635 = arrGeneTable[intI].arrGeneColumns[intJ].F635;
					arrGeneTableCopyBig[intI].arrGeneColumns[intJ].R = arrGeneTable[intI].arrGeneColumns[intJ].R;
					arrGeneTableCopyBig[intI].arrGeneColumns[intJ].G = arrGeneTable[intI].arrGeneColumns[intJ].G;
					arrGeneTableCopyBig[intI].arrGeneColumns[intJ].Flags = arrGeneTable[intI].arrGeneColumns[intJ].Flags;
					arrGeneTableCopyBig[intI].arrGeneColumns[intJ].Ratio = arrGeneTable[intI].arrGeneColumns[intJ].Ratio;
					arrGeneTableCopyBig[intI].arrGeneColumns[intJ].intIndex = arrGeneTable[intI].arrGeneColumns[intJ].intIndex;
					arrGeneTableCopyBig[intI].arrGeneColumns[intJ].blnSaveThis = arrGeneTable[intI].arrGeneColumns[intJ].blnSaveThis;
				}
				arrGeneTableCopy[intI].intNumRows = arrGeneTable[intI].intNumRows;
				arrGeneTableCopy[intI].intNumTrueRows = arrGeneTable[intI].intNumTrueRows;
				arrGeneTableCopy[intI].strGeneType = arrGeneTable[intI].strGeneType;
				// Only the regular copy receives intGroupNumber, and that copy is the one whose
				// group decides the treated folder when writing.
				arrGeneTableCopy[intI].intGroupNumber = arrGeneTable[intI].intGroupNumber;

				arrGeneTableCopyBig[intI].intNumRows = arrGeneTable[intI].intNumRows;
				arrGeneTableCopyBig[intI].intNumTrueRows = arrGeneTable[intI].intNumTrueRows;
				arrGeneTableCopyBig[intI].strGeneType = arrGeneTable[intI].strGeneType;
				arrGeneTableCopyBig[intI].strGeneType = arrGeneTable[intI].strGeneType;
			}
		}

		/// <summary>
		/// Parses the table number after the last '-': for "treated-3", the '-' is at index 7, so
		/// the slice starts at 8 with length 1 and yields 3. Each of the five current-run images is
		/// loaded separately; a missing file is logged and leaves that box as it was.
		/// </summary>
		private void ICComboxBox_SelectedIndexChanged(object sender, System.EventArgs e) {
			String s1 = ICComboxBox.Text;
			int intI = s1.LastIndexOf('-') + 1;
			int intJ = s1.Length - intI;
			int intK = Convert.ToInt32(s1.Substring(intI, intJ));
			try {
				Bitmap bmp2 = new Bitmap(objMainForm.getDataDirectory() + "/tmp/" + strExperimentName + "-DataTreatBefore" + intK + "-" + intReRunCount + ".gif");
				ICPictureboxTreatBefore.Image = bmp2;
				ICPictureboxTreatBefore.Refresh();
			} catch(Exception e1) {
				Console.WriteLine(e1);
			}
			try {
				Bitmap bmp3 = new Bitmap(objMainForm.getDataDirectory() + "/tmp/" + strExperimentName + "-DataTreatAfter" + intK + "-" + intReRunCount + ".gif");
				ICPictureboxTreatAfter.Image = bmp3;
				ICPictureboxTreatAfter.Refresh();
			}
			catch(Exception e1) {
				Console.WriteLine(e1);
			}
			try {
				Bitmap bmp4 = new Bitmap(objMainForm.getDataDirectory() + "/tmp/" + strExperimentName + "-BGTreatBefore" + intK + "-" + intReRunCount + ".gif");
				ICPictureBGBefore.Image = bmp4;
				ICPictureBGBefore.Refresh();
			}
			catch(Exception e1) {
				Console.WriteLine(e1);
			}
			try {
				Bitmap bmp5 = new Bitmap(objMainForm.getDataDirectory() + "/tmp/" + strExperimentName + "-BGTreatAfter" + intK + "-" + intReRunCount + ".gif");
				ICPictureBGAfter.Image = bmp5;
				ICPictureBGAfter.Refresh();
			}
			catch(Exception e1) {
				Console.WriteLine(e1);
			}
			try {
				Bitmap bmp = new Bitmap(objMainForm.getDataDirectory() + "/tmp/" + strExperimentName + "-Normalization" + intK + "-" + intReRunCount + ".gif");
				ICPictureNorm.Image = bmp;
				ICPictureNorm.Refresh();
			}
			catch(Exception e1) {
				Console.WriteLine(e1);
			}
		}

		/// <summary>
		/// Empty combo text means no run has completed since the form opened or was cleared, so the
		/// click does nothing. Otherwise the enlarged background "before" image for the selected
		/// table and current run opens in a popup, which is moved to (10, 10) after being shown.
		/// </summary>
		private void ICPictureboxBGBefore_Click(object sender, System.EventArgs e) {
			String s1 = ICComboxBox.Text;
			if (s1.ToLower().Equals(""))
				return;
			int intI = s1.LastIndexOf('-') + 1;
			int intJ = s1.Length - intI;
			intI = Convert.ToInt32(s1.Substring(intI, intJ));
			
			Bitmap bmp7 = new Bitmap(objMainForm.getDataDirectory() + "/tmp/" + strExperimentName + "-BGTreatBeforeBig" + intI + "-" + intReRunCount + ".gif");
			PicturePopupForm objPictureDialog = new PicturePopupForm(bmp7);
			objPictureDialog.Show();
			objPictureDialog.Left = 10;
			objPictureDialog.Top = 10;
		}


		/// <summary>
		/// Same as the before handler, but opens the enlarged background "after" image.
		/// </summary>
		private void ICPictureboxBGAfter_Click(object sender, System.EventArgs e) {
			String s1 = ICComboxBox.Text;
			if (s1.ToLower().Equals(""))
				return;
			int intI = s1.LastIndexOf('-') + 1;
			int intJ = s1.Length - intI;
			intI = Convert.ToInt32(s1.Substring(intI, intJ));
			
			Bitmap bmp7 = new Bitmap(objMainForm.getDataDirectory() + "/tmp/" + strExperimentName + "-BGTreatAfterBig" + intI + "-" + intReRunCount + ".gif");
			PicturePopupForm objPictureDialog = new PicturePopupForm(bmp7);
			objPictureDialog.Show();
			objPictureDialog.Left = 10;
			objPictureDialog.Top = 10;
		}

		/// <summary>
		/// Opens the enlarged R vs G "before" image written by plotRvsGBig for the selected table
		/// and current run.
		/// </summary>
		private void ICPictureboxTreatBefore_Click(object sender, System.EventArgs e) {
			String s1 = ICComboxBox.Text;
			if (s1.ToLower().Equals(""))
				return;
			int intI = s1.LastIndexOf('-') + 1;
			int intJ = s1.Length - intI;
			intI = Convert.ToInt32(s1.Substring(intI, intJ));

			Bitmap bmp7 = new Bitmap(objMainForm.getDataDirectory() + "/tmp/" + strExperimentName + "-DataTreatBeforeBig" + intI + "-" + intReRunCount + ".gif");
			PicturePopupForm objPictureDialog = new PicturePopupForm(bmp7);
			objPictureDialog.Show();
			objPictureDialog.Left = 10;
			objPictureDialog.Top = 10;
		}

		/// <summary>
		/// Opens the enlarged R vs G "after" image; this is also the image the finishing click
		/// copies into the plots folder.
		/// </summary>
		private void ICPictureboxTreatAfter_Click(object sender, System.EventArgs e) {
			String s1 = ICComboxBox.Text;
			if (s1.ToLower().Equals(""))
				return;
			int intI = s1.LastIndexOf('-') + 1;
			int intJ = s1.Length - intI;
			intI = Convert.ToInt32(s1.Substring(intI, intJ));

			Bitmap bmp7 = new Bitmap(objMainForm.getDataDirectory() + "/tmp/" + strExperimentName + "-DataTreatAfterBig" + intI + "-" + intReRunCount + ".gif");
			PicturePopupForm objPictureDialog = new PicturePopupForm(bmp7);
			objPictureDialog.Show();
			objPictureDialog.Left = 10;
			objPictureDialog.Top = 10;
		}

		/// <summary>
		/// Opens the enlarged normalization image, which exists only if intensity based
		/// normalization ran for that table.
		/// </summary>
		private void ICPictureNorm_Click(object sender, System.EventArgs e) {
			String s1 = ICComboxBox.Text;
			if (s1.ToLower().Equals(""))
				return;
			int intI = s1.LastIndexOf('-') + 1;
			int intJ = s1.Length - intI;
			intI = Convert.ToInt32(s1.Substring(intI, intJ));

			Bitmap bmp7 = new Bitmap(objMainForm.getDataDirectory() + "/tmp/" + strExperimentName + "-NormalizationBig" + intI + "-" + intReRunCount + ".gif");
			PicturePopupForm objPictureDialog = new PicturePopupForm(bmp7);
			objPictureDialog.Show();
			objPictureDialog.Left = 10;
			objPictureDialog.Top = 10;
		}

		/// <summary>
		/// Choosing an option while its box is unticked ticks the box, whose handler checks the
		/// global option, and then re-checks the chosen option. For example, clicking NoBg with the
		/// box off ticks the box, Global is checked, and NoBg is checked again.
		/// </summary>
		private void ICRadioNoiseGlobal_CheckedChanged(object sender, System.EventArgs e) {
			if (ICRadioNoiseGlobal.Checked == true && ICCheckNoiseTreat.Checked == false) {
				ICCheckNoiseTreat.Checked = true;
				ICRadioNoiseGlobal.Checked = true;
			}
		}

		/// <summary>
		/// Same pattern as the global option: ticks the box, then restores this option over the
		/// global default.
		/// </summary>
		private void ICRadioNoiseNoBg_CheckedChanged(object sender, System.EventArgs e) {
			if (ICRadioNoiseNoBg.Checked == true && ICCheckNoiseTreat.Checked == false) {
				ICCheckNoiseTreat.Checked = true;
				ICRadioNoiseNoBg.Checked = true;
			}
		}

		/// <summary>
		/// Same pattern: ticks the box, then restores this option over the global default.
		/// </summary>
		private void ICRadioNoiseMinimum_CheckedChanged(object sender, System.EventArgs e) {
			if (ICRadioNoiseMinimum.Checked == true && ICCheckNoiseTreat.Checked == false) {
				ICCheckNoiseTreat.Checked = true;
				ICRadioNoiseMinimum.Checked = true;
			}
		}

		/// <summary>
		/// Choosing "No subtraction" while background correction is unticked ticks the box, whose
		/// handler checks refined subtraction, so this radio is checked again afterwards.
		/// </summary>
		private void ICRadioNoSub_CheckedChanged(object sender, System.EventArgs e) {
			if (ICRadioNoSub.Checked == true && ICCheckBGCorrect.Checked == false) {
				ICCheckBGCorrect.Checked = true;
				ICRadioNoSub.Checked = true;
			}
		}

		/// <summary>
		/// Ticks the box when needed; the box handler also defaults to this option, so the re-check
		/// keeps it selected.
		/// </summary>
		private void ICRadioTreatment_CheckedChanged(object sender, System.EventArgs e) {
			if (ICRadioTreatment.Checked == true && ICCheckBGCorrect.Checked == false) {
				ICCheckBGCorrect.Checked = true;
				ICRadioTreatment.Checked = true;
			}
		}

		/// <summary>
		/// A drop-down list stops typed text, so the combo text is always empty or one of the
		/// "treated-N" entries the parsing handlers expect.
		/// </summary>
		private void AlgorithmForm_Load(object sender, System.EventArgs e) {
			ICComboxBox.DropDownStyle = ComboBoxStyle.DropDownList;
		}

		/// <summary>
		/// Shared by all five picture boxes; the hand cursor only appears once there is a run whose
		/// enlarged images can be opened.
		/// </summary>
		private void ICPictureNorm_MouseEnter(object sender, System.EventArgs e) {
			String s1 = ICComboxBox.Text;
			if (s1.ToLower().Equals(""))
				return;
			this.Cursor = System.Windows.Forms.Cursors.Hand;		
		}

		private void ICPictureNorm_MouseLeave(object sender, System.EventArgs e) {
			this.Cursor = System.Windows.Forms.Cursors.Default;
		}

		/// <summary>
		/// Shows the previous input form again and removes the experiment before closing this form.
		/// </summary>
		private void btnBack_Click(object sender, System.EventArgs e) {
			objMultiInputForm.Visible = true;
			objMainForm.RemoveExperiment(strExperimentName);
			Close();		
		}
	}
}
