/*
 * Styles the program's data grids and sends keyboard shortcuts and toolbar buttons to the action
 * of whichever tab is showing. AutoResizeDataGridTableStyle builds one text column for each
 * DataTable column when its OnDataSourceChanged handler runs. It then widens the last column so
 * the columns fill the grid's client width. PreFilterMessage catches key-down messages before any
 * control sees them and passes them to HandleKeys, which maps F1, F3, F5 and Escape to help,
 * detail, repaint and OpenClear. OpenClear and the toolbar handler pick a tab by its caption text,
 * and they call a tab's action only while that tab's own button is visible and enabled.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.IO;
using System.Text;
using System.Resources;
using System.Runtime.CompilerServices;
using Microsoft.Win32;
using microArray.common;

namespace microArray
{
    /// <summary>
    /// MainForm Class.
    /// </summary>
	public partial class MainForm : System.Windows.Forms.Form, IMessageFilter
	{
        /// <summary>
        /// A DataGridTableStyle with a fixed colour scheme that fits its columns to the grid width.
        /// Its OnDataSourceChanged and OnDataGridResize methods have event-handler signatures, so
        /// they do nothing until they are attached to a grid's events.
        /// </summary>
        public class AutoResizeDataGridTableStyle : DataGridTableStyle
        {
            /// <summary>
            /// Extra width added to the sum of the column widths before it is compared with the
            /// grid's client width. It leaves room for the row header and borders, so the last
            /// column is not stretched under them.
            /// </summary>
            private int OFFSET_GRID = 39;

            /// <summary>
            /// Sets only colours, header and row-header visibility, and the header font. Column
            /// styles are added later by OnDataSourceChanged, not here.
            /// </summary>
            public AutoResizeDataGridTableStyle()
            {
                this.BackColor = System.Drawing.Color.WhiteSmoke;
                this.AlternatingBackColor = System.Drawing.Color.Lavender;
                this.ForeColor = System.Drawing.Color.MidnightBlue;
                this.GridLineColor = System.Drawing.Color.Gainsboro;
                this.HeaderBackColor = System.Drawing.Color.MidnightBlue;
                this.HeaderForeColor = System.Drawing.Color.WhiteSmoke;
                this.LinkColor = System.Drawing.Color.Teal;
                this.SelectionBackColor = System.Drawing.Color.CadetBlue;
                this.SelectionForeColor = System.Drawing.Color.WhiteSmoke;
                this.ColumnHeadersVisible = true;
                this.RowHeadersVisible = true;
                this.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 8.0F);
            }

            public void OnDataSourceChanged(Object sender, EventArgs e)
            {
                // Clears the old styles first so that a new source never keeps columns mapped to
                // fields the new table lacks.
                this.GridColumnStyles.Clear();
                // Only a DataTable bound directly as DataSource gets column styles. For any other
                // source, such as a DataSet, the style list stays empty, and the resize step below
                // then does nothing but invalidate.
                if (this.DataGrid != null && this.DataGrid.DataSource != null && this.DataGrid.DataSource is DataTable)
                {
                    DataTable objDT = (DataTable)this.DataGrid.DataSource;
                    foreach (DataColumn objDC in objDT.Columns)
                    {
                        // Every column is shown as a text box, whatever its data type. The header
                        // text and the mapping name are both set to the column name, so each style
                        // binds to the DataTable column with that name.
                        DataGridColumnStyle objCS = new DataGridTextBoxColumn();
                        objCS.HeaderText = objDC.ColumnName;
                        objCS.MappingName = objDC.ColumnName;
                        this.GridColumnStyles.Add(objCS);
                    }
                }
                // Runs the width fit at once, so new columns fill the grid without waiting for a
                // resize of the control.
                OnDataGridResize(this, new EventArgs());
            }

            /// <summary>
            /// Returns the sum of all column widths plus OFFSET_GRID, or -1 when there are no
            /// columns. OnDataGridResize treats -1 as "nothing to fit".
            /// </summary>
            private int GetGridColumnWidth()
            {
                if (this.GridColumnStyles.Count == 0)
                {
                    return -1;
                }
                int intGridWidth = 0;
                foreach (DataGridColumnStyle cs in this.GridColumnStyles)
                {
                    intGridWidth += cs.Width;
                }
                return intGridWidth + OFFSET_GRID;
            }

            /// <summary>
            /// Makes the last column absorb the difference between the grid's client width and the
            /// total from GetGridColumnWidth, but never lets it fall below PreferredColumnWidth.
            /// Example: client width 600 and three columns of 100 give a total of 300 + 39 = 339.
            /// The last column becomes 100 + (600 - 339) = 361. If the client width were 300, the
            /// last column would get 100 + (300 - 339) = 61, and a PreferredColumnWidth of 75 would
            /// be used instead.
            /// </summary>
            public void OnDataGridResize(Object sender, EventArgs e)
            {
                if (DataGrid != null)
                {
                    int intGridWidth = GetGridColumnWidth();
                    if (intGridWidth != -1)
                    {
                        int intContainerWidth = DataGrid.ClientSize.Width;
                        int intLastColumnWidth;
                        if (this.GridColumnStyles.Count > 0)
                        {
                            // The difference can be negative when the columns are wider than the
                            // grid, which shrinks the last column toward the floor checked below.
                            intLastColumnWidth = this.GridColumnStyles[(this.GridColumnStyles.Count - 1)].Width
              + (intContainerWidth - intGridWidth);
                            if (intLastColumnWidth > this.PreferredColumnWidth)
                            {
                                this.GridColumnStyles[(this.GridColumnStyles.Count - 1)].Width = intLastColumnWidth;
                            }
                            else
                            {
                                // The floor keeps the last column readable on a narrow grid. Once
                                // it applies, the columns are wider than the grid and the grid
                                // scrolls horizontally.
                                this.GridColumnStyles[(this.GridColumnStyles.Count - 1)].Width = this.PreferredColumnWidth;
                            }
                        }
                    }
                    // Runs even when there are no columns, so a cleared style still repaints the
                    // grid and its child controls.
                    DataGrid.Invalidate(true);
                }
            }
            
        } //end AutoResizeDataGridTableStyle

        /// <summary>
        /// Handles the Escape key and clears one thing at a time, in a fixed order. The help window
        /// is always closed first if it is open. After that, only the first matching case runs:
        /// open Save File windows, else View Detail windows, else Quick View windows, else the
        /// Clear action of the current tab. So one press of Escape closes a group of child windows,
        /// and the tab is cleared only when no such windows remain.
        /// </summary>
        private void OpenClear()
        {
            if (objHelpForm != null)
            {
                // Setting the field to null after Close lets a later help request create a new
                // window instead of reusing a closed one.
                objHelpForm.Close();
                objHelpForm = null;
            }
            //check if SaveFileForm being displayed and clear it for them.
            if (intSaveFileFormCount > 0)
            {
                // With more than one window open, the user must confirm. Answering No leaves every
                // window of that kind open and ends the method, so the tab below is not cleared
                // either.
                if (intSaveFileFormCount > 1)
                {
                    DialogResult myDiaResult = MessageBox.Show("There are " + intSaveFileFormCount.ToString()
                        + " Save File windows opened.  Do you wish to close them all?", "", MessageBoxButtons.YesNo);
                    // Compares the DialogResult's name with "Yes", which has the same effect as
                    // comparing with DialogResult.Yes.
                    if (myDiaResult.ToString().Equals("Yes"))
                    {
                        // Closes every non-null slot. The counter and the slots are not changed
                        // here; CloseSaveFileForm is the method that decrements
                        // intSaveFileFormCount and nulls the slot for a form.
                        for (int i = 0; i < arrSaveFileForm.Length; i++)
                        {
                            if (arrSaveFileForm[i] != null)
                            {
                                arrSaveFileForm[i].Close();
                            }
                        }
                    }
                }
                else   //only one savefileform so close it
                {
                    // A single window is closed without asking. The loop still scans the whole
                    // array because the open form can sit in any slot.
                    for (int i = 0; i < arrSaveFileForm.Length; i++)
                    {
                        if (arrSaveFileForm[i] != null)
                        {
                            arrSaveFileForm[i].Close();
                        }
                    }
                }
                //check if ViewDetailForm being displayed and clear it for them
            }
            else if (intViewDetailFormCount > 0)
            {
                // Same confirm-then-close rule as the Save File case, applied to the View Detail
                // windows and their counter.
                if (intViewDetailFormCount > 1)
                {
                    DialogResult myDiaResult = MessageBox.Show("There are " + intViewDetailFormCount.ToString()
                        + " View Detail windows opened.  Do you wish to close them all?", "", MessageBoxButtons.YesNo);
                    if (myDiaResult.ToString().Equals("Yes"))
                    {
                        for (int i = 0; i < arrViewDetailForm.Length; i++)
                        {
                            if (arrViewDetailForm[i] != null)
                            {
                                arrViewDetailForm[i].Close();
                            }
                        }
                    }
                }
                else   //only one viewdetailform so close it
                {
                    for (int i = 0; i < arrViewDetailForm.Length; i++)
                    {
                        if (arrViewDetailForm[i] != null)
                        {
                            arrViewDetailForm[i].Close();
                        }
                    }
                }
                //check if QuickViewForm being displayed and clear it for them
        
            }
            else if (intQuickViewFormCount > 0)
            {
                // Same rule for Quick View windows. Their counter and slots are kept up to date by
                // CloseQuickViewForm.
                if (intQuickViewFormCount > 1)
                {
                    DialogResult myDiaResult = MessageBox.Show("There are " + intQuickViewFormCount.ToString()
                        + " Quick View windows opened.  Do you wish to close them all?", "", MessageBoxButtons.YesNo);
                    if (myDiaResult.ToString().Equals("Yes"))
                    {
                        for (int i = 0; i < arrQuickViewForm.Length; i++)
                        {
                            if (arrQuickViewForm[i] != null)
                            {
                                arrQuickViewForm[i].Close();
                            }
                        }
                    }
                }
                else   //only one quickviewform so close it
                {
                    for (int i = 0; i < arrQuickViewForm.Length; i++)
                    {
                        if (arrQuickViewForm[i] != null)
                        {
                            arrQuickViewForm[i].Close();
                        }
                    }
                }
            }
            else if (ICTabcontrol.SelectedTab.Text.Equals("Plot"))
            {
                // Calls the clear routine only when the tab's own Clear button could be clicked,
                // so Escape never clears a tab whose Clear is currently unavailable.
                if (ICButtonPlotClear.Visible && ICButtonPlotClear.Enabled)
                {
                    ExecuteClearPlot();
                }
            }
            else if (ICTabcontrol.SelectedTab.Text.Equals("Search"))
            {
                if (ICButtonSearchClear.Visible && ICButtonSearchClear.Enabled)
                {
                    ExecuteClearSearch();
                }
            }
            else if (ICTabcontrol.SelectedTab.Text.Equals("Filter"))
            {
                if (ICButtonSFilterClear.Visible && ICButtonSFilterClear.Enabled)
                {
                    ExecuteClearSFilter();
                }
            }
            else if (ICTabcontrol.SelectedTab.Text.Equals("3-D Cluster"))
            {
                if (ICButtonSClusterClear.Visible && ICButtonSClusterClear.Enabled)
                {
                    ExecuteClearSCluster();
                }
            }
            else if (ICTabcontrol.SelectedTab.Text.Equals("Multi-file Filter"))
            {
                if (ICButtonRFilterClear.Visible && ICButtonRFilterClear.Enabled)
                {
                    ExecuteClearRFilter();
                }
            }
            else if (ICTabcontrol.SelectedTab.Text.Equals("Multi-file Sort"))
            {
                if (ICButtonRSortClear.Visible && ICButtonRSortClear.Enabled)
                {
                    ExecuteClearRSort();
                }
            }
            else if (ICTabcontrol.SelectedTab.Text.Equals("Gene Tree"))
            {
                if (ICButtonRTreeClear.Visible && ICButtonRTreeClear.Enabled)
                {
                    ExecuteClearRTree();
                }
            }
            else if (ICTabcontrol.SelectedTab.Text.Equals("Venn Diagram"))
            {
                if (ICButtonVennClear.Visible && ICButtonVennClear.Enabled)
                {
                    ExecuteClearVenn();
                }
            }
            else if (ICTabcontrol.SelectedTab.Text.Equals("ANOVA"))
            {
                if (ICButtonANOVAClear.Visible && ICButtonANOVAClear.Enabled)
                {
                    ExecuteClearANOVA();
                }
            }
            else if (ICTabcontrol.SelectedTab.Text.Equals("GeneSet Cluster"))
            {
                if (ICButtonGeneSetClear.Visible && ICButtonGeneSetClear.Enabled)
                {
                    // The GeneSet Cluster tab's clear routine is ExecuteClearClear, the same call
                    // the toolbar's Clear button makes below.
                    ExecuteClearClear();
                }
            }
         }

        /// <summary>
        /// Left empty. Shortcut keys reach HandleKeys through PreFilterMessage instead of through
        /// this event.
        /// </summary>
        private void ICMainForm_KeyDown(object sender, KeyEventArgs e)
        {
        }

        /// <summary>
        /// Shows the status-bar hint stored for the selected tab. A tab whose caption is not listed
        /// leaves the previous text in place.
        /// </summary>
        private void ICTabcontrol_Click(object sender, System.EventArgs e)
        {
            if (ICTabcontrol.SelectedTab.Text.Equals("Plot"))
            {
                ICStatusBar.Text = strStatusBarPlot;
            }
            else if (ICTabcontrol.SelectedTab.Text.Equals("Search"))
            {
                ICStatusBar.Text = strStatusBarSearch;
            }
            else if (ICTabcontrol.SelectedTab.Text.Equals("Filter"))
            {
                ICStatusBar.Text = strStatusBarSFilter;
            }
            else if (ICTabcontrol.SelectedTab.Text.Equals("3-D Cluster"))
            {
                ICStatusBar.Text = strStatusBarSCluster;
            }
            else if (ICTabcontrol.SelectedTab.Text.Equals("Multi-file Filter"))
            {
                ICStatusBar.Text = strStatusBarRFilter;
            }
            else if (ICTabcontrol.SelectedTab.Text.Equals("Multi-file Sort"))
            {
                ICStatusBar.Text = strStatusBarRSort;
            }
            else if (ICTabcontrol.SelectedTab.Text.Equals("Gene Tree"))
            {
                ICStatusBar.Text = strStatusBarGeneTree;
            }
            else if (ICTabcontrol.SelectedTab.Text.Equals("Venn Diagram"))
            {
                ICStatusBar.Text = strStatusBarVenn;
            }
            else if (ICTabcontrol.SelectedTab.Text.Equals("ANOVA"))
            {
                ICStatusBar.Text = strStatusBarANOVA;
            }
            else if (ICTabcontrol.SelectedTab.Text.Equals("GeneSet Cluster"))
            {
                ICStatusBar.Text = strStatusBarGeneSet;
            }
        }

        /// <summary>
        /// Main menu button click.
        /// </summary>
        private void ICToolBarMain_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
        {
            // Each toolbar button is identified by comparing e.Button with the button field
            // itself, not by its text or tag. The actions then reuse the tab buttons' own click
            // handlers, passing on the toolbar's sender and event arguments.
            if (e.Button == ICToolBarButtonNew)
            {
                ICButtonNewExp_Click(sender, e);
            }
            else if (e.Button == ICToolBarButtonHelp)
            {
                OpenHelpWindow();
            }
            else if (e.Button == ICToolBarButtonShowTree)
            {
                // Reads the button's Pushed state to decide whether to show or hide the
                // experiments group box. The menu item's text is changed at the same time so that
                // it offers the opposite action.
                if (ICToolBarButtonShowTree.Pushed == true)
                {
                    this.menuItemShowExperiments.Text = "Hide Experiments";
                    ICGroupBoxExperiments.Visible = true;
                }
                else
                {
                    this.menuItemShowExperiments.Text = "Show Experiments";
                    ICGroupBoxExperiments.Visible = false;
                }
            }

            else if (e.Button == ICToolBarButtonRefresh)
            {
                // Refresh acts only on Plot, 3-D Cluster, Multi-file Sort and Gene Tree. The
                // Multi-file Filter branch is empty, and the other tabs have no branch at all.
                if (ICTabcontrol.SelectedTab.Text.Equals("Plot"))
                {
                    if (ICButtonPlotRepaint.Enabled == true)
                    {
                        ICButtonPlotRepaint_Click(sender, e);
                    }
                }
                else if (ICTabcontrol.SelectedTab.Text.Equals("3-D Cluster"))
                {
                    // For this tab, the Enabled state of the 3-D picture box, not a button,
                    // decides whether a redraw is allowed.
                    if (ICPictureboxCluster3D.Enabled == true)
                    {
                        SCluster_Click(sender, e);
                    }
                }
                else if (ICTabcontrol.SelectedTab.Text.Equals("Multi-file Filter"))
                {
                }
                else if (ICTabcontrol.SelectedTab.Text.Equals("Multi-file Sort"))
                {
                    if (ICButtonRSortGo.Enabled == true)
                    {
                        ICButtonRSortGo_Click(sender, e);
                    }
                }
                else if (ICTabcontrol.SelectedTab.Text.Equals("Gene Tree"))
                {
                    // Gene Tree is rerun through objRTree.Go and then its picture box is redrawn.
                    // Nothing happens while objRTree is null.
                    if (objRTree != null)
                    {
                        objRTree.Go();
                        ICPictureBoxRTree.Refresh();
                    }
                }
            }
            else if (e.Button == ICToolBarButtonClipboard)
            {
                // Plot has no clipboard action, so the handler returns at once. Every other tab
                // forwards to its own Clipboard button only when that button is visible and
                // enabled.
                if (ICTabcontrol.SelectedTab.Text.Equals("Plot"))
                {
                    return;
                }
                else if (ICTabcontrol.SelectedTab.Text.Equals("Search"))
                {
                    if (ICButtonSearchClipboard.Visible && ICButtonSearchClipboard.Enabled)
                    {
                        ICButtonSearchClipboard_Click(sender, e);
                    }
                }
                else if (ICTabcontrol.SelectedTab.Text.Equals("Filter"))
                {
                    if (ICButtonSFilterClipboard.Visible && ICButtonSFilterClipboard.Enabled)
                    {
                        ICButtonSFilterClipboard_Click(sender, e);
                    }
                }
                else if (ICTabcontrol.SelectedTab.Text.Equals("3-D Cluster"))
                {
                    if (ICButtonSClusterClipboard.Visible && ICButtonSClusterClipboard.Enabled)
                    {
                        ICButtonSClusterClipboard_Click(sender, e);
                    }
                }
                else if (ICTabcontrol.SelectedTab.Text.Equals("Multi-file Filter"))
                {
                    if (ICButtonRFilterClipboard.Visible && ICButtonRFilterClipboard.Enabled)
                    {
                        ICButtonRFilterClipboard_Click(sender, e);
                    }
                }
                else if (ICTabcontrol.SelectedTab.Text.Equals("Multi-file Sort"))
                {
                    if (ICButtonRSortClipboard.Visible && ICButtonRSortClipboard.Enabled)
                    {
                        ICButtonRSortClipboard_Click(sender, e);
                    }
                }
                else if (ICTabcontrol.SelectedTab.Text.Equals("Gene Tree"))
                {
                    if (ICButtonRTreeClipboard.Visible && ICButtonRTreeClipboard.Enabled)
                    {
                        ICButtonRTreeClipboard_Click(sender, e);
                    }
                }
                else if (ICTabcontrol.SelectedTab.Text.Equals("Venn Diagram"))
                {
                    if (ICButtonVennClipboard.Visible && ICButtonVennClipboard.Enabled)
                    {
                        ICButtonVennClipboard_Click(sender, e);
                    }
                }
                else if (ICTabcontrol.SelectedTab.Text.Equals("ANOVA"))
                {
                    if (ICButtonAnovaClipboard.Visible && ICButtonAnovaClipboard.Enabled)
                    {
                        ICButtonAnovaClipboard_Click(sender, e);
                    }
                }
                else if (ICTabcontrol.SelectedTab.Text.Equals("GeneSet Cluster"))
                {
                    if (ICButtonGeneSetClipboard.Visible && ICButtonGeneSetClipboard.Enabled)
                    {
                        ICButtonGeneSetClipboard_Click(sender, e);
                    }
                }
            }

            else if (e.Button == ICToolBarButtonSave)
            {
                // Save follows the same pattern as Clipboard: nothing for Plot, and otherwise the
                // tab's Save button handler when that button is usable.
                if (ICTabcontrol.SelectedTab.Text.Equals("Plot"))
                {
                    return;
                }
                else if (ICTabcontrol.SelectedTab.Text.Equals("Search"))
                {
                    if (ICButtonSearchSave.Visible && ICButtonSearchSave.Enabled)
                    {
                        ICButtonSearchSave_Click(sender, e);
                    }
                }
                else if (ICTabcontrol.SelectedTab.Text.Equals("Filter"))
                {
                    if (ICButtonSFilterSave.Visible && ICButtonSFilterSave.Enabled)
                    {
                        ICButtonSFilterSave_Click(sender, e);
                    }
                }
                else if (ICTabcontrol.SelectedTab.Text.Equals("3-D Cluster"))
                {
                    if (ICButtonSClusterSave.Visible && ICButtonSClusterSave.Enabled)
                    {
                        ICButtonSClusterSave_Click(sender, e);
                    }
                }
                else if (ICTabcontrol.SelectedTab.Text.Equals("Multi-file Filter"))
                {
                    if (ICButtonRFilterSave.Visible && ICButtonRFilterSave.Enabled)
                    {
                        ICButtonRFilterSave_Click(sender, e);
                    }
                }
                else if (ICTabcontrol.SelectedTab.Text.Equals("Multi-file Sort"))
                {
                    if (ICButtonRSortSave.Visible && ICButtonRSortSave.Enabled)
                    {
                        ICButtonRSortSave_Click(sender, e);
                    }
                }
                else if (ICTabcontrol.SelectedTab.Text.Equals("Gene Tree"))
                {
                    if (ICButtonRTreeSave.Visible && ICButtonRTreeSave.Enabled)
                    {
                        ICButtonRTreeSave_Click(sender, e);
                    }
                }
                else if (ICTabcontrol.SelectedTab.Text.Equals("Venn Diagram"))
                {
                    if (ICButtonVennSave.Visible && ICButtonVennSave.Enabled)
                    {
                        ICButtonVennSave_Click(sender, e);
                    }
                }
                else if (ICTabcontrol.SelectedTab.Text.Equals("ANOVA"))
                {
                    if (ICButtonAnovaSave.Visible && ICButtonAnovaSave.Enabled)
                    {
                        ICButtonAnovaSave_Click(sender, e);
                    }
                }
                else if (ICTabcontrol.SelectedTab.Text.Equals("GeneSet Cluster"))
                {
                    if (ICButtonGeneSetSave.Visible && ICButtonGeneSetSave.Enabled)
                    {
                        ICButtonGeneSetSave_Click(sender, e);
                    }
                }
            }     //end Save

            else if (e.Button == ICToolBarButtonClear)
            {
                // Calls the same per-tab clear routines as the tab branch of OpenClear, under the
                // same visible-and-enabled checks, but it never closes any child windows.
                if (ICTabcontrol.SelectedTab.Text.Equals("Plot"))
                {
                    if (ICButtonPlotClear.Visible && ICButtonPlotClear.Enabled)
                    {
                        ExecuteClearPlot();
                    }
                }
                else if (ICTabcontrol.SelectedTab.Text.Equals("Search"))
                {
                    if (ICButtonSearchClear.Visible && ICButtonSearchClear.Enabled)
                    {
                        ExecuteClearSearch();
                    }
                }
                else if (ICTabcontrol.SelectedTab.Text.Equals("Filter"))
                {
                    if (ICButtonSFilterClear.Visible && ICButtonSFilterClear.Enabled)
                    {
                        ExecuteClearSFilter();
                    }
                }
                else if (ICTabcontrol.SelectedTab.Text.Equals("3-D Cluster"))
                {
                    if (ICButtonSClusterClear.Visible && ICButtonSClusterClear.Enabled)
                    {
                        ExecuteClearSCluster();
                    }
                }
                else if (ICTabcontrol.SelectedTab.Text.Equals("Multi-file Filter"))
                {
                    if (ICButtonRFilterClear.Visible && ICButtonRFilterClear.Enabled)
                    {
                        ExecuteClearRFilter();
                    }
                }
                else if (ICTabcontrol.SelectedTab.Text.Equals("Multi-file Sort"))
                {
                    if (ICButtonRSortClear.Visible && ICButtonRSortClear.Enabled)
                    {
                        ExecuteClearRSort();
                    }
                }
                else if (ICTabcontrol.SelectedTab.Text.Equals("Gene Tree"))
                {
                    if (ICButtonRTreeClear.Visible && ICButtonRTreeClear.Enabled)
                    {
                        ExecuteClearRTree();
                    }
                }
                else if (ICTabcontrol.SelectedTab.Text.Equals("Venn Diagram"))
                {
                    if (ICButtonVennClear.Visible && ICButtonVennClear.Enabled)
                    {
                        ExecuteClearVenn();
                    }
                }
                else if (ICTabcontrol.SelectedTab.Text.Equals("ANOVA"))
                {
                    if (ICButtonANOVAClear.Visible && ICButtonANOVAClear.Enabled)
                    {
                        ExecuteClearANOVA();
                    }
                }
                else if (ICTabcontrol.SelectedTab.Text.Equals("GeneSet Cluster"))
                {
                    if (ICButtonGeneSetClear.Visible && ICButtonGeneSetClear.Enabled)
                    {
                        ExecuteClearClear();
                    }
                }
            }     //end Clear

            else if (e.Button == ICToolBarButtonViewDetail)
            {
                // There is no Plot branch here, so View Detail does nothing on the Plot tab.
                if (ICTabcontrol.SelectedTab.Text.Equals("Search"))
                {
                    if (ICButtonSearchViewDetail.Visible && ICButtonSearchViewDetail.Enabled)
                    {
                        ICButtonSearchViewDetail_Click(sender, e);
                    }
                }
                else if (ICTabcontrol.SelectedTab.Text.Equals("Filter"))
                {
                    if (ICButtonSFilterViewDetail.Visible && ICButtonSFilterViewDetail.Enabled)
                    {
                        ICButtonSFilterViewDetail_Click(sender, e);
                    }
                }
                else if (ICTabcontrol.SelectedTab.Text.Equals("3-D Cluster"))
                {
                    if (ICButtonSClusterViewDetail.Visible && ICButtonSClusterViewDetail.Enabled)
                    {
                        ICButtonSClusterViewDetail_Click(sender, e);
                    }
                }
                else if (ICTabcontrol.SelectedTab.Text.Equals("Multi-file Filter"))
                {
                    if (ICButtonRFilterViewDetail.Visible && ICButtonRFilterViewDetail.Enabled)
                    {
                        ICButtonRFilterViewDetail_Click(sender, e);
                    }
                }
                else if (ICTabcontrol.SelectedTab.Text.Equals("Multi-file Sort"))
                {
                    if (ICButtonRSortViewDetail.Visible && ICButtonRSortViewDetail.Enabled)
                    {
                        ICButtonRSortViewDetail_Click(sender, e);
                    }
                }
                else if (ICTabcontrol.SelectedTab.Text.Equals("Gene Tree"))
                {
                    if (ICButtonRTreeViewDetail.Visible && ICButtonRTreeViewDetail.Enabled)
                    {
                        ICButtonRTreeViewDetail_Click(sender, e);
                    }
                }
                else if (ICTabcontrol.SelectedTab.Text.Equals("Venn Diagram"))
                {
                    if (ICButtonVennViewDetail.Visible && ICButtonVennViewDetail.Enabled)
                    {
                        ICButtonVennViewDetail_Click(sender, e);
                    }
                }
                else if (ICTabcontrol.SelectedTab.Text.Equals("ANOVA"))
                {
                    if (ICButtonANOVAViewDetail.Visible && ICButtonANOVAViewDetail.Enabled)
                    {
                        ICButtonANOVAViewDetail_Click(sender, e);
                    }
                }
                else if (ICTabcontrol.SelectedTab.Text.Equals("GeneSet Cluster"))
                {
                    if (ICButtonGeneSetViewDetail.Visible && ICButtonGeneSetViewDetail.Enabled)
                    {
                        ICButtonGeneSetViewDetail_Click(sender, e);
                    }
                }
            }     //end View Detail
        }     //end Main Menu button click
        /// <summary>
        /// Copies the first table of the DataSet to the clipboard as tab-separated text. The first
        /// line holds each column's ToString text, followed by one line per row, and every line
        /// ends with "\n". Example: columns Gene and Value with one row ("A", 1.5) give
        /// "Gene\tValue\nA\t1.5\n". A table with no rows yields only the header line, and a DataSet
        /// with no tables makes Tables[0] throw.
        /// </summary>
        private void ICCopyToClipboard(DataSet objDS)
		{
			StringBuilder strData = new StringBuilder();
			string strRow = "";
			for (int j = 0; j < objDS.Tables[0].Columns.Count; j++)
			{
                if (j == 0)
                {
                    strRow = strRow + objDS.Tables[0].Columns[j].ToString();
                }
                else
                {
                    strRow = strRow + "\t" + objDS.Tables[0].Columns[j].ToString();
                }
			}
			strData.Append(strRow + "\n");
			for (int i = 0; i < objDS.Tables[0].Rows.Count; i++)
			{
				strRow = "";
				for (int j = 0; j < objDS.Tables[0].Columns.Count; j++)
				{
                    if (j == 0)
                    {
                        // A DBNull cell is appended as an empty string, so a missing value shows
                        // up as nothing between two tabs.
                        strRow = strRow + objDS.Tables[0].Rows[i][j];
                    }
                    else
                    {
                        strRow = strRow + "\t" + objDS.Tables[0].Rows[i][j];
                    }
				}
				strData.Append(strRow + "\n");
			}
			// Passing true asks Windows to keep the text on the clipboard after the program exits.
			// The confirmation box is shown only after the copy call returns.
			Clipboard.SetDataObject(strData.ToString(), true);
			MessageBox.Show("Data has been copied to the clipboard");
		}
		/// <summary>
		/// Maps the four shortcut keys to their actions and returns true when the key was used. The
		/// caller relies on that result to decide whether the key should still reach the focused
		/// control. Any other key returns false and is left alone.
		/// </summary>
		public bool HandleKeys(Keys myKeyCode)
		{
			bool boolHandled = true;
			Keys myKey = myKeyCode;
			switch (myKey)
			{
				case Keys.F1:
					OpenHelpWindow();
					break;
				case Keys.F3:
					OpenDetailWindow();
					break;
				case Keys.F5:
					OpenRepaint();
					break;
				// Escape runs OpenClear, which may close child windows or clear the current tab,
				// depending on what is open.
				case Keys.Escape:
					OpenClear();
					break;
				default:
					boolHandled = false;
					break;
			}
			return boolHandled;
		}
		/// <summary>
		/// Part of IMessageFilter: when this form is registered as a message filter, it sees
		/// key-down messages for every window on the UI thread, child forms included. Returning
		/// true swallows the message, so F1, F3, F5 and Escape never reach any text box or grid.
		/// Only WM_KEYDOWN is examined, so keys that arrive as system key messages, such as Alt
		/// combinations, pass through.
		/// </summary>
		public bool PreFilterMessage(ref Message m)
		{
			const int WM_KEYDOWN = 0x100;
			if (m.Msg == WM_KEYDOWN)
			{
				// For WM_KEYDOWN, WParam holds the virtual-key code with no modifier bits. Masking
				// to the low 16 bits gives a plain Keys value, which means Shift+F1 is treated the
				// same as F1.
				return HandleKeys((Keys) ((int) m.WParam & 0xffff));
			}
			return false;
		}
		/// <summary>
		/// Decrements the Save File counter and empties the first slot holding this form. The
		/// counter is decremented even when the form is not found, so each form must report its
		/// closing exactly once. Otherwise the count OpenClear uses for its branch choice and its
		/// prompt drifts away from the real number of windows.
		/// </summary>
		public void CloseSaveFileForm(SaveFileForm objSaveFileForm)
		{
			intSaveFileFormCount--;
			for (int i = 0; i < arrSaveFileForm.Length; i++)
			{
				// Equals on a form compares references, so only the slot holding this exact window
				// is cleared. The break stops after the first match.
				if (arrSaveFileForm[i] != null && arrSaveFileForm[i].Equals(objSaveFileForm))
				{
					arrSaveFileForm[i] = null;
					break;
				}
			}
		}
        /// <summary>
        /// Same bookkeeping as CloseSaveFileForm, for the Quick View counter and array.
        /// </summary>
        public void CloseQuickViewForm(QuickViewForm objQuickViewForm)
		{
			intQuickViewFormCount--;
			for (int i = 0; i < arrQuickViewForm.Length; i++)
			{
                if (arrQuickViewForm[i] != null && arrQuickViewForm[i].Equals(objQuickViewForm))
				{
                    arrQuickViewForm[i] = null;
					break;
				}
			}
		}
        /// <summary>
        /// Same bookkeeping as CloseSaveFileForm, for the View Detail counter and array that
        /// OpenClear checks second.
        /// </summary>
        public void CloseViewDetailForm(ViewDetailForm objViewDetailForm)
		{
			intViewDetailFormCount--;
			for (int i = 0; i < arrViewDetailForm.Length; i++)
			{
				if (arrViewDetailForm[i] != null && arrViewDetailForm[i].Equals(objViewDetailForm))
				{
					arrViewDetailForm[i] = null;
					break;
				}
			}
		}

	}     //end MainForm
}
