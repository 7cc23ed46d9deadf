/*
 * Searches the loaded gene tables and an optional gene map for a keyword and shows the hits.
 * ICButtonSearchGo_Click marks matching rows by setting blnSaveThis on rows of the first table and
 * of the map, and SearchFillDataGrid then builds dsSearch from the marked rows. The button text
 * sets the mode: "Search" tests unmarked rows and adds matches, and "Search Again..." retests
 * marked rows and narrows them. arrSearchIDs holds each grid row's gene ID by position, which view
 * detail uses to turn selected rows back into IDs; the save handler writes out the marked rows.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.IO;
using microArray.common;

namespace microArray
{	
	public partial class MainForm : System.Windows.Forms.Form
	{
        
		// Search Now
		private void SearchFillDataGrid()
		{			
			int intRecordCounter = 0;
			int i,j;
			int a = 0;
			dsSearch = new DataSet();
			// Sized to the first table's row count, the most grid rows there can be.
			arrSearchIDs = new string[objGeneTableSearch[0].intNumRows];
			
			dsSearch.Tables.Add("GeneTable");			
			
			// Ratio columns are named Ratio1, Ratio2 and so on, one per listed file, in list
			// order.
			for (j = 0; j < ICListboxFileListSearch.Items.Count; j++)
			{
				a=a+1;
				dsSearch.Tables["GeneTable"].Columns.Add("Ratio" + a.ToString() );
			}

			// Map columns follow the ratio columns, one per checked entry, named from arrMapText.
			for (i=0; i < arrMapCheck.Length; i++) 
			{
				if (arrMapCheck[i]) 
				{
					dsSearch.Tables["GeneTable"].Columns.Add(arrMapText[i]);
				}
			}

			foreach (DataColumn c in dsSearch.Tables["GeneTable"].Columns)
			{
				c.ReadOnly = true;
			}

			int k = 0;
			int ac = 0;
			for (intRecordCounter = 0; intRecordCounter < objGeneTableSearch[0].intNumRows; intRecordCounter++)
			{
				ac=0;
				// Rows whose ID is empty or EMPTY in any letter case never reach the grid, the
				// same rows the search skips.
				if ( !objGeneTableSearch[0].arrGeneColumns[intRecordCounter].ID.ToUpper().Equals("EMPTY")
					&& ( objGeneTableSearch[0].arrGeneColumns[intRecordCounter].ID.Length > 0 ) )
				{
					if (objGeneTableSearch[0].arrGeneColumns[intRecordCounter].blnSaveThis)  
					{
						object[] values = new object[(dsSearch.Tables["GeneTable"].Columns.Count) ];

						for (j=0; j < ICListboxFileListSearch.Items.Count; j++) 
						{							
							// A file with no entry at this row gives an empty cell.
							if (objGeneTableSearch[j].arrGeneColumns[intRecordCounter] != null) 
							{
								values[ac] = objGeneTableSearch[j].arrGeneColumns[intRecordCounter].Ratio.ToString();
							} 
							else 
							{
								values[ac] = "";
							}
							ac=ac+1;
						}
	
						if (objGeneMapSearch != null)
						{
							// Map values come from the gene's map row in the same checked order as
							// the columns, and only when that map row is also flagged; otherwise
							// those cells are left unset.
							k= objGeneMapSearch.getIndex(objGeneTableSearch[0].arrGeneColumns[intRecordCounter].ID);						
							if (objGeneMapSearch.arrGeneMapRow[k].blnSaveThis) 
							{
								for (j = 1; j < arrMapCheck.Length; j++) 
								{
									if (arrMapCheck[j]) 
									{
										values[ac] = objGeneMapSearch.arrGeneMapRow[k].Map[j];
										ac=ac+1;
									}
								}
							}						
						}
						else 
						{
							values[ac] = objGeneTableSearch[0].arrGeneColumns[intRecordCounter].ID;
						}

						// The grid row's gene ID is kept whatever map columns the row shows.
						arrSearchIDs[dsSearch.Tables["GeneTable"].Rows.Count] = objGeneTableSearch[0].arrGeneColumns[intRecordCounter].ID;
						dsSearch.Tables["GeneTable"].Rows.Add(values);		
					}
				}
			}


			ICDataGridSearch.AllowSorting = false;	
			ICDataGridSearch.Visible = false;				
	
			// The style is added before binding; its MappingName matches the "GeneTable" table, so
			// it applies to this grid's data.
			AutoResizeDataGridTableStyle tsSearch = new AutoResizeDataGridTableStyle();

			ICDataGridSearch.Resize += new EventHandler(tsSearch.OnDataGridResize);
			ICDataGridSearch.VisibleChanged += new EventHandler(tsSearch.OnDataGridResize);
			
			tsSearch.MappingName = "GeneTable";			
			ICDataGridSearch.TableStyles.Clear();
			ICDataGridSearch.TableStyles.Add(tsSearch);
			ICDataGridSearch.SetDataBinding(dsSearch,"GeneTable");
			ICDataGridSearch.Visible = true;
			ICGroupBoxResearch.Focus();
		
		}
		
        /// <summary>
        /// Saves only after a search has run. One listed file is saved through its own table,
        /// renamed to that file's path. With several files, a fresh copy of the first table's file
        /// gets the averaged ratios and the first table's flags.
        /// </summary>
        private void ICButtonSearchSave_Click(object sender, EventArgs e)
        {
            if (blnAllowSaveSearch)
        {
            MessageBox.Show("Note, only the Gene information will be saved.  If you wish to save the map columns, please use the Custom Output function.");
            arrSearchFileList = new string[ICListboxFileListSearch.Items.Count];
            int i;
            for (i = 0; i < ICListboxFileListSearch.Items.Count; i++)
            {
                arrSearchFileList[i] = strUserDataDir + "/experiments/" + ICListboxFileListSearch.Items[i].ToString();
            }

            SaveFileForm objSaveFileForm;
            if (arrSearchFileList.Length == 1)
            {
                objGeneTableSearch[0].setFileName(arrSearchFileList[0]);
                objSaveFileForm = new SaveFileForm("Search", this, objGeneTableSearch[0], true, "Search Result of keywords : " + strMessage);
            }
            else
            {
                GeneTable objSearchGenetableMulti = new GeneTable();
                objSearchGenetableMulti.loadFromFile(objGeneTableSearch[0].getFileName());

                double dblRatioTotal = 0;
                for (int a = 0; a < objSearchGenetableMulti.intNumRows; a++)
                {
                    dblRatioTotal = 0;
                    // Mean over the files that have an entry for this row. For ratios 2.0, 4.0
                    // and 0.0 over three files, the result is 2.0.
                    int intRatioCount = 0;
                    for (int b = 0; b < objGeneTableSearch.Length; b++)
                    {
                        if (objGeneTableSearch[b].arrGeneColumns[a] != null)
                        {
                            dblRatioTotal = dblRatioTotal + objGeneTableSearch[b].arrGeneColumns[a].Ratio;
                            intRatioCount++;
                        }
                    }
                    // When no file has an entry for a row, the division is done in double and
                    // gives NaN rather than an exception.
                    dblRatioTotal = dblRatioTotal / intRatioCount;

                    objSearchGenetableMulti.arrGeneColumns[a].Ratio = dblRatioTotal;
                    objSearchGenetableMulti.arrGeneColumns[a].blnSaveThis = objGeneTableSearch[0].arrGeneColumns[a].blnSaveThis;
                }
                // strFile is the first path's last segment with its slash, so ".../lab/a.dat"
                // gives "/a.dat". Each occurrence of it in the copy's file name becomes
                // "/{multiple- 3}.dat" for three files.
                int intFind = arrSearchFileList[0].LastIndexOf("/");
                int intLen  = arrSearchFileList[0].Length;
                string strFile =  arrSearchFileList[0].Substring(intFind,intLen-intFind);
                objSearchGenetableMulti.setFileName(objSearchGenetableMulti.getFileName().Replace(strFile, "/{multiple- " + arrSearchFileList.Length.ToString() +"}.dat"));
                objSaveFileForm = new SaveFileForm("Search", this, objSearchGenetableMulti, true, "Search Result of keywords : " + strMessage);
            }
            
            objSaveFileForm.StartPosition = FormStartPosition.CenterScreen;
            // The count goes up whether or not a free slot is found; without a free slot the form
            // is still shown but not stored.
            intSaveFileFormCount = intSaveFileFormCount + 1;
            for (int j = 0; j < arrSaveFileForm.Length; j++)
            {
                if (arrSaveFileForm[j] == null)
                {
                    arrSaveFileForm[j] = objSaveFileForm;
                    break;
                }
            }
            objSaveFileForm.Show();
        }

        }

        /// <summary>
        /// Runs one keyword search. The checks run in order: text present, table loaded, then a
        /// column chosen as tested by SearchErrorFound. Each failure returns before the cursor or
        /// progress window changes.
        /// </summary>
        private void ICButtonSearchGo_Click(object sender, EventArgs e)
		{		
			int a = 0;
			int intLoc = 0;
			bool blnTemp = false;
			if (ICTextboxSearch.Text.Length == 0)
			{
				MessageBox.Show("Please enter a search string");
				return;
			}

			if (objGeneTableSearch == null)
			{
				MessageBox.Show("Please select a file first by right-click on the tree list and select 'search'.");
				return;
			}

			if (SearchErrorFound())
			{
				MessageBox.Show("Please select at least one column to search");
				return;
			}
			
			this.Cursor = Cursors.WaitCursor;

			objPP = new newExperiment.PopupProgress();	
			objPP.Show();
			objPP.SetCompletionStatus(10);			


			// The map name is read from the first line of the first listed file, a tab-separated
			// list of key=value fields. The first MapFile field wins, and its value ends at the
			// next '='. If none matches, the previous strCurrentMapFileSearch is used.
			if (LoadMapFile())
			{
				
				string strFile = strUserDataDir + "/experiments/" + ICListboxFileListSearch.Items[0].ToString();
				StreamReader objReader = new StreamReader(strFile);
				string arrTempLine = objReader.ReadLine();
				
				string[] arrStr = arrTempLine.Split('\t');
				for (int intTempCounter =0; intTempCounter < arrStr.Length; intTempCounter ++)
				{
					if (arrStr[intTempCounter].Split('=')[0].Equals("MapFile"))
					{
						strCurrentMapFileSearch = arrStr[intTempCounter].Split('=')[1];
						break;
					}
				}	
				objReader.Close();
				objReader = null;

				// A null objGeneMapSearch makes matching and the grid use gene IDs only.
				if (strCurrentMapFileSearch.Equals("(none)")) 
				{
					MessageBox.Show("Note, there is no map file for this experiment.");
					objGeneMapSearch = null;
				} 
				else 
				{
					objGeneMapSearch = new GeneMap(this, strCurrentMapFileSearch);
				}				
			}

			objPP.SetCompletionStatus(30);	
			
			// Search words accumulate across searches in strMessage, which titles the saved
			// result.
			strMessage = strMessage + " " + ICTextboxSearch.Text;

			this.Cursor = Cursors.WaitCursor;

			blnTemp = false;

			for (int intRecordCounter = 0; intRecordCounter < objGeneTableSearch[0].intNumRows; intRecordCounter++)
			{			
				// Integer percent of rows done: with 1000 rows, row 300 gives 30. Several rows can
				// give the same percent, so a status may be sent repeatedly; with few rows some
				// percents are never reached.
				if ((intRecordCounter*100/objGeneTableSearch[0].intNumRows) == 30)
				{
					objPP.SetCompletionStatus(30);
				} 
				else if ((intRecordCounter*100/objGeneTableSearch[0].intNumRows) == 50)
				{
					objPP.SetCompletionStatus(50);
				}
				else if ((intRecordCounter*100/objGeneTableSearch[0].intNumRows) == 70)
				{
					objPP.SetCompletionStatus(70);
				}
				else if ((intRecordCounter*100/objGeneTableSearch[0].intNumRows) == 90)
				{
					objPP.SetCompletionStatus(90);
				}
				
				blnTemp = false;
				
				// Untested rows keep their flag. The text is compared in lower case, so after a
				// clear has set "Disabled", no row qualifies.
				if ((ICButtonSearchGo.Text.ToLower().Equals("search") && (objGeneTableSearch[0].arrGeneColumns[intRecordCounter].blnSaveThis == false) )
					||	( (objGeneTableSearch[0].arrGeneColumns[intRecordCounter].blnSaveThis == true) && (ICButtonSearchGo.Text.ToLower().Equals("search again...")  ) )
					)
				{
					if ( !objGeneTableSearch[0].arrGeneColumns[intRecordCounter].ID.ToUpper().Equals("EMPTY")
						&& ( objGeneTableSearch[0].arrGeneColumns[intRecordCounter].ID.Length > 0 ) )
					{	
						// A tested row is unflagged first and flagged again only if its ID or a
						// checked map column matches.
						objGeneTableSearch[0].arrGeneColumns[intRecordCounter].blnSaveThis=false;
				
						if (SearchResult(objGeneTableSearch[0].arrGeneColumns[intRecordCounter].ID, ICTextboxSearch.Text,
											ICCheckBoxSearchCase.Checked, ICCheckBoxSearchWhole.Checked) )
						{
							blnTemp = true;
						}

						if (objGeneMapSearch != null)
						{
							intLoc= objGeneMapSearch.getIndex(objGeneTableSearch[0].arrGeneColumns[intRecordCounter].ID);
							if (intLoc < 0)
							{								
								// A gene missing from the map skips the rest of this row, so it
								// stays unflagged and uncounted even when its ID matched.
								continue;
							}

							objGeneMapSearch.arrGeneMapRow[intLoc].blnSaveThis = false;
				
							if (blnTemp) 
							{
								objGeneMapSearch.arrGeneMapRow[intLoc].blnSaveThis = true;
							}

							for (int intCounter = 1; intCounter < arrMapCheck.Length; intCounter++) 
							{
								if (arrMapCheck[intCounter]) 
								{
									// Map entry 0 is never searched; checked entries from 1 on
									// are, and any one match is enough.
									blnTemp = blnTemp | SearchResult(objGeneMapSearch.arrGeneMapRow[intLoc].Map[intCounter], ICTextboxSearch.Text, ICCheckBoxSearchCase.Checked, ICCheckBoxSearchWhole.Checked);
								} 
							}					
						}

						if (blnTemp)
						{
							objGeneTableSearch[0].arrGeneColumns[intRecordCounter].blnSaveThis = true;										

							if (objGeneMapSearch != null)
							{
								objGeneMapSearch.arrGeneMapRow[intLoc].blnSaveThis = true;
							}
							a = a + 1;
						}				
					}
				}
			} 

			ICLabelSearch.Text = a.ToString() + " records found for '" + ICTextboxSearch.Text + "'" ;

			// clear out the text box
			ICTextboxSearch.Text = "";


			// The new text switches the next search to narrowing mode.
			ICButtonSearchGo.Text = "Search Again...";
			ICTabSearch.Refresh();

			SearchFillDataGrid();

			blnAllowSaveSearch = true;
			ICButtonSearchViewDetail.Enabled = true;
			objPP.Visible = false;
			objPP.Close();
			this.Cursor = Cursors.Default;

			ICButtonSearchClipboard.Visible = true;
			ICGroupBoxResearch.Focus();
		}
		
        /// <summary>
        /// Collects the gene IDs of the selected grid rows, joined by commas, and opens a
        /// ViewDetailForm with the lab's treated data files.
        /// </summary>
        private void ExecuteViewDetailSearch()
        {
            this.Cursor = Cursors.WaitCursor;

            int intRealCounter = 0;
            string strSelectedID = "";

            CurrencyManager cm = (CurrencyManager)this.ICDataGridSearch.BindingContext[dsSearch, "GeneTable"];

            // Make sure the CurrencyManager is bound to a DataView.
            if (cm.List is DataView)
            {

                // Save the current position.
                int currentRow = cm.Position;

                // Retrieve the underlying DataView.
                DataView dv = (DataView)cm.List;

                for (int intTemp = 0; intTemp < dv.Count; intTemp++)
                {
                    // Each selected row is made current to reach its DataRow; its index in the
                    // table's Rows picks the ID from arrSearchIDs, which holds IDs in the order
                    // the rows were added.
                    if (ICDataGridSearch.IsSelected(intTemp))
                    {
                        cm.Position = intTemp;
                        DataRowView dr = (DataRowView)cm.Current;
                        DataRow drRow = dr.Row;
                        if (strSelectedID.Length == 0)
                        {
                            strSelectedID = arrSearchIDs[drRow.Table.Rows.IndexOf(drRow)];
                        }
                        else
                        {
                            // Counts each selected row after the first; the first only starts
                            // strSelectedID.
                            intRealCounter++;
                            strSelectedID = strSelectedID + "," + arrSearchIDs[drRow.Table.Rows.IndexOf(drRow)] + "";
                        }
                    }
                }
                // Restore the current position.
                cm.Position = currentRow;
            }

            if (strSelectedID.Length == 0)
            {
                MessageBox.Show("Please select a row by clicking on the row header");
            }
            else if (intRealCounter > 8)
            {
                MessageBox.Show("You may only select maximum 8 genes.");
            }
            else
            {
                // Case-sensitive, and matches "empty" anywhere in the joined IDs.
                if (strSelectedID.IndexOf("empty") >= 0)
                {
                    MessageBox.Show("View Detail does not support 'empty' Gene ID");
                    this.Cursor = Cursors.Default;
                    return;
                }

                string[] arrFileName = null;
                // for external file, data is not in microArray/experiments
                String strTemp = strSearchLabName;
                // Without a plain "treated" folder, files from every folder matching "treated*"
                // are gathered into one "|"-joined string and split back. For files x and y it is
                // "|x|y", and the leading empty piece is dropped; with no files the list ends up
                // empty.
                if (!Directory.Exists(getDataDirectory() + "/experiments/" + strTemp + "/" + "treated"))
                {
                    String[] arrTemp = Directory.GetDirectories(getDataDirectory() + "/experiments/" + strTemp + "/", "treated*");
                    String strNewTemp = "";
                    for (int a = 0; a < arrTemp.Length; a++)
                    {
                        arrFileName = Directory.GetFiles(arrTemp[a]);
                        for (int b = 0; b < arrFileName.Length; b++)
                        {
                            strNewTemp = strNewTemp + "|" + arrFileName[b];
                        }
                    }
                    string[] arrNewTemp = strNewTemp.Split('|');
                    arrFileName = new string[arrNewTemp.Length - 1];
                    for (int c = 0; c < arrFileName.Length; c++)
                    {
                        arrFileName[c] = arrNewTemp[c + 1];
                    }
                }
                else
                {
                    arrFileName = Directory.GetFiles(getDataDirectory() + "/experiments/" + strTemp + "/" + "treated");
                }

                Array.Sort(arrFileName, StringComparer.Ordinal); // chips numbered in name order
                ViewDetailForm objViewDetailForm = new ViewDetailForm(this, strSelectedID, strSearchLabName, arrFileName);
                objViewDetailForm.StartPosition = FormStartPosition.CenterScreen;
                intViewDetailFormCount = intViewDetailFormCount + 1;
                // The form goes in the first free slot of arrViewDetailForm and is shown even when
                // none is free.
                for (int i = 0; i < arrViewDetailForm.Length; i++)
                {
                    if (arrViewDetailForm[i] == null)
                    {
                        arrViewDetailForm[i] = objViewDetailForm;
                        break;
                    }
                }
                objViewDetailForm.Show();
            }

            this.Cursor = Cursors.Default;
        } // Search view detail handling

        private void ICButtonSearchViewDetail_Click(object sender, EventArgs e)
        {
            ExecuteViewDetailSearch();            
        } // search view detail

        
        /// <summary>
        /// Whole-word mode turns *, comma, period, hyphen and double quote into spaces and compares
        /// each space-separated piece in full, so "ABC-12.x" matches "12" but not "AB". Otherwise
        /// any substring matches. Case-insensitive mode compares lowercased copies of both strings.
        /// </summary>
        private bool SearchResult(string strMap, string strSearchString, bool blnCaseSensitive, bool blnWholeWord)
        {
            bool blnResult = false;
            if (blnWholeWord)
            {

                //replace characters with delimitors
                string strTempMap = strMap.Replace('*', ' ');
                strTempMap = strTempMap.Replace(',', ' ');
                strTempMap = strTempMap.Replace('.', ' ');
                strTempMap = strTempMap.Replace('-', ' ');
                strTempMap = strTempMap.Replace('"', ' ');
                string[] strTest = strTempMap.Split(' ');
                // With a single piece, the whole mapped text is compared, the same as comparing
                // that piece.
                if (strTest.Length == 1)
                {
                    if (blnCaseSensitive)
                    {
                        if (strTempMap.Equals(strSearchString))
                        {
                            blnResult = true;
                        }
                    }
                    else
                    {
                        if (strTempMap.ToLower().Equals(strSearchString.ToLower()))
                        {
                            blnResult = true;
                        }
                    }

                }
                else
                {
                    for (int intCounter = 0; intCounter < strTest.Length; intCounter++)
                    {
                        if (blnCaseSensitive)
                        {
                            if (strTest[intCounter].Equals(strSearchString))
                            {
                                blnResult = true;
                                break;
                            }
                        }
                        else
                        {
                            if (strTest[intCounter].ToLower().Equals(strSearchString.ToLower()))
                            {
                                blnResult = true;
                                break;
                            }
                        }
                    }
                }

            }
            else
            {
                if (blnCaseSensitive)
                {
                    // An empty search string is found at index 0, so it matches any text here.
                    if (strMap.IndexOf(strSearchString) >= 0)
                    {
                        blnResult = true;
                    }
                }
                else
                {
                    if (strMap.ToLower().IndexOf(strSearchString.ToLower()) >= 0)
                    {
                        blnResult = true;
                    }
                }
            }
            return blnResult;   
        }

        private void ICButtonSearchClear_Click(object sender, EventArgs e)
		{
            ExecuteClearSearch();
		}

        private void ExecuteClearSearch()
        {
            // Focus leaves the grid while it is still bound; Mono's DataGrid fails on leaving unbound.
            ICGroupBoxResearch.Focus();
            ICMapAll.Checked = false;
            ICMap1.Checked = false;
            ICMap2.Checked = false;
            ICMap3.Checked = false;
            ICMap4.Checked = false;
            ICMap5.Checked = false;
            ICMap6.Checked = false;
            ICMap7.Checked = false;
            ICMap8.Checked = false;
            ICMap9.Checked = false;
            ICMap10.Checked = false;
            ICMap11.Checked = false;
            // With the grid unbound and objGeneTableSearch set to null, the Go handler asks for a
            // file again; the new button text matches neither search mode.
            ICDataGridSearch.SetDataBinding(null, "GeneTable");
            ICButtonSearchGo.Text = "Disabled";
            ICButtonSearchClear.Enabled = false;
            ICButtonSearchSave.Enabled = false;
            ICButtonSearchGo.Enabled = false;
            ICButtonSearchViewDetail.Enabled = false;
            ICLabelSearch.Text = "Please enter a search word:";
            ICLabelHeaderSearch.Text = "No files loaded";
            ICListboxFileListSearch.Items.Clear();
            objGeneTableSearch = null;
            ICButtonSearchClipboard.Visible = false;
            strSearchLabName = "";
        } // clear search handling


		/// <summary>
		/// Checks or unchecks all thirteen map boxes to follow ICMapAll.
		/// </summary>
		private void ICMapAll_CheckedChanged(object sender, EventArgs e)
		{
			if (ICMapAll.Checked)
			{
				ICMap1.Checked = true;
				ICMap2.Checked = true;
				ICMap3.Checked = true;
				ICMap4.Checked = true;
				ICMap5.Checked = true;
				ICMap6.Checked = true;
				ICMap7.Checked = true;
				ICMap8.Checked = true;
				ICMap9.Checked = true;
				ICMap10.Checked = true;
				ICMap11.Checked = true;
				ICMap12.Checked = true;
				ICMap13.Checked = true;
			}
			else
			{
				ICMap1.Checked = false;
				ICMap2.Checked = false;
				ICMap3.Checked = false;
				ICMap4.Checked = false;
				ICMap5.Checked = false;
				ICMap6.Checked = false;
				ICMap7.Checked = false;
				ICMap8.Checked = false;
				ICMap9.Checked = false;
				ICMap10.Checked = false;
				ICMap11.Checked = false;
				ICMap12.Checked = false;
				ICMap13.Checked = false;
			}
		}

		private void ICButtonSearchClipboard_Click(object sender, System.EventArgs e)
		{
			ICCopyToClipboard(dsSearch);
		} // copy search to clipboard


		private void ICGroupBoxSearch2_MouseDown(object sender, MouseEventArgs e)
		{
			// A click in the title strip, x 11 to 200 and y 1 to 20, collapses the box to 15 px
			// after keeping its height, or restores the kept height when it is already 15 px or
			// less.
			if ((e.X > 10) && (e.Y > 0) && (e.X <= 200) && (e.Y <= 20))
			{
				if (this.ICGroupBoxSearch2.Size.Height > 15)
				{
					intKeepHeightSearch = this.ICGroupBoxSearch2.Size.Height;
					this.ICGroupBoxSearch2.Height = 15;
					this.ICGroupBoxSearch2.Text = "Click here to maximize";
				}
				else
				{
					this.ICGroupBoxSearch2.Height = intKeepHeightSearch;
					this.ICGroupBoxSearch2.Text = "Search Options";
				}
			}
			ICGroupBoxResearch.Focus();
		}

	} // mainform class
} // microArray namespace
