/*
 * Drives the R Tree tab: gathering replicate files from the experiment tree, building and drawing
 * the tree, zooming into a dragged square and acting on a clicked node's gene list.
 * Add_to_RTree_list fills ICListboxFileListRTree from one experiment only. GO turns that list into
 * full paths in arrRTreeFileList, loads objRTreeTables and hands them, with the form's parameters,
 * to a new objRTree. PopulateRTreeDS takes a node's gene list as dsRTree and mirrors it into
 * objGeneTableRTree for the save, detail, delete and clipboard buttons.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using Microsoft.Win32;
using microArray.common;
using microArray.replicate;
using microArray.plots;

namespace microArray
{
	public partial class MainForm : System.Windows.Forms.Form, IMessageFilter
	{
		private void ICPictureBoxRTree_Resize(object sender, System.EventArgs e) {
		}
		private void Add_to_RTree_list_Click(object sender, System.EventArgs e) {
			// Convert.ToInt32 throws on a non-numeric entry. The experiment prefix is the selected
			// path up to its first '/'. A path with no '/' gives IndexOf -1, and Substring then
			// throws.
			intRTreeNumNodes = Convert.ToInt32(ICTextBoxRTreeNumPoints.Text);
			string strTemp = ICTreeView.SelectedNode.FullPath.Substring(0,ICTreeView.SelectedNode.FullPath.IndexOf("/"));
			strRTreeLabName = getSelectedLabName();

			//need to make the file to the same lab name
			bool blnDiffExperiment = false;
			// Every listed path must start with that prefix. With LabA/run1.dat listed, picking
			// LabB/run2.dat gives prefix LabB, and nothing is added.
			for (int intFile=0;intFile<ICListboxFileListRTree.Items.Count;intFile++) {
				if (!ICListboxFileListRTree.Items[intFile].ToString().StartsWith(strTemp)) {
					MessageBox.Show("You can not add different experiment to the same replicated list");
					blnDiffExperiment = true;
					break;
				}
			}
			
			//if same lab then add the file
			if (!blnDiffExperiment) {
				// A node whose path contains .dat is added as one file; any other node adds each
				// direct child, one level deep.
				if (ICTreeView.SelectedNode.FullPath.IndexOf(".dat") >=0) {
					ICListboxFileListRTree.Items.Add(ICTreeView.SelectedNode.FullPath);
				}
				else {
					for (int intChild =0; intChild < ICTreeView.SelectedNode.Nodes.Count; intChild++) {
						ICListboxFileListRTree.Items.Add(ICTreeView.SelectedNode.Nodes[intChild].FullPath);
					}
				}
			}

			ICTabcontrol.SelectedTab = ICTabRTree;
			// Building needs two or more files, so GO is enabled only then.
			if (ICListboxFileListRTree.Items.Count == 1) { //disable GO button
					ICButtonRTreeGo.Enabled = false;
					ICButtonRTreeGo.Text = "Disabled";
					MessageBox.Show(ICListboxFileListRTree.Items.Count + " file is selected for Replicate Tree.  You need at least one more file to continue.");

					ICLabelHeaderRTree.Text = ICListboxFileListRTree.Items.Count + " file loaded";
			}
			else if (ICListboxFileListRTree.Items.Count > 1) {
				ICButtonRTreeGo.Enabled = true;
				ICButtonRTreeGo.Text = "GO";
				ICLabelHeaderRTree.Text = ICListboxFileListRTree.Items.Count + " files loaded.";
			}
			else {
				ICButtonRTreeGo.Enabled = false;
				ICButtonRTreeGo.Text = "Disabled";
				ICLabelHeaderRTree.Text = "No files loaded";
			}
			ICButtonRTreeClear.Visible = true;
			ICGroupBoxResearch.Focus();
		}
		private void ICButtonRTreeGo_Click(object sender, System.EventArgs e) {
			// The button doubles as Stop: its text becomes Stop before the build, and a click
			// while it reads Stop asks objRTree to halt.
			if (ICButtonRTreeGo.Text.Equals("Stop")) {
				objRTree.StopNow();
			}
			else {
				ICButtonRTreeGo.Text = "Stop";
				ICButtonRTreeGo.Refresh();
				ICPictureBoxRTree.Visible = true;
				this.ICButtonRTreeClear.Visible = true;

				// List entries are relative to the experiments folder under strUserDataDir.
				arrRTreeFileList = new string[ICListboxFileListRTree.Items.Count];
				for (int intFile=0;intFile<ICListboxFileListRTree.Items.Count;intFile++) {
					arrRTreeFileList[intFile] = this.strUserDataDir + "/experiments/" + ICListboxFileListRTree.Items[intFile];
				}
				//generate rtree tables
				string strMapFile = getFirstTreatedFile(strUserDataDir + "/experiments/" + strRTreeLabName);
				// A null result means the lab has no treated file to use as the map, so the button
				// is reset to GO and no tables are built.
				if (strMapFile == null) {
					MessageBox.Show("Error!  There is no treated data file for the gene-list " + arrRTreeFileList[0]);
					ICButtonRTreeGo.Text = "GO";
					return;
				}
				objRTreeTables = new ReplicateTables(arrRTreeFileList);
				//load replicate tables!
				objRTreeTables.loadReplicateTables(arrRTreeFileList, strMapFile);
				
				this.Cursor = Cursors.Default;
				// Every GO builds the tree from the tables just loaded and the current parameters;
				// the link label redraws the last one.
				objRTree = new RTree(this, objRTreeTables, this.ICTextBoxRTreeNumPoints.Text, this.ICTextBoxRTreePercent.Text, this.ICTextBoxRTreeStopAt.Text, this.ICPictureBoxRTree);
				objRTree.Go();
				// The node count box is reset to the value parsed when files were last added.
				ICTextBoxRTreeNumPoints.Text = intRTreeNumNodes.ToString();
				ICRTreeLabel.Visible = true;
				ICLinkLabelRTree.Visible = true;
				ICGroupBoxResearch.Focus();
			}
		}
		public void SetRTreeNumPoints(int numPoints) {
			ICTextBoxRTreeNumPoints.Text = numPoints.ToString();
			ICTextBoxRTreeNumPoints.Refresh();
		}
		/// <summary>
		/// Tables[0] gives the row count, and the grid binds the member GeneTable. Each Gene ID
		/// becomes a GeneColumns entry with blnSaveThis set, counted in intNumRows, so
		/// objGeneTableRTree matches the grid row for row.
		/// </summary>
		public void PopulateRTreeDS(DataSet objDS) {
			dsRTree = objDS;
			ICRTreeLabel.Text = "Total # of genes under the selected node is " + dsRTree.Tables[0].Rows.Count.ToString();
			//need to convert dataset (geneid, description) to GeneTable for sel/unsel button
			objGeneTableRTree = new GeneTable();
			objGeneTableRTree.strMapFile = objRTreeTables.arrGeneTables[0].strMapFile;
			for (int intRow = 0; intRow < dsRTree.Tables[0].Rows.Count; intRow++) {
				objGeneTableRTree.arrGeneColumns[intRow] = new GeneColumns();
				objGeneTableRTree.arrGeneColumns[intRow].ID = dsRTree.Tables[0].Rows[intRow]["Gene ID"].ToString();
				objGeneTableRTree.arrGeneColumns[intRow].blnSaveThis = true;
				objGeneTableRTree.intNumRows++;
			}
			ICDataGridRTree.Visible = false;
			AutoResizeDataGridTableStyle ATS = new AutoResizeDataGridTableStyle();
			ICDataGridRTree.Resize += new System.EventHandler(ATS.OnDataGridResize);
			ICDataGridRTree.VisibleChanged += new System.EventHandler(ATS.OnDataGridResize);
			ATS.MappingName = "GeneTable";
			ICDataGridRTree.TableStyles.Clear();
			ICDataGridRTree.TableStyles.Add(ATS);
			ICDataGridRTree.SetDataBinding(dsRTree, "GeneTable");
			ICDataGridRTree.Visible = true;
			
			this.ICButtonRTreeViewDetail.Visible = true;
			ICButtonRTreeSave.Enabled = true;
			this.ICButtonRTreeDel.Visible = true;
			this.ICButtonRTreeClipboard.Visible = true;
			ICGroupBoxResearch.Focus();
		}
		
		private void ICPictureBoxRTree_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e) {
			if (e.Button == MouseButtons.Left) {
				blnMouseDown = true;
				m_StartingPoint.X = e.X;
				m_StartingPoint.Y = e.Y;
			}
		}
		
		/// <summary>
		/// Refresh erases the square drawn on the previous move, since CreateGraphics drawing is
		/// not kept. The side is the larger offset: from (10,10) to (40,25) the offsets are 30 and
		/// 15, giving a 30-pixel square.
		/// </summary>
		private void ICPictureBoxRTree_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e) {
			ICPictureBoxRTree.Refresh();
			if (e.Button == MouseButtons.Left) {
            int intX = e.X - m_StartingPoint.X;
            int intY = e.Y - m_StartingPoint.Y;
				int intEdge = 0;
				if (intX >intY) intEdge = intX;
				else intEdge = intY;
            Graphics graphic = ICPictureBoxRTree.CreateGraphics();
            graphic.DrawRectangle(new Pen(Color.Red), m_StartingPoint.X, m_StartingPoint.Y, intEdge, intEdge);
			}
		}
		
		private void ICPictureBoxRTree_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e) {
			ICPictureBoxRTree.Refresh();
			if (e.Button == MouseButtons.Left) {
				blnMouseDown = false;
            // The end point is the real release point, not the square's corner. A side under 10
            // cancels the zoom; this covers tiny drags and drags up and left, e.g. offsets -50 and
            // 5 give 5.
            int intX = e.X - m_StartingPoint.X;
            int intY = e.Y - m_StartingPoint.Y;
				int intEdge = 0;
				if (intX >intY) intEdge = intX;
				else intEdge = intY;
            m_EndingPoint.X = m_StartingPoint.X + intX;
            m_EndingPoint.Y = m_StartingPoint.Y + intY;
				if (intEdge  < 10) return;
            objRTree.ReDrawTree(m_StartingPoint, m_EndingPoint);
			}
		}
		private void ICLinkLabelRTree_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e) {
			objRTree.Go();
			ICPictureBoxRTree.Refresh();
			
		}
		
		private void ICButtonRTreeClear_Click(object sender, System.EventArgs e) {
			ExecuteClearRTree();
		}
		/// <summary>
		/// ClearControls runs on the tree before it is dropped. The file list and lab name are
		/// emptied so the next add starts a fresh experiment.
		/// </summary>
		private void ExecuteClearRTree() {
			ICGroupBoxResearch.Focus();
			ICRTreeLabel.Visible = false;
			ICPictureBoxRTree.Visible = false;
			ICDataGridRTree.SetDataBinding(null, "GeneTable");
			ICButtonRTreeClear.Visible = false;
			ICButtonRTreeViewDetail.Visible = false;
			ICButtonRTreeDel.Visible = false;
			ICButtonRTreeGo.Enabled = false;
			ICListboxFileListRTree.Items.Clear();
			objRTreeTables = null;
			arrRTreeFileList = null;
			if (objRTree != null) {
				objRTree.ClearControls();
				objRTree = null;
			}
			ICRTreeLabel.Text = "Click on the node to see the gene list";
			ICRTreeLabel.Visible = false;
			ICButtonRTreeSave.Enabled = false;
			ICButtonRTreeClipboard.Visible = false;
			ICLinkLabelRTree.Visible = false;
			ICButtonRTreeDel.Visible = false;
			ICButtonRTreeClipboard.Visible = false;
			
			strRTreeLabName = "";
		}
		private void ICButtonRTreeViewDetail_Click(object sender, System.EventArgs e)	 {
			ExecuteViewDetailRTree();
		}
		private void ExecuteViewDetailRTree() {
			this.Cursor = Cursors.WaitCursor;
			string strIdList = "";
			int intSelectCount = 0;
			int intCol = 0;
			// For each selected index, Position is moved to read that row's DataRowView, and the
			// original Position is restored afterwards so the current row is unchanged. Column 0
			// holds the gene ID.
			CurrencyManager cm = (CurrencyManager)ICDataGridRTree.BindingContext[dsRTree, "GeneTable"]; 
			if (cm.List is DataView) {
				int intOriPos = cm.Position;
				DataView dvw = (DataView) cm.List;
				for (int i = 0; i < dvw.Count; i++) {
					if (ICDataGridRTree.IsSelected(i)) {
						cm.Position = i;
						DataRowView drw = (DataRowView) cm.Current; 
						DataRow dr = drw.Row;
						// The first ID starts the list; each later one is appended after a comma
						// and counted in intSelectCount.
						if (strIdList.Length == 0) strIdList = dr[intCol].ToString();
						else {
							intSelectCount++;
							strIdList += "," + dr[intCol].ToString();
						}
					}
				}
				cm.Position = intOriPos;
			}
			if (strIdList.Length == 0) {
				MessageBox.Show("Please select a row by clicking on the row header");
			}
			else if (intSelectCount > 8) {
				MessageBox.Show("You may only select maximum 8 genes.");
			}
			else if (strIdList.IndexOf("empty") >= 0) {
				MessageBox.Show("View Detail does not support 'empty' Gene ID");
			}
			else {
				string strLabName = objRTreeTables.arrGeneTables[0].getLabName();
				ViewDetailForm objViewDetail = new ViewDetailForm(this, strIdList, strLabName, arrRTreeFileList);
				objViewDetail.StartPosition = FormStartPosition.Manual;
				// The form takes the first free slot in arrViewDetailForm. With no free slot it is
				// still shown and counted, but not stored.
				for (int intForm = 0; intForm < arrViewDetailForm.Length; intForm++) {
					if (arrViewDetailForm[intForm] == null) {
						arrViewDetailForm[intForm] = objViewDetail;
						break;
					}
				}
				intViewDetailFormCount++;
				objViewDetail.Show();
			}
			this.Cursor = Cursors.Default;
		}
		private void ICButtonRTreeSave_Click(object sender, System.EventArgs e) {
			string strFileList = arrRTreeFileList[0];
			for (int i=0;i<arrRTreeFileList.Length;i++) {
				strFileList = strFileList + "," + arrRTreeFileList[i];
			}
			// The save name replaces the first file's last path segment: with three files,
			// .../LabA/run1.dat becomes .../LabA/{multiple- 3}.dat.
			int s = arrRTreeFileList[0].LastIndexOf("/");
			int e1 = arrRTreeFileList[0].Length;
			string str1 = arrRTreeFileList[0].Substring(s,e1-s);
			objGeneTableRTree.setFileName(arrRTreeFileList[0].Replace(str1,"/{multiple- " + arrRTreeFileList.Length + "}.dat"));

			SaveFileForm objSaveFileForm = new SaveFileForm("R-Tree",this,objGeneTableRTree,true,"");
			objSaveFileForm.StartPosition = FormStartPosition.Manual;
			for (int intForm = 0; intForm < arrSaveFileForm.Length; intForm++) {
				if (arrSaveFileForm[intForm] == null) {
					arrSaveFileForm[intForm] = objSaveFileForm;
					break;
				}
			}
			intSaveFileFormCount++;
			objSaveFileForm.Show();
		}
		
		private void ICButtonRTreeDel_Click(object sender, System.EventArgs e) {
			// The dataset's tables and the tree's gene list are cleared together before the grid
			// is unbound. The buttons are hidden even when no list exists.
			if (dsRTree != null) {
				dsRTree.Tables.Clear();
				objRTree.ClearGeneListID();
				ICDataGridRTree.SetDataBinding(null, "GeneTable");
			}
			this.ICButtonRTreeClipboard.Visible = false;
			this.ICButtonRTreeDel.Visible = false;

			ICGroupBoxResearch.Focus();
		}
		
		private void ICButtonRTreeClipboard_Click(object sender, System.EventArgs e) {
			ICCopyToClipboard(dsRTree);
		}
		private void ICGroupBoxRTree_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e) {
			// Uses the same hotspot as the R Sort boxes, keeping the pre-fold height in
			// intKeepHeightRTree.
			if (e.X > 10 && e.Y > 0 && e.X <= 20 && e.Y <= 10) {
				if (ICGroupBoxRTree.Size.Height > 15) {
					intKeepHeightRTree = ICGroupBoxRTree.Size.Height;
					ICGroupBoxRTree.Height = 15;
					ICGroupBoxRTree.Text = "R Tree Parameter";
				}
				else {
					ICGroupBoxRTree.Height = intKeepHeightRTree;
					ICGroupBoxRTree.Text = "R Tree Parameter";
				}
			}
		}
	}
}
