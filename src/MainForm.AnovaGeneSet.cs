/*
 * Runs two analysis tabs of the main form, ANOVA and Gene Set, which share one flow: a menu
 * handler fills a file list from the experiment folders or tree, the Go handler makes those paths
 * absolute and binds the analysis result's "GeneTable" to a grid, and later buttons save, copy,
 * search or open a detail view over that result. Handlers share state through form fields: the
 * absolute file list, the result DataSet, a GeneTable that mirrors the result's IDs for saving and
 * searching, and the lab name used to find treated chip files. Go must run first, because Save,
 * Search and View Detail read the fields it builds.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using microArray.common;
using microArray.geneset;
using microArray.anova;
using System.IO;
using System.Data;

namespace microArray
{
    public partial class MainForm : System.Windows.Forms.Form, IMessageFilter
    {
        #region ANOVA Section
        #region ANOVA Go button
        /// <summary>
        /// Runs ANOVA over the listed files and shows the result. It also makes the save,
        /// clipboard, view-detail and search controls available. The GeneTable mirror built at the
        /// end is what Save and Search later work on.
        /// </summary>
        private void ICButtonANOVAGo_Click(object sender, System.EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            
            // With an empty list nothing is computed, and the cursor is reset before returning so
            // it does not stay on the wait cursor.
            if (this.ICListboxFileListANOVA.Items.Count < 1)
            {
                MessageBox.Show("Please add files first.");
                this.Cursor = Cursors.Default;
                return;
            }
            // List items hold paths relative to the experiments folder, because ANOVA_Click strips
            // that prefix. Here it is added back so each entry becomes a full path.
            this.arrANOVAFileList = new string[this.ICListboxFileListANOVA.Items.Count];
            for (int i = 0; i < this.ICListboxFileListANOVA.Items.Count; i++)
            {
                this.arrANOVAFileList[i] = this.strUserDataDir + "/experiments/" + this.ICListboxFileListANOVA.Items[i].ToString();
            }
            ANOVA objANOVA = new ANOVA(this.arrANOVAFileList);
            this.dsANOVA = objANOVA.Execute();


            // The grid is hidden while the table style and binding are replaced. Making it visible
            // again raises VisibleChanged, which runs the style's resize handler once with the new
            // binding in place.
            this.ICDataGridANOVA.Visible = false;
            AutoResizeDataGridTableStyle dg3ts = new AutoResizeDataGridTableStyle();
            this.ICDataGridANOVA.Resize +=new EventHandler(dg3ts.OnDataGridResize);
            this.ICDataGridANOVA.VisibleChanged +=new EventHandler(dg3ts.OnDataGridResize);

            // The mapping name must match the table name used in SetDataBinding, or the grid
            // ignores the style.
            dg3ts.MappingName = "GeneTable";

            this.ICDataGridANOVA.TableStyles.Clear();
            this.ICDataGridANOVA.TableStyles.Add(dg3ts);
            this.ICDataGridANOVA.SetDataBinding(this.dsANOVA, "GeneTable");
            this.ICDataGridANOVA.Visible = true;

            this.ICButtonAnovaSave.Enabled = true;
            this.Cursor = Cursors.Default;

            this.ICButtonAnovaClipboard.Visible = true;
            this.ICButtonANOVAViewDetail.Enabled = true;
            this.ICLabelANOVASearch.Visible = true;
            this.ICTextBoxANOVASearch.Visible = true;
            this.ICComboBoxANOVASearch.Visible = true;
            this.ICButtonANOVASearchGo.Visible = true;
            // The mirror takes its file name from the first listed file. Its rows are then
            // overwritten with the result's IDs, in the same order as the result rows, and each is
            // marked to be saved. Row i of the mirror therefore lines up with row i of dsANOVA's
            // first table, and the search handler relies on that.
            this.objGeneTableANOVA = new GeneTable(this.arrANOVAFileList[0].ToString());
            for (int i = 0; i < this.dsANOVA.Tables[0].Rows.Count;i++)
            {
                objGeneTableANOVA.arrGeneColumns[i] = new GeneColumns();
                this.objGeneTableANOVA.arrGeneColumns[i].ID = this.dsANOVA.Tables[0].Rows[i]["ID"].ToString();
                this.objGeneTableANOVA.arrGeneColumns[i].blnSaveThis = true;
                this.objGeneTableANOVA.intNumRows++;
            }
            this.ICGroupBoxResearch.Focus();
        }
        #endregion

        #region ANOVA Clear
        private void ICButtonANOVAClear_Click(object sender, System.EventArgs e)
        {
            ExecuteClearANOVA();
        }
        /// <summary>
        /// Puts the ANOVA tab back to its empty state. The Go button is disabled until ANOVA_Click
        /// fills the list again. Clearing strANOVALabName lets the next ANOVA_Click record a new
        /// lab.
        /// </summary>
        private void ExecuteClearANOVA()
        {
            this.ICListboxFileListANOVA.Items.Clear();
            this.ICLabelHeaderANOVA.Text = "No files loaded";
            this.ICDataGridANOVA.Visible = false;
            this.ICButtonAnovaSave.Enabled = false;
            this.ICButtonANOVAGo.Enabled = false;
            this.ICButtonANOVAGo.Text = "Disabled";
            this.ICButtonAnovaClipboard.Visible = false;
            this.ICButtonANOVAViewDetail.Enabled = false;
            this.strANOVALabName = "";
            this.ICLabelANOVASearch.Visible = false;
            this.ICTextBoxANOVASearch.Visible = false;
            this.ICComboBoxANOVASearch.Visible = false;
            this.ICButtonANOVASearchGo.Visible = false;
            this.ICGroupBoxResearch.Focus();
        }
        #endregion

        #region ANOVA
        /// <summary>
        /// Adds the files from the selected lab's treated folders to the ANOVA list. The
        /// directories are matched by testing whether their full path contains "treated", so a
        /// folder such as "treated2" qualifies. Files are appended to whatever the list already
        /// holds.
        /// </summary>
        private void ANOVA_Click(object sender, System.EventArgs e)
        {
            string strTreatedPath = this.strUserDataDir + "/experiments/" + this.getSelectedLabName();
            string[] arrTreatedDir = Directory.GetDirectories(strTreatedPath);
            Array.Sort(arrTreatedDir, StringComparer.Ordinal); // files listed and numbered in name order
            for (int intCounter = 0; intCounter < arrTreatedDir.Length; intCounter++)
            {
                if (arrTreatedDir[intCounter].IndexOf("treated") >= 0)
                {
                    string[] arrFileName;
                    arrFileName = Directory.GetFiles(arrTreatedDir[intCounter]);
                    Array.Sort(arrFileName, StringComparer.Ordinal);
                    for (int intC = 0; intC < arrFileName.Length; intC++)
                    {
                        // Only the part after "<data dir>/experiments/" is shown. For example,
                        // ".../experiments/labA/treated/c1.dat" is listed as
                        // "labA/treated/c1.dat".
                        this.ICListboxFileListANOVA.Items.Add(arrFileName[intC].Replace(this.strUserDataDir + "/experiments/", ""));
                    }
                }
            }
            this.ICTabcontrol.SelectedTab = this.ICTabANOVA;
            this.ICLabelHeaderANOVA.Text = this.ICListboxFileListANOVA.Items.Count.ToString() + " files loaded";

            this.ICButtonANOVAGo.Text = "Go";
            this.ICButtonANOVAGo.Enabled = true;
            // The lab name is recorded only while it is empty. After that, the first lab added
            // stays in use for View Detail until Clear resets it.
            if (this.strANOVALabName.Length == 0) this.strANOVALabName = this.getSelectedLabName();
            this.ICGroupBoxResearch.Focus();
        }
        #endregion
        #region Anova Save
        /// <summary>
        /// Opens a save dialog for the ANOVA mirror table, giving it a name that stands for all the
        /// input files. The name keeps the first file's folder and replaces its file name.
        /// </summary>
        private void ICButtonAnovaSave_Click(object sender, System.EventArgs e)
        {
            int intF = this.arrANOVAFileList[0].LastIndexOf("/");
            int intL = this.arrANOVAFileList[0].Length;
            // This takes the file name together with its leading slash. For example,
            // ".../treated/c1.dat" gives "/c1.dat". With 3 listed files, the new name becomes
            // ".../treated/{multiple- 3}.dat".
            string strFileName = this.arrANOVAFileList[0].Substring(intF, intL - intF);
            this.objGeneTableANOVA.setFileName(this.arrANOVAFileList[0].Replace(strFileName, "/{multiple- " + this.arrANOVAFileList.Length.ToString() + "}.dat"));
            SaveFileForm objSaveFileForm = new SaveFileForm("ANOVA", this, this.objGeneTableANOVA, true, "");
            objSaveFileForm.StartPosition = FormStartPosition.CenterScreen;
            // The form is stored in the first empty slot of arrSaveFileForm. If every slot is
            // taken, the form is still shown but not recorded in the array.
            for (int intC = 0; intC < arrSaveFileForm.Length; intC++)
            {
                if (arrSaveFileForm[intC] == null)
                {
                    arrSaveFileForm[intC] = objSaveFileForm;
                    break;
                }
            }
            intSaveFileFormCount++;
            objSaveFileForm.Show();
        }
        #endregion
        #region Anova Clipboard
        private void ICButtonAnovaClipboard_Click(object sender, System.EventArgs e)
        {
            ICCopyToClipboard(this.dsANOVA);
        }
        #endregion
        #region ExecuteViewDetailANOVA
        /// <summary>
        /// Collects the values of the grid rows the user selected, checks the selection, and opens
        /// a detail window for those genes over the lab's treated chip files.
        /// </summary>
        private void ExecuteViewDetailANOVA()
        {
            this.Cursor = Cursors.WaitCursor;

            string strOligoList = "";
            int intSelectedCount = 0;
            int intSelectedColumn = 0;

            // The grid's CurrencyManager gives access to the rows as they appear in the grid's
            // view. That view can differ from the underlying table order after sorting, which is
            // why rows are read through it.
            CurrencyManager cm = (CurrencyManager)this.ICDataGridANOVA.BindingContext[this.dsANOVA, "GeneTable"];
            if (cm.List is DataView)
            {
                // Moving cm.Position changes the grid's current row. The original position is
                // saved here and restored after the loop, so the user's current row is unchanged.
                int save = cm.Position;
                DataView dv = (DataView)cm.List;

                for (int i = 0; i < dv.Count; i++)
                {
                    if (this.ICDataGridANOVA.IsSelected(i))
                    {
                        // This will change the cm.Current
                        cm.Position = i;
                        DataRowView drv = (DataRowView)cm.Current;
                        DataRow dr = drv.Row;
                        if (strOligoList.Length == 0)
                        {
                            // This reads the first column of the row. The first selected value
                            // starts the comma-separated list.
                            strOligoList = dr[intSelectedColumn].ToString();
                        }
                        else
                        {
                            // The count rises only for the second and later selected rows, so it
                            // equals the number of rows selected minus one. For example, 10
                            // selected rows give 9, which exceeds 8 and triggers the limit
                            // message.
                            intSelectedCount++;
                            strOligoList = strOligoList + "," + dr[intSelectedColumn].ToString();
                        }
                    }
                }
                cm.Position = save;
            }

            if (strOligoList.Length == 0)
            {
                MessageBox.Show("Please select a row by clicking on the row header");
            }
            else if (intSelectedCount > 8)
            {
                MessageBox.Show("You may only select maximum 8 genes.");
            }
            else if (strOligoList.IndexOf("empty")>=0)
            {
                MessageBox.Show("View Detail does not support 'empty' Gene ID");
            }
            else
            {
                string strLabName = this.strANOVALabName;
                string[] arrFullFileName = null;
                // When there is no plain "treated" folder, files from every folder whose name
                // starts with "treated" are pooled instead.
                if (!Directory.Exists(getDataDirectory() + "/experiments/" + strLabName + "/treated"))
                {
                    string[] arrTreated = Directory.GetDirectories(getDataDirectory() + "/experiments/" + strLabName + "/", "treated*");
                    string strFullFileNameTreated = "";
                    for (int intCounter = 0; intCounter < arrTreated.Length; intCounter++)
                    {
                        arrFullFileName = Directory.GetFiles(arrTreated[intCounter]);
                        for (int intC = 0; intC < arrFullFileName.Length; intC++)
                        {
                            // Each path is prefixed with "|", so the string starts with an empty
                            // field. For example, files a and b give "|a|b", which splits into "",
                            // "a", "b". Copying from index 1 keeps just a and b. If there are no
                            // files, the split gives one empty field and the result is an empty
                            // array.
                            strFullFileNameTreated = strFullFileNameTreated + "|" + arrFullFileName[intC];
                        }
                    }
                    string[] tmpstr1 = strFullFileNameTreated.Split('|');
                    arrFullFileName = new string[tmpstr1.Length - 1];
                    for (int intCounter = 0; intCounter < arrFullFileName.Length; intCounter++)
                    {
                        arrFullFileName[intCounter] = tmpstr1[intCounter + 1];
                    }
                }
                else
                {
                    arrFullFileName = Directory.GetFiles(getDataDirectory() + "/experiments/" + strLabName + "/treated");
                }


                // Sorting by ordinal name fixes the chip order the detail form receives. Without
                // it, the order would depend on what the file system returns.
                Array.Sort(arrFullFileName, StringComparer.Ordinal); // chips numbered in name order
                ViewDetailForm objViewDetailForm = new ViewDetailForm(this, strOligoList, strLabName, arrFullFileName);

                objViewDetailForm.StartPosition = FormStartPosition.CenterScreen;
                // As with save forms, the detail form goes into the first free slot of
                // arrViewDetailForm, and the form count is increased either way.
                for (int intC = 0; intC < arrViewDetailForm.Length; intC++)
                {
                    if (arrViewDetailForm[intC] == null)
                    {
                        arrViewDetailForm[intC] = objViewDetailForm;
                        break;
                    }
                }
                intViewDetailFormCount++;
                objViewDetailForm.Show();
            }
            this.Cursor = Cursors.Default;
        }
        #endregion
        #region ViewDetail
        private void ICButtonANOVAViewDetail_Click(object sender, System.EventArgs e)
        {
            ExecuteViewDetailANOVA();
        }
        #endregion

        #region ANOVA Search Go
        /// <summary>
        /// Filters the ANOVA result by gene ID, gene name or description. Each mirror row is
        /// flagged as found or not, gene names and descriptions are copied in from the map file,
        /// and the grid is rebound to the filtered result.
        /// </summary>
        private void ICButtonANOVASearchGo_Click(object sender, System.EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;

            // A search type must be chosen first. Without one, the handler cannot tell whether to
            // match IDs or map-file fields.
            if (this.ICComboBoxANOVASearch.Text.Length == 0)
            {
                MessageBox.Show("Please select a search type");
                this.Cursor = Cursors.Default;
                return;
            }

            string strFileName = this.arrANOVAFileList[0];
            StreamReader dataStreamReader = new StreamReader(strFileName);
            // The first line of the first data file holds tab-separated "key=value" pairs. The
            // value of "MapFile" names the map used for name and description lookups. If no pair
            // has that key, the map file from the previous search stays in use.
            string firstLine = dataStreamReader.ReadLine();

            string[] arrMetaData = firstLine.Split('\t');
            for (int intC = 0; intC < arrMetaData.Length; intC++)
            {
                string tmpstr1 = arrMetaData[intC];
                if (tmpstr1.Split('=')[0].Equals("MapFile"))
                {
                    this.strCurrentMapFileANOVA = arrMetaData[intC].Split('=')[1];
                    break;
                }
            }


            if (this.ICComboBoxANOVASearch.Text.ToString().Equals("Search by Gene ID"))
            {
                // The search description is appended to strANOVAMessage rather than replacing it,
                // so successive searches accumulate in the message.
                this.strANOVAMessage = this.strANOVAMessage + "Search by Gene ID '" + this.ICTextBoxANOVASearch.Text + "'. ";
            }
            else if (this.ICComboBoxANOVASearch.Text.ToString().Equals("Search by Gene Name"))
            {
                this.strANOVAMessage = this.strANOVAMessage + "Search by Gene Name '" + this.ICTextBoxANOVASearch.Text + "'. ";
            }
            else if (this.ICComboBoxANOVASearch.Text.ToString().Equals("Search by Description"))
            {
                this.strANOVAMessage = this.strANOVAMessage + "Search by Description '" + this.ICTextBoxANOVASearch.Text + "'. ";
            }

            dataStreamReader.Close();
            dataStreamReader = null;
            this.objGeneMapANOVA = new GeneMap(this, strCurrentMapFileANOVA);
            int intIndex = 0;
            bool blnResult = false;
            int intFound = 0;

            // Every mirror row starts unflagged. IDs equal to "EMPTY" in any letter case, and
            // empty IDs, are never matched and stay unflagged.
            for (int i = 0; i < this.objGeneTableANOVA.intNumRows; i++)
            {
                this.objGeneTableANOVA.arrGeneColumns[i].blnSaveThis = false;
                if (this.objGeneTableANOVA.arrGeneColumns[i].ID.ToUpper().Equals("EMPTY"))
                {
                    this.objGeneTableANOVA.arrGeneColumns[i].blnSaveThis = false;
                }
                else if (!this.objGeneTableANOVA.arrGeneColumns[i].ID.ToUpper().Equals("EMPTY")
                    && this.objGeneTableANOVA.arrGeneColumns[i].ID.Length > 0)
                {
                    //id
                    blnResult = SearchResult(this.objGeneTableANOVA.arrGeneColumns[i].ID, this.ICTextBoxANOVASearch.Text, false, false);
                    // The map index is looked up for every row so that name and description can be
                    // filled in for matches even in an ID search. A negative index means the ID is
                    // not in the map.
                    if (this.objGeneMapANOVA != null) intIndex = this.objGeneMapANOVA.getIndex(this.objGeneTableANOVA.arrGeneColumns[i].ID);
                    //if it is search by ID, then it is a column in GeneTable,
                    //otherwise is column in Map file
                    if (this.ICComboBoxANOVASearch.Text.ToLower().Equals("search by gene name")
                        || this.ICComboBoxANOVASearch.Text.ToLower().Equals("search by description"))
                    {
                        if (this.objGeneMapANOVA == null)
                        {
                            MessageBox.Show("Note, there is no map file available.  You are not able to search by Gene Name or Description");
                            this.Cursor = Cursors.Default;
                            return;
                        }
                        else
                        {
                            intIndex = this.objGeneMapANOVA.getIndex(this.objGeneTableANOVA.arrGeneColumns[i].ID);

                            // For name or description searches, a gene missing from the map is
                            // skipped and stays unflagged, even if its ID alone would match.
                            if (intIndex < 0) continue; //not found in the Map file
                            this.objGeneMapANOVA.arrGeneMapRow[intIndex].blnSaveThis = false;
                            if (blnResult == true)
                                this.objGeneMapANOVA.arrGeneMapRow[intIndex].blnSaveThis = true;
                            if (this.ICComboBoxANOVASearch.Text.ToString().Equals("Search by Gene Name"))
                            {
                                // Column 2 of a map row is the gene name and column 4 is the
                                // description. That is also how they are copied into the mirror
                                // below. The result is OR-ed with the ID match, so a row whose ID
                                // matches the text is found by every search type.
                                blnResult = blnResult | SearchResult(this.objGeneMapANOVA.arrGeneMapRow[intIndex].Map[2], this.ICTextBoxANOVASearch.Text, false, false);
                            }
                            else if (this.ICComboBoxANOVASearch.Text.ToString().Equals("Search by Description"))
                            {
                                blnResult = blnResult | SearchResult(this.objGeneMapANOVA.arrGeneMapRow[intIndex].Map[4], this.ICTextBoxANOVASearch.Text, false, false);
                            }
                        }
                    }
                    if (blnResult == true)
                    {
                        this.objGeneTableANOVA.arrGeneColumns[i].blnSaveThis = true;
                        // The guard keeps rows with no map entry from indexing arrGeneMapRow with
                        // -1. Such rows are still counted as found in an ID search.
                        if (intIndex >= 0)
                        {
                            this.objGeneMapANOVA.arrGeneMapRow[intIndex].blnSaveThis = true;
                            this.objGeneTableANOVA.arrGeneColumns[i].GeneName = this.objGeneMapANOVA.arrGeneMapRow[intIndex].Map[2];
                            this.objGeneTableANOVA.arrGeneColumns[i].Description = this.objGeneMapANOVA.arrGeneMapRow[intIndex].Map[4];
                        }
                        intFound++;
                    }
                    else
                    {
                        this.objGeneTableANOVA.arrGeneColumns[i].blnSaveThis = false;
                        if (intIndex >= 0)
                        {
                            this.objGeneMapANOVA.arrGeneMapRow[intIndex].blnSaveThis = false;
                        }
                    }
                }
            }

            // The save flags set above are passed on through the mirror, and getDSWithResult
            // builds the new DataSet from the current result table. The grid is then rebound and
            // restyled in the same way as in the Go handler.
            this.dsANOVA = objGeneTableANOVA.getDSWithResult(this.dsANOVA.Tables[0]);
            this.ICDataGridANOVA.AllowSorting = false;
            this.ICDataGridANOVA.Visible = false;
            this.ICDataGridANOVA.SetDataBinding(this.dsANOVA, "GeneTable");
            AutoResizeDataGridTableStyle dg3ts = new AutoResizeDataGridTableStyle();
            this.ICDataGridANOVA.Resize += new EventHandler(dg3ts.OnDataGridResize);
            this.ICDataGridANOVA.VisibleChanged += new EventHandler(dg3ts.OnDataGridResize);
            dg3ts.MappingName = "GeneTable";
            this.ICDataGridANOVA.TableStyles.Clear();
            this.ICDataGridANOVA.TableStyles.Add(dg3ts);
            this.ICDataGridANOVA.Visible = true;
            this.ICDataGridANOVA.Refresh();
            MessageBox.Show("Found : " + intFound.ToString());
            this.Cursor = Cursors.Default;
            this.ICGroupBoxResearch.Focus();
        }
        #endregion
        #region ANOVA file list collapse
        /// <summary>
        /// Clicking the group box toggles it between a collapsed 15-pixel bar and its last expanded
        /// height. That height is remembered at the moment of collapsing.
        /// </summary>
        private void ICGroupBoxANOVA1_MouseDown(object sender, MouseEventArgs e)
        {
            if (this.ICGroupBoxANOVA1.Size.Height > 15)
            {
                this.intKeepHeightANOVA = this.ICGroupBoxANOVA1.Size.Height;
                this.ICGroupBoxANOVA1.Height = 15;
                this.ICGroupBoxANOVA1.Text = "ANOVA File list";
            }
            else
            {
                this.ICGroupBoxANOVA1.Height = this.intKeepHeightANOVA;
                this.ICGroupBoxANOVA1.Text = "ANOVA File list";
            }
        }
        #endregion
        #endregion

        #region Gene Set Section
        #region Gene Set Go
        /// <summary>
        /// Runs the gene set analysis for the chosen function category over the listed files. It
        /// uses the map file recorded by GeneSet_Click, binds the result, and builds the GeneTable
        /// mirror used by Save and Search.
        /// </summary>
        private void ICButtonGeneSetGo_Click(object sender, System.EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            // Both a category and at least one file are required. Each failed check resets the
            // cursor before returning.
            if (ICComboBoxGeneSetCategory.SelectedItem == null)
            {
                MessageBox.Show("Please select a function category");
                this.Cursor = Cursors.Default;
                return;
            }
            if (this.ICListboxFileListGeneSet.Items.Count < 1)
            {
                MessageBox.Show("Please add files first.");
                this.Cursor = Cursors.Default;
                return;
            }

            this.arrGeneSetFileList = new string[this.ICListboxFileListGeneSet.Items.Count];
            for (int i = 0; i < this.ICListboxFileListGeneSet.Items.Count; i++)
            {
                this.arrGeneSetFileList[i] = this.strUserDataDir + "/experiments/" + this.ICListboxFileListGeneSet.Items[i].ToString();
            }
            GeneSet objGeneSet = new GeneSet(this.arrGeneSetFileList, this.strGeneSetMapFile, this);
            this.dsGeneSet = objGeneSet.Execute(ICComboBoxGeneSetCategory.SelectedItem.ToString());
            this.ICDataGridGeneSet.Visible = false;
            AutoResizeDataGridTableStyle dg3ts = new AutoResizeDataGridTableStyle();
            this.ICDataGridGeneSet.Resize +=new EventHandler(dg3ts.OnDataGridResize);
            this.ICDataGridGeneSet.VisibleChanged +=new EventHandler(dg3ts.OnDataGridResize);

            dg3ts.MappingName = "GeneTable";
            this.ICDataGridGeneSet.TableStyles.Clear();
            this.ICDataGridGeneSet.TableStyles.Add(dg3ts);
            this.ICDataGridGeneSet.SetDataBinding(this.dsGeneSet, "GeneTable");
            this.ICDataGridGeneSet.Refresh();
            this.Cursor = Cursors.Default;
            this.ICButtonGeneSetSave.Enabled = true;
            this.ICButtonGeneSetClipboard.Visible = true;
            this.ICButtonGeneSetViewDetail.Enabled = true;
            this.ICDataGridGeneSet.Visible = true;
            this.ICLabelGeneSetSearch.Visible = true;
            this.ICTextBoxGeneSetSearch.Visible = true;
            this.ICComboBoxGeneSetSearch.Visible = true;
            this.ICButtonGeneSetSearch.Visible = true;
            this.objGeneTableGeneSet = new GeneTable(this.arrGeneSetFileList[0].ToString());
            for (int i = 0; i < this.dsGeneSet.Tables[0].Rows.Count; i++)
            {
                this.objGeneTableGeneSet.arrGeneColumns[i] = new GeneColumns();
                this.objGeneTableGeneSet.arrGeneColumns[i].ID = this.dsGeneSet.Tables[0].Rows[i]["ID"].ToString();
                this.objGeneTableGeneSet.arrGeneColumns[i].Ratio = Convert.ToDouble(this.dsGeneSet.Tables[0].Rows[i]["Ratio"]);
                this.objGeneTableGeneSet.arrGeneColumns[i].blnSaveThis = true;
                this.objGeneTableGeneSet.intNumRows++;
            }
            this.ICGroupBoxResearch.Focus();
        }
        #endregion
        #region Gene Set Clear
        private void ICButtonGeneSetClear_Click(object sender, System.EventArgs e)
        {
            ExecuteClearClear();
        }
        /// <summary>
        /// Resets the Gene Set tab to its empty state. The Go button stays disabled until
        /// GeneSet_Click adds files again.
        /// </summary>
        private void ExecuteClearClear()
        {
            this.ICButtonGeneSetGo.Enabled = false;
            this.ICButtonGeneSetGo.Text = "Disabled";
            this.ICListboxFileListGeneSet.Items.Clear();
            this.ICLabelHeaderGeneSet.Text = "No files loaded";
            this.ICDataGridGeneSet.Visible = false;
            this.ICButtonGeneSetSave.Enabled = false;
            this.ICButtonGeneSetClipboard.Visible = false;
            this.ICButtonGeneSetViewDetail.Enabled = false;
            this.ICLabelGeneSetSearch.Visible = false;
            this.ICTextBoxGeneSetSearch.Visible = false;
            this.ICComboBoxGeneSetSearch.Visible = false;
            this.ICButtonGeneSetSearch.Visible = false;
            this.ICGroupBoxResearch.Focus();
        }
        #endregion

        #region Gene Set
        /// <summary>
        /// Adds the selected tree node to the Gene Set list. If the node's path contains ".dat",
        /// that single file is added; otherwise every child node of the selected node is added.
        /// </summary>
        private void GeneSet_Click(object sender, System.EventArgs e)
        {
            this.ICButtonGeneSetGo.Enabled = true;
            this.ICButtonGeneSetGo.Text = "Go";

            FileHandling objFileHandling = new FileHandling();

            if (this.ICTreeView.SelectedNode.FullPath.IndexOf(".dat") >= 0)
            {
                this.ICListboxFileListGeneSet.Items.Add(this.ICTreeView.SelectedNode.FullPath);
            }
            else
            {
                for (int intCounter = 0; intCounter < this.ICTreeView.SelectedNode.Nodes.Count; intCounter++)
                {
                    this.ICListboxFileListGeneSet.Items.Add(this.ICTreeView.SelectedNode.Nodes[intCounter].FullPath);	
                }
            }

            // Only the first listed file is checked for a map file, and that map file is used for
            // the whole run. If it has none, the list is cleared so Go has nothing to process.
            string strTmpFileName = this.strUserDataDir + "/experiments/" + this.ICListboxFileListGeneSet.Items[0].ToString();
            if (objFileHandling.GetMapFileName(strTmpFileName)==null)
            {
                MessageBox.Show("This experiment does not have a map file assigned.  It can not participate in this function");
                this.ICListboxFileListGeneSet.Items.Clear();
                return;
            }
            this.strGeneSetMapFile = objFileHandling.GetMapFileName(strTmpFileName);

            this.ICTabcontrol.SelectedTab = this.ICTabGeneSet;
            this.ICLabelHeaderGeneSet.Text = this.ICListboxFileListGeneSet.Items.Count.ToString() + " files loaded";
            this.strGeneSetLabName = this.getSelectedLabName();
            this.ICGroupBoxResearch.Focus();
        }
        #endregion
        #region Gene Set Save
        /// <summary>
        /// Saves the Gene Set mirror in the same way as the ANOVA save. The first file's name is
        /// replaced by "{multiple- n}.dat", where n is the number of files.
        /// </summary>
        private void ICButtonGeneSetSave_Click(object sender, System.EventArgs e)
        {
            int intF = this.arrGeneSetFileList[0].LastIndexOf("/");
            int intL = this.arrGeneSetFileList[0].Length;
            string strFileName = this.arrGeneSetFileList[0].Substring(intF, intL - intF);
            this.objGeneTableGeneSet.setFileName(this.arrGeneSetFileList[0].Replace(strFileName, "/{multiple- " + this.arrGeneSetFileList.Length.ToString() + "}.dat"));
            SaveFileForm objSaveFileForm = new SaveFileForm("GeneSet", this, this.objGeneTableGeneSet, true, "");
            objSaveFileForm.StartPosition = FormStartPosition.CenterScreen;
            for (int intC = 0; intC < arrSaveFileForm.Length; intC++)
            {
                if (arrSaveFileForm[intC] == null)
                {
                    arrSaveFileForm[intC] = objSaveFileForm;
                    break;
                }
            }
            intSaveFileFormCount++;
            objSaveFileForm.Show();
        }
        #endregion Gene Set Save
        #region Gene Set Clipboard
        private void ICButtonGeneSetClipboard_Click(object sender, System.EventArgs e)
        {
            ICCopyToClipboard(this.dsGeneSet);
        }
        #endregion
        #region ExecuteViewDetailGeneSet
        /// <summary>
        /// Does the same as ExecuteViewDetailANOVA, but reads the selection from the Gene Set grid.
        /// It looks up treated chip files under the lab recorded by GeneSet_Click.
        /// </summary>
        private void ExecuteViewDetailGeneSet()
        {
            this.Cursor = Cursors.WaitCursor;

            string strOligoList = "";
            int intSelectedCount = 0;
            int intSelectedColumn = 0;

            CurrencyManager cm = (CurrencyManager)this.ICDataGridGeneSet.BindingContext[this.dsGeneSet, "GeneTable"];
            if (cm.List is DataView)
            {
                int save = cm.Position;
                DataView dv = (DataView)cm.List;

                for (int i = 0; i < dv.Count; i++)
                {
                    if (this.ICDataGridGeneSet.IsSelected(i))
                    {
                        // This will change the cm.Current
                        cm.Position = i;
                        DataRowView drv = (DataRowView)cm.Current;
                        DataRow dr = drv.Row;
                        if (strOligoList.Length == 0)
                        {
                            strOligoList = dr[intSelectedColumn].ToString();
                        }
                        else
                        {
                            // As in the ANOVA version, this counts only the rows after the first.
                            // The limit message therefore appears once ten or more rows are
                            // selected.
                            intSelectedCount++;
                            strOligoList = strOligoList + "," + dr[intSelectedColumn].ToString();
                        }
                    }
                }
                cm.Position = save;
            }

            if (strOligoList.Length == 0)
            {
                MessageBox.Show("Please select a row by clicking on the row header");
            }
            else if (intSelectedCount > 8)
            {
                MessageBox.Show("You may only select maximum 8 genes.");
            }
            else if (strOligoList.IndexOf("empty")>=0)
            {
                MessageBox.Show("View Detail does not support 'empty' Gene ID");
            }
            else
            {
                string strLabName = this.strGeneSetLabName;
                string[] arrFullFileName = null;
                if (!Directory.Exists(getDataDirectory() + "/experiments/" + strLabName + "/treated"))
                {
                    string[] arrTreated = Directory.GetDirectories(getDataDirectory() + "/experiments/" + strLabName + "/", "treated*");
                    string strFullFileNameTreated = "";
                    for (int intCounter = 0; intCounter < arrTreated.Length; intCounter++)
                    {
                        arrFullFileName = Directory.GetFiles(arrTreated[intCounter]);
                        for (int intC = 0; intC < arrFullFileName.Length; intC++)
                        {
                            // Paths are joined with a leading "|" and split again, and the first
                            // empty field is dropped. This produces one array of files from every
                            // "treated*" folder.
                            strFullFileNameTreated = strFullFileNameTreated + "|" + arrFullFileName[intC];
                        }
                    }
                    string[] tmpstr1 = strFullFileNameTreated.Split('|');
                    arrFullFileName = new string[tmpstr1.Length - 1];
                    for (int intCounter = 0; intCounter < arrFullFileName.Length; intCounter++)
                    {
                        arrFullFileName[intCounter] = tmpstr1[intCounter + 1];
                    }
                }
                else
                {
                    arrFullFileName = Directory.GetFiles(getDataDirectory() + "/experiments/" + strLabName + "/treated");
                }

                // The ordinal name sort gives the detail form a stable chip order, whatever order
                // the folder listing returns.
                Array.Sort(arrFullFileName, StringComparer.Ordinal); // chips numbered in name order
                ViewDetailForm objViewDetailForm = new ViewDetailForm(this, strOligoList, strLabName, arrFullFileName);
                objViewDetailForm.StartPosition = FormStartPosition.CenterScreen;
                for (int intC = 0; intC < arrViewDetailForm.Length; intC++)
                {
                    if (arrViewDetailForm[intC] == null)
                    {
                        arrViewDetailForm[intC] = objViewDetailForm;
                        break;
                    }
                }
                intViewDetailFormCount++;
                objViewDetailForm.Show();
            }
            this.Cursor = Cursors.Default;
        }
        #endregion
        #region ViewDetail
        private void ICButtonGeneSetViewDetail_Click(object sender, System.EventArgs e)
        {
            ExecuteViewDetailGeneSet();
        }
        #endregion
        #endregion
    }
}
