/*
 * Runs the replicate-filter search and the replicate-sort (R-Sort) tab of the main form. A filter
 * search reads the map-file name from the header of the first filtered file and loads that
 * GeneMap. It then re-tests only the rows still marked to keep and rebinds the filter grid. For
 * R-Sort, files picked in the tree view go into a list box, and Go loads them into
 * ReplicateTables, fills the sort and range combo boxes, draws the cluster plot and builds the
 * grid. The second Go re-sorts and filters those same tables, and Save hands a merged GeneTable to
 * a SaveFileForm. objRSortTables, arrRSortFileList, objGeneTableRSort and dsRSort are shared by
 * these handlers; Go creates them and ExecuteClearRSort sets them back to null.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Data;

using microArray.common;
using microArray.replicate;
using microArray.plots;

namespace microArray
{
	public partial class MainForm : System.Windows.Forms.Form, IMessageFilter
	{
        #region RFilter Events
        
        /// <summary>
        /// Each search narrows the previous result, because only rows whose blnSaveThis is still
        /// true are tested again, and the text of each search is added to strRFilterMessage.
        /// </summary>
        private void ICButtonRFilterSearchGo_Click(object sender, System.EventArgs e)
		{
			this.Cursor = Cursors.WaitCursor;
			if (ICComboBoxRFilterSearch.Text.Length == 0)
			{
				MessageBox.Show("Please select a search type");
				this.Cursor = Cursors.Default;
				return;
			}
			// The filter table takes its map file and gene type from the first loaded replicate
			// table and is named after the first file in the list.
			objGeneTableRFilter.strMapFile=objRFilterTables.arrGeneTables[0].strMapFile;
			objGeneTableRFilter.strGeneType=objRFilterTables.arrGeneTables[0].strGeneType;
			objGeneTableRFilter.setFileName(arrRFilterFileList[0]);
			string strFileName=arrRFilterFileList[0];

			//got to load the map file
			StreamReader objStreamReader=new StreamReader(strFileName);
			string strCapturedRow=objStreamReader.ReadLine();	//first line of headers
			string [] arrStrHeader;
			// The header line is tab-separated "key=value" fields, and the value of the first
			// field whose key is MapFile is used. If no field matches, strCurrentMapFileRFilter
			// keeps whatever value it already held.
			arrStrHeader=strCapturedRow.Split('\t');
			int i;
			for (i=0;i<arrStrHeader.Length;i++)
			{
				if(arrStrHeader[i].Split('=')[0].Equals("MapFile")){
					strCurrentMapFileRFilter=arrStrHeader[i].Split('=')[1];
					break;
				}
			}
			objStreamReader.Close();
			objStreamReader=null;
			objGeneMapRFilter=new GeneMap(this,strCurrentMapFileRFilter);
			if(ICComboBoxRFilterSearch.Text.ToString().Equals("Search by Gene ID")){
				strRFilterMessage +="Search by Gene ID '" + ICTextBoxRFilterSearch.Text + "'. ";
			}else if(ICComboBoxRFilterSearch.Text.ToString().Equals("Search by Gene Name")){
				strRFilterMessage +="Search by Gene Name '" + ICTextBoxRFilterSearch.Text + "'. ";
			}else if (ICComboBoxRFilterSearch.Text.ToString().Equals("Search by Description")){
				strRFilterMessage +="Search by Description '" + ICTextBoxRFilterSearch.Text + "'. ";
			}
			int intCount=0;
			bool blnResult=false;
			int intMap=0;
			// Rows whose ID is "EMPTY" in any case are dropped. Rows with a zero-length ID fit
			// neither branch, so their flag is left as it was.
			for(i=0;i<objGeneTableRFilter.intNumRows;i++){
				if(objGeneTableRFilter.arrGeneColumns[i].ID.ToUpper().Equals("EMPTY")){
					objGeneTableRFilter.arrGeneColumns[i].blnSaveThis=false;
					continue;
				}else if(!(objGeneTableRFilter.arrGeneColumns[i].ID.ToUpper().Equals("EMPTY")) && objGeneTableRFilter.arrGeneColumns[i].ID.Length>0){
					if (objGeneTableRFilter.arrGeneColumns[i].blnSaveThis==true){
						blnResult=SearchResult(objGeneTableRFilter.arrGeneColumns[i].ID,ICTextBoxRFilterSearch.Text,false,false);
						// For a name or description search, the row is kept when either its ID or
						// the chosen map field matches. For example, an ID that fails but a map
						// name that matches turns blnResult true through the |=.
						if(ICComboBoxRFilterSearch.Text.ToLower().Equals("search by gene name") || ICComboBoxRFilterSearch.Text.ToLower().Equals("search by description")){
							//first check if there is map file at all
							if(objGeneMapRFilter==null){
								MessageBox.Show("Note, there is no map file available.  You are not able to search by Gene Name or Description");
								this.Cursor = Cursors.Default;
								return;
							}
							// The map row is looked up by gene ID. A negative index means the gene
							// has no map entry, so only its ID match counts.
							intMap=objGeneMapRFilter.getIndex(objGeneTableRFilter.arrGeneColumns[i].ID);
							if(intMap>=0){
								// The map row's flag first records only the ID match; the name or
								// description test below may then widen blnResult.
								objGeneMapRFilter.arrGeneMapRow[intMap].blnSaveThis=false;
								if(blnResult==true){
									objGeneMapRFilter.arrGeneMapRow[intMap].blnSaveThis=true;
								}
								if(ICComboBoxRFilterSearch.Text.ToString().Equals("Search by Gene Name")){
									// Map[2] and Map[4] are the fields that the lines below copy
									// into GeneName and Description, so these searches test the
									// same text that is later shown.
									blnResult|=SearchResult(objGeneMapRFilter.arrGeneMapRow[intMap].Map[2],ICTextBoxRFilterSearch.Text,false,false);
								}else if(ICComboBoxRFilterSearch.Text.ToString().Equals("Search by Description")){
									blnResult|=SearchResult(objGeneMapRFilter.arrGeneMapRow[intMap].Map[4],ICTextBoxRFilterSearch.Text,false,false);
								}
							}
						}
						// The index is looked up again here because the lookup above runs only for
						// name and description searches, while the flags below need it for every
						// search type.
						intMap=objGeneMapRFilter.getIndex(objGeneTableRFilter.arrGeneColumns[i].ID);	// each row's own map row
						// A kept row gets its name and description filled from the map so that the
						// grid built by getDS2 can show them; a rejected row is cleared in both
						// the table and the map.
						if(blnResult==true){
							objGeneTableRFilter.arrGeneColumns[i].blnSaveThis=true;
							if(intMap>=0){
								objGeneMapRFilter.arrGeneMapRow[intMap].blnSaveThis=true;
								objGeneTableRFilter.arrGeneColumns[i].GeneName=objGeneMapRFilter.arrGeneMapRow[intMap].Map[2];
								objGeneTableRFilter.arrGeneColumns[i].Description=objGeneMapRFilter.arrGeneMapRow[intMap].Map[4];
							}
							intCount++;
						}else{
							objGeneTableRFilter.arrGeneColumns[i].blnSaveThis=false;
							if(intMap>=0) objGeneMapRFilter.arrGeneMapRow[intMap].blnSaveThis=false;
						}
					}
				}
			}
			// intCount counts only the rows that matched this search, not all rows still kept.
			dsRFilter=objRFilterTables.getDS2(objGeneTableRFilter);
			ICDataGridRFilter.SetDataBinding(dsRFilter, "GeneTable");
			ICDataGridRFilter.Refresh();
			this.Cursor = Cursors.Default;
			MessageBox.Show("Found : " + intCount);
        
			ICGroupBoxResearch.Focus();
		}

		private void ICPictureboxRFilterSummary_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// A fresh one-item menu is built on each mouse press. The picture box is recorded in
			// objPictureBoxForSaveImage before the menu is attached, so SaveNow has the image that
			// was clicked.
			if(ICPictureboxRFilterSummary.Visible==true){
				objPictureBoxForSaveImage=ICPictureboxRFilterSummary;
				MenuItem [] popUp=new MenuItem[1];
				popUp[0]=new MenuItem();
				popUp[0].Text="Save Image...";
				popUp[0].Enabled=true;
				popUp[0].Click +=new EventHandler(SaveNow);
				objPictureBoxForSaveImage.ContextMenu = new ContextMenu(popUp);
			}
		}
		
		private void ICPictureboxRFilterCircle_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(ICPictureboxRFilterCircle.Visible==true){
				objPictureBoxForSaveImage=ICPictureboxRFilterCircle;
				MenuItem [] popUp=new MenuItem[1];
				popUp[0]=new MenuItem();
				popUp[0].Text="Save Image...";
				popUp[0].Enabled=true;
				popUp[0].Click +=new EventHandler(SaveNow);
				objPictureBoxForSaveImage.ContextMenu = new ContextMenu(popUp);
			}
		}

		private void ICButtonRFilterClipboard_Click(object sender, System.EventArgs e)
		{
			ICCopyToClipboard(dsRFilter);
		}

		private void ICGroupBoxRFilter2_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Only a press in the small box from x 11 to 20 and y 1 to 10 toggles the group. A
			// taller box is collapsed to 15 pixels after its height is saved in
			// intKeepHeightRFilter, and a collapsed one is restored to that height.
			if(e.X>10 && e.Y>0 && e.X<=20 && e.Y<=10){
				if(ICGroupBoxRFilter2.Size.Height>15){
					intKeepHeightRFilter=ICGroupBoxRFilter2.Size.Height;
					ICGroupBoxRFilter2.Height=15;
					ICGroupBoxRFilter2.Text="Replicate Filter";
				}else{
					ICGroupBoxRFilter2.Height=intKeepHeightRFilter;
					ICGroupBoxRFilter2.Text="Replicate Filter";
				}
			}
		}
        #endregion

        #region RSort Events

        private void Add_to_RSort_list_Click(object sender, System.EventArgs e)
		{
			// The experiment folder is the part of the selected node's path before the first "/".
			// Every file already listed must begin with it, so one replicate list never mixes
			// experiments.
			string strFolder=ICTreeView.SelectedNode.FullPath.Substring(0,ICTreeView.SelectedNode.FullPath.IndexOf("/"));
			bool blnStop=false;
			for(int i=0;i<ICListboxFileListRepCluster.Items.Count;i++)
			{
				
				if(!(ICListboxFileListRepCluster.Items[i].ToString().StartsWith(strFolder))){
					MessageBox.Show("You can not add different experiment to the same replicated list");
					blnStop=true;
					break;
				}
			}
			if(blnStop==false){
				//only select to the dot dat !!!!
				if(ICTreeView.SelectedNode.FullPath.IndexOf(".dat")>=0){
					ICListboxFileListRepCluster.Items.Add(ICTreeView.SelectedNode.FullPath);
				}else{
					for(int i=0;i<ICTreeView.SelectedNode.Nodes.Count;i++)
					{
						ICListboxFileListRepCluster.Items.Add(ICTreeView.SelectedNode.Nodes[i].FullPath);
					}
				}
			}
			ICTabcontrol.SelectedTab=ICTabRSort;
			// The Go button is enabled only from two files up, since a replicate sort compares at
			// least two files.
			if(ICListboxFileListRepCluster.Items.Count==1){
				ICButtonRSortGo.Enabled=false;
				ICButtonRSortGo.Text="Disabled";
				MessageBox.Show("One file loaded.  You need to load at least 2 files to continue.");
				ICLabelHeaderRSort.Text=ICListboxFileListRepCluster.Items.Count + " files loaded.";
			}else if(ICListboxFileListRepCluster.Items.Count>1){
				ICButtonRSortGo.Enabled=true;
				ICButtonRSortGo.Text="GO";
				ICLabelHeaderRSort.Text=ICListboxFileListRepCluster.Items.Count + " files loaded.";
			}else{
				ICButtonRSortGo.Enabled=false;
				ICButtonRSortGo.Text="Disabled";
				ICLabelHeaderReplicate.Text="No files loaded";
			}
			ICGroupBoxResearch.Focus();
		}

		private void ICButtonRSortClear_Click(object sender, System.EventArgs e)
		{
			ExecuteClearRSort();
		}
		/// <summary>
		/// Drops the loaded tables, the file list and the merged gene table, and hides every result
		/// and search control. After this, Go must run again before the second Go or Save have
		/// data; both return early while objRSortTables is null.
		/// </summary>
		private void ExecuteClearRSort(){
			ICGroupBoxResearch.Focus();
			ICListboxFileListRepCluster.Items.Clear();
			ICListboxFileListRepCluster.Text="";
			objRSortTables=null;
			objGeneTableRSort=null;
			arrRSortFileList=null;
			ICButtonRSortGo.Text="Disabled";
			ICButtonRSortGo.Enabled=false;
			ICLabelHeaderRSort.Text="No files loaded";
			ICRSortPicturebox.Visible=false;
			ICDataGridRSort.SetDataBinding(null,"");
			ICGroupBoxRSort2.Visible=false;
			ICButtonRSortViewDetail.Enabled=false;
			ICButtonRSortSave.Enabled=false;
			ICLabelRSortSearch.Visible=false;
			ICTextBoxRSortSearch.Visible=false;
			ICComboBoxRSortSearch.Visible=false;
			ICButtonRSortSearchGo.Visible=false;
			ICButtonRSortClipboard.Visible=false;


			//reset drop down menus
			ICComboBoxRSort.Visible=false;
			ICComboBoxRSort2.Visible=false;
			ICLabelRSortSearch.Visible=false;
			ICTextBoxRSortSearch.Visible=false;
			ICComboBoxRSortSearch.Visible=false;
			ICButtonRSortSearchGo.Visible=false;
			ICLabelRSort1.Visible=false;
			ICLabelRSort2.Visible=false;
			ICLabelRSort3.Visible=false;
			ICLabelRSort4.Visible=false;
			ICTextBoxRSortFrom.Visible=false;
			ICTextBoxRSortTo.Visible=false;
			ICButtonRSortGo22.Visible=false;
		}

		private void ICButtonRSortViewDetail_Click(object sender, System.EventArgs e)
		{
			ExecuteViewDetailRSort();
		}

		/// <summary>
		/// Collects the first ID column of every grid row selected by its header and opens a
		/// ViewDetailForm for those genes and the loaded files.
		/// </summary>
		private void ExecuteViewDetailRSort(){
			this.Cursor = Cursors.WaitCursor;

			string strGenes="";
			int intGenes=0;
			int intNum=1;
			// Each selected row is read by moving the CurrencyManager to it, and the starting
			// position is restored afterwards so the grid's current row does not change.
			CurrencyManager cm = (CurrencyManager) ICDataGridRSort.BindingContext[dsRSort, "GeneTable"];
			if(cm.List is DataView) {
				int baseRow = cm.Position;
				DataView dw = (DataView) cm.List;
				for(int i = 0; i < dw.Count; i++) {
					if(ICDataGridRSort.IsSelected(i)) {
						cm.Position=i;
						DataRowView rowView = (DataRowView)cm.Current;
						DataRow dataRow = rowView.Row;
						if(strGenes.Length==0){
							// Column 1 is "ID 1", because getRSortDS puts "Sorted Ratio" in column
							// 0.
							strGenes=dataRow[intNum].ToString();
						}else{
							intGenes++;
							strGenes=strGenes+ "," + dataRow[intNum].ToString();
						}
					}
				}
				cm.Position=baseRow;
			}
			if(strGenes.Length==0){
				MessageBox.Show("Please select a row by clicking on the row header");
			}else{
				// intGenes counts only the IDs after the first. So nine selected rows give 8 and
				// pass, while ten give 9 and are refused.
				if (intGenes>8){
					MessageBox.Show("You may only select maximum 8 genes.");
				}else{
					// This is a case-sensitive substring test over the whole comma-joined list, so
					// any ID containing "empty" stops the view.
					if(strGenes.IndexOf("empty")>=0){
						MessageBox.Show("View Detail does not support 'empty' Gene ID");
					}else{
						string strLabName=objRSortTables.arrGeneTables[0].getLabName();
						ViewDetailForm objViewDetailForm=new ViewDetailForm(this,strGenes,strLabName,arrRSortFileList);
						objViewDetailForm.StartPosition=FormStartPosition.Manual;
						// The form is stored in the first free slot of arrViewDetailForm. If no
						// slot is free it is not stored, but it is still counted and shown.
						for(int i=0;i<arrViewDetailForm.Length;i++){
							if(arrViewDetailForm[i]==null){
								arrViewDetailForm[i]=objViewDetailForm;
								break;
							}
						}
						intViewDetailFormCount++;
						objViewDetailForm.Show();
					}
				}
			}
			this.Cursor = Cursors.Default;
		}

		/// <summary>
		/// Builds the R-Sort grid table with one "Sorted Ratio" column, an "ID n" and "Ratio n"
		/// pair for each replicate, and a "Mean Ratio" column. For example, three files give
		/// 1+6+1=8 columns. It also refreshes objGeneTableRSort for saving, and returns null if
		/// that table reported a load error.
		/// </summary>
		private DataSet getRSortDS()
		{
			DataSet objDS=new DataSet();
			objDS.Tables.Add("GeneTable");
			objDS.Tables["GeneTable"].Columns.Add("Sorted Ratio");
			int i;
			for(i=1;i<=objRSortTables.arrGeneTables.Length;i++)
			{
				objDS.Tables["GeneTable"].Columns.Add("ID " + i.ToString());
				objDS.Tables["GeneTable"].Columns.Add("Ratio " + i.ToString());
			}
			objDS.Tables["GeneTable"].Columns.Add("Mean Ratio");

			int intCount=0;
			// intCount ends as the column count, 2n+2, which sizes each row's item array to match
			// the column order filled below.
			foreach (DataColumn c in objDS.Tables["GeneTable"].Columns)
			{
				c.ReadOnly = true;
				intCount++;
			}
			int intNow=0;
			for(i=0;i<objRSortTables.arrGeneTables[0].intNumRows;i++){
				// Only rows whose mean ratio passed the last filter get a grid row. The same index
				// i reads every replicate table, so row i lines up across all of them.
				if(objRSortTables.arrMeanRatioSave[i]==true){
					object[] objItemArray = new object[intCount];
					intNow=0;
					objItemArray[intNow]=objRSortTables.arrRMSRatio[i];
					for(int j=0;j<objRSortTables.arrGeneTables.Length;j++){
						intNow++;
						objItemArray[intNow]=objRSortTables.arrGeneTables[j].arrGeneColumns[i].ID;
						intNow++;
						objItemArray[intNow]=objRSortTables.arrGeneTables[j].arrGeneColumns[i].Ratio;
                    }
					intNow++;
					objItemArray[intNow] = objRSortTables.arrMeanRatio[i];

					objDS.Tables["GeneTable"].Rows.Add(objItemArray);
				}
			}
			// The merged table is loaded once from the first file and reused on later calls, until
			// ExecuteClearRSort sets it back to null.
			if(objGeneTableRSort==null){
				objGeneTableRSort=new GeneTable();
				
				//first experiment is used to find gene-map
				if(arrRSortFileList[0].IndexOf("gene-list")>=0){
					// For a path containing "gene-list", the folder before it is searched for the
					// first "treated*" subfolder. The first file in that subfolder is passed along
					// with the list file.
					string strOrigFolder=arrRSortFileList[0].Substring(0,arrRSortFileList[0].IndexOf("gene-list"));
					string strTreated=Directory.GetDirectories(strOrigFolder,"treated*")[0];
					string strTreatedFile=Directory.GetFiles(strTreated)[0];
					objGeneTableRSort.loadFromFile(arrRSortFileList[0],strTreatedFile);
				}else{
					objGeneTableRSort.loadFromFile(arrRSortFileList[0]);
				}
			}
			if(objGeneTableRSort.strErrorMessage.Length>0){
				MessageBox.Show(objGeneTableRSort.strErrorMessage);
				return null;
			}else{
				for(i=0;i<objRSortTables.arrGeneTables[0].intNumRows;i++){
					// The replicate tables are sorted, so row i takes the spot of their row i.
					GeneColumns objSpot=objRSortTables.arrGeneTables[0].arrGeneColumns[i];
					objGeneTableRSort.arrGeneColumns[i].intIndex=objSpot.intIndex;
					objGeneTableRSort.arrGeneColumns[i].ID=objSpot.ID;
					objGeneTableRSort.arrGeneColumns[i].Block=objSpot.Block;
					objGeneTableRSort.arrGeneColumns[i].Column=objSpot.Column;
					objGeneTableRSort.arrGeneColumns[i].Row=objSpot.Row;
					objGeneTableRSort.arrGeneColumns[i].Flags=objSpot.Flags;
					objGeneTableRSort.arrGeneColumns[i].B532=0;
					objGeneTableRSort.arrGeneColumns[i].B635=0;
					objGeneTableRSort.arrGeneColumns[i].F532=0;
					objGeneTableRSort.arrGeneColumns[i].F635=0;
					objGeneTableRSort.arrGeneColumns[i].R=0;
					objGeneTableRSort.arrGeneColumns[i].G=0;
					objGeneTableRSort.arrGeneColumns[i].Ratio=objRSortTables.arrMeanRatio[i];
					objGeneTableRSort.arrGeneColumns[i].RootMeanRatio=objRSortTables.arrMeanRatio[i];
					if(objRSortTables.arrMeanRatioSave[i]==true){
						objGeneTableRSort.arrGeneColumns[i].blnSaveThis=true;
					}else{
						objGeneTableRSort.arrGeneColumns[i].blnSaveThis=false;
					}
				}
			}
			return objDS;
		}

		private void RSortFillCluster()
		{
			ICComboBoxRSort.Visible=true;
			ICComboBoxRSort2.Visible=true;
			// A new ClusterGraphics is built on every call and draws from the current sort and
			// filter state of objRSortTables into the picture box.
			objRSortGraphics=new ClusterGraphics(this);
			objRSortGraphics.ReplicateClusterPlot(ICRSortPicturebox,objRSortTables,strUserDataDir);
			//this is the cause of associating picturebox with replicatecluster
			ICRSortPicturebox.Refresh();

			ICGroupBoxResearch.Focus();
		}

		private void ICButtonRSortGo_Click(object sender, System.EventArgs e)
		{
			// Once results exist, the search and range-filter controls are shown for the second Go
			// and the search.
			ExecuteRSort();

			ICLabelRSortSearch.Visible=true;
			ICTextBoxRSortSearch.Visible=true;
			ICComboBoxRSortSearch.Visible=true;
			ICButtonRSortSearchGo.Visible=true;
			ICLabelRSort1.Visible=true;
			ICLabelRSort2.Visible=true;
			ICLabelRSort3.Visible=true;
			ICLabelRSort4.Visible=true;
			ICTextBoxRSortFrom.Visible=true;
			ICTextBoxRSortTo.Visible=true;
			ICButtonRSortGo22.Visible=true;
		}
		private void ExecuteRSort(){
			
			this.Cursor = Cursors.WaitCursor;

			// List box items are paths relative to the experiments folder under strUserDataDir, so
			// each one is made into a full path here.
			arrRSortFileList=new string[ICListboxFileListRepCluster.Items.Count];
			for(int i=0;i<ICListboxFileListRepCluster.Items.Count;i++){
				arrRSortFileList[i]=strUserDataDir + "/experiments/" + ICListboxFileListRepCluster.Items[i];
			}

			string strTreatedFile="";
			// The first gene-list file in the list decides the treated file, found as in
			// getRSortDS. If none is a gene-list, the one-argument loader is used.
			for(int i=0;i<arrRSortFileList.Length;i++){
				if(arrRSortFileList[i].IndexOf("gene-list")>=0){
					string strOrigFolder=arrRSortFileList[i].Substring(0,arrRSortFileList[i].IndexOf("gene-list"));
					string strTreated=Directory.GetDirectories(strOrigFolder,"treated*")[0];
					strTreatedFile=Directory.GetFiles(strTreated)[0];
					break;
				}
			}

			if(strTreatedFile.Length>0){
				objRSortTables=new ReplicateTables(arrRSortFileList);
				objRSortTables.loadReplicateTables(arrRSortFileList,strTreatedFile);
			}else{
				objRSortTables=new ReplicateTables(arrRSortFileList);
				objRSortTables.loadReplicateTables(arrRSortFileList);
			}

			ICButtonRFilterGo.Text="Go";
			this.Cursor = Cursors.Default;

			ICRSortPicturebox.Visible=true;

			// Both combo boxes get n+2 entries. For three files these are "Root Mean Square",
			// "Ratio 1", "Ratio 2", "Ratio 3" and "Mean Ratio"; ICButtonRSortGo2_Click maps the
			// index back, with 0 meaning RMS and k meaning column k-1.
			string[] strComboData=new string[arrRSortFileList.Length+2];
			string[] strComboData2=new string[arrRSortFileList.Length+2];
			strComboData[0]="Root Mean Square";
			strComboData2[0]="Root Mean Square";
			for(int j=1;j<strComboData.Length-1;j++){
				strComboData[j]="Ratio " + Convert.ToString(j);
				strComboData2[j]="Ratio " + Convert.ToString(j);
			}
			strComboData[strComboData.Length-1]="Mean Ratio";
			strComboData2[strComboData.Length-1]="Mean Ratio";
			ICComboBoxRSort.DataSource=strComboData;
			ICComboBoxRSort2.DataSource=strComboData2;
			ICComboBoxRSort.DropDownStyle=System.Windows.Forms.ComboBoxStyle.DropDownList;
			ICComboBoxRSort.SelectedIndex=0;
			ICComboBoxRSort2.DropDownStyle=System.Windows.Forms.ComboBoxStyle.DropDownList;
			ICComboBoxRSort2.SelectedIndex=0;
			ICGroupBoxRSort2.Visible=true;
			ICButtonRSortGo.Text="Go";
			ICButtonRSortViewDetail.Enabled=true;
			ICButtonRSortSave.Enabled=true;

			// With a zero-height picture box, the plot, the grid and the clipboard button are
			// skipped, although the combo boxes are already filled.
			if(ICRSortPicturebox.Height==0){
				return;
			}
			RSortFillCluster();
			RSortLoadGrid(true);
			ICButtonRSortClipboard.Visible=true;
			// A group box at the collapsed height of 15 hides the search controls it holds.
			if(ICGroupBoxRSort2.Size.Height==15){
				ICLabelRSortSearch.Visible=false;
				ICTextBoxRSortSearch.Visible=false;
				ICComboBoxRSortSearch.Visible=false;
				ICButtonRSortSearchGo.Visible=false;
			}

			ICGroupBoxResearch.Focus();
		}

		private void RSortLoadGrid(bool blnSortByRMS){
			this.Cursor = Cursors.WaitCursor;
			// Go passes true so the first view is in RMS order. The second Go passes false because
			// it has already applied the user's chosen sort.
			if(blnSortByRMS==true){objRSortTables.SortByRMS();}
			dsRSort=getRSortDS();
			//this fix the problem of not updating legends
			ICDataGridRSort.Visible=false;
			// A new auto-resizing table style replaces the old one on each load. Grid sorting is
			// turned off so the rows stay in the order of the replicate tables, which the RMS or
			// chosen sort produced.
			AutoResizeDataGridTableStyle ts = new AutoResizeDataGridTableStyle();
			ICDataGridRSort.Resize += new EventHandler(ts.OnDataGridResize);
			ICDataGridRSort.VisibleChanged += new EventHandler(ts.OnDataGridResize);
			ts.MappingName = "GeneTable";
			ICDataGridRSort.TableStyles.Clear();
			ICDataGridRSort.TableStyles.Add(ts);
			ICDataGridRSort.AllowSorting=false;
			ICDataGridRSort.SetDataBinding(dsRSort, "GeneTable");
			ICDataGridRSort.Visible=true;
			ICDataGridRSort.Refresh();
			this.Cursor = Cursors.Default;

			//mouse is not shown when the data grid changes, so bring it back
			ICGroupBoxResearch.Focus();
		}

		private void ICRSortPicturebox_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(ICRSortPicturebox.Visible==true){
				objPictureBoxForSaveImage=ICRSortPicturebox;
				MenuItem [] popUp=new MenuItem[1];
				popUp[0]=new MenuItem();
				popUp[0].Text="Save Image...";
				popUp[0].Enabled=true;
				popUp[0].Click +=new EventHandler(SaveNow);
				objPictureBoxForSaveImage.ContextMenu = new ContextMenu(popUp);
			}
		}

		private void ICButtonRSortGo2_Click(object sender, System.EventArgs e)
		{
			//case where opening rsort page without any files loaded
			if(objRSortTables==null){
				this.Cursor = Cursors.Default;
				return;
			}
			int intIndex;
			intIndex=ICComboBoxRSort.SelectedIndex;
			// Index 0 sorts by RMS. Any other index k sorts by column k-1, so "Ratio 1" is 0 and
			// "Mean Ratio", at index n+1, is n.
			if(intIndex==0){
				objRSortTables.SortByRMS();
			}else{
				objRSortTables.SortBy(intIndex-1);
			}
			intIndex=ICComboBoxRSort2.SelectedIndex;
			// An empty box leaves its bound at double.MinValue or MaxValue. For example, From
			// "1.5" with To empty filters from 1.5 up with no upper limit.
			double intFrom=double.MinValue;
			double intTo=double.MaxValue;
			if((ICTextBoxRSortFrom.Text.Length>0 && !double.TryParse(ICTextBoxRSortFrom.Text,out intFrom)) ||
				(ICTextBoxRSortTo.Text.Length>0 && !double.TryParse(ICTextBoxRSortTo.Text,out intTo))){
				// The sort above has already been applied to objRSortTables when this returns, but
				// nothing is redrawn.
				MessageBox.Show("Error!  Please be sure you entered a proper value for From or To.");
				return;
			}
			
			if(intIndex==0){
				objRSortTables.FilterByRMS(intFrom,intTo);
			}else{
				objRSortTables.FilterBy(intIndex-1,intFrom,intTo);
			}
			if(ICRSortPicturebox.Height==0){
				return;
			}

			RSortFillCluster();
			// false keeps the sort chosen above instead of re-sorting by RMS.
			RSortLoadGrid(false);
			ICButtonRSortClipboard.Visible=true;

			ICGroupBoxResearch.Focus();
		}

		private void ICButtonRSortSave_Click(object sender, System.EventArgs e)
		{
			if(objRSortTables!=null){
				// The last path segment of the first file is replaced with the name of the merged
				// file. For example, ".../exp/a.dat" with three files becomes ".../exp/{multiple-
				// 3}.dat".
				int intStart=arrRSortFileList[0].LastIndexOf("/");
				int intEnd=arrRSortFileList[0].Length;
				string strRemove=arrRSortFileList[0].Substring(intStart,intEnd-intStart);
				objGeneTableRSort.setFileName(arrRSortFileList[0].Replace
					(strRemove,"/{multiple- " + arrRSortFileList.Length.ToString() + "}.dat"));
				SaveFileForm objSaveFileForm=new SaveFileForm("R-Sort",this,objGeneTableRSort,true,strRSortMessage);
				objSaveFileForm.StartPosition=FormStartPosition.Manual;

				// The save form goes into the first empty slot of arrSaveFileForm; with no empty
				// slot it is still counted and shown.
				for(int i=0;i<arrSaveFileForm.Length;i++){
					if(arrSaveFileForm[i]==null){
						arrSaveFileForm[i]=objSaveFileForm;
						break;
					}
				}
				intSaveFileFormCount++;
				objSaveFileForm.Show();
			}
		}

        #endregion
    }
}
