using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;


namespace microArray
{
    public partial class MainForm : System.Windows.Forms.Form, IMessageFilter
    {
        private void InitializeComponentPart3() 
        {


            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(MainForm));

            // 
            // ICComboBoxSClusterSearch
            // 
			this.ICComboBoxSClusterSearch.Name = "ICComboBoxSClusterSearch";
			this.ICComboBoxSClusterSearch.Size = new System.Drawing.Size(152, 21);
			this.ICComboBoxSClusterSearch.TabIndex = 309;
			this.ICComboBoxSClusterSearch.Visible = false;
			// 
			// ICButtonSClusterSearchGo
			// 
			this.ICButtonSClusterSearchGo.FlatStyle = System.Windows.Forms.FlatStyle.Flat; 
			this.ICButtonSClusterSearchGo.ForeColor = System.Drawing.Color.Navy;
			this.ICButtonSClusterSearchGo.Location = new System.Drawing.Point(348, 12);
			this.ICButtonSClusterSearchGo.Name = "ICButtonSClusterSearchGo";
			this.ICButtonSClusterSearchGo.Size = new System.Drawing.Size(40, 20);
			this.ICButtonSClusterSearchGo.TabIndex = 310;
			this.ICButtonSClusterSearchGo.Text = "Go";
			this.ICButtonSClusterSearchGo.Visible = false;
			this.ICButtonSClusterSearchGo.Click += new System.EventHandler(this.ICButtonSClusterSearchGo_Click);
			// 
            // ICDataGridSCluster
            // 
		 
			this.ICDataGridSCluster.AlternatingBackColor = System.Drawing.Color.Lavender;
            this.ICDataGridSCluster.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ICDataGridSCluster.BackgroundColor = System.Drawing.Color.LightGray;
            this.ICDataGridSCluster.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.ICDataGridSCluster.CaptionBackColor = System.Drawing.Color.LightSteelBlue;
            this.ICDataGridSCluster.CaptionForeColor = System.Drawing.Color.MidnightBlue;
            this.ICDataGridSCluster.DataMember = "";
			this.ICDataGridSCluster.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ICDataGridSCluster.FlatMode = true;
            this.ICDataGridSCluster.Font = new System.Drawing.Font("Tahoma", 8.0f);
            this.ICDataGridSCluster.ForeColor = System.Drawing.Color.MidnightBlue;
            this.ICDataGridSCluster.GridLineColor = System.Drawing.Color.Gainsboro;
            this.ICDataGridSCluster.GridLineStyle = System.Windows.Forms.DataGridLineStyle.None;
            this.ICDataGridSCluster.HeaderBackColor = System.Drawing.Color.MidnightBlue;
            this.ICDataGridSCluster.HeaderFont = new System.Drawing.Font("Tahoma", 8.0f, System.Drawing.FontStyle.Bold);
            this.ICDataGridSCluster.HeaderForeColor = System.Drawing.Color.WhiteSmoke;
            this.ICDataGridSCluster.LinkColor = System.Drawing.Color.Teal;
            this.ICDataGridSCluster.Location = new System.Drawing.Point(3, 17);
            this.ICDataGridSCluster.Name = "ICDataGridSCluster";
            this.ICDataGridSCluster.ParentRowsBackColor = System.Drawing.Color.Gainsboro;
            this.ICDataGridSCluster.ParentRowsForeColor = System.Drawing.Color.MidnightBlue;
			this.ICDataGridSCluster.ReadOnly = true;
            this.ICDataGridSCluster.SelectionBackColor = System.Drawing.Color.CadetBlue;
            this.ICDataGridSCluster.SelectionForeColor = System.Drawing.Color.WhiteSmoke;
            this.ICDataGridSCluster.Size = new System.Drawing.Size(524, 168);
            this.ICDataGridSCluster.TabIndex = 0;
            this.ICDataGridSCluster.TabStop = false;
            this.ICDataGridSCluster.Visible = false;
            this.ICDataGridSCluster.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ICMainForm_KeyDown);
            // 
            // ICPanelSClusterLeft
            // 
			this.ICPanelSClusterLeft.Controls.Add(this.ICPanelSClusterLeftBottom);
			this.ICPanelSClusterLeft.Controls.Add(this.ICPanelSClusterLeftTop);
			this.ICPanelSClusterLeft.Dock = System.Windows.Forms.DockStyle.Left;
			this.ICPanelSClusterLeft.Location = new System.Drawing.Point(0, 0);
            this.ICPanelSClusterLeft.Name = "ICPanelSClusterLeft";
			this.ICPanelSClusterLeft.Size = new System.Drawing.Size(200, 478);
			this.ICPanelSClusterLeft.TabIndex = 11;
            // 
            // ICPanelSClusterLeftBottom
            // 
			this.ICPanelSClusterLeftBottom.Controls.Add(this.ICGroupBoxSCluster2);
			this.ICPanelSClusterLeftBottom.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ICPanelSClusterLeftBottom.Location = new System.Drawing.Point(0, 100);
            this.ICPanelSClusterLeftBottom.Name = "ICPanelSClusterLeftBottom";
			this.ICPanelSClusterLeftBottom.Size = new System.Drawing.Size(200, 378);
			this.ICPanelSClusterLeftBottom.TabIndex = 2;
            // 
            // ICGroupBoxSCluster2
            // 
			this.ICGroupBoxSCluster2.BackColor = System.Drawing.Color.LightSteelBlue;
			this.ICGroupBoxSCluster2.Controls.Add(this.ICPictureboxCluster2D);
			this.ICGroupBoxSCluster2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ICGroupBoxSCluster2.Location = new System.Drawing.Point(0, 0);
            this.ICGroupBoxSCluster2.Name = "ICGroupBoxSCluster2";
			this.ICGroupBoxSCluster2.Size = new System.Drawing.Size(200, 378);
			this.ICGroupBoxSCluster2.TabIndex = 0;
			this.ICGroupBoxSCluster2.TabStop = false;
			this.ICGroupBoxSCluster2.Text = "Single Cluster 2D View";
            // 
            // ICPictureboxCluster2D
            // 
			this.ICPictureboxCluster2D.BackColor = System.Drawing.Color.LightSteelBlue;
			this.ICPictureboxCluster2D.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ICPictureboxCluster2D.Location = new System.Drawing.Point(3, 17);
            this.ICPictureboxCluster2D.Name = "ICPictureboxCluster2D";
			this.ICPictureboxCluster2D.Size = new System.Drawing.Size(194, 358);
			this.ICPictureboxCluster2D.TabIndex = 6;
			this.ICPictureboxCluster2D.TabStop = false;
            this.ICPictureboxCluster2D.Visible = false;
            this.ICPictureboxCluster2D.Paint += new System.Windows.Forms.PaintEventHandler(this.ICPictureboxCluster2_Paint);
			this.ICPictureboxCluster2D.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ICPictureboxCluster2_MouseUp);
            this.ICPictureboxCluster2D.MouseMove += new System.Windows.Forms.MouseEventHandler(this.ICPictureboxCluster2_MouseMove);
			this.ICPictureboxCluster2D.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ICPictureboxCluster2_MouseDown);
            // 
            // ICPanelSClusterLeftTop
            // 
            this.ICPanelSClusterLeftTop.BackColor = System.Drawing.SystemColors.Highlight;
			this.ICPanelSClusterLeftTop.Controls.Add(this.ICPictureBoxSCluster);
			this.ICPanelSClusterLeftTop.Dock = System.Windows.Forms.DockStyle.Top;
			this.ICPanelSClusterLeftTop.Location = new System.Drawing.Point(0, 0);
            this.ICPanelSClusterLeftTop.Name = "ICPanelSClusterLeftTop";
			this.ICPanelSClusterLeftTop.TabIndex = 1;
            // 
            // ICPictureBoxSCluster
            // 
			this.ICPictureBoxSCluster.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ICPictureBoxSCluster.Image = ((System.Drawing.Image)(resources.GetObject("ICPictureBoxSCluster.Image")));
			this.ICPictureBoxSCluster.Location = new System.Drawing.Point(0, 0);
			this.ICPictureBoxSCluster.Name = "ICPictureBoxSCluster";
			this.ICPictureBoxSCluster.Size = new System.Drawing.Size(200, 100);
			this.ICPictureBoxSCluster.TabIndex = 0;
			this.ICPictureBoxSCluster.TabStop = false;
            // 
            // ICButtonSClusterClear
            // 
			this.ICButtonSClusterClear.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right))); 
			this.ICButtonSClusterClear.BackColor = System.Drawing.Color.LightSteelBlue;
			this.ICButtonSClusterClear.FlatStyle = System.Windows.Forms.FlatStyle.Flat; 
			this.ICButtonSClusterClear.Font = new System.Drawing.Font("Microsoft Sans Serif", 8f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.ICButtonSClusterClear.ForeColor = System.Drawing.Color.Navy;
			this.ICButtonSClusterClear.Location = new System.Drawing.Point(578, 6);
			this.ICButtonSClusterClear.Name = "ICButtonSClusterClear";
			this.ICButtonSClusterClear.Size = new System.Drawing.Size(70, 20);
			this.ICButtonSClusterClear.TabIndex = 306;
			this.ICButtonSClusterClear.Text = "Clear";
			this.ICButtonSClusterClear.Visible = false;
			this.ICButtonSClusterClear.Click += new System.EventHandler(this.ICButtonSClusterClear_Click);
			// 
			// ICCheckBoxSClusterSort
			// 
			this.ICCheckBoxSClusterSort.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right))); 
			this.ICCheckBoxSClusterSort.BackColor = System.Drawing.Color.SteelBlue;
			this.ICCheckBoxSClusterSort.FlatStyle = System.Windows.Forms.FlatStyle.Flat; 
			this.ICCheckBoxSClusterSort.ForeColor = System.Drawing.Color.White;
			this.ICCheckBoxSClusterSort.Location = new System.Drawing.Point(466, 6);
			this.ICCheckBoxSClusterSort.Name = "ICCheckBoxSClusterSort";
			this.ICCheckBoxSClusterSort.Size = new System.Drawing.Size(52, 20);
			this.ICCheckBoxSClusterSort.TabIndex = 304;
			this.ICCheckBoxSClusterSort.Text = "Sort";
			this.ICCheckBoxSClusterSort.Visible = false;
			this.ICCheckBoxSClusterSort.CheckedChanged += new System.EventHandler(this.ICCheckBoxSClusterSort_CheckedChanged);
			// 
            // ICButtonSClusterZoomOut
            // 
			this.ICButtonSClusterZoomOut.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right))); 
			this.ICButtonSClusterZoomOut.BackColor = System.Drawing.Color.LightSteelBlue;
			this.ICButtonSClusterZoomOut.FlatStyle = System.Windows.Forms.FlatStyle.Flat; 
            this.ICButtonSClusterZoomOut.Font = new System.Drawing.Font("Microsoft Sans Serif", 12f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.ICButtonSClusterZoomOut.ForeColor = System.Drawing.Color.Navy;
			this.ICButtonSClusterZoomOut.Location = new System.Drawing.Point(442, 6);
			this.ICButtonSClusterZoomOut.Name = "ICButtonSClusterZoomOut";
			this.ICButtonSClusterZoomOut.Size = new System.Drawing.Size(20, 20);
            this.ICButtonSClusterZoomOut.TabIndex = 303;
            this.ICButtonSClusterZoomOut.Text = "-";
			this.ICButtonSClusterZoomOut.Visible = false;
            this.ICButtonSClusterZoomOut.Click += new System.EventHandler(this.ICButtonSClusterZoomOut_Click);
            // 
            // ICButtonSClusterZoomIn
            // 
			this.ICButtonSClusterZoomIn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right))); 
			this.ICButtonSClusterZoomIn.BackColor = System.Drawing.Color.LightSteelBlue;
            this.ICButtonSClusterZoomIn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ICButtonSClusterZoomIn.Font = new System.Drawing.Font("Microsoft Sans Serif", 12f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.ICButtonSClusterZoomIn.ForeColor = System.Drawing.Color.Navy;
			this.ICButtonSClusterZoomIn.Location = new System.Drawing.Point(418, 6);
			this.ICButtonSClusterZoomIn.Name = "ICButtonSClusterZoomIn";
			this.ICButtonSClusterZoomIn.Size = new System.Drawing.Size(20, 20);
            this.ICButtonSClusterZoomIn.TabIndex = 302;
            this.ICButtonSClusterZoomIn.Text = "+";
			this.ICButtonSClusterZoomIn.Visible = false;
            this.ICButtonSClusterZoomIn.Click += new System.EventHandler(this.ICButtonSClusterZoomIn_Click);
            // 
            // ICButtonSClusterZoomoutFully
            // 
			this.ICButtonSClusterZoomoutFully.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right))); 
			this.ICButtonSClusterZoomoutFully.BackColor = System.Drawing.Color.LightSteelBlue;
			this.ICButtonSClusterZoomoutFully.FlatStyle = System.Windows.Forms.FlatStyle.Flat; 
			this.ICButtonSClusterZoomoutFully.Font = new System.Drawing.Font("Microsoft Sans Serif", 8f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.ICButtonSClusterZoomoutFully.ForeColor = System.Drawing.Color.Navy;
			this.ICButtonSClusterZoomoutFully.Location = new System.Drawing.Point(346, 6);
			this.ICButtonSClusterZoomoutFully.Name = "ICButtonSClusterZoomoutFully";
			this.ICButtonSClusterZoomoutFully.Size = new System.Drawing.Size(70, 20);
			this.ICButtonSClusterZoomoutFully.TabIndex = 301;
			this.ICButtonSClusterZoomoutFully.Text = "Zoom out";
			this.ICButtonSClusterZoomoutFully.Visible = false;
			this.ICButtonSClusterZoomoutFully.Click += new System.EventHandler(this.ICButtonSClusterZoomoutFully_Click);
			// 
			// ICLabelHeaderSCluster
			// 
			this.ICLabelHeaderSCluster.BackColor = System.Drawing.Color.SteelBlue;
			this.ICLabelHeaderSCluster.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.ICLabelHeaderSCluster.Dock = System.Windows.Forms.DockStyle.Top;
			this.ICLabelHeaderSCluster.Font = new System.Drawing.Font("Tahoma", 8f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.ICLabelHeaderSCluster.ForeColor = System.Drawing.Color.White;
			this.ICLabelHeaderSCluster.Location = new System.Drawing.Point(0, 0);
			this.ICLabelHeaderSCluster.Name = "ICLabelHeaderSCluster";
			this.ICLabelHeaderSCluster.Size = new System.Drawing.Size(730, 32);
			this.ICLabelHeaderSCluster.TabIndex = 0;
			this.ICLabelHeaderSCluster.Text = "No files loaded";
			this.ICLabelHeaderSCluster.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
            // ICTabSFilter
            // 
			this.ICTabSFilter.BackColor = System.Drawing.Color.LightSteelBlue;
			this.ICTabSFilter.Controls.Add(this.ICButtonSFilterClipboard);
			this.ICTabSFilter.Controls.Add(this.ICPanelSFilterMain);
			this.ICTabSFilter.Controls.Add(this.ICButtonSFilterSave);
			this.ICTabSFilter.Controls.Add(this.ICButtonSFilterViewDetail);
			this.ICTabSFilter.Controls.Add(this.ICButtonSFilterClear);
			this.ICTabSFilter.Controls.Add(this.ICLabelHeaderSFilter);
			this.ICTabSFilter.Location = new System.Drawing.Point(4, 25);
            this.ICTabSFilter.Name = "ICTabSFilter";
			this.ICTabSFilter.Size = new System.Drawing.Size(730, 510);
            this.ICTabSFilter.TabIndex = 6;
            this.ICTabSFilter.Text = "Filter";
			this.ICTabSFilter.Visible = false;
            // 
			// ICButtonSFilterClipboard
			// 
			this.ICButtonSFilterClipboard.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right))); 
			this.ICButtonSFilterClipboard.BackColor = System.Drawing.Color.LightSteelBlue;
			this.ICButtonSFilterClipboard.FlatStyle = System.Windows.Forms.FlatStyle.Flat; 
			this.ICButtonSFilterClipboard.ForeColor = System.Drawing.Color.Navy;
			this.ICButtonSFilterClipboard.Location = new System.Drawing.Point(400, 6);
			this.ICButtonSFilterClipboard.Name = "ICButtonSFilterClipboard";
			this.ICButtonSFilterClipboard.Size = new System.Drawing.Size(104, 20);
			this.ICButtonSFilterClipboard.TabIndex = 210;
			this.ICButtonSFilterClipboard.Text = "Copy DataGrid";
			this.ICButtonSFilterClipboard.Visible = false;
			this.ICButtonSFilterClipboard.Click += new System.EventHandler(this.ICButtonSFilterClipboard_Click);
			// 
			// ICPanelSFilterMain
			// 
			this.ICPanelSFilterMain.Controls.Add(this.ICPanelSFilterRight);
			this.ICPanelSFilterMain.Controls.Add(this.ICPanelSFilterLeft);
			this.ICPanelSFilterMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ICPanelSFilterMain.Location = new System.Drawing.Point(0, 32);
            this.ICPanelSFilterMain.Name = "ICPanelSFilterMain";
			this.ICPanelSFilterMain.Size = new System.Drawing.Size(730, 478);
			this.ICPanelSFilterMain.TabIndex = 27;
            // 
			// ICPanelSFilterRight
			// 
			this.ICPanelSFilterRight.Controls.Add(this.ICGroupBoxSFilter4);
			this.ICPanelSFilterRight.Controls.Add(this.ICGroupBoxSFilter3);
			this.ICPanelSFilterRight.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ICPanelSFilterRight.Location = new System.Drawing.Point(200, 0);
			this.ICPanelSFilterRight.Name = "ICPanelSFilterRight";
			this.ICPanelSFilterRight.Size = new System.Drawing.Size(530, 478);
			this.ICPanelSFilterRight.TabIndex = 30;
            // 
			// ICGroupBoxSFilter4
			// 
			this.ICGroupBoxSFilter4.Controls.Add(this.ICLabelSFilterSearch);
			this.ICGroupBoxSFilter4.Controls.Add(this.ICButtonSFilterSearchGo);
			this.ICGroupBoxSFilter4.Controls.Add(this.ICTextBoxSFilterSearch);
			this.ICGroupBoxSFilter4.Controls.Add(this.ICComboBoxSFilterSearch);
			this.ICGroupBoxSFilter4.Controls.Add(this.ICDataGridSFilter);
			this.ICGroupBoxSFilter4.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ICGroupBoxSFilter4.Location = new System.Drawing.Point(0, 156);
			this.ICGroupBoxSFilter4.Name = "ICGroupBoxSFilter4";
			this.ICGroupBoxSFilter4.Size = new System.Drawing.Size(530, 322);
			this.ICGroupBoxSFilter4.TabIndex = 34;
			this.ICGroupBoxSFilter4.TabStop = false;
			// 
			// ICLabelSFilterSearch
			// 
			this.ICLabelSFilterSearch.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.ICLabelSFilterSearch.Location = new System.Drawing.Point(8, 14);
			this.ICLabelSFilterSearch.Name = "ICLabelSFilterSearch";
			this.ICLabelSFilterSearch.Size = new System.Drawing.Size(92, 16);
			this.ICLabelSFilterSearch.TabIndex = 32;
			this.ICLabelSFilterSearch.Text = "Search Result:";
			this.ICLabelSFilterSearch.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.ICLabelSFilterSearch.Visible = false;
			// 
			// ICButtonSFilterSearchGo
			// 
			this.ICButtonSFilterSearchGo.FlatStyle = System.Windows.Forms.FlatStyle.Flat; 
			this.ICButtonSFilterSearchGo.ForeColor = System.Drawing.Color.Navy;
			this.ICButtonSFilterSearchGo.Location = new System.Drawing.Point(344, 12);
			this.ICButtonSFilterSearchGo.Name = "ICButtonSFilterSearchGo";
			this.ICButtonSFilterSearchGo.Size = new System.Drawing.Size(40, 20);
			this.ICButtonSFilterSearchGo.TabIndex = 209;
			this.ICButtonSFilterSearchGo.Text = "Go";
			this.ICButtonSFilterSearchGo.Visible = false;
			this.ICButtonSFilterSearchGo.Click += new System.EventHandler(this.ICButtonSFilterSearchGo_Click);
			// 
			// ICTextBoxSFilterSearch
			// 
			this.ICTextBoxSFilterSearch.BackColor = System.Drawing.Color.White;
			this.ICTextBoxSFilterSearch.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle; 
			this.ICTextBoxSFilterSearch.ForeColor = System.Drawing.Color.Navy;
			this.ICTextBoxSFilterSearch.Location = new System.Drawing.Point(100, 12);
			this.ICTextBoxSFilterSearch.Name = "ICTextBoxSFilterSearch";
			this.ICTextBoxSFilterSearch.Size = new System.Drawing.Size(88, 21);
			this.ICTextBoxSFilterSearch.TabIndex = 207;
			this.ICTextBoxSFilterSearch.Text = "";
			this.ICTextBoxSFilterSearch.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.ICTextBoxSFilterSearch.Visible = false;
			// 
			// ICComboBoxSFilterSearch
			// 
			this.ICComboBoxSFilterSearch.BackColor = System.Drawing.Color.White;
			this.ICComboBoxSFilterSearch.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.ICComboBoxSFilterSearch.Location = new System.Drawing.Point(192, 12);
			this.ICComboBoxSFilterSearch.Name = "ICComboBoxSFilterSearch";
			this.ICComboBoxSFilterSearch.Size = new System.Drawing.Size(148, 21);
			this.ICComboBoxSFilterSearch.TabIndex = 208;
			this.ICComboBoxSFilterSearch.Visible = false;
			// 
            // ICDataGridSFilter
            // 
			this.ICDataGridSFilter.AlternatingBackColor = System.Drawing.Color.Lavender;
            this.ICDataGridSFilter.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ICDataGridSFilter.BackgroundColor = System.Drawing.Color.LightGray;
            this.ICDataGridSFilter.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.ICDataGridSFilter.CaptionBackColor = System.Drawing.Color.LightSteelBlue;
            this.ICDataGridSFilter.CaptionForeColor = System.Drawing.Color.MidnightBlue;
            this.ICDataGridSFilter.DataMember = "";
			this.ICDataGridSFilter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ICDataGridSFilter.FlatMode = true;
            this.ICDataGridSFilter.Font = new System.Drawing.Font("Tahoma", 8.0f);
            this.ICDataGridSFilter.ForeColor = System.Drawing.Color.MidnightBlue;
            this.ICDataGridSFilter.GridLineColor = System.Drawing.Color.Gainsboro;
            this.ICDataGridSFilter.GridLineStyle = System.Windows.Forms.DataGridLineStyle.None;
            this.ICDataGridSFilter.HeaderBackColor = System.Drawing.Color.MidnightBlue;
            this.ICDataGridSFilter.HeaderFont = new System.Drawing.Font("Tahoma", 8.0f, System.Drawing.FontStyle.Bold);
            this.ICDataGridSFilter.HeaderForeColor = System.Drawing.Color.WhiteSmoke;
            this.ICDataGridSFilter.LinkColor = System.Drawing.Color.Teal;
            this.ICDataGridSFilter.Location = new System.Drawing.Point(3, 17);
            this.ICDataGridSFilter.Name = "ICDataGridSFilter";
            this.ICDataGridSFilter.ParentRowsBackColor = System.Drawing.Color.Gainsboro;
            this.ICDataGridSFilter.ParentRowsForeColor = System.Drawing.Color.MidnightBlue;
			this.ICDataGridSFilter.ReadOnly = true;
            this.ICDataGridSFilter.SelectionBackColor = System.Drawing.Color.CadetBlue;
            this.ICDataGridSFilter.SelectionForeColor = System.Drawing.Color.WhiteSmoke;
            this.ICDataGridSFilter.Size = new System.Drawing.Size(524, 302);
            this.ICDataGridSFilter.TabIndex = 0;
            this.ICDataGridSFilter.TabStop = false;
            this.ICDataGridSFilter.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ICMainForm_KeyDown);
            // 
			// ICGroupBoxSFilter3
			// 
			this.ICGroupBoxSFilter3.Controls.Add(this.ICComboSFilterOptions);
			this.ICGroupBoxSFilter3.Controls.Add(this.ICButtonSFilterGo);
			this.ICGroupBoxSFilter3.Controls.Add(this.ICSFilterGroupboxOthers);
			this.ICGroupBoxSFilter3.Controls.Add(this.ICSFilterGroupboxFlags);
			this.ICGroupBoxSFilter3.Controls.Add(this.ICSFilterGroupStandDev);
			this.ICGroupBoxSFilter3.Controls.Add(this.ICSFilterPlot);
			this.ICGroupBoxSFilter3.Dock = System.Windows.Forms.DockStyle.Top;
			this.ICGroupBoxSFilter3.Location = new System.Drawing.Point(0, 0);
			this.ICGroupBoxSFilter3.Name = "ICGroupBoxSFilter3";
			this.ICGroupBoxSFilter3.Size = new System.Drawing.Size(530, 156);
			this.ICGroupBoxSFilter3.TabIndex = 0;
			this.ICGroupBoxSFilter3.TabStop = false;
			this.ICGroupBoxSFilter3.Text = "Filter Options";
			this.ICGroupBoxSFilter3.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ICGroupBoxSFilter3_MouseDown);
			// 
            // ICComboSFilterOptions
            // 
            this.ICComboSFilterOptions.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ICComboSFilterOptions.Location = new System.Drawing.Point(12, 16);
            this.ICComboSFilterOptions.Name = "ICComboSFilterOptions";
            this.ICComboSFilterOptions.Size = new System.Drawing.Size(152, 21);
            this.ICComboSFilterOptions.TabIndex = 203;
            this.ICComboSFilterOptions.SelectedIndexChanged += new System.EventHandler(this.ICComboSFilterOptions_SelectedIndexChanged);
            // 
            // ICButtonSFilterGo
            // 
            this.ICButtonSFilterGo.Enabled = false;
            this.ICButtonSFilterGo.FlatStyle = System.Windows.Forms.FlatStyle.Flat; 
            this.ICButtonSFilterGo.ForeColor = System.Drawing.Color.Navy;
            this.ICButtonSFilterGo.Location = new System.Drawing.Point(168, 16);
            this.ICButtonSFilterGo.Name = "ICButtonSFilterGo";
            this.ICButtonSFilterGo.Size = new System.Drawing.Size(70, 20);
            this.ICButtonSFilterGo.TabIndex = 204;
            this.ICButtonSFilterGo.Text = "Disabled";
            this.ICButtonSFilterGo.Click += new System.EventHandler(this.ICButtonSFilterGo_Click);
            // 
            // ICSFilterGroupboxOthers
            // 
            this.ICSFilterGroupboxOthers.Controls.Add(this.ICLblSFilterMin);
            this.ICSFilterGroupboxOthers.Controls.Add(this.ICLblSFilterMax);
            this.ICSFilterGroupboxOthers.Controls.Add(this.ICTxtSFilterMin);
            this.ICSFilterGroupboxOthers.Controls.Add(this.ICTxtSFilterMax);
			this.ICSFilterGroupboxOthers.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.ICSFilterGroupboxOthers.Location = new System.Drawing.Point(12, 40);
            this.ICSFilterGroupboxOthers.Name = "ICSFilterGroupboxOthers";
			this.ICSFilterGroupboxOthers.Size = new System.Drawing.Size(228, 108);
            this.ICSFilterGroupboxOthers.TabIndex = 0;
            this.ICSFilterGroupboxOthers.TabStop = false;
            this.ICSFilterGroupboxOthers.Text = "Enter Max/Min Parameters";
            // 
            // ICLblSFilterMin
            // 
            this.ICLblSFilterMin.Location = new System.Drawing.Point(8, 56);
            this.ICLblSFilterMin.Name = "ICLblSFilterMin";
			this.ICLblSFilterMin.Size = new System.Drawing.Size(104, 23);
            this.ICLblSFilterMin.TabIndex = 5;
            this.ICLblSFilterMin.Text = "Minimum Value :";
            this.ICLblSFilterMin.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ICLblSFilterMax
            // 
            this.ICLblSFilterMax.Location = new System.Drawing.Point(8, 32);
            this.ICLblSFilterMax.Name = "ICLblSFilterMax";
			this.ICLblSFilterMax.Size = new System.Drawing.Size(104, 23);
            this.ICLblSFilterMax.TabIndex = 4;
            this.ICLblSFilterMax.Text = "Maximum Value :";
            this.ICLblSFilterMax.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ICTxtSFilterMin
            // 
            this.ICTxtSFilterMin.Location = new System.Drawing.Point(120, 56);
            this.ICTxtSFilterMin.Name = "ICTxtSFilterMin";
			this.ICTxtSFilterMin.Size = new System.Drawing.Size(48, 21);
            this.ICTxtSFilterMin.TabIndex = 206;
            this.ICTxtSFilterMin.Text = "";
            this.ICTxtSFilterMin.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // ICTxtSFilterMax
            // 
            this.ICTxtSFilterMax.Location = new System.Drawing.Point(120, 32);
            this.ICTxtSFilterMax.Name = "ICTxtSFilterMax";
			this.ICTxtSFilterMax.Size = new System.Drawing.Size(48, 21);
            this.ICTxtSFilterMax.TabIndex = 205;
            this.ICTxtSFilterMax.Text = "";
            this.ICTxtSFilterMax.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // ICSFilterGroupboxFlags
            // 
            this.ICSFilterGroupboxFlags.Controls.Add(this.ICComboBoxFlags);
			this.ICSFilterGroupboxFlags.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.ICSFilterGroupboxFlags.Location = new System.Drawing.Point(12, 40);
            this.ICSFilterGroupboxFlags.Name = "ICSFilterGroupboxFlags";
			this.ICSFilterGroupboxFlags.Size = new System.Drawing.Size(212, 108);
            this.ICSFilterGroupboxFlags.TabIndex = 24;
            this.ICSFilterGroupboxFlags.TabStop = false;
            this.ICSFilterGroupboxFlags.Text = "Select the Flags";
            this.ICSFilterGroupboxFlags.Visible = false;
            // 
            // ICComboBoxFlags
            // 
            this.ICComboBoxFlags.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ICComboBoxFlags.ForeColor = System.Drawing.Color.Navy;
            this.ICComboBoxFlags.Location = new System.Drawing.Point(24, 40);
            this.ICComboBoxFlags.Name = "ICComboBoxFlags";
			this.ICComboBoxFlags.Size = new System.Drawing.Size(121, 20);
            this.ICComboBoxFlags.TabIndex = 0;
            // 
            // ICSFilterGroupStandDev
            // 
            this.ICSFilterGroupStandDev.Controls.Add(this.ICLabelSFilterPerc1);
            this.ICSFilterGroupStandDev.Controls.Add(this.ICRadioSFilterUp);
            this.ICSFilterGroupStandDev.Controls.Add(this.ICRadioSFilterDown);
            this.ICSFilterGroupStandDev.Controls.Add(this.ICTxtSFilterPercent);
			this.ICSFilterGroupStandDev.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.ICSFilterGroupStandDev.Location = new System.Drawing.Point(12, 40);
            this.ICSFilterGroupStandDev.Name = "ICSFilterGroupStandDev";
			this.ICSFilterGroupStandDev.Size = new System.Drawing.Size(208, 100);
            this.ICSFilterGroupStandDev.TabIndex = 21;
            this.ICSFilterGroupStandDev.TabStop = false;
            this.ICSFilterGroupStandDev.Text = "Percentage Cutoff";
            this.ICSFilterGroupStandDev.Visible = false;
            // 
            // ICLabelSFilterPerc1
            // 
            this.ICLabelSFilterPerc1.Location = new System.Drawing.Point(88, 16);
            this.ICLabelSFilterPerc1.Name = "ICLabelSFilterPerc1";
            this.ICLabelSFilterPerc1.Size = new System.Drawing.Size(16, 24);
            this.ICLabelSFilterPerc1.TabIndex = 3;
            this.ICLabelSFilterPerc1.Text = "%";
            this.ICLabelSFilterPerc1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ICRadioSFilterUp
            // 
            this.ICRadioSFilterUp.Location = new System.Drawing.Point(32, 48);
            this.ICRadioSFilterUp.Name = "ICRadioSFilterUp";
            this.ICRadioSFilterUp.Size = new System.Drawing.Size(120, 24);
            this.ICRadioSFilterUp.TabIndex = 6;
            this.ICRadioSFilterUp.Text = "Up Regulate";
            // 
            // ICRadioSFilterDown
            // 
            this.ICRadioSFilterDown.Location = new System.Drawing.Point(32, 72);
            this.ICRadioSFilterDown.Name = "ICRadioSFilterDown";
            this.ICRadioSFilterDown.Size = new System.Drawing.Size(120, 24);
            this.ICRadioSFilterDown.TabIndex = 7;
            this.ICRadioSFilterDown.Text = "Down Regulate";
            // 
            // ICTxtSFilterPercent
            // 
            this.ICTxtSFilterPercent.Location = new System.Drawing.Point(32, 16);
            this.ICTxtSFilterPercent.Name = "ICTxtSFilterPercent";
			this.ICTxtSFilterPercent.Size = new System.Drawing.Size(48, 21);
            this.ICTxtSFilterPercent.TabIndex = 5;
            this.ICTxtSFilterPercent.Text = "16";
            this.ICTxtSFilterPercent.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // ICSFilterPlot
            // 
			this.ICSFilterPlot.Dock = System.Windows.Forms.DockStyle.Right;
            this.ICSFilterPlot.Location = new System.Drawing.Point(351, 17);
            this.ICSFilterPlot.Name = "ICSFilterPlot";
			this.ICSFilterPlot.Size = new System.Drawing.Size(176, 136);
            this.ICSFilterPlot.TabIndex = 21;
            this.ICSFilterPlot.TabStop = false;
            this.ICSFilterPlot.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ICSFilterPlot_MouseDown);
			// 
            // ICPanelSFilterLeft
            // 
			this.ICPanelSFilterLeft.Controls.Add(this.ICGroupBoxSFilter2);
			this.ICPanelSFilterLeft.Controls.Add(this.ICPictureBoxSFilter);
			this.ICPanelSFilterLeft.Dock = System.Windows.Forms.DockStyle.Left;
			this.ICPanelSFilterLeft.Location = new System.Drawing.Point(0, 0);
            this.ICPanelSFilterLeft.Name = "ICPanelSFilterLeft";
			this.ICPanelSFilterLeft.Size = new System.Drawing.Size(200, 478);
			this.ICPanelSFilterLeft.TabIndex = 26;
            // 
            // ICGroupBoxSFilter2
            // 
			this.ICGroupBoxSFilter2.Controls.Add(this.ICPictureBoxSFilter2);
			this.ICGroupBoxSFilter2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ICGroupBoxSFilter2.Location = new System.Drawing.Point(0, 100);
            this.ICGroupBoxSFilter2.Name = "ICGroupBoxSFilter2";
			this.ICGroupBoxSFilter2.Size = new System.Drawing.Size(200, 378);
			this.ICGroupBoxSFilter2.TabIndex = 0;
			this.ICGroupBoxSFilter2.TabStop = false;
			this.ICGroupBoxSFilter2.Text = "Filter Summary";
            // 
            // ICPictureBoxSFilter2
            // 
			this.ICPictureBoxSFilter2.Dock = System.Windows.Forms.DockStyle.Top;
			this.ICPictureBoxSFilter2.Image = ((System.Drawing.Image)(resources.GetObject("ICPictureBoxSFilter2.Image")));
			this.ICPictureBoxSFilter2.Location = new System.Drawing.Point(3, 17);
            this.ICPictureBoxSFilter2.Name = "ICPictureBoxSFilter2";
			this.ICPictureBoxSFilter2.Size = new System.Drawing.Size(194, 228);
			this.ICPictureBoxSFilter2.TabIndex = 23;
			this.ICPictureBoxSFilter2.TabStop = false;
            // 
            // ICPictureBoxSFilter
            // 
			this.ICPictureBoxSFilter.Dock = System.Windows.Forms.DockStyle.Top;
			this.ICPictureBoxSFilter.Image = ((System.Drawing.Image)(resources.GetObject("ICPictureBoxSFilter.Image")));
			this.ICPictureBoxSFilter.Location = new System.Drawing.Point(0, 0);
            this.ICPictureBoxSFilter.Name = "ICPictureBoxSFilter";
			this.ICPictureBoxSFilter.Size = new System.Drawing.Size(200, 100);
			this.ICPictureBoxSFilter.TabIndex = 22;
			this.ICPictureBoxSFilter.TabStop = false;
            // 
            // ICButtonSFilterSave
            // 
			this.ICButtonSFilterSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right))); 
			this.ICButtonSFilterSave.BackColor = System.Drawing.Color.LightSteelBlue;
            this.ICButtonSFilterSave.Enabled = false;
			this.ICButtonSFilterSave.FlatStyle = System.Windows.Forms.FlatStyle.Flat; 
			this.ICButtonSFilterSave.ForeColor = System.Drawing.Color.Navy;
			this.ICButtonSFilterSave.Location = new System.Drawing.Point(650, 6);
            this.ICButtonSFilterSave.Name = "ICButtonSFilterSave";
			this.ICButtonSFilterSave.Size = new System.Drawing.Size(70, 20);
            this.ICButtonSFilterSave.TabIndex = 202;
            this.ICButtonSFilterSave.Text = "Save";
            this.ICButtonSFilterSave.Click += new System.EventHandler(this.ICButtonSFilterSave_Click);
            // 
            // ICButtonSFilterViewDetail
            // 
			this.ICButtonSFilterViewDetail.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right))); 
			this.ICButtonSFilterViewDetail.BackColor = System.Drawing.Color.LightSteelBlue;
            this.ICButtonSFilterViewDetail.Enabled = false;
			this.ICButtonSFilterViewDetail.FlatStyle = System.Windows.Forms.FlatStyle.Flat; 
			this.ICButtonSFilterViewDetail.ForeColor = System.Drawing.Color.Navy;
			this.ICButtonSFilterViewDetail.Location = new System.Drawing.Point(578, 6);
            this.ICButtonSFilterViewDetail.Name = "ICButtonSFilterViewDetail";
			this.ICButtonSFilterViewDetail.Size = new System.Drawing.Size(70, 20);
            this.ICButtonSFilterViewDetail.TabIndex = 201;
            this.ICButtonSFilterViewDetail.Text = "View Detail";
            this.ICButtonSFilterViewDetail.Click += new System.EventHandler(this.ICButtonSFilterViewDetail_Click);
            // 
            // ICButtonSFilterClear
            // 
			this.ICButtonSFilterClear.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right))); 
			this.ICButtonSFilterClear.BackColor = System.Drawing.Color.LightSteelBlue;
            this.ICButtonSFilterClear.Enabled = false;
			this.ICButtonSFilterClear.FlatStyle = System.Windows.Forms.FlatStyle.Flat; 
			this.ICButtonSFilterClear.ForeColor = System.Drawing.Color.Navy;
			this.ICButtonSFilterClear.Location = new System.Drawing.Point(506, 6);
            this.ICButtonSFilterClear.Name = "ICButtonSFilterClear";
			this.ICButtonSFilterClear.Size = new System.Drawing.Size(70, 20);
            this.ICButtonSFilterClear.TabIndex = 200;
            this.ICButtonSFilterClear.Text = "Clear";
            this.ICButtonSFilterClear.Click += new System.EventHandler(this.ICButtonSFilterClear_Click);
            // 
            // ICLabelHeaderSFilter
            // 
			this.ICLabelHeaderSFilter.BackColor = System.Drawing.Color.SteelBlue;
			this.ICLabelHeaderSFilter.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.ICLabelHeaderSFilter.Dock = System.Windows.Forms.DockStyle.Top;
			this.ICLabelHeaderSFilter.FlatStyle = System.Windows.Forms.FlatStyle.Flat; 
			this.ICLabelHeaderSFilter.Font = new System.Drawing.Font("Tahoma", 8f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.ICLabelHeaderSFilter.ForeColor = System.Drawing.Color.White;
			this.ICLabelHeaderSFilter.Location = new System.Drawing.Point(0, 0);
            this.ICLabelHeaderSFilter.Name = "ICLabelHeaderSFilter";
			this.ICLabelHeaderSFilter.Size = new System.Drawing.Size(730, 32);
            this.ICLabelHeaderSFilter.TabIndex = 23;
            this.ICLabelHeaderSFilter.Text = "No files loaded";
            this.ICLabelHeaderSFilter.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ICTabRTree
            // 
			this.ICTabRTree.Controls.Add(this.ICButtonRTreeClipboard);
			this.ICTabRTree.Controls.Add(this.ICButtonRTreeSave);
			this.ICTabRTree.Controls.Add(this.ICLinkLabelRTree);
			this.ICTabRTree.Controls.Add(this.ICButtonRTreeViewDetail);
			this.ICTabRTree.Controls.Add(this.ICButtonRTreeClear);
			this.ICTabRTree.Controls.Add(this.ICButtonRTreeGo);
			this.ICTabRTree.Controls.Add(this.ICPanelRTreeBottom);
			this.ICTabRTree.Controls.Add(this.ICLabelHeaderRTree);
			this.ICTabRTree.Location = new System.Drawing.Point(4, 25);
            this.ICTabRTree.Name = "ICTabRTree";
			this.ICTabRTree.Size = new System.Drawing.Size(730, 510);
            this.ICTabRTree.TabIndex = 9;
            this.ICTabRTree.Text = "Gene Tree";
            // 
			// ICButtonRTreeClipboard
			// 
			this.ICButtonRTreeClipboard.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right))); 
			this.ICButtonRTreeClipboard.BackColor = System.Drawing.Color.LightSteelBlue;
			this.ICButtonRTreeClipboard.FlatStyle = System.Windows.Forms.FlatStyle.Flat; 
			this.ICButtonRTreeClipboard.ForeColor = System.Drawing.Color.Navy;
			this.ICButtonRTreeClipboard.Location = new System.Drawing.Point(268, 6);
			this.ICButtonRTreeClipboard.Name = "ICButtonRTreeClipboard";
			this.ICButtonRTreeClipboard.Size = new System.Drawing.Size(104, 20);
			this.ICButtonRTreeClipboard.TabIndex = 610;
			this.ICButtonRTreeClipboard.Text = "Copy DataGrid";
			this.ICButtonRTreeClipboard.Visible = false;
			this.ICButtonRTreeClipboard.Click += new System.EventHandler(this.ICButtonRTreeClipboard_Click);
			// 
            // ICButtonRTreeSave
            // 
			this.ICButtonRTreeSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right))); 
			this.ICButtonRTreeSave.BackColor = System.Drawing.Color.LightSteelBlue;
            this.ICButtonRTreeSave.Enabled = false;
			this.ICButtonRTreeSave.FlatStyle = System.Windows.Forms.FlatStyle.Flat; 
			this.ICButtonRTreeSave.ForeColor = System.Drawing.Color.Navy;
			this.ICButtonRTreeSave.Location = new System.Drawing.Point(650, 6);
            this.ICButtonRTreeSave.Name = "ICButtonRTreeSave";
			this.ICButtonRTreeSave.Size = new System.Drawing.Size(70, 20);
            this.ICButtonRTreeSave.TabIndex = 605;
            this.ICButtonRTreeSave.Text = "Save";
            this.ICButtonRTreeSave.Click += new System.EventHandler(this.ICButtonRTreeSave_Click);
            // 
            // ICLinkLabelRTree
            // 
			this.ICLinkLabelRTree.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right))); 
			this.ICLinkLabelRTree.BackColor = System.Drawing.Color.SteelBlue;
			this.ICLinkLabelRTree.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.ICLinkLabelRTree.ForeColor = System.Drawing.Color.Navy;
			this.ICLinkLabelRTree.Location = new System.Drawing.Point(376, 8);
            this.ICLinkLabelRTree.Name = "ICLinkLabelRTree";
            this.ICLinkLabelRTree.Size = new System.Drawing.Size(56, 16);
            this.ICLinkLabelRTree.TabIndex = 601;
			this.ICLinkLabelRTree.TabStop = true;
			this.ICLinkLabelRTree.LinkColor = System.Drawing.Color.White;
			this.ICLinkLabelRTree.Text = "Zoom out";
			this.ICLinkLabelRTree.Visible = false;
			this.ICLinkLabelRTree.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.ICLinkLabelRTree_LinkClicked);
			// 
            // ICButtonRTreeViewDetail
            // 
			this.ICButtonRTreeViewDetail.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right))); 
			this.ICButtonRTreeViewDetail.BackColor = System.Drawing.Color.LightSteelBlue;
			this.ICButtonRTreeViewDetail.FlatStyle = System.Windows.Forms.FlatStyle.Flat; 
			this.ICButtonRTreeViewDetail.ForeColor = System.Drawing.Color.Navy;
			this.ICButtonRTreeViewDetail.Location = new System.Drawing.Point(434, 6);
            this.ICButtonRTreeViewDetail.Name = "ICButtonRTreeViewDetail";
			this.ICButtonRTreeViewDetail.Size = new System.Drawing.Size(70, 20);
            this.ICButtonRTreeViewDetail.TabIndex = 602;
            this.ICButtonRTreeViewDetail.Text = "View Detail";
			this.ICButtonRTreeViewDetail.Visible = false;
            this.ICButtonRTreeViewDetail.Click += new System.EventHandler(this.ICButtonRTreeViewDetail_Click);
            // 
            // ICButtonRTreeClear
            // 
			this.ICButtonRTreeClear.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right))); 
			this.ICButtonRTreeClear.BackColor = System.Drawing.Color.LightSteelBlue;
			this.ICButtonRTreeClear.FlatStyle = System.Windows.Forms.FlatStyle.Flat; 
			this.ICButtonRTreeClear.ForeColor = System.Drawing.Color.Navy;
			this.ICButtonRTreeClear.Location = new System.Drawing.Point(506, 6);
            this.ICButtonRTreeClear.Name = "ICButtonRTreeClear";
			this.ICButtonRTreeClear.Size = new System.Drawing.Size(70, 20);
            this.ICButtonRTreeClear.TabIndex = 603;
            this.ICButtonRTreeClear.Text = "Clear";
			this.ICButtonRTreeClear.Visible = false;
            this.ICButtonRTreeClear.Click += new System.EventHandler(this.ICButtonRTreeClear_Click);
            // 
            // ICButtonRTreeGo
            // 
			this.ICButtonRTreeGo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right))); 
			this.ICButtonRTreeGo.BackColor = System.Drawing.Color.LightSteelBlue;
            this.ICButtonRTreeGo.Enabled = false;
			this.ICButtonRTreeGo.FlatStyle = System.Windows.Forms.FlatStyle.Flat; 
			this.ICButtonRTreeGo.ForeColor = System.Drawing.Color.Navy;
			this.ICButtonRTreeGo.Location = new System.Drawing.Point(578, 6);
            this.ICButtonRTreeGo.Name = "ICButtonRTreeGo";
			this.ICButtonRTreeGo.Size = new System.Drawing.Size(70, 20);
            this.ICButtonRTreeGo.TabIndex = 604;
            this.ICButtonRTreeGo.Text = "Disabled";
            this.ICButtonRTreeGo.Click += new System.EventHandler(this.ICButtonRTreeGo_Click);
            // 
            // ICPanelRTreeBottom
            // 
            this.ICPanelRTreeBottom.BackColor = System.Drawing.Color.LightSteelBlue;
            this.ICPanelRTreeBottom.Controls.Add(this.ICGroupBoxRTree3);
            this.ICPanelRTreeBottom.Controls.Add(this.ICGroupBoxRTree);
			this.ICPanelRTreeBottom.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ICPanelRTreeBottom.Location = new System.Drawing.Point(0, 32);
            this.ICPanelRTreeBottom.Name = "ICPanelRTreeBottom";
			this.ICPanelRTreeBottom.Size = new System.Drawing.Size(730, 478);
			this.ICPanelRTreeBottom.TabIndex = 11;
            // 
            // ICGroupBoxRTree3
            // 
			this.ICGroupBoxRTree3.Controls.Add(this.ICRTreeLabel);
			this.ICGroupBoxRTree3.Controls.Add(this.ICPictureBoxRTree);
			this.ICGroupBoxRTree3.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ICGroupBoxRTree3.Location = new System.Drawing.Point(0, 136);
            this.ICGroupBoxRTree3.Name = "ICGroupBoxRTree3";
			this.ICGroupBoxRTree3.Size = new System.Drawing.Size(730, 342);
			this.ICGroupBoxRTree3.TabIndex = 7;
			this.ICGroupBoxRTree3.TabStop = false;
            // 
            // ICRTreeLabel
            // 
			this.ICRTreeLabel.BackColor = System.Drawing.Color.White;
			this.ICRTreeLabel.ForeColor = System.Drawing.Color.Black;
			this.ICRTreeLabel.Location = new System.Drawing.Point(8, 20);
            this.ICRTreeLabel.Name = "ICRTreeLabel";
			this.ICRTreeLabel.Size = new System.Drawing.Size(236, 16);
            this.ICRTreeLabel.TabIndex = 0;
            this.ICRTreeLabel.Text = "Click on the node to see the gene list";
			this.ICRTreeLabel.Visible = false;
            // 
            // ICPictureBoxRTree
            // 
			this.ICPictureBoxRTree.BackColor = System.Drawing.Color.PowderBlue;
			this.ICPictureBoxRTree.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ICPictureBoxRTree.Location = new System.Drawing.Point(3, 17);
            this.ICPictureBoxRTree.Name = "ICPictureBoxRTree";
			this.ICPictureBoxRTree.Size = new System.Drawing.Size(724, 322);
			this.ICPictureBoxRTree.TabIndex = 1;
			this.ICPictureBoxRTree.TabStop = false;
            this.ICPictureBoxRTree.Visible = false;
			this.ICPictureBoxRTree.Resize += new System.EventHandler(this.ICPictureBoxRTree_Resize);
			this.ICPictureBoxRTree.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ICPictureBoxRTree_MouseUp);
		}

    }
}
