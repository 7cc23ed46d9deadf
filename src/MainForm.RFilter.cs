/*
 * Runs the replicate-filter tab of the main form. A Go click turns the list-box entries into paths
 * under the user data folder and loads them into a ReplicateTables. The first click runs RunAll to
 * build one combined gene table, and each click then feeds that table through the chosen filter,
 * so filters stack. Each click rebinds the grid, redraws the summary image and adds one circle to
 * a picture that holds up to five. Save and View Detail read the same file list and table, and
 * Clear resets the shared counters and flags so the next Go starts over.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;
using System.IO;
using microArray.common;
using microArray.replicate;

namespace microArray
{
    public partial class MainForm : System.Windows.Forms.Form, IMessageFilter
    {
        #region RFilter
        /// <summary>
        /// The buttons are enabled and the path array is rebuilt before the filter option is
        /// checked. Later steps read element 0 of the array, so the list is expected to hold at
        /// least one file.
        /// </summary>
        private void ICButtonRFilterGo_Click(object sender, System.EventArgs e)
        {
            ICPictureboxRFilterSummary.Visible = true;
            ICButtonRFilterClear.Enabled = true;
            ICButtonRFilterSave.Enabled = true;
            ICButtonRFilterViewDetail.Enabled = true;

            this.Cursor = Cursors.WaitCursor;
            // Each path is strUserDataDir + "/experiments/" + the item text, so every entry
            // contains a "/". The Save handler depends on that.
            arrRFilterFileList = new string[ICListboxFileListRFilter.Items.Count];

            for (int i = 0; i < ICListboxFileListRFilter.Items.Count; i++)
                arrRFilterFileList[i] = strUserDataDir + "/experiments/" + ICListboxFileListRFilter.Items[i].ToString();

            // This check comes before any file is loaded, so an empty choice costs no loading
            // work.
            if (ICComboBoxRFilter.Text.Length == 0)
            {
                MessageBox.Show("Please select a filter option.");
                this.Cursor = Cursors.Default;
                return;
            }

            // If gene-list data, change to multi-replicate
            if (arrRFilterFileList[0].IndexOf("gene-list") >= 0)
            {
                // Files under a "gene-list" folder are loaded with an extra argument: the first
                // file of the first "treated*" subfolder of the directory above "gene-list". If
                // there is no such folder or it has no files, nothing is loaded.
                string strDir = arrRFilterFileList[0].Substring(0, arrRFilterFileList[0].IndexOf("gene-list"));
                string strTreated = getFirstTreatedFile(strDir);
                // A null result means no treated file was found, and the handler stops before any
                // table is built.
                if (strTreated == null)
                {
                    MessageBox.Show("Error!  There is no treated data file for the gene-list " + arrRFilterFileList[0]);
                    this.Cursor = Cursors.Default;
                    return;
                }
                // A new ReplicateTables is built on every click, even when the gene table below is
                // not recomputed. Its first table still supplies the map file, gene type and lab
                // name used later.
                objRFilterTables = new ReplicateTables(arrRFilterFileList);
                objRFilterTables.loadReplicateTables(arrRFilterFileList, strTreated);
            }
            else 
            { 
                objRFilterTables = new ReplicateTables(arrRFilterFileList);
                objRFilterTables.loadReplicateTables(arrRFilterFileList);
            }

            //if this is the first filter, need to run algorithms
            if (blnFirstRunRFilter)
            {
                // RunAll turns the loaded replicates into one gene table, which is then labelled
                // with the first table's map file, gene type and the first file's path.
                // blnFirstRunRFilter keeps this from running again until Clear sets it back to
                // true, so each later Go filters the output of the one before.
                objGeneTableRFilter = objReplicateAlgorithms.RunAll(objRFilterTables);
                objGeneTableRFilter.strMapFile = objRFilterTables.arrGeneTables[0].strMapFile;
                objGeneTableRFilter.strGeneType = objRFilterTables.arrGeneTables[0].strGeneType;
                objGeneTableRFilter.setFileName(arrRFilterFileList[0]);
                blnFirstRunRFilter = false;
            }

            // RFilterErrorFound must run first, because the Convert.ToSingle calls below are not
            // guarded. If it fails, the table, grid and circles stay as they were, but the cursor
            // reset and search controls below still run.
            if (!RFilterErrorFound())
            {
                float fnMax = 0, fnMin = 0;
                // An empty Max means no upper limit and an empty Min means no lower limit, by
                // using the float extremes. For example, Min "2" with Max empty gives the range
                // (2, float.MaxValue).
                if (ICTextboxRFilterMax.Text.Length == 0)
                    fnMax = float.MaxValue;
                else
                    fnMax = Convert.ToSingle(ICTextboxRFilterMax.Text);

                if (ICTextboxRFilterMin.Text.Length == 0)
                    fnMin = float.MinValue;
                else
                    fnMin = Convert.ToSingle(ICTextboxRFilterMin.Text);

                // The combo text is matched exactly. If no branch matches, the table is not
                // replaced, but the grid, summary and run counter below are still updated.
                if (ICComboBoxRFilter.Text.Equals("SD of Expression Ratios"))
                {
                    // Each filter takes the current table and returns the one that replaces it.
                    // This branch also copies the map file, gene type and file name from the first
                    // loaded table onto the result.
                    objGeneTableRFilter = objReplicateAlgorithms.FilterStandardDev(fnMax, fnMin, objGeneTableRFilter);
                    objGeneTableRFilter.strMapFile = objRFilterTables.arrGeneTables[0].strMapFile;
                    objGeneTableRFilter.strGeneType = objRFilterTables.arrGeneTables[0].strGeneType;
                    objGeneTableRFilter.setFileName(arrRFilterFileList[0]);

                    blnRanRFilter = true;
                    // strRFilterMessage gains one entry per run and is passed to SaveFileForm. It
                    // uses the raw box text, so an empty Min shows as "(,2)".
                    strRFilterMessage += "SD of Expression Ratios (" + ICTextboxRFilterMin.Text + ","
                        + ICTextboxRFilterMax.Text + "). ";
                }
                else if (ICComboBoxRFilter.Text.Equals("Coefficient of Variation"))
                {
                    objGeneTableRFilter = objReplicateAlgorithms.FilterCVariation(fnMax, fnMin, objGeneTableRFilter);
                    blnRanRFilter = true;
                    strRFilterMessage += "Coefficient of Variation (" + ICTextboxRFilterMin.Text + ","
                        + ICTextboxRFilterMax.Text + "). ";
                }
                else if (ICComboBoxRFilter.Text.Equals("Mean Ratio"))
                {
                    objGeneTableRFilter = objReplicateAlgorithms.FilterMeanRatio(fnMax, fnMin, objGeneTableRFilter);
                    blnRanRFilter = true;
                    strRFilterMessage += "Mean Ratio (" + ICTextboxRFilterMin.Text + ","
                        + ICTextboxRFilterMax.Text + "). ";
                }
                else if (ICComboBoxRFilter.Text.Equals("T-Test"))
                {
                    objGeneTableRFilter = objReplicateAlgorithms.FilterTTest(fnMax, fnMin, objGeneTableRFilter);
                    blnRanRFilter = true;
                    strRFilterMessage += "T-Test (" + ICTextboxRFilterMin.Text + ","
                        + ICTextboxRFilterMax.Text + "). ";
                }
                else if (ICComboBoxRFilter.Text.Equals("Logical Agreement"))
                {
                    objGeneTableRFilter = objReplicateAlgorithms.FilterLogicalAgreement(fnMax, fnMin, objGeneTableRFilter);
                    blnRanRFilter = true;
                    strRFilterMessage += "Logical Agreement(" + ICTextboxRFilterMin.Text + ","
                        + ICTextboxRFilterMax.Text + "). ";
                }
                else if (ICComboBoxRFilter.Text.Equals("Sample Used"))
                {
                    objGeneTableRFilter = objReplicateAlgorithms.FilterSampleUsed(fnMax, fnMin, objGeneTableRFilter);
                    blnRanRFilter = true;
                    strRFilterMessage += "Sample Used (" + ICTextboxRFilterMin.Text + ","
                        + ICTextboxRFilterMax.Text + "). ";
                }

                // blnRanRFilter stays true once any filter has run, until Clear resets it.
                if (blnRanRFilter)
                {
                    ICButtonRFilterSave.Visible = true;
                    ICButtonRFilterGo.Text = "Go";
                }

                // The DataSet is bound under the member name "GeneTable", the same name
                // ExecuteViewDetailRFilter uses to find its CurrencyManager.
                dsRFilter = objRFilterTables.getDS(objGeneTableRFilter);
                ICDataGridRFilter.SetDataBinding(dsRFilter, "GeneTable");
                RFilterFillSummary();
                ICRichTextBoxRFilter.Visible = false;
                ICGroupBoxRFilter.Text = "Filter Summary";

                //-----array filter
                intRFilterRun++;
                // intRFilterRun counts Go clicks that passed validation since the last Clear, and
                // it picks which circle is drawn below.
                intRFilterCount = objGeneTableRFilter.intNumTrueRows;

                // test is the x position of the row-count label: half the picture width less about
                // 4 pixels per digit. For a width of 200 and a count of 1234, that is 100 - 16 =
                // 84.
                int test = ICPictureboxRFilterCircle.Size.Width / 2 - objGeneTableRFilter.intNumTrueRows.ToString().Length * 4;

                // Each run paints a smaller circle over the earlier ones on grphRFilter. Runs 1 to
                // 5 use 0.9, 0.75, 0.6, 0.45 and 0.3 of the smaller picture side, and the labels
                // sit at 80, 65, 50, 35 and 15 percent of the height. All circles share the same
                // top and are centred across, so they nest. Runs after the fifth draw nothing new.
                if (intRFilterRun == 1)
                {
                    // Worked example for a 200x150 box: the side is 150, pieSize is 135, pieX is
                    // (200-135)/2 = 32, and pieY is Convert.ToInt32(7.5) = 8, because halves round
                    // to the even number.
                    int pieSize = ICPictureboxRFilterCircle.Size.Width;
                    if (pieSize > ICPictureboxRFilterCircle.Size.Height)
                        pieSize = ICPictureboxRFilterCircle.Size.Height;
                    pieSize = Convert.ToInt32(pieSize * .9);
                    int pieX = (ICPictureboxRFilterCircle.Size.Width - pieSize) / 2;
                    int pieY = Convert.ToInt32(ICPictureboxRFilterCircle.Size.Height * .05);

                    grphRFilter.FillEllipse(new SolidBrush(Color.FromArgb(15, 70, 171)),
                        pieX, pieY, pieSize, pieSize);

                    grphRFilter.DrawString(objGeneTableRFilter.intNumTrueRows.ToString(),
                        new Font("Arial", 8, FontStyle.Regular), new SolidBrush(Color.Black), test,
                        ICPictureboxRFilterCircle.Size.Height * 80 / 100);
                }
                else if (intRFilterRun == 2)
                {
                    int pieSize = ICPictureboxRFilterCircle.Size.Width;
                    if (pieSize > ICPictureboxRFilterCircle.Size.Height)
                        pieSize = ICPictureboxRFilterCircle.Size.Height;
                    pieSize = Convert.ToInt32(pieSize * .75);
                    int pieX = (ICPictureboxRFilterCircle.Size.Width - pieSize) / 2;
                    int pieY = Convert.ToInt32(ICPictureboxRFilterCircle.Size.Height * .05);

                    grphRFilter.FillEllipse(new SolidBrush(Color.FromArgb(0, 171, 255)),
                        pieX, pieY, pieSize, pieSize);

                    grphRFilter.DrawString(objGeneTableRFilter.intNumTrueRows.ToString(),
                        new Font("Arial", 8, FontStyle.Regular), new SolidBrush(Color.Black), test,
                        ICPictureboxRFilterCircle.Size.Height * 65 / 100);
                }
                else if (intRFilterRun == 3)
                {
                    int pieSize = ICPictureboxRFilterCircle.Size.Width;
                    if (pieSize > ICPictureboxRFilterCircle.Size.Height)
                        pieSize = ICPictureboxRFilterCircle.Size.Height;
                    pieSize = Convert.ToInt32(pieSize * .6);
                    int pieX = (ICPictureboxRFilterCircle.Size.Width - pieSize) / 2;
                    int pieY = Convert.ToInt32(ICPictureboxRFilterCircle.Size.Height * .05);

                    grphRFilter.FillEllipse(new SolidBrush(Color.FromArgb(13, 235, 238)),
                        pieX, pieY, pieSize, pieSize);

                    grphRFilter.DrawString(objGeneTableRFilter.intNumTrueRows.ToString(),
                        new Font("Arial", 8, FontStyle.Regular), 
                        new SolidBrush(Color.Black), test,
                        ICPictureboxRFilterCircle.Size.Height * 50 / 100);
                }
                else if (intRFilterRun == 4)
                {
                    int pieSize = ICPictureboxRFilterCircle.Size.Width;
                    if (pieSize > ICPictureboxRFilterCircle.Size.Height)
                        pieSize = ICPictureboxRFilterCircle.Size.Height;
                    pieSize = Convert.ToInt32(pieSize * .45);
                    int pieX = (ICPictureboxRFilterCircle.Size.Width - pieSize) / 2;
                    int pieY = Convert.ToInt32(ICPictureboxRFilterCircle.Size.Height * .05);

                    grphRFilter.FillEllipse(new SolidBrush(Color.FromArgb(128, 255, 255)),
                        pieX, pieY, pieSize, pieSize);

                    grphRFilter.DrawString(objGeneTableRFilter.intNumTrueRows.ToString(),
                        new Font("Arial", 8, FontStyle.Regular), 
                        new SolidBrush(Color.Black), test,
                        ICPictureboxRFilterCircle.Size.Height * 35 / 100);
                }
                else if (intRFilterRun == 5)
                {
                    int pieSize = ICPictureboxRFilterCircle.Size.Width;
                    if (pieSize > ICPictureboxRFilterCircle.Size.Height)
                        pieSize = ICPictureboxRFilterCircle.Size.Height;
                    pieSize = Convert.ToInt32(pieSize * .3);
                    int pieX = (ICPictureboxRFilterCircle.Size.Width - pieSize) / 2;
                    int pieY = Convert.ToInt32(ICPictureboxRFilterCircle.Size.Height * .05);

                    grphRFilter.FillEllipse(new SolidBrush(Color.FromArgb(192, 255, 255)),
                        pieX, pieY, pieSize, pieSize);

                    grphRFilter.DrawString(objGeneTableRFilter.intNumTrueRows.ToString(),
                        new Font("Arial", 8, FontStyle.Regular), 
                        new SolidBrush(Color.Black), test,
                        ICPictureboxRFilterCircle.Size.Height * 15 / 100);
                }

                // The Refresh is what makes the newly drawn circle appear on screen.
                ICPictureboxRFilterCircle.Refresh();
            }
            // Both the success and the validation-failure paths reach this point, so the cursor is
            // always reset and the search and clipboard controls are shown.
            this.Cursor = Cursors.Default;

            ICLabelRFilterSearch.Visible = true;
            ICTextBoxRFilterSearch.Visible = true;
            ICComboBoxRFilterSearch.Visible = true;
            ICButtonRFilterSearchGo.Visible = true;
            ICButtonRFilterClipboard.Visible = true;

            ICGroupBoxResearch.Focus();
        }

        /// <summary>
        /// Nothing happens until a Go click has produced a gene table.
        /// </summary>
        private void ICButtonRFilterSave_Click(object sender, System.EventArgs e)
        {
            if (objGeneTableRFilter != null)
            {
                string fileNamez = arrRFilterFileList[0];
                for (int i = 0; i < arrRFilterFileList.Length; i++)
                {
                    fileNamez += "," + arrRFilterFileList[i];
                }

                // The last "/" always exists because of how the paths are built. For
                // ".../experiments/a.dat" with three files, "/a.dat" becomes "/{multiple- 3}.dat".
                int fileNameLoc = arrRFilterFileList[0].LastIndexOf("/");
                int theLength = arrRFilterFileList[0].Length;
                string fileName = arrRFilterFileList[0].Substring(fileNameLoc, theLength - fileNameLoc);
                // This renames the shared gene table itself, replacing the first-file name set
                // during Go.
                objGeneTableRFilter.setFileName(
                    arrRFilterFileList[0].Replace(fileName, "/{multiple- " 
                    + arrRFilterFileList.Length + "}.dat"));

                // The accumulated filter message goes to the save form so the saved output records
                // which filters were applied.
                SaveFileForm saveForm = new SaveFileForm("R-Filter", this, objGeneTableRFilter, true, true,
                    strRFilterMessage);

                saveForm.StartPosition = FormStartPosition.CenterScreen;

                // The form is stored in the first empty slot. If there is none, it is not stored,
                // but the counter still goes up and the form is still shown.
                for (int i = 0; i < arrSaveFileForm.Length; i++)
                {
                    if (arrSaveFileForm[i] == null)
                    {
                        arrSaveFileForm[i] = saveForm;
                        break;
                    }
                }
                intSaveFileFormCount++;

                saveForm.Show();
            }
        }

        private void ICButtonRFilterViewDetail_Click(object sender, System.EventArgs e)
        {
            ExecuteViewDetailRFilter();
        }

        /// <summary>
        /// Collects the first-column value of every selected grid row into a comma-separated
        /// string, then opens a ViewDetailForm for those codes.
        /// </summary>
        private void ExecuteViewDetailRFilter()
        {
            this.Cursor = Cursors.WaitCursor;

            System.Windows.Forms.CurrencyManager dGridManager;
            // The lookup uses the same DataSet and "GeneTable" member as the binding made in the
            // Go handler.
            dGridManager = (CurrencyManager)ICDataGridRFilter.BindingContext[dsRFilter, "GeneTable"];

            string geneCodes = "";
            // Column 0 of each bound row is read as the gene code.
            int colNum = 0;
            // geneCount counts only the codes added after the first. Nine selected rows give 8 and
            // pass the check below, while ten or more are rejected.
            int geneCount = 0;
            // If the list is not a DataView, geneCodes stays empty and the user gets the
            // select-a-row prompt.
            if (dGridManager.List is DataView)
            {
                int currPos = dGridManager.Position;

                System.Data.DataView theDataTable = dGridManager.List as System.Data.DataView;

                for (int i = 0; i < theDataTable.Count; i++)
                {
                    if (ICDataGridRFilter.IsSelected(i))
                    {
                        // The CurrencyManager only exposes its current row, so its position is
                        // moved to each selected row to read it. The original position is put back
                        // afterwards so the grid's current row does not change.
                        dGridManager.Position = i;
                        System.Data.DataRowView currentRow = (System.Data.DataRowView)dGridManager.Current;
                        System.Data.DataRow theDataRow = currentRow.Row;
                        if (geneCodes.Length == 0)
                        {
                            geneCodes = theDataRow[colNum].ToString();
                        }
                        else
                        {
                            geneCount++;
                            geneCodes += "," + theDataRow[colNum].ToString();
                        }
                    }
                }

                dGridManager.Position = currPos;
            }

            if (geneCodes.Length == 0)
            {
                MessageBox.Show("Please select a row by clicking on the row header");
            }
            else if (geneCount > 8)
            {
                MessageBox.Show("You may only select maximum 8 genes.");
            }
            else if (geneCodes.IndexOf("empty") >= 0)
            {
                MessageBox.Show("View Detail does not support 'empty' Gene ID");
            }
            else
            {
                // The lab name comes from the first loaded table, and the form gets the full file
                // list so it can look the codes up across all replicates.
                string labName = objRFilterTables.arrGeneTables[0].getLabName();
                ViewDetailForm viewDetailForm = new ViewDetailForm(this, geneCodes, labName, arrRFilterFileList);
                viewDetailForm.StartPosition = FormStartPosition.CenterScreen;
                // The same first-empty-slot rule as the save forms: the count goes up and the form
                // is shown even if no slot is free.
                for (int i = 0; i < arrViewDetailForm.Length; i++)
                {
                    if (arrViewDetailForm[i] == null)
                    {
                        arrViewDetailForm[i] = viewDetailForm;
                        break;
                    }
                }
                intViewDetailFormCount++;

                viewDetailForm.Show();
            }

            this.Cursor = Cursors.Default;
        }

        private void ICButtonRFilterClear_Click(object sender, System.EventArgs e)
        {
            ExecuteClearRFilter();
        }
        /// <summary>
        /// Puts the tab back to its state before any files were loaded. blnFirstRunRFilter = true
        /// makes the next Go run RunAll again, and intRFilterRun = 0 restarts the circle sizes at
        /// 0.9. objGeneTableRFilter and dsRFilter are left as they are and get replaced on the next
        /// run.
        /// </summary>
        private void ExecuteClearRFilter()
        {
            ICGroupBoxResearch.Focus();
            ICPictureboxRFilterSummary.Visible = false;
            ICButtonRFilterClear.Enabled = false;
            ICButtonRFilterSave.Enabled = false;
            ICButtonRFilterViewDetail.Enabled = false;

            ICListboxFileListRFilter.Items.Clear();
            ICListboxFileListRFilter.Text = "";

            objRFilterTables = null;
            strRFilterMessage = "";

            // Go is disabled here. In this region, only a completed filter run sets its text back
            // to "Go".
            ICButtonRFilterGo.Text = "Disabled";
            ICButtonRFilterGo.Enabled = false;

            ICLabelHeaderReplicate.Text = "No files loaded";

            blnFirstRunRFilter = true;
            blnRanRFilter = false;

            // Binding to null empties the grid while keeping the member name the other methods
            // use.
            ICDataGridRFilter.SetDataBinding(null, "GeneTable");

            ICRichTextBoxRFilter.Visible = true;
            ICGroupBoxRFilter.Text = "Instruction/Info";

            ICLabelRFilterSearch.Visible = false;
            ICTextBoxRFilterSearch.Visible = false;
            ICComboBoxRFilterSearch.Visible = false;
            ICButtonRFilterSearchGo.Visible = false;

            intRFilterRun = 0;

            ICTextboxRFilterMax.Text = "";
            ICTextboxRFilterMin.Text = "";
            ICButtonRFilterClipboard.Visible = false;

        }

        /// <summary>
        /// Returns true, after showing a message, when a non-empty Max or Min fails to convert to
        /// float. Any exception from the conversion counts as an error, and empty boxes always
        /// pass.
        /// </summary>
        private bool RFilterErrorFound()
        {
            try
            {
                if (ICTextboxRFilterMax.Text.Length != 0)
                    Convert.ToSingle(ICTextboxRFilterMax.Text);

                if (ICTextboxRFilterMin.Text.Length != 0)
                    Convert.ToSingle(ICTextboxRFilterMin.Text);
            }
            catch (System.Exception ex)
            {
                MessageBox.Show("Error!  Please be sure you entered a proper value for Max or Min.");
                ex.ToString();
                return true;
            }

            return false;
        }

        /// <summary>
        /// Builds a blank bitmap the size of the summary box and saves it to a tmp file named by
        /// the current tick count. It then loads that file back as the box's image and draws on it,
        /// so the drawing shows once the box refreshes.
        /// </summary>
        private void RFilterFillSummary()
        {
            System.Drawing.Bitmap bpBitmap = new Bitmap(ICPictureboxRFilterSummary.Width,
                ICPictureboxRFilterSummary.Height);

            //make a file to save the Summary Image
            string imageDir = strUserDataDir + "/" + "tmp/";
            string imageFileName = DateTime.Now.Ticks + ".jpeg";
            string imageFile = imageDir + imageFileName;
            bpBitmap.Save(imageFile, System.Drawing.Imaging.ImageFormat.Png);

            Image image = Image.FromFile(imageFile);
            ICPictureboxRFilterSummary.Image = (Image)image;

            Graphics g = Graphics.FromImage(image);

            //INIT

            int intLow = 0, intHigh = 0, intCov = 0, intTP = 0;
            // Percentages are taken over intNumTrueRows and count only rows whose blnSaveThis is
            // set. The else branch avoids dividing by zero when no rows remain.
            if (objGeneTableRFilter.intNumTrueRows > 0)
            {
                for (int i = 0; i < objGeneTableRFilter.intNumRows; i++)
                {
                    if (!objGeneTableRFilter.arrGeneColumns[i].blnSaveThis)
                        continue;

                    // intLow counts ratios of 1 or more and intHigh counts ratios below 1, so
                    // every counted row adds to exactly one of them.
                    if (objGeneTableRFilter.arrGeneColumns[i].Ratio >= 1)
                        intLow++;
                    else
                        intHigh++;

                    if (objGeneTableRFilter.arrGeneColumns[i].CVariation < 0.5)
                        intCov++;

                    if (objGeneTableRFilter.arrGeneColumns[i].P_test < 0.05)
                        intTP++;
                }
                // Integer division truncates. For example, 150 of 200 rows gives 75, and 1 of 3
                // gives 33.
                intLow = intLow * 100 / objGeneTableRFilter.intNumTrueRows;
                intHigh = intHigh * 100 / objGeneTableRFilter.intNumTrueRows;
                intCov = intCov * 100 / objGeneTableRFilter.intNumTrueRows;
                intTP = intTP * 100 / objGeneTableRFilter.intNumTrueRows;
            }
            else
            {
                intLow = 0;
                intHigh = 0;
                intCov = 0;
                intTP = 0;
            }

            int intScale = 80;//how big the circle is compared to the whole picturebox
            int pieY, pieX, pieSize;
            // pieSize is 80 percent of the smaller side. The pieX and pieY set in these branches
            // are replaced just below by values that centre the circle.
            if (ICPictureboxRFilterSummary.Width > ICPictureboxRFilterSummary.Height)
            {
                pieY = (ICPictureboxRFilterSummary.Height * (100 - intScale) / 100) >> 1;
                pieX = (ICPictureboxRFilterSummary.Height * (100 - intScale) / 100) >> 1;
                pieSize = (intScale * ICPictureboxRFilterSummary.Height / 100);
            }
            else
            {
                pieY = (ICPictureboxRFilterSummary.Width * (100 - intScale) / 100) >> 1;
                pieX = (ICPictureboxRFilterSummary.Width * (100 - intScale) / 100) >> 1;
                pieSize = (intScale * ICPictureboxRFilterSummary.Width / 100);
            }
            // Example for a 400x200 box: pieSize is 160, pieY is 100 - 80 = 20 and pieX is 200 -
            // 80 = 120.
            pieY = ICPictureboxRFilterSummary.Height / 2 - pieSize / 2;
            pieX = ICPictureboxRFilterSummary.Width / 2 - pieSize / 2;

            //fill reference circle
            g.FillEllipse(new SolidBrush(Color.FromArgb(255, 153, 0)), pieX, pieY, pieSize, pieSize);

            int pieRadius = pieSize >> 1;
            int centerX = pieX + pieRadius;
            int centerY = pieY + pieRadius;
            Point mid = new Point(centerX, centerY);
            // Each point sits on one axis at a distance from the centre equal to its percentage of
            // the radius: intLow up, intHigh right, intCov down and intTP left. With radius 80 and
            // intLow 75, the point is 60 pixels above the centre.
            Point pointRatio = new Point(centerX, centerY - (pieRadius * intLow / 100));
            Point pointPValue = new Point(centerX + (pieRadius * intHigh / 100), centerY);
            Point pointCov = new Point(centerX, centerY + (pieRadius * intCov / 100));
            Point pointTP = new Point(centerX - (pieRadius * intTP / 100), centerY);

            //draw line
            Pen penGray = new Pen(System.Drawing.Color.Gray);
            g.DrawLine(penGray, pointRatio, pointPValue);
            g.DrawLine(penGray, pointPValue, pointCov);
            g.DrawLine(penGray, pointCov, pointTP);
            g.DrawLine(penGray, pointTP, pointRatio);

            //fill inner polygon
            Point[] thePoly = new Point[4];
            thePoly[0] = pointRatio;
            thePoly[1] = pointPValue;
            thePoly[2] = pointCov;
            thePoly[3] = pointTP;
            System.Drawing.SolidBrush brush = new SolidBrush(Color.FromArgb(255, 102, 0));
            // The polygon joins the four axis points in clockwise order, so its shape shows all
            // four percentages at once.
            g.FillPolygon(brush, thePoly);

            //draw 2 reference lines
            Point middleUp = new Point(pieX + pieRadius, pieY);
            Point middleDown = new Point(pieX + pieRadius, pieY + pieSize);
            Point middleLeft = new Point(pieX, pieY + pieRadius);
            Point middleRight = new Point(pieX + pieSize, pieY + pieRadius);
            System.Drawing.Pen pen9 = new Pen(System.Drawing.Color.Black);
            g.DrawLine(pen9, middleUp, middleDown);
            g.DrawLine(pen9, middleLeft, middleRight);

            //define line color
            pen9 = new Pen(System.Drawing.Color.Gray);
            g.DrawLine(pen9, mid, pointRatio);
            g.DrawLine(pen9, mid, pointPValue);
            g.DrawLine(pen9, mid, pointCov);
            g.DrawLine(pen9, mid, pointTP);

            //draw the point
            brush = new SolidBrush(System.Drawing.Color.White);
            g.FillEllipse(brush, pointRatio.X - 2, pointRatio.Y - 2, 3, 3);
            g.FillEllipse(brush, pointPValue.X - 2, pointPValue.Y - 2, 3, 3);
            g.FillEllipse(brush, pointCov.X - 2, pointCov.Y - 2, 3, 3);
            g.FillEllipse(brush, pointTP.X - 2, pointTP.Y - 2, 3, 3);

            Font fontLabel = new Font("Arial", 8, FontStyle.Regular);
            // The four labels form two columns at width-190 and width-90, in two rows at height-50
            // and height-25 from the bottom-right corner. They need a box wider than 190 pixels to
            // stay inside it.
            g.DrawString("Ratio >=1 : " + intLow.ToString() + "%", fontLabel, new SolidBrush(System.Drawing.Color.White),
                ICPictureboxRFilterSummary.Width - 190, ICPictureboxRFilterSummary.Height - 50);
            g.DrawString("Ratio < 1 : " + intHigh.ToString() + "%", fontLabel, new SolidBrush(System.Drawing.Color.White),
                ICPictureboxRFilterSummary.Width - 190, ICPictureboxRFilterSummary.Height - 25);
            g.DrawString("COV < 0.5  : " + intCov.ToString() + "%", fontLabel, new SolidBrush(System.Drawing.Color.White),
                ICPictureboxRFilterSummary.Width - 90, ICPictureboxRFilterSummary.Height - 50);
            g.DrawString("P < 0.05 : " + intTP.ToString() + "%", fontLabel, new SolidBrush(System.Drawing.Color.White),
                ICPictureboxRFilterSummary.Width - 90, ICPictureboxRFilterSummary.Height - 25);

            Font fontLarge = new Font("Arial", 10, FontStyle.Regular);
            g.DrawString("Array Performance Index", fontLarge, new SolidBrush(System.Drawing.Color.White), 10, 10);

            // A second copy of the finished image is written as a GIF, named from the current
            // second and millisecond.
            ICPictureboxRFilterSummary.Image.Save(strUserDataDir + "/tmp/RepSummary-" +
                DateTime.Now.Second.ToString() + "-" + DateTime.Now.Millisecond.ToString() +
                ".gif", System.Drawing.Imaging.ImageFormat.Gif);

            // Refreshing the box shows the drawing made on its image.
            ICPictureboxRFilterSummary.Refresh();
            ICGroupBoxResearch.Focus();
        }

        private void ICComboBoxRFilter_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The percent labels next to Max and Min are shown only for the Logical Agreement
            // option.
            if (ICComboBoxRFilter.Text.Equals("Logical Agreement"))
            {
                ICLabelRFilterMaxPercent.Visible = true;
                ICLabelRFilterMinPercent.Visible = true;
            }
            else
            {
                ICLabelRFilterMaxPercent.Visible = false;
                ICLabelRFilterMinPercent.Visible = false;
            }

            // Focus moves to the research group box here, as it does at the end of the Go and
            // Clear handlers.
            ICGroupBoxResearch.Focus();
        }
        #endregion RFilter
    }
}
