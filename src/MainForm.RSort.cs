/*
 * Runs the R Sort tab's search and manages its two foldable panels. The Go handler points
 * objGeneTableRSort at the first file in arrRSortFileList and reads that file's header for the map
 * file. It loads objGeneMapRSort from that map, filters the gene table in place by ID, gene name
 * or description, and rebinds ICDataGridRSort to a dataset built from the filtered rows. The
 * clipboard button reuses the resulting dsRSort. The group-box handlers fold a box to a 15-pixel
 * strip, or restore its saved height, when the small square at its top-left is clicked.
 */
using System;
using System.ComponentModel;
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
		/// <summary>
		/// arrRSortFileList and objRSortTables must already hold at least one entry, since the gene
		/// table copies its map file, gene type and file name from the first of each. A blank
		/// search type ends the click before any file is read.
		/// </summary>
		private void ICButtonRSortSearchGo_Click(object sender, System.EventArgs e) {

			this.Cursor = Cursors.WaitCursor;
			if (ICComboBoxRSortSearch.Text.Length == 0) {
				MessageBox.Show("Please select a search type");
				this.Cursor = Cursors.Default;
				return;
			}

			objGeneTableRSort.strMapFile = objRSortTables.arrGeneTables[0].strMapFile;
			objGeneTableRSort.strGeneType = objRSortTables.arrGeneTables[0].strGeneType;
			objGeneTableRSort.setFileName(arrRSortFileList[0]);
			//read the map file to load gene name and description;
			string strFileName = arrRSortFileList[0];
			StreamReader objStreamReader = new StreamReader(strFileName);
			string strRead = objStreamReader.ReadLine();
			// The header holds tab-separated key=value fields. For "Lab=A\tMapFile=m.map" the
			// second field splits into "MapFile" and "m.map", so m.map is used. With no MapFile
			// field, strCurrentMapFileRSort keeps its previous value.
			string[] firstLine = strRead.Split('\t');
			for (int intRow=0;intRow<firstLine.Length;intRow++) {
				if (firstLine[intRow].Split('=')[0].Equals("MapFile")) {
					strCurrentMapFileRSort = firstLine[intRow].Split('=')[1];
					break;
				}
			}
			objStreamReader.Close();
			objStreamReader=null;
			objGeneMapRSort = new GeneMap(this, strCurrentMapFileRSort);
			
			// The search description is appended to strRSortMessage, not written over it.
			if (ICComboBoxRSortSearch.Text.ToString().Equals("Search by Gene ID")) strRSortMessage += "Search by Gene ID '" + ICTextBoxRSortSearch.Text + "'. ";
			else if (ICComboBoxRSortSearch.Text.ToString().Equals("Search by Gene Name")) strRSortMessage += "Search by Gene Name '" + ICTextBoxRSortSearch.Text + "'. ";
			else if (ICComboBoxRSortSearch.Text.ToString().Equals("Search by Description")) strRSortMessage += "Search by Description '" + ICTextBoxRSortSearch.Text + "'. ";
			
			int intIndex = 0;
			bool blnGetResult = false;
			int intGetCounter = 0;
			// Only rows whose blnSaveThis is already true are tested, so each search narrows the
			// rows kept by the previous one. Rows whose ID is EMPTY in any letter case are cleared
			// and skipped.
			for (int intRow=0;intRow<objGeneTableRSort.intNumRows;intRow++) {
				if (objGeneTableRSort.arrGeneColumns[intRow].ID.ToUpper().Equals("EMPTY")) {
					objGeneTableRSort.arrGeneColumns[intRow].blnSaveThis = false;
					continue;
				}
				else if (objGeneTableRSort.arrGeneColumns[intRow].ID.ToUpper().Equals("EMPTY") || objGeneTableRSort.arrGeneColumns[intRow].ID.Length <= 0) continue;
				else if (objGeneTableRSort.arrGeneColumns[intRow].blnSaveThis) {
					// For name and description searches this ID match is OR-ed below with the
					// match on map column 2 or 4, so a row is kept if either matches.
					blnGetResult = SearchResult(objGeneTableRSort.arrGeneColumns[intRow].ID, ICTextBoxRSortSearch.Text,false, false);
					//checking the gene name and description
					if (ICComboBoxRSortSearch.Text.ToLower().Equals("search by gene name") || ICComboBoxRSortSearch.Text.ToLower().Equals("search by description")) {
						if (objGeneMapRSort == null) {
							MessageBox.Show("Note, there is no map file available.  You are not able to search by Gene Name or Description");
							this.Cursor = Cursors.Default;
							return;
						}
						intIndex = objGeneMapRSort.getIndex(objGeneTableRSort.arrGeneColumns[intRow].ID);
						// For a row whose ID is not in the map, only its ID match counts.
						if (intIndex >= 0) {
							objGeneMapRSort.arrGeneMapRow[intIndex].blnSaveThis = false;
							if (blnGetResult) objGeneMapRSort.arrGeneMapRow[intIndex].blnSaveThis = true;
							if (ICComboBoxRSortSearch.Text.ToString().Equals("Search by Gene Name")) blnGetResult |= SearchResult(objGeneMapRSort.arrGeneMapRow[intIndex].Map[2], ICTextBoxRSortSearch.Text,false, false);
							else if (ICComboBoxRSortSearch.Text.ToString().Equals("Search by Description")) blnGetResult |= SearchResult(objGeneMapRSort.arrGeneMapRow[intIndex].Map[4],ICTextBoxRSortSearch.Text,false, false);
						}
					}
					// This lookup runs for every search type, so even an ID search fills GeneName
					// and Description from map columns 2 and 4 for rows found in the map.
					intIndex = objGeneMapRSort.getIndex(objGeneTableRSort.arrGeneColumns[intRow].ID);	// each row's own map row
					if (blnGetResult) {
						objGeneTableRSort.arrGeneColumns[intRow].blnSaveThis = true;
						if (intIndex >= 0) {
							objGeneMapRSort.arrGeneMapRow[intIndex].blnSaveThis = true;
							objGeneTableRSort.arrGeneColumns[intRow].GeneName = objGeneMapRSort.arrGeneMapRow[intIndex].Map[2];
							objGeneTableRSort.arrGeneColumns[intRow].Description = objGeneMapRSort.arrGeneMapRow[intIndex].Map[4];
						}
						intGetCounter++;
					}
					else {
						objGeneTableRSort.arrGeneColumns[intRow].blnSaveThis = false;
						if (intIndex >= 0) objGeneMapRSort.arrGeneMapRow[intIndex].blnSaveThis = false;
					}
				}	
			}

			MessageBox.Show("Found : " + intGetCounter);
		
			//update the data grid!
			ICDataGridRSort.Visible = false;
			// The grid stays hidden while the dataset built from the filtered table is bound and
			// its style replaced. Sorting is off, so rows keep the table's order.
			dsRSort = objRSortTables.getDS3(objGeneTableRSort);
			ICDataGridRSort.AllowSorting = false;
			ICDataGridRSort.SetDataBinding(dsRSort, "GeneTable");
			//hook resizeing function
			AutoResizeDataGridTableStyle ATS = new AutoResizeDataGridTableStyle();
			ICDataGridRSort.Resize += new System.EventHandler(ATS.OnDataGridResize);
			ICDataGridRSort.VisibleChanged += new System.EventHandler(ATS.OnDataGridResize);
			ATS.MappingName = "GeneTable";
			ICDataGridRSort.TableStyles.Clear();
			ICDataGridRSort.TableStyles.Add(ATS);
			ICDataGridRSort.Refresh();
			// Showing the grid raises VisibleChanged, which runs the new style's resize handler.
			ICDataGridRSort.Visible = true;
			this.Cursor = Cursors.Default; 
			ICGroupBoxResearch.Focus();
		}

		private void ICRSortPicturebox_Resize(object sender, System.EventArgs e) {
		}
		
		private void ICButtonRSortClipboard_Click(object sender, System.EventArgs e) {
			ICCopyToClipboard(dsRSort);
		}
		private void ICGroupBoxRSort1_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e) {
			// The hotspot covers X 11..20 and Y 1..10. A box taller than 15 pixels stores its
			// height in intKeepHeightRSort and folds to 15. A folded box is restored to that
			// stored height.
			if (e.X > 10 && e.Y > 0 && e.X <= 20 && e.Y <= 10) {
				this.Cursor = Cursors.WaitCursor;
				if (ICGroupBoxRSort1.Size.Height > 15) {
					intKeepHeightRSort = ICGroupBoxRSort1.Size.Height;
					ICGroupBoxRSort1.Height = 15;
					ICGroupBoxRSort1.Text = "R Sort Parameters";
				}
				else {
					ICGroupBoxRSort1.Height = intKeepHeightRSort;
					ICGroupBoxRSort1.Text = "R Sort Parameter";
				}
				this.Cursor = Cursors.Default;
			}
			// This runs on any click in box 1, so while box 2 is folded its search controls stay
			// hidden.
			if (ICGroupBoxRSort2.Size.Height == 15) {
				ICLabelRSortSearch.Visible = false;
				ICTextBoxRSortSearch.Visible = false;
				ICComboBoxRSortSearch.Visible = false;
				ICButtonRSortSearchGo.Visible = false;
			}
		}
		private void ICGroupBoxRSort2_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e) {
			if (e.X > 10 && e.Y > 0 && e.X <= 20 && e.Y <= 10) {
				this.Cursor = Cursors.WaitCursor;
				// Folding stores box 2's height in intKeepHeightRSort2 and hides the search
				// controls; unfolding shows them again.
				if (ICGroupBoxRSort2.Size.Height > 15) {
					intKeepHeightRSort2 = ICGroupBoxRSort2.Size.Height;

					ICLabelRSortSearch.Visible = false;
					ICTextBoxRSortSearch.Visible = false;
					ICComboBoxRSortSearch.Visible = false;
					ICButtonRSortSearchGo.Visible = false;

					ICGroupBoxRSort2.Refresh();
					ICGroupBoxRSort2.Height = 15;
					ICGroupBoxRSort2.Text = "Sort Result";

					ICLabelRSortSearch.Visible = false;
					ICTextBoxRSortSearch.Visible = false;
					ICComboBoxRSortSearch.Visible = false;
					ICButtonRSortSearchGo.Visible = false;
				}
				else {
					ICLabelRSortSearch.Visible = true;
					ICTextBoxRSortSearch.Visible = true;
					ICComboBoxRSortSearch.Visible = true;
					ICButtonRSortSearchGo.Visible = true;
					ICGroupBoxRSort2.Height = intKeepHeightRSort2;
					ICGroupBoxRSort2.Text = "Sort Result";
				}

				this.Cursor = Cursors.Default;
			}
		}
	}
}
