using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Collections.Generic;
using System.Windows.Forms;

namespace microArray
{
// -------------------------------------------------------------------------------------------------------------------------
	public partial class MainForm : System.Windows.Forms.Form, IMessageFilter
	{
// ----------+ InitializeComponent Method--------------------------------------------------------------------------

		private void InitializeComponentPart6()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(MainForm));
			this.ICButtonGeneSetClear.ForeColor = System.Drawing.Color.Navy;
			this.ICButtonGeneSetClear.Location = new System.Drawing.Point(434, 6);
			this.ICButtonGeneSetClear.Name = "ICButtonGeneSetClear";
			this.ICButtonGeneSetClear.Size = new System.Drawing.Size(70, 20);
			this.ICButtonGeneSetClear.TabIndex = 902;
			this.ICButtonGeneSetClear.Text = "Clear";
			this.ICButtonGeneSetClear.Click += new System.EventHandler(this.ICButtonGeneSetClear_Click);
			this.ICPanelGeneSet.Controls.Add(this.ICGroupBoxGeneSet2);
			this.ICPanelGeneSet.Controls.Add(this.ICGroupBoxGeneSet1);
			this.ICPanelGeneSet.Controls.Add(this.ICPanelGeneSetLeft);
			this.ICPanelGeneSet.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ICPanelGeneSet.Location = new System.Drawing.Point(0, 32);
			this.ICPanelGeneSet.Name = "ICPanelGeneSet";
			this.ICPanelGeneSet.Size = new System.Drawing.Size(730, 478);
			this.ICPanelGeneSet.TabIndex = 7;
			// 
			// ICGroupBoxGeneSet2
			// 
			this.ICGroupBoxGeneSet2.Controls.Add(this.ICComboBoxGeneSetSearch);
			this.ICGroupBoxGeneSet2.Controls.Add(this.ICTextBoxGeneSetSearch);
			this.ICGroupBoxGeneSet2.Controls.Add(this.ICButtonGeneSetSearch);
			this.ICGroupBoxGeneSet2.Controls.Add(this.ICLabelGeneSetSearch);
			this.ICGroupBoxGeneSet2.Controls.Add(this.ICDataGridGeneSet);
			this.ICGroupBoxGeneSet2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ICGroupBoxGeneSet2.Location = new System.Drawing.Point(200, 116);
			this.ICGroupBoxGeneSet2.Name = "ICGroupBoxGeneSet2";
			this.ICGroupBoxGeneSet2.Size = new System.Drawing.Size(530, 362);
			this.ICGroupBoxGeneSet2.TabIndex = 518;
			this.ICGroupBoxGeneSet2.TabStop = false;
			this.ICGroupBoxGeneSet2.Text = "GeneSet Result";
			// 
			// ICComboBoxGeneSetSearch
			// 
			this.ICComboBoxGeneSetSearch.BackColor = System.Drawing.Color.White;
			this.ICComboBoxGeneSetSearch.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.ICComboBoxGeneSetSearch.Location = new System.Drawing.Point(196, 12);
			this.ICComboBoxGeneSetSearch.Name = "ICComboBoxGeneSetSearch";
			this.ICComboBoxGeneSetSearch.Size = new System.Drawing.Size(152, 21);
			this.ICComboBoxGeneSetSearch.TabIndex = 522;
			this.ICComboBoxGeneSetSearch.Visible = false;
			// 
			// ICTextBoxGeneSetSearch
			// 
			this.ICTextBoxGeneSetSearch.BackColor = System.Drawing.Color.White;
			this.ICTextBoxGeneSetSearch.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.ICTextBoxGeneSetSearch.ForeColor = System.Drawing.Color.Navy;
			this.ICTextBoxGeneSetSearch.Location = new System.Drawing.Point(104, 12);
			this.ICTextBoxGeneSetSearch.Name = "ICTextBoxGeneSetSearch";
			this.ICTextBoxGeneSetSearch.Size = new System.Drawing.Size(88, 21);
			this.ICTextBoxGeneSetSearch.TabIndex = 521;
			this.ICTextBoxGeneSetSearch.Text = "";
			this.ICTextBoxGeneSetSearch.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.ICTextBoxGeneSetSearch.Visible = false;
			// 
			// ICButtonGeneSetSearch
			// 
			this.ICButtonGeneSetSearch.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.ICButtonGeneSetSearch.ForeColor = System.Drawing.Color.Navy;
			this.ICButtonGeneSetSearch.Location = new System.Drawing.Point(356, 12);
			this.ICButtonGeneSetSearch.Name = "ICButtonGeneSetSearch";
			this.ICButtonGeneSetSearch.Size = new System.Drawing.Size(40, 20);
			this.ICButtonGeneSetSearch.TabIndex = 523;
			this.ICButtonGeneSetSearch.Text = "Go";
			this.ICButtonGeneSetSearch.Visible = false;
			this.ICButtonGeneSetSearch.Click += new System.EventHandler(this.ICButtonGeneSetSearch_Click);
			// 
			// ICLabelGeneSetSearch
			// 
			this.ICLabelGeneSetSearch.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.ICLabelGeneSetSearch.Location = new System.Drawing.Point(12, 12);
			this.ICLabelGeneSetSearch.Name = "ICLabelGeneSetSearch";
			this.ICLabelGeneSetSearch.Size = new System.Drawing.Size(92, 23);
			this.ICLabelGeneSetSearch.TabIndex = 520;
			this.ICLabelGeneSetSearch.Text = "Search Result:";
			this.ICLabelGeneSetSearch.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.ICLabelGeneSetSearch.Visible = false;
			// 
			// ICDataGridGeneSet
			// 
			this.ICDataGridGeneSet.AlternatingBackColor = System.Drawing.Color.Lavender;
			this.ICDataGridGeneSet.BackColor = System.Drawing.Color.WhiteSmoke;
			this.ICDataGridGeneSet.BackgroundColor = System.Drawing.Color.LightGray;
			this.ICDataGridGeneSet.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.ICDataGridGeneSet.CaptionBackColor = System.Drawing.Color.LightSteelBlue;
			this.ICDataGridGeneSet.CaptionForeColor = System.Drawing.Color.MidnightBlue;
			this.ICDataGridGeneSet.DataMember = "";
			this.ICDataGridGeneSet.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ICDataGridGeneSet.FlatMode = true;
			this.ICDataGridGeneSet.Font = new System.Drawing.Font("Tahoma", 8F);
			this.ICDataGridGeneSet.ForeColor = System.Drawing.Color.MidnightBlue;
			this.ICDataGridGeneSet.GridLineColor = System.Drawing.Color.Gainsboro;
			this.ICDataGridGeneSet.GridLineStyle = System.Windows.Forms.DataGridLineStyle.None;
			this.ICDataGridGeneSet.HeaderBackColor = System.Drawing.Color.MidnightBlue;
			this.ICDataGridGeneSet.HeaderFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.ICDataGridGeneSet.HeaderForeColor = System.Drawing.Color.WhiteSmoke;
			this.ICDataGridGeneSet.LinkColor = System.Drawing.Color.Teal;
			this.ICDataGridGeneSet.Location = new System.Drawing.Point(3, 17);
			this.ICDataGridGeneSet.Name = "ICDataGridGeneSet";
			this.ICDataGridGeneSet.ParentRowsBackColor = System.Drawing.Color.Gainsboro;
			this.ICDataGridGeneSet.ParentRowsForeColor = System.Drawing.Color.MidnightBlue;
			this.ICDataGridGeneSet.ReadOnly = true;
			this.ICDataGridGeneSet.SelectionBackColor = System.Drawing.Color.CadetBlue;
			this.ICDataGridGeneSet.SelectionForeColor = System.Drawing.Color.WhiteSmoke;
			this.ICDataGridGeneSet.Size = new System.Drawing.Size(524, 342);
			this.ICDataGridGeneSet.TabIndex = 0;
			this.ICDataGridGeneSet.TabStop = false;
			this.ICDataGridGeneSet.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ICMainForm_KeyDown);
			// 
			// ICGroupBoxGeneSet1
			// 
			this.ICGroupBoxGeneSet1.Controls.Add(this.ICListboxFileListGeneSet);
			this.ICGroupBoxGeneSet1.Dock = System.Windows.Forms.DockStyle.Top;
			this.ICGroupBoxGeneSet1.Location = new System.Drawing.Point(200, 0);
			this.ICGroupBoxGeneSet1.Name = "ICGroupBoxGeneSet1";
			this.ICGroupBoxGeneSet1.Size = new System.Drawing.Size(530, 116);
			this.ICGroupBoxGeneSet1.TabIndex = 517;
			this.ICGroupBoxGeneSet1.TabStop = false;
			this.ICGroupBoxGeneSet1.Text = "GeneSet File list";
			this.ICGroupBoxGeneSet1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ICGroupBoxGeneSet1_MouseDown);
			// 
			// ICListboxFileListGeneSet
			// 
			this.ICListboxFileListGeneSet.AllowDrop = true;
			this.ICListboxFileListGeneSet.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.ICListboxFileListGeneSet.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ICListboxFileListGeneSet.ForeColor = System.Drawing.Color.Navy;
			this.ICListboxFileListGeneSet.Location = new System.Drawing.Point(3, 17);
			this.ICListboxFileListGeneSet.Name = "ICListboxFileListGeneSet";
			this.ICListboxFileListGeneSet.ScrollAlwaysVisible = true;
			this.ICListboxFileListGeneSet.SelectionMode = System.Windows.Forms.SelectionMode.None;
			this.ICListboxFileListGeneSet.Size = new System.Drawing.Size(524, 96);
			this.ICListboxFileListGeneSet.TabIndex = 0;
			this.ICListboxFileListGeneSet.TabStop = false;
			// 
			// ICPanelGeneSetLeft
			// 
			this.ICPanelGeneSetLeft.Controls.Add(this.ICPictureBoxGeneSet2);
			this.ICPanelGeneSetLeft.Controls.Add(this.ICPictureBoxGeneSet);
			this.ICPanelGeneSetLeft.Dock = System.Windows.Forms.DockStyle.Left;
			this.ICPanelGeneSetLeft.Location = new System.Drawing.Point(0, 0);
			this.ICPanelGeneSetLeft.Name = "ICPanelGeneSetLeft";
			this.ICPanelGeneSetLeft.Size = new System.Drawing.Size(200, 478);
			this.ICPanelGeneSetLeft.TabIndex = 6;
			// 
			// ICPictureBoxGeneSet2
			// 
			this.ICPictureBoxGeneSet2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ICPictureBoxGeneSet2.Image = ((System.Drawing.Image)(resources.GetObject("ICPictureBoxGeneSet2.Image")));
			this.ICPictureBoxGeneSet2.Location = new System.Drawing.Point(0, 104);
			this.ICPictureBoxGeneSet2.Name = "ICPictureBoxGeneSet2";
			this.ICPictureBoxGeneSet2.Size = new System.Drawing.Size(200, 374);
			this.ICPictureBoxGeneSet2.TabIndex = 1;
			this.ICPictureBoxGeneSet2.TabStop = false;
			// 
			// ICPictureBoxGeneSet
			// 
			this.ICPictureBoxGeneSet.Dock = System.Windows.Forms.DockStyle.Top;
			this.ICPictureBoxGeneSet.Image = ((System.Drawing.Image)(resources.GetObject("ICPictureBoxGeneSet.Image")));
			this.ICPictureBoxGeneSet.Location = new System.Drawing.Point(0, 0);
			this.ICPictureBoxGeneSet.Name = "ICPictureBoxGeneSet";
			this.ICPictureBoxGeneSet.Size = new System.Drawing.Size(200, 104);
			this.ICPictureBoxGeneSet.TabIndex = 0;
			this.ICPictureBoxGeneSet.TabStop = false;
			// 
			// ICLabelHeaderGeneSet
			// 
			this.ICLabelHeaderGeneSet.BackColor = System.Drawing.Color.SteelBlue;
			this.ICLabelHeaderGeneSet.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.ICLabelHeaderGeneSet.Dock = System.Windows.Forms.DockStyle.Top;
			this.ICLabelHeaderGeneSet.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.ICLabelHeaderGeneSet.ForeColor = System.Drawing.Color.White;
			this.ICLabelHeaderGeneSet.Location = new System.Drawing.Point(0, 0);
			this.ICLabelHeaderGeneSet.Name = "ICLabelHeaderGeneSet";
			this.ICLabelHeaderGeneSet.Size = new System.Drawing.Size(730, 32);
			this.ICLabelHeaderGeneSet.TabIndex = 0;
			this.ICLabelHeaderGeneSet.Text = "No files loaded";
			this.ICLabelHeaderGeneSet.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// ICTabANOVA
			// 
			this.ICTabANOVA.BackColor = System.Drawing.Color.LightSteelBlue;
			this.ICTabANOVA.Controls.Add(this.ICButtonAnovaClipboard);
			this.ICTabANOVA.Controls.Add(this.ICButtonANOVAViewDetail);
			this.ICTabANOVA.Controls.Add(this.ICButtonAnovaSave);
			this.ICTabANOVA.Controls.Add(this.ICPanelAnova);
			this.ICTabANOVA.Controls.Add(this.ICButtonANOVAGo);
			this.ICTabANOVA.Controls.Add(this.ICButtonANOVAClear);
			this.ICTabANOVA.Controls.Add(this.ICLabelHeaderANOVA);
			this.ICTabANOVA.Location = new System.Drawing.Point(4, 25);
			this.ICTabANOVA.Name = "ICTabANOVA";
			this.ICTabANOVA.Size = new System.Drawing.Size(730, 510);
			this.ICTabANOVA.TabIndex = 7;
			this.ICTabANOVA.Text = "ANOVA";
			this.ICTabANOVA.Visible = false;
			// 
			// ICButtonAnovaClipboard
			// 
			this.ICButtonAnovaClipboard.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
			this.ICButtonAnovaClipboard.BackColor = System.Drawing.Color.LightSteelBlue;
			this.ICButtonAnovaClipboard.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.ICButtonAnovaClipboard.ForeColor = System.Drawing.Color.Navy;
			this.ICButtonAnovaClipboard.Location = new System.Drawing.Point(328, 6);
			this.ICButtonAnovaClipboard.Name = "ICButtonAnovaClipboard";
			this.ICButtonAnovaClipboard.Size = new System.Drawing.Size(104, 20);
			this.ICButtonAnovaClipboard.TabIndex = 515;
			this.ICButtonAnovaClipboard.Text = "Copy DataGrid";
			this.ICButtonAnovaClipboard.Visible = false;
			this.ICButtonAnovaClipboard.Click += new System.EventHandler(this.ICButtonAnovaClipboard_Click);
			// 
			// ICButtonANOVAViewDetail
			// 
			this.ICButtonANOVAViewDetail.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
			this.ICButtonANOVAViewDetail.BackColor = System.Drawing.Color.LightSteelBlue;
			this.ICButtonANOVAViewDetail.Enabled = false;
			this.ICButtonANOVAViewDetail.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.ICButtonANOVAViewDetail.ForeColor = System.Drawing.Color.Navy;
			this.ICButtonANOVAViewDetail.Location = new System.Drawing.Point(506, 6);
			this.ICButtonANOVAViewDetail.Name = "ICButtonANOVAViewDetail";
			this.ICButtonANOVAViewDetail.Size = new System.Drawing.Size(70, 20);
			this.ICButtonANOVAViewDetail.TabIndex = 804;
			this.ICButtonANOVAViewDetail.Text = "View Detail";
			this.ICButtonANOVAViewDetail.Click += new System.EventHandler(this.ICButtonANOVAViewDetail_Click);
			// 
			// ICButtonAnovaSave
			// 
			this.ICButtonAnovaSave.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
			this.ICButtonAnovaSave.BackColor = System.Drawing.Color.LightSteelBlue;
			this.ICButtonAnovaSave.Enabled = false;
			this.ICButtonAnovaSave.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.ICButtonAnovaSave.ForeColor = System.Drawing.Color.Navy;
			this.ICButtonAnovaSave.Location = new System.Drawing.Point(650, 6);
			this.ICButtonAnovaSave.Name = "ICButtonAnovaSave";
			this.ICButtonAnovaSave.Size = new System.Drawing.Size(70, 20);
			this.ICButtonAnovaSave.TabIndex = 803;
			this.ICButtonAnovaSave.Text = "Save";
			this.ICButtonAnovaSave.Click += new System.EventHandler(this.ICButtonAnovaSave_Click);
			// 
			// ICPanelAnova
			// 
			this.ICPanelAnova.Controls.Add(this.ICGroupBoxANOVA2);
			this.ICPanelAnova.Controls.Add(this.ICGroupBoxANOVA1);
			this.ICPanelAnova.Controls.Add(this.ICPanelAnovaLeft);
			this.ICPanelAnova.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ICPanelAnova.Location = new System.Drawing.Point(0, 32);
			this.ICPanelAnova.Name = "ICPanelAnova";
			this.ICPanelAnova.Size = new System.Drawing.Size(730, 478);
			this.ICPanelAnova.TabIndex = 7;
			// 
			// ICGroupBoxANOVA2
			// 
			this.ICGroupBoxANOVA2.Controls.Add(this.ICComboBoxANOVASearch);
			this.ICGroupBoxANOVA2.Controls.Add(this.ICTextBoxANOVASearch);
			this.ICGroupBoxANOVA2.Controls.Add(this.ICButtonANOVASearchGo);
			this.ICGroupBoxANOVA2.Controls.Add(this.ICLabelANOVASearch);
			this.ICGroupBoxANOVA2.Controls.Add(this.ICDataGridANOVA);
			this.ICGroupBoxANOVA2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ICGroupBoxANOVA2.Location = new System.Drawing.Point(200, 116);
			this.ICGroupBoxANOVA2.Name = "ICGroupBoxANOVA2";
			this.ICGroupBoxANOVA2.Size = new System.Drawing.Size(530, 362);
			this.ICGroupBoxANOVA2.TabIndex = 521;
			this.ICGroupBoxANOVA2.TabStop = false;
			// 
			// ICComboBoxANOVASearch
			// 
			this.ICComboBoxANOVASearch.BackColor = System.Drawing.Color.White;
			this.ICComboBoxANOVASearch.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.ICComboBoxANOVASearch.Location = new System.Drawing.Point(188, 12);
			this.ICComboBoxANOVASearch.Name = "ICComboBoxANOVASearch";
			this.ICComboBoxANOVASearch.Size = new System.Drawing.Size(152, 21);
			this.ICComboBoxANOVASearch.TabIndex = 518;
			this.ICComboBoxANOVASearch.Visible = false;
			// 
			// ICTextBoxANOVASearch
			// 
			this.ICTextBoxANOVASearch.BackColor = System.Drawing.Color.White;
			this.ICTextBoxANOVASearch.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.ICTextBoxANOVASearch.ForeColor = System.Drawing.Color.Navy;
			this.ICTextBoxANOVASearch.Location = new System.Drawing.Point(100, 12);
			this.ICTextBoxANOVASearch.Name = "ICTextBoxANOVASearch";
			this.ICTextBoxANOVASearch.Size = new System.Drawing.Size(84, 21);
			this.ICTextBoxANOVASearch.TabIndex = 517;
			this.ICTextBoxANOVASearch.Text = "";
			this.ICTextBoxANOVASearch.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.ICTextBoxANOVASearch.Visible = false;
			// 
			// ICButtonANOVASearchGo
			// 
			this.ICButtonANOVASearchGo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.ICButtonANOVASearchGo.ForeColor = System.Drawing.Color.Navy;
			this.ICButtonANOVASearchGo.Location = new System.Drawing.Point(344, 12);
			this.ICButtonANOVASearchGo.Name = "ICButtonANOVASearchGo";
			this.ICButtonANOVASearchGo.Size = new System.Drawing.Size(40, 20);
			this.ICButtonANOVASearchGo.TabIndex = 519;
			this.ICButtonANOVASearchGo.Text = "Go";
			this.ICButtonANOVASearchGo.Visible = false;
			this.ICButtonANOVASearchGo.Click += new System.EventHandler(this.ICButtonANOVASearchGo_Click);
			// 
			// ICLabelANOVASearch
			// 
			this.ICLabelANOVASearch.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.ICLabelANOVASearch.Location = new System.Drawing.Point(8, 12);
			this.ICLabelANOVASearch.Name = "ICLabelANOVASearch";
			this.ICLabelANOVASearch.Size = new System.Drawing.Size(92, 23);
			this.ICLabelANOVASearch.TabIndex = 516;
			this.ICLabelANOVASearch.Text = "Search Result:";
			this.ICLabelANOVASearch.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.ICLabelANOVASearch.Visible = false;
			// 
			// ICDataGridANOVA
			// 
			this.ICDataGridANOVA.AlternatingBackColor = System.Drawing.Color.Lavender;
			this.ICDataGridANOVA.BackColor = System.Drawing.Color.WhiteSmoke;
			this.ICDataGridANOVA.BackgroundColor = System.Drawing.Color.LightGray;
			this.ICDataGridANOVA.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.ICDataGridANOVA.CaptionBackColor = System.Drawing.Color.LightSteelBlue;
			this.ICDataGridANOVA.CaptionForeColor = System.Drawing.Color.MidnightBlue;
			this.ICDataGridANOVA.DataMember = "";
			this.ICDataGridANOVA.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ICDataGridANOVA.FlatMode = true;
			this.ICDataGridANOVA.Font = new System.Drawing.Font("Tahoma", 8F);
			this.ICDataGridANOVA.ForeColor = System.Drawing.Color.MidnightBlue;
			this.ICDataGridANOVA.GridLineColor = System.Drawing.Color.Gainsboro;
			this.ICDataGridANOVA.GridLineStyle = System.Windows.Forms.DataGridLineStyle.None;
			this.ICDataGridANOVA.HeaderBackColor = System.Drawing.Color.MidnightBlue;
			this.ICDataGridANOVA.HeaderFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.ICDataGridANOVA.HeaderForeColor = System.Drawing.Color.WhiteSmoke;
			this.ICDataGridANOVA.LinkColor = System.Drawing.Color.Teal;
			this.ICDataGridANOVA.Location = new System.Drawing.Point(3, 17);
			this.ICDataGridANOVA.Name = "ICDataGridANOVA";
			this.ICDataGridANOVA.ParentRowsBackColor = System.Drawing.Color.Gainsboro;
			this.ICDataGridANOVA.ParentRowsForeColor = System.Drawing.Color.MidnightBlue;
			this.ICDataGridANOVA.ReadOnly = true;
			this.ICDataGridANOVA.SelectionBackColor = System.Drawing.Color.CadetBlue;
			this.ICDataGridANOVA.SelectionForeColor = System.Drawing.Color.WhiteSmoke;
			this.ICDataGridANOVA.Size = new System.Drawing.Size(524, 342);
			this.ICDataGridANOVA.TabIndex = 0;
			this.ICDataGridANOVA.TabStop = false;
			this.ICDataGridANOVA.Visible = false;
			this.ICDataGridANOVA.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ICMainForm_KeyDown);
			// 
			// ICGroupBoxANOVA1
			// 
			this.ICGroupBoxANOVA1.Controls.Add(this.ICListboxFileListANOVA);
			this.ICGroupBoxANOVA1.Dock = System.Windows.Forms.DockStyle.Top;
			this.ICGroupBoxANOVA1.Location = new System.Drawing.Point(200, 0);
			this.ICGroupBoxANOVA1.Name = "ICGroupBoxANOVA1";
			this.ICGroupBoxANOVA1.Size = new System.Drawing.Size(530, 116);
			this.ICGroupBoxANOVA1.TabIndex = 520;
			this.ICGroupBoxANOVA1.TabStop = false;
			this.ICGroupBoxANOVA1.Text = "ANOVA File list";
			this.ICGroupBoxANOVA1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ICGroupBoxANOVA1_MouseDown);
			// 
			// ICListboxFileListANOVA
			// 
			this.ICListboxFileListANOVA.AllowDrop = true;
			this.ICListboxFileListANOVA.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.ICListboxFileListANOVA.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ICListboxFileListANOVA.ForeColor = System.Drawing.Color.Navy;
			this.ICListboxFileListANOVA.Location = new System.Drawing.Point(3, 17);
			this.ICListboxFileListANOVA.Name = "ICListboxFileListANOVA";
			this.ICListboxFileListANOVA.ScrollAlwaysVisible = true;
			this.ICListboxFileListANOVA.SelectionMode = System.Windows.Forms.SelectionMode.None;
			this.ICListboxFileListANOVA.Size = new System.Drawing.Size(524, 96);
			this.ICListboxFileListANOVA.TabIndex = 0;
			this.ICListboxFileListANOVA.TabStop = false;
			// 
			// ICPanelAnovaLeft
			// 
			this.ICPanelAnovaLeft.Controls.Add(this.ICPictureBoxANOVA2);
			this.ICPanelAnovaLeft.Controls.Add(this.ICPictureBoxAnova);
			this.ICPanelAnovaLeft.Dock = System.Windows.Forms.DockStyle.Left;
			this.ICPanelAnovaLeft.Location = new System.Drawing.Point(0, 0);
			this.ICPanelAnovaLeft.Name = "ICPanelAnovaLeft";
			this.ICPanelAnovaLeft.Size = new System.Drawing.Size(200, 478);
			this.ICPanelAnovaLeft.TabIndex = 6;
			// 
			// ICPictureBoxANOVA2
			// 
			this.ICPictureBoxANOVA2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ICPictureBoxANOVA2.Image = ((System.Drawing.Image)(resources.GetObject("ICPictureBoxANOVA2.Image")));
			this.ICPictureBoxANOVA2.Location = new System.Drawing.Point(0, 104);
			this.ICPictureBoxANOVA2.Name = "ICPictureBoxANOVA2";
			this.ICPictureBoxANOVA2.Size = new System.Drawing.Size(200, 374);
			this.ICPictureBoxANOVA2.TabIndex = 1;
			this.ICPictureBoxANOVA2.TabStop = false;
			// 
			// ICPictureBoxAnova
			// 
			this.ICPictureBoxAnova.Dock = System.Windows.Forms.DockStyle.Top;
			this.ICPictureBoxAnova.Image = ((System.Drawing.Image)(resources.GetObject("ICPictureBoxAnova.Image")));
			this.ICPictureBoxAnova.Location = new System.Drawing.Point(0, 0);
			this.ICPictureBoxAnova.Name = "ICPictureBoxAnova";
			this.ICPictureBoxAnova.Size = new System.Drawing.Size(200, 104);
			this.ICPictureBoxAnova.TabIndex = 0;
			this.ICPictureBoxAnova.TabStop = false;
			// 
			// ICButtonANOVAGo
			// 
			this.ICButtonANOVAGo.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
			this.ICButtonANOVAGo.Enabled = false;
			this.ICButtonANOVAGo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.ICButtonANOVAGo.ForeColor = System.Drawing.Color.Navy;
			this.ICButtonANOVAGo.Location = new System.Drawing.Point(578, 6);
			this.ICButtonANOVAGo.Name = "ICButtonANOVAGo";
			this.ICButtonANOVAGo.Size = new System.Drawing.Size(70, 20);
			this.ICButtonANOVAGo.TabIndex = 802;
			this.ICButtonANOVAGo.Text = "Disabled";
			this.ICButtonANOVAGo.Click += new System.EventHandler(this.ICButtonANOVAGo_Click);
			// 
			// ICButtonANOVAClear
			// 
			this.ICButtonANOVAClear.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
			this.ICButtonANOVAClear.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.ICButtonANOVAClear.ForeColor = System.Drawing.Color.Navy;
			this.ICButtonANOVAClear.Location = new System.Drawing.Point(434, 6);
			this.ICButtonANOVAClear.Name = "ICButtonANOVAClear";
			this.ICButtonANOVAClear.Size = new System.Drawing.Size(70, 20);
			this.ICButtonANOVAClear.TabIndex = 801;
			this.ICButtonANOVAClear.Text = "Clear";
			this.ICButtonANOVAClear.Click += new System.EventHandler(this.ICButtonANOVAClear_Click);
			// 
			// ICLabelHeaderANOVA
			// 
			this.ICLabelHeaderANOVA.BackColor = System.Drawing.Color.SteelBlue;
			this.ICLabelHeaderANOVA.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.ICLabelHeaderANOVA.Dock = System.Windows.Forms.DockStyle.Top;
			this.ICLabelHeaderANOVA.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.ICLabelHeaderANOVA.ForeColor = System.Drawing.Color.White;
			this.ICLabelHeaderANOVA.Location = new System.Drawing.Point(0, 0);
			this.ICLabelHeaderANOVA.Name = "ICLabelHeaderANOVA";
			this.ICLabelHeaderANOVA.Size = new System.Drawing.Size(730, 32);
			this.ICLabelHeaderANOVA.TabIndex = 0;
			this.ICLabelHeaderANOVA.Text = "No files loaded";
			this.ICLabelHeaderANOVA.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// ICButtonSave
			// 
			this.ICButtonSave.Location = new System.Drawing.Point(368, 8);
			this.ICButtonSave.Name = "ICButtonSave";
			this.ICButtonSave.Size = new System.Drawing.Size(96, 23);
			this.ICButtonSave.TabIndex = 3;
			this.ICButtonSave.Text = "Save...";
			this.ICButtonSave.Click += new System.EventHandler(this.ICButtonSearchSave_Click);
			// 
			// ICToolBarMain
			// 
			this.ICToolBarMain.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
																							  this.ICToolBarButtonNew,
																							  this.ICToolBarButtonShowTree,
																							  this.ICToolBarButtonHelp,
																							  this.ICToolBarButtonClipboard,
																							  this.ICToolBarButtonRefresh,
																							  this.ICToolBarButtonSave,
																							  this.ICToolBarButtonClear,
																							  this.ICToolBarButtonViewDetail});
			this.ICToolBarMain.ButtonSize = new System.Drawing.Size(22, 22);
			this.ICToolBarMain.DropDownArrows = true;
			this.ICToolBarMain.ImageList = this.ICImageListToolbar;
			this.ICToolBarMain.Location = new System.Drawing.Point(0, 0);
			this.ICToolBarMain.Name = "ICToolBarMain";
			this.ICToolBarMain.ShowToolTips = true;
			this.ICToolBarMain.Size = new System.Drawing.Size(912, 28);
			this.ICToolBarMain.TabIndex = 0;
			this.ICToolBarMain.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.ICToolBarMain_ButtonClick);
			// 
			// ICToolBarButtonNew
			// 
			this.ICToolBarButtonNew.ImageIndex = 0;
			this.ICToolBarButtonNew.ToolTipText = "New Experiment (Ctrl-N)";
			// 
			// ICToolBarButtonShowTree
			// 
			this.ICToolBarButtonShowTree.ImageIndex = 1;
			this.ICToolBarButtonShowTree.Pushed = true;
			this.ICToolBarButtonShowTree.Style = System.Windows.Forms.ToolBarButtonStyle.ToggleButton;
			this.ICToolBarButtonShowTree.ToolTipText = "Show Experiment List";
			// 
			// ICToolBarButtonHelp
			// 
			this.ICToolBarButtonHelp.ImageIndex = 2;
			this.ICToolBarButtonHelp.ToolTipText = "Help (F1)";
			// 
			// ICToolBarButtonClipboard
			// 
			this.ICToolBarButtonClipboard.ImageIndex = 3;
			this.ICToolBarButtonClipboard.ToolTipText = "Copy to Clipboard (Ctrl-C)";
			// 
			// ICToolBarButtonRefresh
			// 
			this.ICToolBarButtonRefresh.ImageIndex = 4;
			this.ICToolBarButtonRefresh.ToolTipText = "Refresh (F5)";
			// 
			// ICToolBarButtonSave
			// 
			this.ICToolBarButtonSave.ImageIndex = 6;
			this.ICToolBarButtonSave.ToolTipText = "Save (Ctrl-S)";
			// 
			// ICToolBarButtonClear
			// 
			this.ICToolBarButtonClear.ImageIndex = 5;
			this.ICToolBarButtonClear.ToolTipText = "Clear (Esc)";
			// 
			// ICToolBarButtonViewDetail
			// 
			this.ICToolBarButtonViewDetail.ImageIndex = 7;
			this.ICToolBarButtonViewDetail.ToolTipText = "View Detail (F3)";
			// 
			// ICImageListToolbar
			// 
			this.ICImageListToolbar.ImageSize = new System.Drawing.Size(16, 16);
			this.ICImageListToolbar.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ICImageListToolbar.ImageStream")));
			this.ICImageListToolbar.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// ICPanelMainBottom
			// 
			this.ICPanelMainBottom.BackColor = System.Drawing.SystemColors.ControlLight;
			this.ICPanelMainBottom.Controls.Add(this.ICGroupBoxResearch);
			this.ICPanelMainBottom.Controls.Add(this.ICGroupBoxExperiments);
			this.ICPanelMainBottom.Controls.Add(this.ICToolBarMain);
			this.ICPanelMainBottom.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ICPanelMainBottom.Location = new System.Drawing.Point(0, 0);
			this.ICPanelMainBottom.Name = "ICPanelMainBottom";
			this.ICPanelMainBottom.Size = new System.Drawing.Size(912, 587);
			this.ICPanelMainBottom.TabIndex = 6;
			// 
			// ICCheckBoxPlotSlope
			// 
			this.ICCheckBoxPlotSlope.Location = new System.Drawing.Point(12, 172);
			this.ICCheckBoxPlotSlope.Name = "ICCheckBoxPlotSlope";
			this.ICCheckBoxPlotSlope.TabIndex = 24;
			this.ICCheckBoxPlotSlope.Text = "Show Slope";
			this.ICCheckBoxPlotSlope.CheckedChanged += new System.EventHandler(this.ICCheckBoxPlotSlope_CheckedChanged);
			// 
			// MainForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			// Laid out for its own font: Mono would widen the window for the wider font that
			// stands in for it, and leave the tabs' right-anchored buttons beyond their edge.
			this.AutoScale = false;
			this.BackColor = System.Drawing.Color.SteelBlue;
			this.ClientSize = new System.Drawing.Size(912, 609);
			this.Controls.Add(this.ICPanelMainBottom);
			this.Controls.Add(this.ICStatusBar);
			this.Menu = this.ICMainMenu;
			this.MinimumSize = new System.Drawing.Size(500, 300);
			this.Name = "MainForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "Micro-array Analysis";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Load += new System.EventHandler(this.Main_Load);
			this.ICGroupBoxExperiments.ResumeLayout(false);
			this.ICPanelTree.ResumeLayout(false);
			this.ICGroupBoxResearch.ResumeLayout(false);
			this.ICTabcontrol.ResumeLayout(false);
			this.ICTabDefault.ResumeLayout(false);
			this.ICTabPlot.ResumeLayout(false);
			this.ICPanelPlotRight.ResumeLayout(false);
			this.ICPanelPlotLeft.ResumeLayout(false);
			this.ICPanelLeftBottom.ResumeLayout(false);
			this.ICGroupboxRvsG.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ICDataGridPlotRatio)).EndInit();
			this.ICGroupBoxPlot.ResumeLayout(false);
			this.ICPanelPlotLeftTop.ResumeLayout(false);
			this.ICTabSearch.ResumeLayout(false);
			this.ICPanelSearchMain.ResumeLayout(false);
			this.ICPanelSearchRight.ResumeLayout(false);
			this.ICGroupBoxSearch3.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ICDataGridSearch)).EndInit();
			this.ICGroupBoxSearch2.ResumeLayout(false);
			this.ICPanelSearchLeft.ResumeLayout(false);
			this.ICTabSCluster.ResumeLayout(false);
			this.ICPanelSClusterMain.ResumeLayout(false);
			this.ICPanelSClusterRight.ResumeLayout(false);
			this.ICGroupBoxSCluster3.ResumeLayout(false);
			this.ICGroupBoxSCluster4.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ICDataGridSCluster)).EndInit();
			this.ICPanelSClusterLeft.ResumeLayout(false);
			this.ICPanelSClusterLeftBottom.ResumeLayout(false);
			this.ICGroupBoxSCluster2.ResumeLayout(false);
			this.ICPanelSClusterLeftTop.ResumeLayout(false);
			this.ICTabSFilter.ResumeLayout(false);
			this.ICPanelSFilterMain.ResumeLayout(false);
			this.ICPanelSFilterRight.ResumeLayout(false);
			this.ICGroupBoxSFilter4.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ICDataGridSFilter)).EndInit();
			this.ICGroupBoxSFilter3.ResumeLayout(false);
			this.ICSFilterGroupboxOthers.ResumeLayout(false);
			this.ICSFilterGroupboxFlags.ResumeLayout(false);
			this.ICSFilterGroupStandDev.ResumeLayout(false);
			this.ICPanelSFilterLeft.ResumeLayout(false);
			this.ICGroupBoxSFilter2.ResumeLayout(false);
			this.ICTabRTree.ResumeLayout(false);
			this.ICPanelRTreeBottom.ResumeLayout(false);
			this.ICGroupBoxRTree3.ResumeLayout(false);
			this.ICGroupBoxRTree.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ICDataGridRTree)).EndInit();
			this.ICTabRSort.ResumeLayout(false);
			this.ICRSortPanelRight.ResumeLayout(false);
			this.ICPanelRSortRight.ResumeLayout(false);
			this.ICGroupBoxRSort4.ResumeLayout(false);
			this.ICGroupBoxRSort2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ICDataGridRSort)).EndInit();
			this.ICGroupBoxRSort1.ResumeLayout(false);
			this.ICPanelRSortLeft.ResumeLayout(false);
			this.ICTabRFilter.ResumeLayout(false);
			this.ICPanelRFilterMain.ResumeLayout(false);
			this.ICPanelRFilterRight.ResumeLayout(false);
			this.ICGroupBoxRFilter3.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ICDataGridRFilter)).EndInit();
			this.ICGroupBoxRFilter2.ResumeLayout(false);
			this.ICPanelRFilterLeft.ResumeLayout(false);
			this.ICGroupBoxRFilter5.ResumeLayout(false);
			this.ICGroupBoxRFilter.ResumeLayout(false);
			this.ICTabVenn.ResumeLayout(false);
			this.ICPanelVenn.ResumeLayout(false);
			this.ICGroupBoxVenn3.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ICDataGridVenn)).EndInit();
			this.ICGroupBoxVenn2.ResumeLayout(false);
			this.ICPanelVennLeft.ResumeLayout(false);
			this.ICGroupBoxVenn4.ResumeLayout(false);
			this.ICTabGeneSet.ResumeLayout(false);
			this.ICPanelGeneSet.ResumeLayout(false);
			this.ICGroupBoxGeneSet2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ICDataGridGeneSet)).EndInit();
			this.ICGroupBoxGeneSet1.ResumeLayout(false);
			this.ICPanelGeneSetLeft.ResumeLayout(false);
			this.ICTabANOVA.ResumeLayout(false);
			this.ICPanelAnova.ResumeLayout(false);
			this.ICGroupBoxANOVA2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ICDataGridANOVA)).EndInit();
			this.ICGroupBoxANOVA1.ResumeLayout(false);
			this.ICPanelAnovaLeft.ResumeLayout(false);
			this.ICPanelMainBottom.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
