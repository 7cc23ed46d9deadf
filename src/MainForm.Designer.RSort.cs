/*
 * Sets layout, styling and event handlers for the R tree group, multi-file sort tab and multi-file
 * filter tab controls.
 */
#region Using directives



using System;
using System.Windows.Forms;

#endregion

namespace microArray 
{
	public partial class MainForm : System.Windows.Forms.Form, System.Windows.Forms.IMessageFilter
	{
		/// <summary>
		/// The two images on the sort tab's left panel are read from MainForm's resources.
		/// </summary>
		private void InitializeComponentPart4() 
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(MainForm));
			this.ICPictureBoxRTree.MouseMove += new System.Windows.Forms.MouseEventHandler(this.ICPictureBoxRTree_MouseMove);
			this.ICPictureBoxRTree.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ICPictureBoxRTree_MouseDown);
			this.ICGroupBoxRTree.Controls.Add(this.ICButtonRTreeDel);
			this.ICGroupBoxRTree.Controls.Add(this.ICLabelRTree4);
			this.ICGroupBoxRTree.Controls.Add(this.ICTextBoxRTreeNumPoints);
			this.ICGroupBoxRTree.Controls.Add(this.ICTextBoxRTreePercent);
			this.ICGroupBoxRTree.Controls.Add(this.ICTextBoxRTreeStopAt);
			this.ICGroupBoxRTree.Controls.Add(this.ICLabelRTree3);
			this.ICGroupBoxRTree.Controls.Add(this.ICLabelRTree2);
			this.ICGroupBoxRTree.Controls.Add(this.ICLabelRTree1);
			this.ICGroupBoxRTree.Controls.Add(this.ICListboxFileListRTree);
			this.ICGroupBoxRTree.Controls.Add(this.ICDataGridRTree);
			this.ICGroupBoxRTree.Dock = System.Windows.Forms.DockStyle.Top;
			this.ICGroupBoxRTree.Location = new System.Drawing.Point(0, 0);
			this.ICGroupBoxRTree.Name = "ICGroupBoxRTree";
			this.ICGroupBoxRTree.Size = new System.Drawing.Size(730, 136);
			this.ICGroupBoxRTree.TabIndex = 0;
			this.ICGroupBoxRTree.TabStop = false;
			this.ICGroupBoxRTree.Text = "R Tree Parameter";
			this.ICGroupBoxRTree.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ICGroupBoxRTree_MouseDown);
			// 
			// ICButtonRTreeDel
			// 
			this.ICButtonRTreeDel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.ICButtonRTreeDel.BackColor = System.Drawing.Color.LightSteelBlue;
			this.ICButtonRTreeDel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.ICButtonRTreeDel.ForeColor = System.Drawing.Color.Navy;
			this.ICButtonRTreeDel.Location = new System.Drawing.Point(624, 21);
			this.ICButtonRTreeDel.Name = "ICButtonRTreeDel";
			this.ICButtonRTreeDel.Size = new System.Drawing.Size(100, 19);
			this.ICButtonRTreeDel.TabIndex = 609;
			this.ICButtonRTreeDel.Text = "Clear Data Table";
			this.ICButtonRTreeDel.Visible = false;
			this.ICButtonRTreeDel.Click += new System.EventHandler(this.ICButtonRTreeDel_Click);
			// 
			// ICLabelRTree4
			// 
			this.ICLabelRTree4.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.ICLabelRTree4.Location = new System.Drawing.Point(200, 108);
			this.ICLabelRTree4.Name = "ICLabelRTree4";
			this.ICLabelRTree4.Size = new System.Drawing.Size(16, 23);
			this.ICLabelRTree4.TabIndex = 0;
			this.ICLabelRTree4.Text = "%";
			this.ICLabelRTree4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// ICTextBoxRTreeNumPoints
			// 
			this.ICTextBoxRTreeNumPoints.Location = new System.Drawing.Point(308, 108);
			this.ICTextBoxRTreeNumPoints.Name = "ICTextBoxRTreeNumPoints";
			this.ICTextBoxRTreeNumPoints.Size = new System.Drawing.Size(36, 21);
			this.ICTextBoxRTreeNumPoints.TabIndex = 608;
			this.ICTextBoxRTreeNumPoints.Text = "10";
			this.ICTextBoxRTreeNumPoints.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// ICTextBoxRTreePercent
			// 
			this.ICTextBoxRTreePercent.Location = new System.Drawing.Point(176, 108);
			this.ICTextBoxRTreePercent.Name = "ICTextBoxRTreePercent";
			this.ICTextBoxRTreePercent.Size = new System.Drawing.Size(20, 21);
			this.ICTextBoxRTreePercent.TabIndex = 607;
			this.ICTextBoxRTreePercent.Text = "2";
			this.ICTextBoxRTreePercent.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// ICTextBoxRTreeStopAt
			// 
			this.ICTextBoxRTreeStopAt.Location = new System.Drawing.Point(80, 108);
			this.ICTextBoxRTreeStopAt.Name = "ICTextBoxRTreeStopAt";
			this.ICTextBoxRTreeStopAt.Size = new System.Drawing.Size(20, 21);
			this.ICTextBoxRTreeStopAt.TabIndex = 606;
			this.ICTextBoxRTreeStopAt.Text = "1";
			this.ICTextBoxRTreeStopAt.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// ICLabelRTree3
			// 
			this.ICLabelRTree3.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.ICLabelRTree3.Location = new System.Drawing.Point(212, 108);
			this.ICLabelRTree3.Name = "ICLabelRTree3";
			this.ICLabelRTree3.Size = new System.Drawing.Size(84, 23);
			this.ICLabelRTree3.TabIndex = 0;
			this.ICLabelRTree3.Text = "# of Points :";
			this.ICLabelRTree3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// ICLabelRTree2
			// 
			this.ICLabelRTree2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.ICLabelRTree2.Location = new System.Drawing.Point(112, 108);
			this.ICLabelRTree2.Name = "ICLabelRTree2";
			this.ICLabelRTree2.Size = new System.Drawing.Size(60, 23);
			this.ICLabelRTree2.TabIndex = 210;
			this.ICLabelRTree2.Text = "Shortest :";
			this.ICLabelRTree2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.ICLabelRTree2.Visible = false;
			// 
			// ICLabelRTree1
			// 
			this.ICLabelRTree1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.ICLabelRTree1.Location = new System.Drawing.Point(12, 108);
			this.ICLabelRTree1.Name = "ICLabelRTree1";
			this.ICLabelRTree1.Size = new System.Drawing.Size(64, 23);
			this.ICLabelRTree1.TabIndex = 0;
			this.ICLabelRTree1.Text = "Stops At :";
			this.ICLabelRTree1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.ICLabelRTree1.Visible = false;
			// 
			// ICListboxFileListRTree
			// 
			this.ICListboxFileListRTree.AllowDrop = true;
			this.ICListboxFileListRTree.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.ICListboxFileListRTree.ForeColor = System.Drawing.Color.Navy;
			this.ICListboxFileListRTree.Location = new System.Drawing.Point(8, 20);
			this.ICListboxFileListRTree.Name = "ICListboxFileListRTree";
			this.ICListboxFileListRTree.ScrollAlwaysVisible = true;
			this.ICListboxFileListRTree.SelectionMode = System.Windows.Forms.SelectionMode.None;
			this.ICListboxFileListRTree.Size = new System.Drawing.Size(364, 80);
			this.ICListboxFileListRTree.TabIndex = 0;
			this.ICListboxFileListRTree.TabStop = false;
			// 
			// ICDataGridRTree
			// 
			this.ICDataGridRTree.AlternatingBackColor = System.Drawing.Color.Lavender;
			this.ICDataGridRTree.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right;
			this.ICDataGridRTree.BackColor = System.Drawing.Color.WhiteSmoke;
			this.ICDataGridRTree.BackgroundColor = System.Drawing.Color.LightGray;
			this.ICDataGridRTree.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.ICDataGridRTree.CaptionBackColor = System.Drawing.Color.LightSteelBlue;
			this.ICDataGridRTree.CaptionForeColor = System.Drawing.Color.MidnightBlue;
			this.ICDataGridRTree.DataMember = "";
			this.ICDataGridRTree.FlatMode = true;
			this.ICDataGridRTree.Font = new System.Drawing.Font("Tahoma", 8F);
			this.ICDataGridRTree.ForeColor = System.Drawing.Color.MidnightBlue;
			this.ICDataGridRTree.GridLineColor = System.Drawing.Color.Gainsboro;
			this.ICDataGridRTree.GridLineStyle = System.Windows.Forms.DataGridLineStyle.None;
			this.ICDataGridRTree.HeaderBackColor = System.Drawing.Color.MidnightBlue;
			this.ICDataGridRTree.HeaderFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.ICDataGridRTree.HeaderForeColor = System.Drawing.Color.WhiteSmoke;
			this.ICDataGridRTree.LinkColor = System.Drawing.Color.Teal;
			this.ICDataGridRTree.Location = new System.Drawing.Point(376, 25);
			this.ICDataGridRTree.Name = "ICDataGridRTree";
			this.ICDataGridRTree.ParentRowsBackColor = System.Drawing.Color.Gainsboro;
			this.ICDataGridRTree.ParentRowsForeColor = System.Drawing.Color.MidnightBlue;
			this.ICDataGridRTree.ReadOnly = true;
			this.ICDataGridRTree.SelectionBackColor = System.Drawing.Color.CadetBlue;
			this.ICDataGridRTree.SelectionForeColor = System.Drawing.Color.WhiteSmoke;
			this.ICDataGridRTree.Size = new System.Drawing.Size(348, 107);
			this.ICDataGridRTree.TabIndex = 0;
			this.ICDataGridRTree.TabStop = false;
			this.ICDataGridRTree.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ICMainForm_KeyDown);
			// 
			// ICLabelHeaderRTree
			// 
			this.ICLabelHeaderRTree.BackColor = System.Drawing.Color.SteelBlue;
			this.ICLabelHeaderRTree.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.ICLabelHeaderRTree.Dock = System.Windows.Forms.DockStyle.Top;
			this.ICLabelHeaderRTree.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.ICLabelHeaderRTree.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.ICLabelHeaderRTree.ForeColor = System.Drawing.Color.White;
			this.ICLabelHeaderRTree.Location = new System.Drawing.Point(0, 0);
			this.ICLabelHeaderRTree.Name = "ICLabelHeaderRTree";
			this.ICLabelHeaderRTree.Size = new System.Drawing.Size(730, 32);
			this.ICLabelHeaderRTree.TabIndex = 10;
			this.ICLabelHeaderRTree.Text = "No files loaded";
			this.ICLabelHeaderRTree.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// ICTabRSort
			// 
			this.ICTabRSort.BackColor = System.Drawing.Color.White;
			this.ICTabRSort.Controls.Add(this.ICButtonRSortClipboard);
			this.ICTabRSort.Controls.Add(this.ICRSortPanelRight);
			this.ICTabRSort.Controls.Add(this.ICButtonRSortSave);
			this.ICTabRSort.Controls.Add(this.ICButtonRSortViewDetail);
			this.ICTabRSort.Controls.Add(this.ICButtonRSortClear);
			this.ICTabRSort.Controls.Add(this.ICButtonRSortGo);
			this.ICTabRSort.Controls.Add(this.ICPanelRSortLeft);
			this.ICTabRSort.Controls.Add(this.ICLabelHeaderRSort);
			this.ICTabRSort.Location = new System.Drawing.Point(4, 25);
			this.ICTabRSort.Name = "ICTabRSort";
			this.ICTabRSort.Size = new System.Drawing.Size(730, 510);
			this.ICTabRSort.TabIndex = 8;
			this.ICTabRSort.Text = "Multi-file Sort";
			this.ICTabRSort.Visible = false;
			// 
			// ICButtonRSortClipboard
			// 
			this.ICButtonRSortClipboard.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.ICButtonRSortClipboard.BackColor = System.Drawing.Color.LightSteelBlue;
			this.ICButtonRSortClipboard.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.ICButtonRSortClipboard.ForeColor = System.Drawing.Color.Navy;
			this.ICButtonRSortClipboard.Location = new System.Drawing.Point(328, 6);
			this.ICButtonRSortClipboard.Name = "ICButtonRSortClipboard";
			this.ICButtonRSortClipboard.Size = new System.Drawing.Size(104, 20);
			this.ICButtonRSortClipboard.TabIndex = 513;
			this.ICButtonRSortClipboard.Text = "Copy DataGrid";
			this.ICButtonRSortClipboard.Visible = false;
			this.ICButtonRSortClipboard.Click += new System.EventHandler(this.ICButtonRSortClipboard_Click);
			// 
			// ICRSortPanelRight
			// 
			this.ICRSortPanelRight.Controls.Add(this.ICPanelRSortRight);
			this.ICRSortPanelRight.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ICRSortPanelRight.Location = new System.Drawing.Point(200, 32);
			this.ICRSortPanelRight.Name = "ICRSortPanelRight";
			this.ICRSortPanelRight.Size = new System.Drawing.Size(530, 478);
			this.ICRSortPanelRight.TabIndex = 23;
			// 
			// ICPanelRSortRight
			// 
			this.ICPanelRSortRight.BackColor = System.Drawing.Color.LightSteelBlue;
			this.ICPanelRSortRight.Controls.Add(this.ICGroupBoxRSort4);
			this.ICPanelRSortRight.Controls.Add(this.ICGroupBoxRSort2);
			this.ICPanelRSortRight.Controls.Add(this.ICGroupBoxRSort1);
			this.ICPanelRSortRight.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ICPanelRSortRight.Location = new System.Drawing.Point(0, 0);
			this.ICPanelRSortRight.Name = "ICPanelRSortRight";
			this.ICPanelRSortRight.Size = new System.Drawing.Size(530, 478);
			this.ICPanelRSortRight.TabIndex = 21;
			// 
			// ICGroupBoxRSort4
			// 
			this.ICGroupBoxRSort4.Controls.Add(this.ICRSortPicturebox);
			this.ICGroupBoxRSort4.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ICGroupBoxRSort4.Location = new System.Drawing.Point(0, 256);
			this.ICGroupBoxRSort4.Name = "ICGroupBoxRSort4";
			this.ICGroupBoxRSort4.Size = new System.Drawing.Size(530, 222);
			this.ICGroupBoxRSort4.TabIndex = 20;
			this.ICGroupBoxRSort4.TabStop = false;
			// 
			// ICRSortPicturebox
			// 
			this.ICRSortPicturebox.BackColor = System.Drawing.Color.LightSteelBlue;
			this.ICRSortPicturebox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ICRSortPicturebox.Location = new System.Drawing.Point(3, 17);
			this.ICRSortPicturebox.Name = "ICRSortPicturebox";
			this.ICRSortPicturebox.Size = new System.Drawing.Size(524, 202);
			this.ICRSortPicturebox.TabIndex = 19;
			this.ICRSortPicturebox.TabStop = false;
			this.ICRSortPicturebox.Visible = false;
			this.ICRSortPicturebox.Resize += new System.EventHandler(this.ICRSortPicturebox_Resize);
			this.ICRSortPicturebox.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ICRSortPicturebox_MouseDown);
			// 
			// ICGroupBoxRSort2
			// 
			this.ICGroupBoxRSort2.Controls.Add(this.ICTextBoxRSortSearch);
			this.ICGroupBoxRSort2.Controls.Add(this.ICComboBoxRSortSearch);
			this.ICGroupBoxRSort2.Controls.Add(this.ICButtonRSortSearchGo);
			this.ICGroupBoxRSort2.Controls.Add(this.ICLabelRSortSearch);
			this.ICGroupBoxRSort2.Controls.Add(this.ICDataGridRSort);
			this.ICGroupBoxRSort2.Dock = System.Windows.Forms.DockStyle.Top;
			this.ICGroupBoxRSort2.Location = new System.Drawing.Point(0, 104);
			this.ICGroupBoxRSort2.Name = "ICGroupBoxRSort2";
			this.ICGroupBoxRSort2.Size = new System.Drawing.Size(530, 152);
			this.ICGroupBoxRSort2.TabIndex = 0;
			this.ICGroupBoxRSort2.TabStop = false;
			this.ICGroupBoxRSort2.Text = "Sort Result";
			this.ICGroupBoxRSort2.Visible = false;
			this.ICGroupBoxRSort2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ICGroupBoxRSort2_MouseDown);
			// 
			// ICTextBoxRSortSearch
			// 
			this.ICTextBoxRSortSearch.BackColor = System.Drawing.Color.White;
			this.ICTextBoxRSortSearch.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.ICTextBoxRSortSearch.ForeColor = System.Drawing.Color.Navy;
			this.ICTextBoxRSortSearch.Location = new System.Drawing.Point(100, 12);
			this.ICTextBoxRSortSearch.Name = "ICTextBoxRSortSearch";
			this.ICTextBoxRSortSearch.Size = new System.Drawing.Size(88, 21);
			this.ICTextBoxRSortSearch.TabIndex = 510;
			this.ICTextBoxRSortSearch.Text = "";
			this.ICTextBoxRSortSearch.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.ICTextBoxRSortSearch.Visible = false;
			// 
			// ICComboBoxRSortSearch
			// 
			this.ICComboBoxRSortSearch.BackColor = System.Drawing.Color.White;
			this.ICComboBoxRSortSearch.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.ICComboBoxRSortSearch.Location = new System.Drawing.Point(192, 12);
			this.ICComboBoxRSortSearch.Name = "ICComboBoxRSortSearch";
			this.ICComboBoxRSortSearch.Size = new System.Drawing.Size(152, 21);
			this.ICComboBoxRSortSearch.TabIndex = 511;
			this.ICComboBoxRSortSearch.Visible = false;
			// 
			// ICButtonRSortSearchGo
			// 
			this.ICButtonRSortSearchGo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.ICButtonRSortSearchGo.ForeColor = System.Drawing.Color.Navy;
			this.ICButtonRSortSearchGo.Location = new System.Drawing.Point(344, 12);
			this.ICButtonRSortSearchGo.Name = "ICButtonRSortSearchGo";
			this.ICButtonRSortSearchGo.Size = new System.Drawing.Size(40, 20);
			this.ICButtonRSortSearchGo.TabIndex = 512;
			this.ICButtonRSortSearchGo.Text = "Go";
			this.ICButtonRSortSearchGo.Visible = false;
			this.ICButtonRSortSearchGo.Click += new System.EventHandler(this.ICButtonRSortSearchGo_Click);
			// 
			// ICLabelRSortSearch
			// 
			this.ICLabelRSortSearch.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.ICLabelRSortSearch.Location = new System.Drawing.Point(8, 12);
			this.ICLabelRSortSearch.Name = "ICLabelRSortSearch";
			this.ICLabelRSortSearch.Size = new System.Drawing.Size(92, 23);
			this.ICLabelRSortSearch.TabIndex = 30;
			this.ICLabelRSortSearch.Text = "Search Result:";
			this.ICLabelRSortSearch.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.ICLabelRSortSearch.Visible = false;
			// 
			// ICDataGridRSort
			// 
			this.ICDataGridRSort.AlternatingBackColor = System.Drawing.Color.Lavender;
			this.ICDataGridRSort.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.ICDataGridRSort.BackColor = System.Drawing.Color.WhiteSmoke;
			this.ICDataGridRSort.BackgroundColor = System.Drawing.Color.LightGray;
			this.ICDataGridRSort.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.ICDataGridRSort.CaptionBackColor = System.Drawing.Color.LightSteelBlue;
			this.ICDataGridRSort.CaptionForeColor = System.Drawing.Color.MidnightBlue;
			this.ICDataGridRSort.DataMember = "";
			this.ICDataGridRSort.FlatMode = true;
			this.ICDataGridRSort.Font = new System.Drawing.Font("Tahoma", 8F);
			this.ICDataGridRSort.ForeColor = System.Drawing.Color.MidnightBlue;
			this.ICDataGridRSort.GridLineColor = System.Drawing.Color.Gainsboro;
			this.ICDataGridRSort.GridLineStyle = System.Windows.Forms.DataGridLineStyle.None;
			this.ICDataGridRSort.HeaderBackColor = System.Drawing.Color.MidnightBlue;
			this.ICDataGridRSort.HeaderFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.ICDataGridRSort.HeaderForeColor = System.Drawing.Color.WhiteSmoke;
			this.ICDataGridRSort.LinkColor = System.Drawing.Color.Teal;
			this.ICDataGridRSort.Location = new System.Drawing.Point(4, 29);
			this.ICDataGridRSort.Name = "ICDataGridRSort";
			this.ICDataGridRSort.ParentRowsBackColor = System.Drawing.Color.Gainsboro;
			this.ICDataGridRSort.ParentRowsForeColor = System.Drawing.Color.MidnightBlue;
			this.ICDataGridRSort.ReadOnly = true;
			this.ICDataGridRSort.SelectionBackColor = System.Drawing.Color.CadetBlue;
			this.ICDataGridRSort.SelectionForeColor = System.Drawing.Color.WhiteSmoke;
			this.ICDataGridRSort.Size = new System.Drawing.Size(522, 188);
			this.ICDataGridRSort.TabIndex = 0;
			this.ICDataGridRSort.TabStop = false;
			this.ICDataGridRSort.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ICMainForm_KeyDown);
			// 
			// ICGroupBoxRSort1
			// 
			this.ICGroupBoxRSort1.Controls.Add(this.ICListboxFileListRepCluster);
			this.ICGroupBoxRSort1.Controls.Add(this.ICLabelRSort3);
			this.ICGroupBoxRSort1.Controls.Add(this.ICComboBoxRSort);
			this.ICGroupBoxRSort1.Controls.Add(this.ICLabelRSort1);
			this.ICGroupBoxRSort1.Controls.Add(this.ICComboBoxRSort2);
			this.ICGroupBoxRSort1.Controls.Add(this.ICTextBoxRSortTo);
			this.ICGroupBoxRSort1.Controls.Add(this.ICTextBoxRSortFrom);
			this.ICGroupBoxRSort1.Controls.Add(this.ICLabelRSort2);
			this.ICGroupBoxRSort1.Controls.Add(this.ICButtonRSortGo22);
			this.ICGroupBoxRSort1.Controls.Add(this.ICLabelRSort4);
			this.ICGroupBoxRSort1.Dock = System.Windows.Forms.DockStyle.Top;
			this.ICGroupBoxRSort1.Location = new System.Drawing.Point(0, 0);
			this.ICGroupBoxRSort1.Name = "ICGroupBoxRSort1";
			this.ICGroupBoxRSort1.Size = new System.Drawing.Size(530, 104);
			this.ICGroupBoxRSort1.TabIndex = 0;
			this.ICGroupBoxRSort1.TabStop = false;
			this.ICGroupBoxRSort1.Text = "R Sort Parameters";
			this.ICGroupBoxRSort1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ICGroupBoxRSort1_MouseDown);
			// 
			// ICListboxFileListRepCluster
			// 
			this.ICListboxFileListRepCluster.AllowDrop = true;
			this.ICListboxFileListRepCluster.Anchor = (System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.ICListboxFileListRepCluster.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.ICListboxFileListRepCluster.ForeColor = System.Drawing.Color.Navy;
			this.ICListboxFileListRepCluster.Location = new System.Drawing.Point(280, 19);
			this.ICListboxFileListRepCluster.Name = "ICListboxFileListRepCluster";
			this.ICListboxFileListRepCluster.ScrollAlwaysVisible = true;
			this.ICListboxFileListRepCluster.SelectionMode = System.Windows.Forms.SelectionMode.None;
			this.ICListboxFileListRepCluster.Size = new System.Drawing.Size(244, 80);
			this.ICListboxFileListRepCluster.TabIndex = 0;
			this.ICListboxFileListRepCluster.TabStop = false;
			// 
			// ICLabelRSort3
			// 
			this.ICLabelRSort3.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.ICLabelRSort3.Location = new System.Drawing.Point(16, 72);
			this.ICLabelRSort3.Name = "ICLabelRSort3";
			this.ICLabelRSort3.Size = new System.Drawing.Size(84, 23);
			this.ICLabelRSort3.TabIndex = 23;
			this.ICLabelRSort3.Text = "Value Range";
			this.ICLabelRSort3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.ICLabelRSort3.Visible = false;
			// 
			// ICComboBoxRSort
			// 
			this.ICComboBoxRSort.Location = new System.Drawing.Point(104, 20);
			this.ICComboBoxRSort.Name = "ICComboBoxRSort";
			this.ICComboBoxRSort.Size = new System.Drawing.Size(128, 21);
			this.ICComboBoxRSort.TabIndex = 505;
			this.ICComboBoxRSort.Visible = false;
			// 
			// ICLabelRSort1
			// 
			this.ICLabelRSort1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.ICLabelRSort1.Location = new System.Drawing.Point(16, 24);
			this.ICLabelRSort1.Name = "ICLabelRSort1";
			this.ICLabelRSort1.Size = new System.Drawing.Size(84, 23);
			this.ICLabelRSort1.TabIndex = 19;
			this.ICLabelRSort1.Text = "Sort Column :";
			this.ICLabelRSort1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.ICLabelRSort1.Visible = false;
			// 
			// ICComboBoxRSort2
			// 
			this.ICComboBoxRSort2.Location = new System.Drawing.Point(104, 48);
			this.ICComboBoxRSort2.Name = "ICComboBoxRSort2";
			this.ICComboBoxRSort2.Size = new System.Drawing.Size(128, 21);
			this.ICComboBoxRSort2.TabIndex = 507;
			this.ICComboBoxRSort2.Visible = false;
			// 
			// ICTextBoxRSortTo
			// 
			this.ICTextBoxRSortTo.Location = new System.Drawing.Point(180, 76);
			this.ICTextBoxRSortTo.Name = "ICTextBoxRSortTo";
			this.ICTextBoxRSortTo.Size = new System.Drawing.Size(52, 21);
			this.ICTextBoxRSortTo.TabIndex = 509;
			this.ICTextBoxRSortTo.Text = "";
			this.ICTextBoxRSortTo.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.ICTextBoxRSortTo.Visible = false;
			// 
			// ICTextBoxRSortFrom
			// 
			this.ICTextBoxRSortFrom.Location = new System.Drawing.Point(104, 76);
			this.ICTextBoxRSortFrom.Name = "ICTextBoxRSortFrom";
			this.ICTextBoxRSortFrom.Size = new System.Drawing.Size(52, 21);
			this.ICTextBoxRSortFrom.TabIndex = 508;
			this.ICTextBoxRSortFrom.Text = "";
			this.ICTextBoxRSortFrom.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.ICTextBoxRSortFrom.Visible = false;
			// 
			// ICLabelRSort2
			// 
			this.ICLabelRSort2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.ICLabelRSort2.Location = new System.Drawing.Point(16, 48);
			this.ICLabelRSort2.Name = "ICLabelRSort2";
			this.ICLabelRSort2.Size = new System.Drawing.Size(84, 23);
			this.ICLabelRSort2.TabIndex = 21;
			this.ICLabelRSort2.Text = "Filter By :";
			this.ICLabelRSort2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.ICLabelRSort2.Visible = false;
			// 
			// ICButtonRSortGo22
			// 
			this.ICButtonRSortGo22.BackColor = System.Drawing.Color.LightSteelBlue;
			this.ICButtonRSortGo22.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.ICButtonRSortGo22.ForeColor = System.Drawing.Color.Navy;
			this.ICButtonRSortGo22.Location = new System.Drawing.Point(236, 20);
			this.ICButtonRSortGo22.Name = "ICButtonRSortGo22";
			this.ICButtonRSortGo22.Size = new System.Drawing.Size(40, 20);
			this.ICButtonRSortGo22.TabIndex = 506;
			this.ICButtonRSortGo22.Text = "Go";
			this.ICButtonRSortGo22.Visible = false;
			this.ICButtonRSortGo22.Click += new System.EventHandler(this.ICButtonRSortGo2_Click);
			// 
			// ICLabelRSort4
			// 
			this.ICLabelRSort4.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.ICLabelRSort4.Location = new System.Drawing.Point(156, 76);
			this.ICLabelRSort4.Name = "ICLabelRSort4";
			this.ICLabelRSort4.Size = new System.Drawing.Size(20, 23);
			this.ICLabelRSort4.TabIndex = 24;
			this.ICLabelRSort4.Text = "To";
			this.ICLabelRSort4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.ICLabelRSort4.Visible = false;
			// 
			// ICButtonRSortSave
			// 
			this.ICButtonRSortSave.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.ICButtonRSortSave.BackColor = System.Drawing.Color.LightSteelBlue;
			this.ICButtonRSortSave.Enabled = false;
			this.ICButtonRSortSave.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.ICButtonRSortSave.ForeColor = System.Drawing.Color.Navy;
			this.ICButtonRSortSave.Location = new System.Drawing.Point(650, 6);
			this.ICButtonRSortSave.Name = "ICButtonRSortSave";
			this.ICButtonRSortSave.Size = new System.Drawing.Size(70, 20);
			this.ICButtonRSortSave.TabIndex = 504;
			this.ICButtonRSortSave.Text = "Save";
			this.ICButtonRSortSave.Click += new System.EventHandler(this.ICButtonRSortSave_Click);
			// 
			// ICButtonRSortViewDetail
			// 
			this.ICButtonRSortViewDetail.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.ICButtonRSortViewDetail.BackColor = System.Drawing.Color.LightSteelBlue;
			this.ICButtonRSortViewDetail.Enabled = false;
			this.ICButtonRSortViewDetail.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.ICButtonRSortViewDetail.ForeColor = System.Drawing.Color.Navy;
			this.ICButtonRSortViewDetail.Location = new System.Drawing.Point(506, 6);
			this.ICButtonRSortViewDetail.Name = "ICButtonRSortViewDetail";
			this.ICButtonRSortViewDetail.Size = new System.Drawing.Size(70, 20);
			this.ICButtonRSortViewDetail.TabIndex = 502;
			this.ICButtonRSortViewDetail.Text = "View Detail";
			this.ICButtonRSortViewDetail.Click += new System.EventHandler(this.ICButtonRSortViewDetail_Click);
			// 
			// ICButtonRSortClear
			// 
			this.ICButtonRSortClear.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.ICButtonRSortClear.BackColor = System.Drawing.Color.LightSteelBlue;
			this.ICButtonRSortClear.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.ICButtonRSortClear.ForeColor = System.Drawing.Color.Navy;
			this.ICButtonRSortClear.Location = new System.Drawing.Point(434, 6);
			this.ICButtonRSortClear.Name = "ICButtonRSortClear";
			this.ICButtonRSortClear.Size = new System.Drawing.Size(70, 20);
			this.ICButtonRSortClear.TabIndex = 501;
			this.ICButtonRSortClear.Text = "Clear";
			this.ICButtonRSortClear.Click += new System.EventHandler(this.ICButtonRSortClear_Click);
			// 
			// ICButtonRSortGo
			// 
			this.ICButtonRSortGo.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.ICButtonRSortGo.BackColor = System.Drawing.Color.LightSteelBlue;
			this.ICButtonRSortGo.Enabled = false;
			this.ICButtonRSortGo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.ICButtonRSortGo.ForeColor = System.Drawing.Color.Navy;
			this.ICButtonRSortGo.Location = new System.Drawing.Point(578, 6);
			this.ICButtonRSortGo.Name = "ICButtonRSortGo";
			this.ICButtonRSortGo.Size = new System.Drawing.Size(70, 20);
			this.ICButtonRSortGo.TabIndex = 503;
			this.ICButtonRSortGo.Text = "Disabled";
			this.ICButtonRSortGo.Click += new System.EventHandler(this.ICButtonRSortGo_Click);
			// 
			// ICPanelRSortLeft
			// 
			this.ICPanelRSortLeft.Controls.Add(this.ICPictureBoxRSort2);
			this.ICPanelRSortLeft.Controls.Add(this.ICPictureBoxRSort);
			this.ICPanelRSortLeft.Dock = System.Windows.Forms.DockStyle.Left;
			this.ICPanelRSortLeft.Location = new System.Drawing.Point(0, 32);
			this.ICPanelRSortLeft.Name = "ICPanelRSortLeft";
			this.ICPanelRSortLeft.Size = new System.Drawing.Size(200, 478);
			this.ICPanelRSortLeft.TabIndex = 20;
			// 
			// ICPictureBoxRSort2
			// 
			this.ICPictureBoxRSort2.BackColor = System.Drawing.Color.LightSteelBlue;
			this.ICPictureBoxRSort2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ICPictureBoxRSort2.Image = ((System.Drawing.Image)(resources.GetObject("ICPictureBoxRSort2.Image")));
			this.ICPictureBoxRSort2.Location = new System.Drawing.Point(0, 100);
			this.ICPictureBoxRSort2.Name = "ICPictureBoxRSort2";
			this.ICPictureBoxRSort2.Size = new System.Drawing.Size(200, 378);
			this.ICPictureBoxRSort2.TabIndex = 1;
			this.ICPictureBoxRSort2.TabStop = false;
			// 
			// ICPictureBoxRSort
			// 
			this.ICPictureBoxRSort.Dock = System.Windows.Forms.DockStyle.Top;
			this.ICPictureBoxRSort.Image = ((System.Drawing.Image)(resources.GetObject("ICPictureBoxRSort.Image")));
			this.ICPictureBoxRSort.Location = new System.Drawing.Point(0, 0);
			this.ICPictureBoxRSort.Name = "ICPictureBoxRSort";
			this.ICPictureBoxRSort.Size = new System.Drawing.Size(200, 100);
			this.ICPictureBoxRSort.TabIndex = 0;
			this.ICPictureBoxRSort.TabStop = false;
			// 
			// ICLabelHeaderRSort
			// 
			this.ICLabelHeaderRSort.BackColor = System.Drawing.Color.SteelBlue;
			this.ICLabelHeaderRSort.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.ICLabelHeaderRSort.Dock = System.Windows.Forms.DockStyle.Top;
			this.ICLabelHeaderRSort.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.ICLabelHeaderRSort.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.ICLabelHeaderRSort.ForeColor = System.Drawing.Color.White;
			this.ICLabelHeaderRSort.Location = new System.Drawing.Point(0, 0);
			this.ICLabelHeaderRSort.Name = "ICLabelHeaderRSort";
			this.ICLabelHeaderRSort.Size = new System.Drawing.Size(730, 32);
			this.ICLabelHeaderRSort.TabIndex = 0;
			this.ICLabelHeaderRSort.Text = "No files loaded";
			this.ICLabelHeaderRSort.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// ICTabRFilter
			// 
			this.ICTabRFilter.BackColor = System.Drawing.Color.LightSteelBlue;
			this.ICTabRFilter.Controls.Add(this.ICButtonRFilterClipboard);
			this.ICTabRFilter.Controls.Add(this.ICPanelRFilterMain);
			this.ICTabRFilter.Controls.Add(this.ICButtonRFilterViewDetail);
			this.ICTabRFilter.Controls.Add(this.ICButtonRFilterSave);
			this.ICTabRFilter.Controls.Add(this.ICButtonRFilterClear);
			this.ICTabRFilter.Controls.Add(this.ICLabelHeaderReplicate);
			this.ICTabRFilter.Location = new System.Drawing.Point(4, 25);
			this.ICTabRFilter.Name = "ICTabRFilter";
			this.ICTabRFilter.Size = new System.Drawing.Size(730, 510);
			this.ICTabRFilter.TabIndex = 2;
			this.ICTabRFilter.Text = "Multi-file Filter";
			this.ICTabRFilter.Visible = false;
			// 
			// ICButtonRFilterClipboard
			// 
			this.ICButtonRFilterClipboard.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.ICButtonRFilterClipboard.BackColor = System.Drawing.Color.LightSteelBlue;
			this.ICButtonRFilterClipboard.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.ICButtonRFilterClipboard.ForeColor = System.Drawing.Color.Navy;
			this.ICButtonRFilterClipboard.Location = new System.Drawing.Point(400, 6);
			this.ICButtonRFilterClipboard.Name = "ICButtonRFilterClipboard";
			this.ICButtonRFilterClipboard.Size = new System.Drawing.Size(104, 20);
			this.ICButtonRFilterClipboard.TabIndex = 411;
			this.ICButtonRFilterClipboard.Text = "Copy DataGrid";
			this.ICButtonRFilterClipboard.Visible = false;
			this.ICButtonRFilterClipboard.Click += new System.EventHandler(this.ICButtonRFilterClipboard_Click);
			// 
			// ICPanelRFilterMain
			// 
			this.ICPanelRFilterMain.Controls.Add(this.ICPanelRFilterRight);
			this.ICPanelRFilterMain.Controls.Add(this.ICPanelRFilterLeft);
			this.ICPanelRFilterMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ICPanelRFilterMain.Location = new System.Drawing.Point(0, 32);
			this.ICPanelRFilterMain.Name = "ICPanelRFilterMain";
			this.ICPanelRFilterMain.Size = new System.Drawing.Size(730, 478);
			this.ICPanelRFilterMain.TabIndex = 45;
			// 
			// ICPanelRFilterRight
			// 
			this.ICPanelRFilterRight.Controls.Add(this.ICGroupBoxRFilter3);
			this.ICPanelRFilterRight.Controls.Add(this.ICGroupBoxRFilter2);
			this.ICPanelRFilterRight.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ICPanelRFilterRight.Location = new System.Drawing.Point(200, 0);
			this.ICPanelRFilterRight.Name = "ICPanelRFilterRight";
			this.ICPanelRFilterRight.Size = new System.Drawing.Size(530, 478);
			this.ICPanelRFilterRight.TabIndex = 46;
			// 
			// ICGroupBoxRFilter3
			// 
			this.ICGroupBoxRFilter3.Controls.Add(this.ICTextBoxRFilterSearch);
			this.ICGroupBoxRFilter3.Controls.Add(this.ICComboBoxRFilterSearch);
			this.ICGroupBoxRFilter3.Controls.Add(this.ICLabelRFilterSearch);
			this.ICGroupBoxRFilter3.Controls.Add(this.ICButtonRFilterSearchGo);
			this.ICGroupBoxRFilter3.Controls.Add(this.ICDataGridRFilter);
			this.ICGroupBoxRFilter3.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ICGroupBoxRFilter3.Location = new System.Drawing.Point(0, 112);
			this.ICGroupBoxRFilter3.Name = "ICGroupBoxRFilter3";
			this.ICGroupBoxRFilter3.Size = new System.Drawing.Size(530, 366);
			this.ICGroupBoxRFilter3.TabIndex = 0;
			this.ICGroupBoxRFilter3.TabStop = false;
			this.ICGroupBoxRFilter3.Text = "Replicate Filter Result";
			// 
			// ICTextBoxRFilterSearch
			// 
			this.ICTextBoxRFilterSearch.BackColor = System.Drawing.Color.White;
			this.ICTextBoxRFilterSearch.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.ICTextBoxRFilterSearch.ForeColor = System.Drawing.Color.Navy;
			this.ICTextBoxRFilterSearch.Location = new System.Drawing.Point(100, 12);
			this.ICTextBoxRFilterSearch.Name = "ICTextBoxRFilterSearch";
			this.ICTextBoxRFilterSearch.Size = new System.Drawing.Size(92, 21);
			this.ICTextBoxRFilterSearch.TabIndex = 408;
			this.ICTextBoxRFilterSearch.Text = "";
			this.ICTextBoxRFilterSearch.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.ICTextBoxRFilterSearch.Visible = false;
			// 
			// ICComboBoxRFilterSearch
			// 
			this.ICComboBoxRFilterSearch.BackColor = System.Drawing.Color.White;
			this.ICComboBoxRFilterSearch.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.ICComboBoxRFilterSearch.Location = new System.Drawing.Point(196, 12);
			this.ICComboBoxRFilterSearch.Name = "ICComboBoxRFilterSearch";
			this.ICComboBoxRFilterSearch.Size = new System.Drawing.Size(152, 21);
			this.ICComboBoxRFilterSearch.TabIndex = 409;
			this.ICComboBoxRFilterSearch.Visible = false;
			// 
			// ICLabelRFilterSearch
			// 
			this.ICLabelRFilterSearch.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.ICLabelRFilterSearch.Location = new System.Drawing.Point(8, 12);
			this.ICLabelRFilterSearch.Name = "ICLabelRFilterSearch";
			this.ICLabelRFilterSearch.Size = new System.Drawing.Size(92, 23);
			this.ICLabelRFilterSearch.TabIndex = 15;
			this.ICLabelRFilterSearch.Text = "Search Result:";
			this.ICLabelRFilterSearch.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.ICLabelRFilterSearch.Visible = false;
			// 
			// ICButtonRFilterSearchGo
			// 
			this.ICButtonRFilterSearchGo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.ICButtonRFilterSearchGo.ForeColor = System.Drawing.Color.Navy;
			this.ICButtonRFilterSearchGo.Location = new System.Drawing.Point(348, 12);
			this.ICButtonRFilterSearchGo.Name = "ICButtonRFilterSearchGo";
			this.ICButtonRFilterSearchGo.Size = new System.Drawing.Size(40, 20);
			this.ICButtonRFilterSearchGo.TabIndex = 410;
			this.ICButtonRFilterSearchGo.Text = "Go";
			this.ICButtonRFilterSearchGo.Visible = false;
			this.ICButtonRFilterSearchGo.Click += new System.EventHandler(this.ICButtonRFilterSearchGo_Click);
			// 
			// ICDataGridRFilter
			// 
			this.ICDataGridRFilter.AlternatingBackColor = System.Drawing.Color.Lavender;
			this.ICDataGridRFilter.BackColor = System.Drawing.Color.WhiteSmoke;
			this.ICDataGridRFilter.BackgroundColor = System.Drawing.Color.LightGray;
			this.ICDataGridRFilter.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.ICDataGridRFilter.CaptionBackColor = System.Drawing.Color.LightSteelBlue;
			this.ICDataGridRFilter.CaptionForeColor = System.Drawing.Color.MidnightBlue;
			this.ICDataGridRFilter.DataMember = "";
			this.ICDataGridRFilter.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ICDataGridRFilter.FlatMode = true;
			this.ICDataGridRFilter.Font = new System.Drawing.Font("Tahoma", 8F);
			this.ICDataGridRFilter.ForeColor = System.Drawing.Color.MidnightBlue;
			this.ICDataGridRFilter.GridLineColor = System.Drawing.Color.Gainsboro;
			this.ICDataGridRFilter.GridLineStyle = System.Windows.Forms.DataGridLineStyle.None;
			this.ICDataGridRFilter.HeaderBackColor = System.Drawing.Color.MidnightBlue;
			this.ICDataGridRFilter.HeaderFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.ICDataGridRFilter.HeaderForeColor = System.Drawing.Color.WhiteSmoke;
			this.ICDataGridRFilter.LinkColor = System.Drawing.Color.Teal;
			this.ICDataGridRFilter.Location = new System.Drawing.Point(3, 17);
			this.ICDataGridRFilter.Name = "ICDataGridRFilter";
			this.ICDataGridRFilter.ParentRowsBackColor = System.Drawing.Color.Gainsboro;
			this.ICDataGridRFilter.ParentRowsForeColor = System.Drawing.Color.MidnightBlue;
			this.ICDataGridRFilter.ReadOnly = true;
			this.ICDataGridRFilter.SelectionBackColor = System.Drawing.Color.CadetBlue;
			this.ICDataGridRFilter.SelectionForeColor = System.Drawing.Color.WhiteSmoke;
			this.ICDataGridRFilter.Size = new System.Drawing.Size(524, 346);
			this.ICDataGridRFilter.TabIndex = 16;
			this.ICDataGridRFilter.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ICMainForm_KeyDown);
			// 
			// ICGroupBoxRFilter2
			// 
			this.ICGroupBoxRFilter2.BackColor = System.Drawing.Color.LightSteelBlue;
			this.ICGroupBoxRFilter2.Controls.Add(this.ICLabelRFilterMinPercent);
			this.ICGroupBoxRFilter2.Controls.Add(this.ICLabelRFilterMaxPercent);
			this.ICGroupBoxRFilter2.Controls.Add(this.ICLabelMax);
			this.ICGroupBoxRFilter2.Controls.Add(this.ICTextboxRFilterMin);
			this.ICGroupBoxRFilter2.Controls.Add(this.ICLabelMin);
			this.ICGroupBoxRFilter2.Controls.Add(this.ICTextboxRFilterMax);
			this.ICGroupBoxRFilter2.Controls.Add(this.ICComboBoxRFilter);
			this.ICGroupBoxRFilter2.Controls.Add(this.ICLabelFilterOptions);
			this.ICGroupBoxRFilter2.Controls.Add(this.ICButtonRFilterGo);
			this.ICGroupBoxRFilter2.Controls.Add(this.ICListboxFileListRFilter);
			this.ICGroupBoxRFilter2.Dock = System.Windows.Forms.DockStyle.Top;
			this.ICGroupBoxRFilter2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.ICGroupBoxRFilter2.Location = new System.Drawing.Point(0, 0);
			this.ICGroupBoxRFilter2.Name = "ICGroupBoxRFilter2";
			this.ICGroupBoxRFilter2.Size = new System.Drawing.Size(530, 112);
			this.ICGroupBoxRFilter2.TabIndex = 0;
			this.ICGroupBoxRFilter2.TabStop = false;
			this.ICGroupBoxRFilter2.Text = "Replicate Filter";
			this.ICGroupBoxRFilter2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ICGroupBoxRFilter2_MouseDown);
			// 
			// ICLabelRFilterMinPercent
			// 
			this.ICLabelRFilterMinPercent.Location = new System.Drawing.Point(196, 84);
			this.ICLabelRFilterMinPercent.Name = "ICLabelRFilterMinPercent";
			this.ICLabelRFilterMinPercent.Size = new System.Drawing.Size(24, 16);
			this.ICLabelRFilterMinPercent.TabIndex = 0;
			this.ICLabelRFilterMinPercent.Text = "%";
			this.ICLabelRFilterMinPercent.Visible = false;
			// 
			// ICLabelRFilterMaxPercent
			// 
			this.ICLabelRFilterMaxPercent.Location = new System.Drawing.Point(196, 60);
			this.ICLabelRFilterMaxPercent.Name = "ICLabelRFilterMaxPercent";
			this.ICLabelRFilterMaxPercent.Size = new System.Drawing.Size(24, 16);
			this.ICLabelRFilterMaxPercent.TabIndex = 0;
			this.ICLabelRFilterMaxPercent.Text = "%";
			this.ICLabelRFilterMaxPercent.Visible = false;
			// 
			// ICLabelMax
			// 
			this.ICLabelMax.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.ICLabelMax.Location = new System.Drawing.Point(60, 56);
			this.ICLabelMax.Name = "ICLabelMax";
			this.ICLabelMax.Size = new System.Drawing.Size(72, 23);
			this.ICLabelMax.TabIndex = 0;
			this.ICLabelMax.Text = "Max value:";
			this.ICLabelMax.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// ICTextboxRFilterMin
			// 
			this.ICTextboxRFilterMin.BackColor = System.Drawing.Color.White;
			this.ICTextboxRFilterMin.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.ICTextboxRFilterMin.ForeColor = System.Drawing.Color.Navy;
			this.ICTextboxRFilterMin.Location = new System.Drawing.Point(144, 80);
			this.ICTextboxRFilterMin.Name = "ICTextboxRFilterMin";
			this.ICTextboxRFilterMin.Size = new System.Drawing.Size(48, 21);
			this.ICTextboxRFilterMin.TabIndex = 407;
			this.ICTextboxRFilterMin.Text = "";
			this.ICTextboxRFilterMin.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
		}
	}
}
