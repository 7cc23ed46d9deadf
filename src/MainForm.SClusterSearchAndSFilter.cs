/*
 * Drives the S-Cluster and S-Filter tabs of the main form: toggling sort, clearing, searching,
 * saving, copying and opening detail windows for chosen genes. The S-Cluster handlers share the
 * loaded table objGeneTableSCluster, the grid's data set dsSCluster, the cluster file and lab
 * names, and the gene map built by a search. The S-Filter handlers share objGeneTableSFilter and
 * dsSFilter. The detail paths take gene IDs from a clicked link or from the selected grid rows,
 * list the lab's treated chip files under the data directory and hand both to a new
 * ViewDetailForm. New detail and save windows are kept in the first free slot of arrViewDetailForm
 * or arrSaveFileForm and counted.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Reflection.Emit;
using microArray.plots;
using microArray.common;
namespace microArray{
    public partial class MainForm : Form, IMessageFilter{
        #region S-Cluster Events

        private void ICCheckBoxSClusterSort_CheckedChanged(object sender, EventArgs e){
            if (ICCheckBoxSClusterSort.Checked){
                blnSortSCluster = true;
            }
            else{
                blnSortSCluster = false;
                objGeneTableSCluster = null;    // a sort reorders the loaded table, so it is read again in file order
            }
            // Both branches end by rerunning SCluster_Click, after blnSortSCluster has been set.
            SCluster_Click(sender, e);
        }
        private void ICButtonSClusterClear_Click(object sender, EventArgs e){
            ExecuteClearSCluster();
        }
        /// <summary>
        /// Returns the S-Cluster tab to its no-file state. The save button and 3-D view are
        /// disabled, the Y range is zeroed, the bar height goes back to 2, and the table and both
        /// names are emptied. The grid is unbound, and the zoom, sort, detail, search and clipboard
        /// controls are hidden. Only the grid binding is removed; dsSCluster itself is left as it
        /// is.
        /// </summary>
        private void ExecuteClearSCluster(){
            this.ICGroupBoxResearch.Focus();
            ICButtonSClusterSave.Enabled = false;
            ICPictureboxCluster3D.Enabled = false;
            intEndSClusterY = 0;
            intStartSClusterY = 0;
            intClusterBarHeight = 2;
            ICLabelHeaderSCluster.Text = "No files loaded";
            objGeneTableSCluster = null;
            ICButtonSClusterZoomIn.Visible = false;
            ICButtonSClusterZoomOut.Visible = false;
            ICButtonSClusterZoomoutFully.Visible = false;
            ICCheckBoxSClusterSort.Visible = false;
            ICButtonSClusterClear.Visible = false;
            ICPictureboxCluster2D.Visible = false;
            ICPictureboxCluster3D.Visible = false;
            blnClusterMouseUp = false;
            ICButtonSClusterViewDetail.Visible = false;
            // Unbinding with a null source and an empty member leaves the grid with nothing to
            // show before it is hidden.
            ICDataGridSCluster.SetDataBinding(null, "");
            ICDataGridSCluster.Visible = false;
            strSClusterFileName = "";
            strSClusterLabName = "";
            ICLabelSClusterSearch.Visible = false;
            ICTextBoxSClusterSearch.Visible = false;
            ICComboBoxSClusterSearch.Visible = false;
            ICButtonSClusterSearchGo.Visible = false;
            ICButtonSClusterClipboard.Visible = false;
        }

        /// <summary>
        /// Opens a detail window for the single gene whose link was clicked; the gene ID is the
        /// link's text. The chip file list is built from strSClusterLabName, while the lab name
        /// handed to the form comes from getSelectedLabName().
        /// </summary>
        public void linkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e){
            Cursor = Cursors.WaitCursor;
            LinkLabel LinkLabelIndicatedWhere = new LinkLabel();
            LinkLabelIndicatedWhere = (LinkLabel)sender;
            string geneName = LinkLabelIndicatedWhere.Text;
            string dataDir = this.strSClusterLabName;
            string[] filenames = null;
            // A lab may keep its chips in one "treated" folder or in several sibling folders whose
            // names start with "treated" (the "treated*" pattern of GetDirectories). In the second
            // case the files of all such folders are pooled.
            if (!Directory.Exists(this.getDataDirectory() + "/experiments/"+dataDir+"/treated")){
                string[] fileSubDirs = System.IO.Directory.GetDirectories(this.getDataDirectory()+"/experiments/"+dataDir+"/","treated*");
                string allFiles = "";
                for (int v = 0; v < fileSubDirs.Length; v++){
                    filenames = System.IO.Directory.GetFiles(fileSubDirs[v]);
                    for (int w = 0; w < filenames.Length; w++){
                        // Each path is appended with a leading '|', which cannot occur in a
                        // Windows file name, so the joined string splits back into exactly the
                        // original paths.
                        allFiles += "|" + filenames[w];
                    }
                }
                // The leading '|' makes temps[0] empty, so it is dropped. Example: files a and b
                // give "|a|b", which splits to "", "a", "b" and yields filenames {a, b}. With no
                // files, allFiles stays "" and splits to one empty element, giving an empty array.
                string[] temps = allFiles.Split('|');
                filenames = new string[temps.Length - 1];
                for (int v = 0; v < filenames.Length; v++){
                    filenames[v] = temps[v + 1];
                }
            }
            else{
                filenames = System.IO.Directory.GetFiles(this.getDataDirectory()+"/experiments/"+dataDir+"/treated");
            }
            // Ordinal order compares character codes, so chip10 sorts before chip2 and upper case
            // sorts before lower case.
            Array.Sort(filenames, StringComparer.Ordinal); // chips numbered in name order
            ViewDetailForm objViewDetailForm = new ViewDetailForm(this, geneName, getSelectedLabName(), filenames);
            objViewDetailForm.StartPosition = FormStartPosition.Manual;
            // The form is stored in the first empty slot of arrViewDetailForm. When every slot is
            // taken it is still shown but not stored, although the count has already gone up.
            intViewDetailFormCount++;
            for (int a = 0; a < arrViewDetailForm.Length; a++){
                if (arrViewDetailForm[a] == null){
                    arrViewDetailForm[a] = objViewDetailForm;
                    break;
                }
            }
            objViewDetailForm.Show();
            Cursor = Cursors.Default;
        }
        /// <summary>
        /// Returns the index of the first entry in arrSClusterY that lies below y, or else the last
        /// index. Example: with {300, 200, 100}, y = 250 gives 1 and y = 50 gives 2; an empty array
        /// gives -1.
        /// </summary>
        private int SClusterGetYBlockNumber(int y){
            for (int a = 0; a < arrSClusterY.Length; a++){
                if (arrSClusterY[a] < y){
                    return a;
                }
            }
            return (arrSClusterY.Length - 1);
        }
        private void ICButtonSClusterViewDetail_Click(object sender, EventArgs e){
            ExecuteViewDetailSCluster();
        }
        /// <summary>
        /// Opens one detail window for all genes selected by row header in the S-Cluster grid.
        /// Their IDs are passed as a comma-separated list taken from column 0 (b) of each
        /// underlying row.
        /// </summary>
        private void ExecuteViewDetailSCluster(){
            Cursor = Cursors.WaitCursor;
            int b = 0, count = 0;
            string allSelectedGeneID = "";
            CurrencyManager cm = (CurrencyManager)this.ICDataGridSCluster.BindingContext[this.dsSCluster, "GeneTable"];
            if(cm.List is DataView){
                // Reading a row moves the currency manager's position, and with it the grid's
                // current row, so the old position is put back after the scan.
                int prevPosition = cm.Position ;
                DataView dw = (DataView)cm.List;
                for(int i=0;i<dw.Count;i++){
                    if(this.ICDataGridSCluster.IsSelected(i)){
                        // i indexes the bound DataView; cm.Current at that position gives the
                        // DataRowView whose Row is the underlying data row.
                        cm.Position = i ;
                        DataRowView obj = (DataRowView) cm.Current ;
                        DataRow objRow = obj.Row ;
                        if(allSelectedGeneID.Length == 0){
                            allSelectedGeneID = objRow[b].ToString();
                        }
                        else{
                            // count counts only the IDs after the first, so it is one less than
                            // the number selected: nine rows give 8 and pass, while ten give 9 and
                            // are refused.
                            count++;
                            allSelectedGeneID = allSelectedGeneID + "," + objRow[b].ToString(); 
                        }
                    }
                }
                cm.Position = prevPosition ;
            }
            if (allSelectedGeneID.Length == 0){
                MessageBox.Show("Please select a row by clicking on the row header");
            }
            else if (count > 8){
                MessageBox.Show("You may only select maximum 8 genes.");
            }
            else if (allSelectedGeneID.IndexOf("empty")>=0){
                MessageBox.Show("View Detail does not support 'empty' Gene ID");
            }
            else{
                string dataDir = this.strSClusterLabName;
                string[] filenames = null;
                if (!Directory.Exists(getDataDirectory() + "/experiments/" + dataDir + "/treated")){
                    string[] fileSubDirs = Directory.GetDirectories(this.getDataDirectory()+"/experiments/"+dataDir+"/","treated*");
                    string allFiles = "";
                    for (int v = 0; v < fileSubDirs.Length; v++){
                        filenames = Directory.GetFiles(fileSubDirs[v]);
                        for (int w = 0; w < filenames.Length; w++){
                            allFiles += "|" + filenames[w];
                        }
                    }
                    string[] temps = allFiles.Split('|');
                    filenames = new string[temps.Length - 1];
                    for (int v = 0; v < filenames.Length; v++){
                        filenames[v] = temps[v + 1];
                    }
                }
                else{
                    filenames = Directory.GetFiles(this.getDataDirectory()+"/experiments/"+dataDir+"/treated");
                }
                Array.Sort(filenames, StringComparer.Ordinal); // chips numbered in name order
                // Here the lab name given to the form is the same strSClusterLabName that was used
                // to find the files.
                ViewDetailForm objViewDetailForm = new ViewDetailForm(this, allSelectedGeneID, dataDir, filenames);
                objViewDetailForm.StartPosition = FormStartPosition.Manual;
                intViewDetailFormCount++;
                for (int a = 0; a < arrViewDetailForm.Length; a++){
                    if (arrViewDetailForm[a] == null){
                        arrViewDetailForm[a] = objViewDetailForm;
                        break;
                    }
                }
                objViewDetailForm.Show();
            }
            Cursor = Cursors.Default;
        }
        /// <summary>
        /// Any mouse button press on the visible 3-D picture makes it the target of the shared
        /// SaveNow handler. It also replaces the picture's context menu with a fresh one-item "Save
        /// Image..." menu.
        /// </summary>
        private void ICPictureboxCluster3D_MouseDown(object sender, MouseEventArgs e){
            if (ICPictureboxCluster3D.Visible){
                objPictureBoxForSaveImage = ICPictureboxCluster3D;
                MenuItem[] ArrMenuItem = new MenuItem[1];
                ArrMenuItem[0] = new MenuItem("Save Image...");
                ArrMenuItem[0].Enabled = true;
                ArrMenuItem[0].Click += new EventHandler(this.SaveNow);
                objPictureBoxForSaveImage.ContextMenu = new ContextMenu(ArrMenuItem);
            }
        }
        /// <summary>
        /// Saves the S-Cluster gene table through a SaveFileForm whose header text is built from
        /// the accumulated search message. The form is kept and counted like the detail windows,
        /// with the count raised first.
        /// </summary>
        private void ICButtonSClusterSave_Click(object sender, EventArgs e){
            MessageBox.Show("Note, only the Gene information will be saved.  If you wish to save the map columns, please use the Custom Output function.");
            SaveFileForm objSaveFileForm = new SaveFileForm(
                "S-Cluster", 
                this, 
                objGeneTableSCluster, 
                true, 
                "Search Result of keywords : " + strSClusterMessage);
            objSaveFileForm.StartPosition = FormStartPosition.Manual;
            intSaveFileFormCount++;
            for (int a = 0; a < arrSaveFileForm.Length; a++){
                if (arrSaveFileForm[a] == null){
                    arrSaveFileForm[a] = objSaveFileForm;
                    break;
                }
            }
            objSaveFileForm.Show();
        }
        /// <summary>
        /// Marks which genes of the loaded S-Cluster table match the search text, then rebuilds and
        /// rebinds the grid from the graphics object and reports how many matched. The map file is
        /// named in the cluster file's first line, so the file is reread and a new GeneMap is built
        /// on every search.
        /// </summary>
        private void ICButtonSClusterSearchGo_Click(object sender, EventArgs e){
            Cursor = Cursors.WaitCursor;
            if (ICComboBoxSClusterSearch.Text.Length == 0){
                MessageBox.Show("Please select a search type");
                Cursor = Cursors.Default;
                return;
            }
            StreamReader reader = new StreamReader(this.strSClusterFileName);
            string temp = reader.ReadLine();
            // The header line holds tab-separated key=value fields, and the value of the first
            // field named MapFile becomes the map file. Example: "MapFile=m1" sets
            // strCurrentMapFileSCluster to "m1"; without such a field the previous map file name
            // is kept.
            string[] theSplit = temp.Split('\t');
            for (int i = 0; i < theSplit.Length; i++){
                if (theSplit[i].Split('=')[0].Equals("MapFile")){
                    this.strCurrentMapFileSCluster = theSplit[i].Split('=')[1];
                    break;
                }
            }
            reader.Close();
            reader = null;
            objGeneMapSCluster = new GeneMap(this, this.strCurrentMapFileSCluster);
            // The message is appended to rather than replaced, so it keeps earlier searches until
            // it is reset; it becomes the header passed to the save form.
            if (ICComboBoxSClusterSearch.Text.ToString().Equals("Search by Gene ID")){
                this.strSClusterMessage += "Search by Gene ID '" + ICTextBoxSClusterSearch.Text+"'. ";
            }
            else if (ICComboBoxSClusterSearch.Text.ToString().Equals("Search by Gene Name")){
                this.strSClusterMessage += "Search by Gene Name '" + ICTextBoxSClusterSearch.Text+"'. ";
            }
            else if (ICComboBoxSClusterSearch.Text.ToString().Equals("Search by Description")){
                this.strSClusterMessage += "Search by Description '" + ICTextBoxSClusterSearch.Text+"'. ";
            }
            int intRow = 0;
            bool blnResult = false;
            int intCount = 0;
            // Walks every row of the table. The found mark on the graphics object and the
            // blnSaveThis flags of the table row and its map row are set together, so the picture,
            // the grid and a later save agree.
            for (int i = 0; i < this.objGeneTableSCluster.intNumRows; i++){
                blnResult = false;
                // IDs equal to "empty" in any letter case are unmarked and never counted.
                if (this.objGeneTableSCluster.arrGeneColumns[i].ID.ToUpper().Equals("EMPTY")){
                    this.objGeneTableSCluster.arrGeneColumns[i].blnSaveThis = false;
                    this.objSClusterGraphics.SetFound(i, false);
                }
                else{
                    // Only rows whose blnSaveThis is still true are tested, and a tested row stays
                    // true only on a hit. Rows excluded earlier therefore keep their marks, and
                    // each further search can only narrow the result. Example: if a first search
                    // keeps 40 of 100 rows, a second one tests only those 40.
                    if (!this.objGeneTableSCluster.arrGeneColumns[i].ID.ToUpper().Equals("EMPTY") &&
                               this.objGeneTableSCluster.arrGeneColumns[i].ID.Length > 0 && 
                               this.objGeneTableSCluster.arrGeneColumns[i].blnSaveThis){
                        if (this.ICComboBoxSClusterSearch.Text.ToLower().Equals("search by gene id")){
                            if (this.objGeneMapSCluster != null){
                                blnResult = this.SearchResult(this.objGeneTableSCluster.arrGeneColumns[i].ID,
                                                              this.ICTextBoxSClusterSearch.Text,
                                                              false,
                                                              false);
                                // intRow is looked up so that a hit can copy the gene's name and
                                // description from its map row.
                                intRow = this.objGeneMapSCluster.getIndex(this.objGeneTableSCluster.arrGeneColumns[i].ID);
                            }
                        }
                        else if (this.ICComboBoxSClusterSearch.Text.ToLower().Equals("search by gene name") || this.ICComboBoxSClusterSearch.Text.ToLower().Equals("search by description")){
                            if (this.objGeneMapSCluster == null){
                                MessageBox.Show("Note, there is no map file available.  You are not able to search by Gene Name or Description");
                                Cursor = Cursors.Default;
                                return;
                            }
                            // For these searches the text is matched only against the map row, so
                            // the table row's ID is used just to find that row.
                            intRow = this.objGeneMapSCluster.getIndex(this.objGeneTableSCluster.arrGeneColumns[i].ID);
                            // For genes missing from the map there is nothing to match, so they
                            // are unmarked below.
                            if (intRow >= 0){
                                // The map row's flag is cleared before matching and set again
                                // below only on a hit.
                                this.objGeneMapSCluster.arrGeneMapRow[intRow].blnSaveThis = false;
                                if (blnResult){
                                    this.objGeneMapSCluster.arrGeneMapRow[intRow].blnSaveThis = true;
                                }
                                // Column 2 of the map row is matched for a name search and column
                                // 4 for a description search; the same two columns are copied into
                                // GeneName and Description on a hit.
                                if(this.ICComboBoxSClusterSearch.Text.ToString().Equals("Search by Gene Name")){
                                    blnResult |= this.SearchResult(this.objGeneMapSCluster.arrGeneMapRow[intRow].Map[2],
                                                                   this.ICTextBoxSClusterSearch.Text,
                                                                   false,
                                                                   false);
                                }
                                if (this.ICComboBoxSClusterSearch.Text.ToString().Equals("Search by Description")){
                                    blnResult |= this.SearchResult(this.objGeneMapSCluster.arrGeneMapRow[intRow].Map[4],
                                                                   this.ICTextBoxSClusterSearch.Text,
                                                                   false,
                                                                   false);
                                }
                            }
                        }
                        // A hit keeps the row's flag true, marks it on the graphics object, marks
                        // its map row and fills in its name and description. intCount counts hits
                        // for the closing message.
                        if (blnResult){
                            this.objSClusterGraphics.SetFound(i, true);
                            this.objGeneTableSCluster.arrGeneColumns[i].blnSaveThis = true;
                            if (intRow >= 0){
                                this.objGeneMapSCluster.arrGeneMapRow[intRow].blnSaveThis = true;
                                this.objGeneTableSCluster.arrGeneColumns[i].GeneName = this.objGeneMapSCluster.arrGeneMapRow[intRow].Map[2];
                                this.objGeneTableSCluster.arrGeneColumns[i].Description = this.objGeneMapSCluster.arrGeneMapRow[intRow].Map[4];
                            }
                            intCount++;
                        }
                        else{
                            this.objSClusterGraphics.SetFound(i, false);
                            this.objGeneTableSCluster.arrGeneColumns[i].blnSaveThis = false;
                            if (intRow>=0){
                                this.objGeneMapSCluster.arrGeneMapRow[intRow].blnSaveThis = false;
                            }
                        }
                    }
                }
            }
            // The data set is rebuilt from the graphics object after the marks change; the flag
            // passed is true when a gene map is present.
            if(objGeneMapSCluster == null){
                dsSCluster = objSClusterGraphics.getSClusterDataSet(false);
            }
            else{
                dsSCluster = null;
                dsSCluster = objSClusterGraphics.getSClusterDataSet(true);
            }
            this.ICDataGridSCluster.AllowSorting = false;
            this.ICDataGridSCluster.Visible = false;
            this.ICDataGridSCluster.SetDataBinding(dsSCluster, "GeneTable");
            // A new auto-resizing style is attached for each search and is resized when the grid
            // changes size, visibility or data source.
            AutoResizeDataGridTableStyle objAutoResizeDataGridTableStyle = new AutoResizeDataGridTableStyle();
            this.ICDataGridSCluster.Resize += new EventHandler(objAutoResizeDataGridTableStyle.OnDataGridResize);
            this.ICDataGridSCluster.VisibleChanged += new EventHandler(objAutoResizeDataGridTableStyle.OnDataGridResize);
            this.ICDataGridSCluster.DataSourceChanged += new EventHandler(objAutoResizeDataGridTableStyle.OnDataGridResize);
            // A DataGrid table style applies only to the table whose name equals its MappingName,
            // here the bound "GeneTable".
            objAutoResizeDataGridTableStyle.MappingName = "GeneTable";
            // Clearing first keeps the collection to one style, because DataGrid refuses a second
            // style with the same mapping name.
            this.ICDataGridSCluster.TableStyles.Clear();
            this.ICDataGridSCluster.TableStyles.Add(objAutoResizeDataGridTableStyle);
            this.ICDataGridSCluster.Visible = true;
            this.ICDataGridSCluster.Refresh();
            Cursor = Cursors.Default;
            // The cursor is reset before the message box so that it does not stay busy while the
            // count is shown.
            MessageBox.Show("Found : " + intCount.ToString());
            this.ICGroupBoxResearch.Focus();
        }
        private void ICPictureboxCluster3D_Resize(object sender, EventArgs e){}

        private void ICButtonSClusterClipboard_Click(object sender, EventArgs e){
            ICCopyToClipboard(this.dsSCluster);
        }
        private void ICButtonSClusterRepaint_Click(object sender, EventArgs e){
            this.SCluster_Click(sender, e);
        }
        /// <summary>
        /// A press in the small square at x 11 to 20, y 1 to 10 of the group box toggles it between
        /// collapsed and open. A box taller than 15 counts as open: its height is kept in
        /// intKeepHeightSCluster, the search controls are hidden and the box is shrunk to 15.
        /// Otherwise the kept height is restored and the search controls are shown. Example: a
        /// 200-high box goes to 15, and the next press puts it back to 200.
        /// </summary>
        private void ICGroupBoxSCluster4_MouseDown(object sender, MouseEventArgs e){
            if (e.X > 10 && e.Y > 0 && e.X <= 20 && e.Y <= 10){
                if (this.ICGroupBoxSCluster4.Size.Height > 15){
                    this.intKeepHeightSCluster = this.ICGroupBoxSCluster4.Size.Height;
                    this.ICTextBoxSClusterSearch.Visible = false;
                    this.ICComboBoxSClusterSearch.Visible = false;
                    this.ICLabelSClusterSearch.Visible = false;
                    this.ICButtonSClusterSearchGo.Visible = false;
                    this.ICGroupBoxSCluster4.Refresh();
                    this.ICGroupBoxSCluster4.Height = 15;
                    this.ICGroupBoxSCluster4.Text = "3-D Cluster Result";
                    this.ICTextBoxSClusterSearch.Visible = false;
                    this.ICComboBoxSClusterSearch.Visible = false;
                    this.ICLabelSClusterSearch.Visible = false;
                    this.ICButtonSClusterSearchGo.Visible = false;
                    return;
                }
                this.ICGroupBoxSCluster4.Height = this.intKeepHeightSCluster;
                this.ICGroupBoxSCluster4.Text = "3-D Cluster Result";
                this.ICTextBoxSClusterSearch.Visible = true;
                this.ICComboBoxSClusterSearch.Visible = true;
                this.ICLabelSClusterSearch.Visible = true;
                this.ICButtonSClusterSearchGo.Visible = true;
            }
        }
        #endregion
        #region S-Filter Events
        /// <summary>
        /// Switches to the S-Filter tab and loads the gene table at the selected tree node's path
        /// under the experiments folder of strUserDataDir. The tab switch and blnFirstRunSFilter
        /// are set before the load is checked.
        /// </summary>
        private void SFilter_Click(object sender, EventArgs e){
            this.ICTabcontrol.SelectedTab = this.ICTabSFilter;
            this.blnFirstRunSFilter = true;
            string strFilename = strUserDataDir + "/experiments/" + this.ICTreeView.SelectedNode.FullPath;
            this.objGeneTableSFilter = new GeneTable();
            objGeneTableSFilter = objGeneTableSFilter.loadFromFile(strFilename);
            // A non-empty error message from the load aborts here, leaving the buttons in their
            // previous state.
            if (objGeneTableSFilter.strErrorMessage.Length > 0){
                MessageBox.Show(objGeneTableSFilter.strErrorMessage);
                return;
            }
            // Saving stays refused until blnAllowSaveSFilter is set true again, even though the
            // Save button is enabled below.
            this.blnAllowSaveSFilter = false;
            this.ICButtonSFilterGo.Enabled = true;
            this.ICLabelHeaderSFilter.Text = this.ICTreeView.SelectedNode.FullPath;
            this.ICButtonSFilterGo.Text = "GO";
            this.ICButtonSFilterGo.Enabled = true;
            this.ICButtonSFilterClear.Enabled = true;
            this.ICButtonSFilterViewDetail.Enabled = true;
            this.ICButtonSFilterSave.Enabled = true;
            this.ICGroupBoxResearch.Focus();
        }
        private void ICButtonSFilterViewDetail_Click(object sender, EventArgs e){
            ExecuteViewDetailSFilter();
        }
        /// <summary>
        /// Runs the same selection, limit and file-listing steps as the S-Cluster detail view, but
        /// over dsSFilter, and the lab is the one recorded in the loaded S-Filter table.
        /// </summary>
        private void ExecuteViewDetailSFilter(){
            Cursor = Cursors.WaitCursor;
            int b = 0, count = 0;
            string allSelectedGeneID = "";
            CurrencyManager cm = (CurrencyManager)this.ICDataGridSFilter.BindingContext[this.dsSFilter, "GeneTable"];
            if(cm.List is DataView){
                int prevPosition = cm.Position ;
                DataView dw = (DataView)cm.List;
                for(int i=0;i<dw.Count;i++){
                    if(this.ICDataGridSFilter.IsSelected(i)){
                        cm.Position = i ;
                        DataRowView obj = (DataRowView) cm.Current ;
                        DataRow objRow = obj.Row ;
                        if(allSelectedGeneID.Length == 0){
                            allSelectedGeneID = objRow[b].ToString();
                        }
                        else{
                            count++;
                            allSelectedGeneID = allSelectedGeneID + "," + objRow[b].ToString(); 
                        }
                    }
                }
                cm.Position = prevPosition ;
            }
            if (allSelectedGeneID.Length == 0){
                MessageBox.Show("Please select a row by clicking on the row header");
            }
            else if (count > 8){
                MessageBox.Show("You may only select maximum 8 genes.");
            }
            else if (allSelectedGeneID.IndexOf("empty")>=0){
                if (allSelectedGeneID.IndexOf("empty") >= 0){
                    MessageBox.Show("View Detail does not support 'empty' Gene ID");
                }
            }
            else{
                string dataDir = this.objGeneTableSFilter.getLabName();
                string[] filenames = null;
                if (!Directory.Exists(getDataDirectory()+"/experiments/"+dataDir+"/treated")){
                    //get the filenames
                    string[] fileSubDirs = System.IO.Directory.GetDirectories(this.getDataDirectory()+"/experiments/"+dataDir+"/","treated*");
                    string allFiles = "";
                    for (int v = 0; v < fileSubDirs.Length; v++){
                        filenames = System.IO.Directory.GetFiles(fileSubDirs[v]);
                        for (int w = 0; w < filenames.Length; w++){
                            allFiles += "|" + filenames[w];
                        }
                    }
                    string[] temps = allFiles.Split('|');
                    filenames = new string[temps.Length - 1];
                    for (int v = 0; v < filenames.Length; v++){
                        filenames[v] = temps[v + 1];
                    }
                }
                else{
                    filenames = Directory.GetFiles(this.getDataDirectory()+"/experiments/"+dataDir+"/treated");
                }
                Array.Sort(filenames, StringComparer.Ordinal); // chips numbered in name order
                ViewDetailForm objViewDetailForm = new ViewDetailForm(this, allSelectedGeneID, dataDir, filenames);
                objViewDetailForm.StartPosition = FormStartPosition.Manual;
                // Here the form is stored before the count is raised.
                for (int a = 0; a < arrViewDetailForm.Length; a++){
                    if (arrViewDetailForm[a] == null){
                        arrViewDetailForm[a] = objViewDetailForm;
                        break;
                    }
                }
                intViewDetailFormCount++;
                objViewDetailForm.Show();
            }
            Cursor = Cursors.Default;
        }
        /// <summary>
        /// With blnAllowSaveSFilter false the click does nothing and shows no message. Otherwise
        /// the form gets the S-Filter table, with strSFilterMessage as its header.
        /// </summary>
        private void ICButtonSFilterSave_Click(object sender, EventArgs e){
            if (blnAllowSaveSFilter){
                SaveFileForm objSaveFileForm = new SaveFileForm( "S-Filter", 
                                                                 this, 
                                                                 this.objGeneTableSFilter, 
                                                                 true, 
                                                                 this.strSFilterMessage);
                objSaveFileForm.StartPosition = FormStartPosition.Manual;
                for (int a = 0; a < arrSaveFileForm.Length; a++){
                    if (arrSaveFileForm[a] == null){
                        arrSaveFileForm[a] = objSaveFileForm;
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
