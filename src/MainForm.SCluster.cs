/*
 * Draws and navigates a single-cluster view of one gene table. ExecuteSCluster loads the table
 * once and keeps it in objGeneTableSCluster. It sizes the bars from the picture box heights and
 * intClusterBarHeight, then hands the drawing and the detail grid's data set to
 * plots.ClusterGraphics. The zoom buttons change intClusterBarHeight and redraw. A left-button
 * drag over the overview picks a block range that the next redraw shows in detail, kept in
 * intStartSClusterY and intEndSClusterY (both 0 means no selection) and as row indices taken from
 * the block-to-row array each redraw reads back from the plot.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using microArray.common;

namespace microArray
{
    public partial class MainForm : System.Windows.Forms.Form, System.Windows.Forms.IMessageFilter
    {
        //-- SCluster
        private void ICScrollBarSCluster_ValueChanged(object sender, System.EventArgs e)
        {
            SCluster_Click(sender, e);
        } // scluster scroller handling

        private void ICScrollBarSCluster_Scroll(object sender, System.Windows.Forms.ScrollEventArgs e)
        {

        } // scluster scrolling handler (do nothing);

        private void SCluster_Click_Initial(object sender, System.EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            // The clear button's handler runs before the first draw.
            ICButtonSClusterClear_Click(sender, e);
            SCluster_Click(sender, e);
        } // initial scluster handling

        private void SCluster_Click(object sender, System.EventArgs e)
        {
            ExecuteSCluster();
        } // scluster button handling

        /// <summary>
        /// Draws the overview and detail plots and refills the detail grid. A zero-height detail
        /// box returns before any state or cursor change, which keeps the later divisions by that
        /// box's height from dividing by zero.
        /// </summary>
        private void ExecuteSCluster()
        {
            if (ICPictureboxCluster3D.Height == 0)
            {
                return;
            }

            ICDataGridSCluster.Visible = false;
            ICPictureboxCluster3D.Enabled = true;


            this.Cursor = Cursors.WaitCursor;

            ICButtonSClusterSave.Enabled = true;

            ICButtonSClusterZoomIn.Visible = true;
            ICButtonSClusterZoomOut.Visible = true;
            ICCheckBoxSClusterSort.Visible = true;
            ICButtonSClusterClear.Visible = true;
            ICButtonSClusterViewDetail.Visible = true;

            ICLabelSClusterSearch.Visible = true;
            ICTextBoxSClusterSearch.Visible = true;
            ICComboBoxSClusterSearch.Visible = true;
            ICComboBoxSClusterSearch.DropDownStyle = ComboBoxStyle.DropDownList;
            ICComboBoxSClusterSearch.SelectedIndex = 0;
            ICButtonSClusterSearchGo.Visible = true;

            // The lab name and file path come from the current tree selection only while they are
            // empty, so later redraws reuse them.
            if (strSClusterLabName.Length == 0)
            {
                strSClusterLabName = getSelectedLabName();
            }



            ICPictureboxCluster2D.Controls.Clear();

            ICButtonSClusterZoomOut.Visible = true;
            ICButtonSClusterZoomIn.Visible = true;


            if (strSClusterFileName.Length == 0)
            {
                strSClusterFileName = getSelectedFileNameFullPath();
            }


            // The file is read only when no table is cached; at the end of a successful draw the
            // cache is replaced by the plot's table, so zooms and selections redraw without
            // reading the file again.
            if (objGeneTableSCluster == null) 
            {
                objGeneTableSCluster = new GeneTable();

                // A gene-list file is loaded together with the first file of the lab's first
                // "treated*" folder; without one, the table gets an error message instead.
                if (strSClusterFileName.IndexOf("/gene-list") > 0)
                {               
                    string strTemp = getFirstTreatedFile(getSelectedLabNameFullPath());
                    if (strTemp == null)
                        objGeneTableSCluster.strErrorMessage = "Error!  There is no treated data file for the gene-list " + strSClusterFileName;
                    else
                        objGeneTableSCluster = objGeneTableSCluster.loadFromFile(strSClusterFileName, strTemp);
                }
                else
                {
                    objGeneTableSCluster = objGeneTableSCluster.loadFromFile(strSClusterFileName);
                }                            
            }

            // Load errors come back in strErrorMessage rather than as exceptions, and the cached
            // table keeps the message, so each later call shows it again.
            if (objGeneTableSCluster.strErrorMessage.Length > 0)
            {
                MessageBox.Show(objGeneTableSCluster.strErrorMessage);
                this.Cursor = Cursors.Default;
                return;
            }



            int intEndY = (objGeneTableSCluster.intNumRows - 1);

            // Integer division happens before the multiply. For example, 5000 rows with a 500 px
            // box (400 usable) and a bar height of 6 give 5000/400*6 = 72. Fewer rows than 80% of
            // the box height give 0, which is raised to 1 row per bar.
            int intBarHeight = objGeneTableSCluster.intNumRows / Convert.ToInt32(ICPictureboxCluster2D.Height * 0.8) * intClusterBarHeight;
            if (intBarHeight < 1)
                intBarHeight = 1;
           
            // Number of overview bars: 5000 rows at 72 rows per bar give 5000/72 + 1 = 70, the +1
            // covering the 32 leftover rows.
            int intClusters = objGeneTableSCluster.intNumRows / intBarHeight + 1;

            int intStartX = 0;
                         
            int intEndY2 = 0;

            int intBarHeight2 = 0;
            int intClusters2 = 0;
            int intStartY2 = 0;

            // Both region bounds at 0 means no selection, so the detail view shows every row.
            // It draws the overview's bars, so intClusters2 counts them with the overview's
            // intBarHeight; intBarHeight2 is not used for drawing.
            if ( (intEndSClusterY == 0) && (intStartSClusterY == 0) )
            {
                intEndY2 = objGeneTableSCluster.intNumRows;

                intBarHeight2 = objGeneTableSCluster.intNumRows / Convert.ToInt32(ICPictureboxCluster3D.Height * 0.8) * intClusterBarHeight;

                intClusters2 = objGeneTableSCluster.intNumRows / intBarHeight + 1;

                intStartY2 = 0;
            }
            else
            {
                // A selection whose end block number is greater than its start block number is
                // dropped here without drawing.
                if (intEndSClusterY > intStartSClusterY)
                {
                    this.Cursor = Cursors.Default;
                    return;
                }

                intEndY2 = (Math.Abs(intSelectedClusterYEnd - intSelectedClusterYStart));

                // Rows per detail bar scale with the whole table, not the selection: intEndY 4999,
                // a bar height of 6 and a 500 px detail box give 29994/400 = 74; a result of 0 or
                // 1 is raised by one.
                intBarHeight2 = ((intEndY) * intClusterBarHeight) / Convert.ToInt32(ICPictureboxCluster3D.Height * 0.8);
                if (intBarHeight2 <= 1)
                {
                    intBarHeight2 = intBarHeight2 + 1;
                }
                // With 74 rows per bar, a 2000-row selection gives 28 bars, over 26, so the bar
                // height becomes 75 and the count 27; this adjustment is made once only. A 200-row
                // selection gives 3 bars and is refused.
                intClusters2 = intEndY2 / intBarHeight2 + 1;
                if (intClusters2 > 26)
                {
                    intBarHeight2 = intBarHeight2 + 1;
                    intClusters2 = intEndY2 / intBarHeight2 + 1;
                }
                else if (intClusters2 < 4)
                {
                    MessageBox.Show("Please select a larger area");
                    this.Cursor = Cursors.Default;
                    return;
                }

                // From here these hold row indices rather than a span: the start takes the
                // selected end index and the end the selected start index.
                intStartY2 = intSelectedClusterYEnd;
                intEndY2 = intSelectedClusterYStart;
            }

            // An inverted range clears the selection and redraws the whole table; that call takes
            // the no-selection branch, where the start is 0, so it recurses only once.
            if (intStartY2 > intEndY2)
            {
                intEndSClusterY = 0;
                intStartSClusterY = 0;                
                ICButtonSClusterZoomoutFully.Visible = false;
                ExecuteSCluster();
                return;
            }

            objSClusterGraphics = new plots.ClusterGraphics(this);
            objSClusterGraphics.SingeClusterPlot(ICPictureboxCluster2D, ICPictureboxCluster3D, objGeneTableSCluster, strUserDataDir, intClusters, intClusters2, intStartX,
                intStartY2, intBarHeight, intBarHeight2, intClusterBarHeight, intEndY, intEndY2, blnSortSCluster, intSelectedClusterYStart, intSelectedClusterYEnd);

            // These arrays map the drawn blocks to rows; the mouse-up handler indexes
            // arrSClusterYIDIndex with block numbers.
            arrSClusterY = objSClusterGraphics.GetArrSClusterY();
            arrSClusterYIDIndex = objSClusterGraphics.GetArrSClusterYIDIndex();
            ICTabcontrol.SelectedTab = ICTabSCluster;
            ICLabelHeaderSCluster.Text = ICTreeView.SelectedNode.FullPath;

            ICPictureboxCluster2D.Visible = true;
            ICPictureboxCluster3D.Visible = true;

            dsSCluster = objSClusterGraphics.getSClusterDataSet(false);

            ICDataGridSCluster.AllowSorting = false;
            ICDataGridSCluster.Visible = false;
            ICDataGridSCluster.SetDataBinding(dsSCluster, "GeneTable");

            AutoResizeDataGridTableStyle tsSCluster = new AutoResizeDataGridTableStyle();

            ICDataGridSCluster.Resize += new EventHandler(tsSCluster.OnDataGridResize);
            ICDataGridSCluster.VisibleChanged += new EventHandler(tsSCluster.OnDataGridResize);
            ICDataGridSCluster.DataSourceChanged += new EventHandler(tsSCluster.OnDataGridResize);
            
            // The style's MappingName must equal the "GeneTable" table name for the grid to apply
            // it.
            tsSCluster.MappingName = "GeneTable";
            ICDataGridSCluster.TableStyles.Clear();
            ICDataGridSCluster.TableStyles.Add(tsSCluster);
            ICDataGridSCluster.Visible = true;
            ICDataGridSCluster.Refresh();


            objGeneTableSCluster = objSClusterGraphics.GetGeneTableSCluster();

            this.Cursor = Cursors.Default;

            ICButtonSClusterClipboard.Visible = true;

            if (blnSCluterFirstTime)
            {
                blnSCluterFirstTime = false;
            }
            ICGroupBoxResearch.Focus();

        }

        /// <summary>
        /// Clears any selection, then raises intClusterBarHeight by 3 only while it is at most 30,
        /// so no step passes 33. With 5000 rows and 400 usable pixels, 6 becomes 9 and rows per bar
        /// go from 72 to 108.
        /// </summary>
        private void ICButtonSClusterZoomIn_Click(object sender, System.EventArgs e)
        {
            intEndSClusterY = 0;
            intStartSClusterY = 0;
            this.Refresh();
            if (intClusterBarHeight <= 30)
            {
                intClusterBarHeight = intClusterBarHeight + 3;
                SCluster_Click(sender, e);
            }
        } // zoom in handling

        /// <summary>
        /// Lowers intClusterBarHeight by 3 only while it is at least 5, so no step goes below 2; at
        /// 4 or less nothing is redrawn.
        /// </summary>
        private void ICButtonSClusterZoomOut_Click(object sender, System.EventArgs e)
        {
            intEndSClusterY = 0;
            intStartSClusterY = 0;
            this.Refresh();
            if (intClusterBarHeight >= 5)
            {
                intClusterBarHeight = intClusterBarHeight - 3;
                SCluster_Click(sender, e);
            }
        } // zoom out handling

        /// <summary>
        /// A left press starts a drag with a zero-size rectangle at the press point. Any other
        /// button, while the overview is visible, attaches a new "Save Image..." menu whose click
        /// goes to SaveNow, with this picture box recorded as the image to save.
        /// </summary>
        private void ICPictureboxCluster2_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                m_StartingPoint.X = e.X;
                m_StartingPoint.Y = e.Y;
                m_EndingPoint = m_StartingPoint;
                blnMouseDown = true;
            }
            else if (ICPictureboxCluster2D.Visible)
            {
                objPictureBoxForSaveImage = ICPictureboxCluster2D;
                System.Windows.Forms.MenuItem[] arrMenu = { new System.Windows.Forms.MenuItem("Save Image...") };
                arrMenu[0].Enabled = true;
                arrMenu[0].Click += new EventHandler(SaveNow);
                objPictureBoxForSaveImage.ContextMenu = new System.Windows.Forms.ContextMenu(arrMenu);
            }
        } // mouse down for SCluster plot handling

        private void ICPictureboxCluster2_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                m_EndingPoint.X = e.X;
                m_EndingPoint.Y = e.Y;
                if (blnMouseDown)
                {
                    // Refresh repaints the form and its child controls, so the Paint handler
                    // redraws the rectangle at the new corner.
                    this.Refresh();
                }
            }
        } // mouse move for SCluster plot handling	

        private void ICPictureboxCluster2_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            this.SuspendLayout();

            Graphics GraphicsObject = e.Graphics;

            // The rectangle is drawn while dragging and, once blnClusterMouseUp is set, on every
            // later repaint from the last drag corners.
            if ((blnMouseDown == true) || (blnClusterMouseUp))
            {
                Pen myPen = new Pen(Color.White);

                GraphicsObject.DrawRectangle(myPen, m_StartingPoint.X, m_StartingPoint.Y, m_EndingPoint.X - m_StartingPoint.X, m_EndingPoint.Y - m_StartingPoint.Y);
            }
            this.ResumeLayout();
        } // draw for SCluster image handling

        /// <summary>
        /// Turns the dragged rectangle into block numbers and then row indices. A single-block
        /// selection is widened: start blocks 0 or 1 get end block 1, otherwise the start moves
        /// back one block, so blocks 5 to 5 become 4 to 5.
        /// </summary>
        private void ICPictureboxCluster2_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                m_EndingPoint.X = e.X;
                m_EndingPoint.Y = e.Y;

                intStartSClusterY = SClusterGetYBlockNumber(m_StartingPoint.Y);
                intEndSClusterY = SClusterGetYBlockNumber(m_EndingPoint.Y);
                if (intStartSClusterY == intEndSClusterY)
                {
                    if (intStartSClusterY <= 1)
                    {
                        intEndSClusterY = 1;
                    }
                    else
                    {
                        intStartSClusterY--;
                    }
                }

                intSelectedClusterYEnd = arrSClusterYIDIndex[intEndSClusterY];
                // A zero index is replaced by the previous block's value; block 0 has none before
                // it and keeps its own.
                if (intStartSClusterY > 0 && arrSClusterYIDIndex[intStartSClusterY] == 0)
                {
                    arrSClusterYIDIndex[intStartSClusterY] = arrSClusterYIDIndex[intStartSClusterY - 1];
                }
                intSelectedClusterYStart = arrSClusterYIDIndex[intStartSClusterY];

                // blnMouseDown is cleared before the redraw, and blnClusterMouseUp is set only
                // after it, so the rectangle keeps showing on later repaints.
                blnMouseDown = false;
                SCluster_Click(sender, e);

                ICButtonSClusterZoomoutFully.Visible = true;
                blnClusterMouseUp = true;
            }
        } // mouse up for SCluster plot handling


        /// <summary>
        /// Clears the selection and redraws the whole table.
        /// </summary>
        private void ICButtonSClusterZoomoutFully_Click(object sender, EventArgs e)
        {
            intEndSClusterY = 0;
            intStartSClusterY = 0;
            ICButtonSClusterZoomoutFully.Visible = false;
            SCluster_Click(sender, e);
        } // zoom out fully
    }
}
