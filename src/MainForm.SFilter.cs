/*
 * Runs the single-file filter tab of the main form. Each Go click checks the inputs for the chosen
 * option, passes the current gene table to a SingleFilterAlgorithms method and rebinds the grid to
 * the table it returns, so each run filters the result of the one before. Shared fields carry
 * state between handlers: objGeneTableSFilter holds the table, strSFilterMessage collects a
 * description of every step, and blnFirstRunSFilter with intSFilterNumIterations drives a plot of
 * nested circles labelled with row counts. The search handler narrows the same table by gene ID,
 * name or description, using the map file named in the data file's first line. ExecuteClearSFilter
 * resets all of this state, and the last handler fills the replicate filter list from the tree
 * view.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using microArray.common;
using microArray.filter;

namespace microArray
{
	public partial class MainForm : System.Windows.Forms.Form, System.Windows.Forms.IMessageFilter
	{
		/// <summary>
		/// Runs one filter step, choosing the branch by the exact text of the options combo. A step
		/// that succeeds replaces objGeneTableSFilter, rebinds the grid, allows saving, appends to
		/// strSFilterMessage, adds one to the iteration count and draws a circle.
		/// blnFirstRunSFilter is passed to every algorithm unchanged and is cleared only once the
		/// first successful run has been drawn.
		/// </summary>
		private void ICButtonSFilterGo_Click(object sender, System.EventArgs e)
		{
			bool blnError = false;

			this.Cursor = Cursors.WaitCursor;

			// check is the filter opts is empty , if so , then there is no filter !
			if (System.String.Copy(ICComboSFilterOptions.Text).Equals("<select>"))
			{
				MessageBox.Show("Please select an option");
				this.Cursor = Cursors.Default;
				return;
			} 
			// The grid stays hidden while the table is rebuilt. It is shown again either on the
			// error path or after the table style has been applied.
			ICDataGridSFilter.Visible = false;

			if (System.String.Copy(ICComboSFilterOptions.Text).Equals("Percent Cutoff"))
			{

				if (System.String.Copy(ICTxtSFilterPercent.Text).Length == 0)
				{
					MessageBox.Show("Please enter a percentage value");
					blnError = true;
				}

				// Declared outside the check so that the value parsed by TryParse reaches
				// StandardDev.
				double dblTemp = 0;

				if (!blnError)
				{
					// Both ends are excluded: 0 and 100 are rejected, which is why the prompt
					// suggests 0.1 to 99.9. Text that is not a number is refused the same way.
					if (!System.Double.TryParse(ICTxtSFilterPercent.Text, out dblTemp) || (dblTemp <= 0) || (dblTemp >= 100))
					{
						MessageBox.Show("Please enter a proper value for percentage (0.1 - 99.9)");
						blnError = true;
					}
				}

				if (!blnError)
				{
					SingleFilterAlgorithms objSFilter1 = new SingleFilterAlgorithms();
					// The Down radio state is passed as the direction flag. The selection handler
					// resets the direction to Up each time the option changes.
					objGeneTableSFilter = objSFilter1.StandardDev(blnFirstRunSFilter, objGeneTableSFilter,ICRadioSFilterDown.Checked, dblTemp);
					dsSFilter = objGeneTableSFilter.getDS();
					ICDataGridSFilter.SetDataBinding(dsSFilter,"GeneTable");
					blnAllowSaveSFilter = true;
					strSFilterMessage += "Standar Deviation " + System.Convert.ToString(ICTxtSFilterPercent.Text) + " filter.  ";
				}
			}
			else if (System.String.Copy(ICComboSFilterOptions.Text).Equals("Flags"))
			{
				// The flag text comes from the list set by the selection handler ("0" down to
				// "-200") and is passed as a string.
				string strTemp = System.String.Copy(ICComboBoxFlags.Text);
				SingleFilterAlgorithms objSFilter2 = new SingleFilterAlgorithms();
				objGeneTableSFilter = objSFilter2.ByFlags(blnFirstRunSFilter, objGeneTableSFilter,strTemp);
				dsSFilter = objGeneTableSFilter.getDS();
				ICDataGridSFilter.SetDataBinding(dsSFilter,"GeneTable");
				blnAllowSaveSFilter = true;
				strSFilterMessage += "Flags = " + strTemp + ".  ";
			}
			else
			{
				double dblMax=0;
				double dblMin=0;

				// An empty bound means no limit on that side. For example, Min "2" with Max left
				// empty filters on the range from 2 to Double.MaxValue.
				if (System.String.Copy(ICTxtSFilterMax.Text).Length == 0)
				{
					dblMax = System.Double.MaxValue;
				}
				else
				{
					blnError = !System.Double.TryParse(ICTxtSFilterMax.Text, out dblMax);
				}

				if (System.String.Copy(ICTxtSFilterMin.Text).Length == 0)
				{
					dblMin = System.Double.MinValue;
				}
				else
				{
					// The |= keeps a failure from the Max parse, so Max "abc" with Min "1" is
					// still refused.
					blnError |= !System.Double.TryParse(ICTxtSFilterMin.Text, out dblMin);
				}

				if (blnError)
				{
					MessageBox.Show("Error!  Please be sure you entered a proper value for Max or Min.");
				}

				if (!blnError)
				{
					SingleFilterAlgorithms objSFilter3 = new SingleFilterAlgorithms();

					// Each range option is matched by its exact text. Any other text stops here
					// without changing the table or the message.
					if (System.String.Copy(ICComboSFilterOptions.Text).Equals("Control"))
					{
						objGeneTableSFilter = objSFilter3.ByControl(blnFirstRunSFilter, objGeneTableSFilter, dblMax , dblMin);
					}
					else if (System.String.Copy(ICComboSFilterOptions.Text).Equals("Experiment"))
					{
						objGeneTableSFilter = objSFilter3.ByExperiment(blnFirstRunSFilter, objGeneTableSFilter, dblMax , dblMin);
					}
					else if (System.String.Copy(ICComboSFilterOptions.Text).Equals("Ratio"))
					{
						objGeneTableSFilter = objSFilter3.ByRatio(blnFirstRunSFilter, objGeneTableSFilter, dblMax , dblMin);
					}
					else if (System.String.Copy(ICComboSFilterOptions.Text).Equals("Signal to BKG Control Noise"))
					{
						objGeneTableSFilter = objSFilter3.ByControlNoise(blnFirstRunSFilter, objGeneTableSFilter, dblMax , dblMin);
					}
					else if (System.String.Copy(ICComboSFilterOptions.Text).Equals("Signal to BKG Treament Noise"))
					{
						objGeneTableSFilter = objSFilter3.ByTreatmentNoise(blnFirstRunSFilter, objGeneTableSFilter, dblMax , dblMin);
					}
					else
					{
						MessageBox.Show("No support for this function yet");
						this.Cursor = Cursors.Default;
						return;
					}
					
					dsSFilter = objGeneTableSFilter.getDS();
					ICDataGridSFilter.SetDataBinding(dsSFilter,"GeneTable");
					blnAllowSaveSFilter = true;
					// Bounds are written as parsed, so an empty box shows up as the matching
					// Double extreme in the message.
					strSFilterMessage = strSFilterMessage + System.String.Copy(ICComboSFilterOptions.Text) + " values between (" + dblMin + "," + dblMax + ").  ";
				}
			}

			// A refused value is no filter step: the table, message and iteration count stay.
			if (blnError)
			{
				ICDataGridSFilter.Visible = true;
				this.Cursor = Cursors.Default;
				return;
			}
		
			// apply the auto resizing table style to the datagrid

			MainForm.AutoResizeDataGridTableStyle dgts = new MainForm.AutoResizeDataGridTableStyle();
			ICDataGridSFilter.Resize += new EventHandler(dgts.OnDataGridResize);
			ICDataGridSFilter.VisibleChanged += new EventHandler(dgts.OnDataGridResize);

			// The style only takes effect because its MappingName matches the "GeneTable" name
			// used in SetDataBinding.
			dgts.MappingName = "GeneTable";
			ICDataGridSFilter.TableStyles.Clear();
			ICDataGridSFilter.TableStyles.Add(dgts);
			ICDataGridSFilter.Visible = true;
			ICDataGridSFilter.Refresh();

			// count the filter runs
			intSFilterNumIterations ++;
			// Centres the count label as half the plot width minus 4 pixels per digit. For a plot
			// 200 wide and a count of 1234, that gives 100 - 16 = 84.
			int intTextSizeToCenter = ICSFilterPlot.Size.Width/2-(System.Convert.ToString(objGeneTableSFilter.intNumTrueRows).Length*4);

			// draw the image for filtered result
			if (blnFirstRunSFilter)
			{
				// On the first run the circle's diameter is 90% of the plot's smaller side, it is
				// centred horizontally and its top sits at 5% of the height. For a 200x160 plot:
				// diameter 144, x 28, y 8.
				int intTempWidth = ICSFilterPlot.Size.Width;
				
				if (intTempWidth > ICSFilterPlot.Size.Height)
				{
					intTempWidth = ICSFilterPlot.Size.Height;
				}

				intTempWidth = System.Convert.ToInt32(intTempWidth * 0.9);
				int intTempX = (ICSFilterPlot.Size.Width- intTempWidth)/2;
				int intTempY = System.Convert.ToInt32(ICSFilterPlot.Size.Height* 0.05);
				grphSFilter.FillEllipse(new SolidBrush(System.Drawing.Color.FromArgb(15,70,171)),intTempX,intTempY,intTempWidth, intTempWidth);
				grphSFilter.DrawString(System.Convert.ToString(objGeneTableSFilter.intNumTrueRows),new Font("Arial",8),new SolidBrush(Color.Black),intTextSizeToCenter,ICSFilterPlot.Height*80/100);
			
				// Cleared here so that later runs take the shrinking-circle branch.
				blnFirstRunSFilter = false;
			}
			else
			{
				int intTempWidth = ICSFilterPlot.Size.Width;
				
				if (intTempWidth > ICSFilterPlot.Size.Height)
				{
					intTempWidth = ICSFilterPlot.Size.Height;
				}

				// Runs 2 to 5 shrink the diameter to 0.75, 0.6, 0.45 and 0.3 of the smaller side,
				// all with the same top edge, so the circles nest upward. Their labels move up to
				// 65, 50, 35 and 15 percent of the height. After the fifth run the table is still
				// filtered but nothing new is drawn.
				if (intSFilterNumIterations == 2)
				{
					intTempWidth = System.Convert.ToInt32(intTempWidth*0.75);
					int intTempX = (ICSFilterPlot.Size.Width- intTempWidth)/2;
					int intTempY = System.Convert.ToInt32(ICSFilterPlot.Size.Height* 0.05);			
					grphSFilter.FillEllipse(new SolidBrush(System.Drawing.Color.FromArgb(0,171,255)),intTempX ,intTempY,intTempWidth,intTempWidth);
					grphSFilter.DrawString(System.Convert.ToString(objGeneTableSFilter.intNumTrueRows),new Font("Arial",8),new SolidBrush(Color.Black),intTextSizeToCenter,ICSFilterPlot.Height*65/100);
				}
				else if (intSFilterNumIterations == 3)
				{
					intTempWidth = System.Convert.ToInt32(intTempWidth*0.6);
					int intTempX = (ICSFilterPlot.Size.Width- intTempWidth)/2;
					int intTempY = System.Convert.ToInt32(ICSFilterPlot.Size.Height* 0.05);
					grphSFilter.FillEllipse(new SolidBrush(System.Drawing.Color.FromArgb(13,235,238)),intTempX,intTempY, intTempWidth, intTempWidth);
					grphSFilter.DrawString(System.Convert.ToString(objGeneTableSFilter.intNumTrueRows),new Font("Arial",8),new SolidBrush(Color.Black),intTextSizeToCenter,ICSFilterPlot.Height*50/100);
				}
				else if (intSFilterNumIterations == 4)
				{
					intTempWidth = System.Convert.ToInt32(intTempWidth*0.45);
					int intTempX = (ICSFilterPlot.Size.Width- intTempWidth)/2;
					int intTempY = System.Convert.ToInt32(ICSFilterPlot.Size.Height* 0.05);
					grphSFilter.FillEllipse(new SolidBrush(Color.FromArgb(128,255,255)),intTempX,intTempY,intTempWidth,intTempWidth);
					grphSFilter.DrawString(System.Convert.ToString(objGeneTableSFilter.intNumTrueRows),new Font("Arial",8),  new SolidBrush(Color.Black),intTextSizeToCenter,ICSFilterPlot.Height*35/100);
				}
				else if (intSFilterNumIterations == 5)
				{
					intTempWidth = System.Convert.ToInt32(intTempWidth*0.3);
					int intTempX = (ICSFilterPlot.Size.Width- intTempWidth)/2;
					int intTempY = System.Convert.ToInt32(ICSFilterPlot.Size.Height* 0.05);
					grphSFilter.FillEllipse(new SolidBrush(Color.FromArgb(192,255,255)),intTempX,intTempY,intTempWidth,intTempWidth);
					grphSFilter.DrawString(System.Convert.ToString(objGeneTableSFilter.intNumTrueRows),new Font("Arial",8),  new SolidBrush(Color.Black),intTextSizeToCenter,ICSFilterPlot.Height*15/100);
				}

			}

			// The search and clipboard controls appear only once a filter step has produced a
			// table.
			ICSFilterPlot.Refresh();
			ICLabelSFilterSearch.Visible = true;
			ICTextBoxSFilterSearch.Visible = true;
			ICComboBoxSFilterSearch.Visible = true;
			ICButtonSFilterSearchGo.Visible = true;
			ICButtonSFilterClipboard.Visible = true;

			this.Cursor = Cursors.Default;

			// change the focus to groupbox
			
			ICGroupBoxResearch.Focus();
		}

		/// <summary>
		/// Shows only the input group that belongs to the chosen option and resets the direction to
		/// Up. Choosing "&lt;select&gt;" leaves the panels as they are.
		/// </summary>
		private void ICComboSFilterOptions_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (System.String.Copy(ICComboSFilterOptions.Text).ToLower().Equals("<select>"))
			{
				this.Cursor = Cursors.Default;
				return;
			}

			ICSFilterGroupboxOthers.Visible = false;
			ICSFilterGroupStandDev.Visible = false;
			ICSFilterGroupboxFlags.Visible = false;
			
			ICRadioSFilterUp.Checked = true;
			ICRadioSFilterDown.Checked = false;

			if (System.String.Copy(ICComboSFilterOptions.Text).Equals("Percent Cutoff"))
			{
				ICSFilterGroupStandDev.Visible = true;
			}
			else if (System.String.Copy(ICComboSFilterOptions.Text).Equals("Flags"))
			{
				ICSFilterGroupboxFlags.Visible = true;
				// The flag list is given as strings and is assigned again each time Flags is
				// chosen.
				string[] Flags = {"0", "-50" , "-75" , "-100" , "-150" , "-200"};
				ICComboBoxFlags.DataSource = Flags;
			}
			else
			{
				ICSFilterGroupboxOthers.Visible = true;
			}
			// change the focus to groupbox
			ICGroupBoxResearch.Focus();
		}

		private void ICButtonSFilterClear_Click(object sender, System.EventArgs e)
		{
			ExecuteClearSFilter();
		}

		/// <summary>
		/// Returns the tab to its starting state. This drops the table, both the single-filter and
		/// replicate-filter messages, the plot and the iteration count, then resets the option
		/// combo to its first entry and disables Go.
		/// </summary>
		private void ExecuteClearSFilter()
		{
			ICGroupBoxResearch.Focus();
			ICButtonSFilterClear.Enabled = false;
			ICButtonSFilterViewDetail.Enabled = false;
			ICButtonSFilterSave.Enabled = false;

			strSFilterMessage = "";
			strRFilterMessage = "";
			ICSFilterGroupboxOthers.Visible = false;
			ICSFilterGroupStandDev.Visible = false;

			objGeneTableSFilter = null;
			ICDataGridSFilter.SetDataBinding(null,"GeneTable");

			// Paints over the earlier circles with a LightSteelBlue ellipse that spans the whole
			// plot.
			grphSFilter.FillEllipse(new SolidBrush(Color.LightSteelBlue),0,0,ICSFilterPlot.Width,ICSFilterPlot.Height);
			ICSFilterPlot.Refresh();

			// With these reset, the next Go run draws the largest circle again as run 1.
			blnFirstRunSFilter = true;
			intSFilterNumIterations = 0;
			ICComboSFilterOptions.SelectedIndex = 0;

			ICLabelHeaderSFilter.Text = "No files loaded";
			ICButtonSFilterGo.Enabled = false;
			ICButtonSFilterGo.Text = "Disabled";

			ICLabelSFilterSearch.Visible = false;
			ICTextBoxSFilterSearch.Visible = false;
			ICComboBoxSFilterSearch.Visible = false;
			ICButtonSFilterSearchGo.Visible = false;
			ICButtonSFilterClipboard.Visible = false;

		}
 
		/// <summary>
		/// Narrows the current result by a text search. It reads the first line of the table's data
		/// file, splits it on tabs and takes the value of the field whose name before "=" is
		/// MapFile. For example, "MapFile=genes.map" gives "genes.map", while text after a second
		/// "=" is dropped. If no such field exists, the previous map file name is kept.
		/// </summary>
		private void ICButtonSFilterSearchGo_Click(object sender, System.EventArgs e)
		{
			this.Cursor=Cursors.WaitCursor;
			if (ICComboBoxSFilterSearch.Text.Length == 0)
			{
				MessageBox.Show("Please select a search type");
				this.Cursor = Cursors.Default;
				return;
			}

			// screen the strCurrentMapFileSFilter first before continue
			string strFilePath = objGeneTableSFilter.getFileName();
			System.IO.StreamReader srStreamReader = new System.IO.StreamReader(strFilePath);			
			string strLineTrim = srStreamReader.ReadLine();
			string[] strFieldsByTab = {""};

			strFieldsByTab = strLineTrim.Split('\t');

			// search for the map file name

			for (int i=0;i<strFieldsByTab.Length;i++)
			{
				if (strFieldsByTab[i].Split('=')[0].Equals("MapFile"))
				{
					strCurrentMapFileSFilter = strFieldsByTab[i].Split('=')[1];
					break;
				}
			}

			// Records the search in the message. Search type text that is none of these three adds
			// nothing.
			if (ICComboBoxSFilterSearch.Text.ToString().Equals("Search by Gene ID"))
			{
				strSFilterMessage = strSFilterMessage + "Search by Gene ID '" + ICTextBoxSFilterSearch.Text + "'. ";
			}
			else if (ICComboBoxSFilterSearch.Text.ToString().Equals("Search by Gene Name"))
			{
				strSFilterMessage = strSFilterMessage + "Search by Gene Name '" + ICTextBoxSFilterSearch.Text + "'. ";

			}
			else if (ICComboBoxSFilterSearch.Text.ToString().Equals("Search by Description"))
			{
				strSFilterMessage = strSFilterMessage + "Search by Description '" + ICTextBoxSFilterSearch.Text + "'. ";
			}

			srStreamReader.Close();
			srStreamReader = null;

			// The map is loaded again from the file on every search.
			objGeneMapSFilter = new GeneMap(this,strCurrentMapFileSFilter);

			int intGeneIndex = 0;			
			bool blnFound = false;
			int intTotFound = 0;

			for (int i=0;i<objGeneTableSFilter.intNumRows;i++)
			{
				// Only rows still in the result are searched, so each search narrows it.
				if (!objGeneTableSFilter.arrGeneColumns[i].blnSaveThis) continue;
				// IDs equal to "EMPTY" in any letter case are dropped from the result. Rows with a
				// zero-length ID are neither searched nor changed, so they remain.
				if (objGeneTableSFilter.arrGeneColumns[i].ID.ToUpper().Equals("EMPTY"))
				{
					objGeneTableSFilter.arrGeneColumns[i].blnSaveThis = false;
					continue;
				}
				else if ((!objGeneTableSFilter.arrGeneColumns[i].ID.ToUpper().Equals("EMPTY")) && (objGeneTableSFilter.arrGeneColumns[i].ID.Length > 0))
				{
					// first check the gene id
					blnFound = SearchResult(objGeneTableSFilter.arrGeneColumns[i].ID,ICTextBoxSFilterSearch.Text,false,false);
					
					if (objGeneMapSFilter != null)
					{
						intGeneIndex = objGeneMapSFilter.getIndex(objGeneTableSFilter.arrGeneColumns[i].ID);
					}


					// Name and description searches OR a match on map column 2 or 4 into the ID
					// result. Only these two search types need a map; without one the search stops
					// partway, leaving any rows already processed as they were set.
					if ((ICComboBoxSFilterSearch.Text.ToLower().Equals("search by gene name")) || (ICComboBoxSFilterSearch.Text.ToLower().Equals("search by description")))
					{
						if (objGeneMapSFilter == null)
						{
							MessageBox.Show("Note, there is no map file available.  You are not able to search by Gene Name or Description");
							this.Cursor = Cursors.Default;
							return;
						}
						else
						{
							intGeneIndex = objGeneMapSFilter.getIndex(objGeneTableSFilter.arrGeneColumns[i].ID);
							// For rows whose ID is absent from the map, only the ID match counts.
							if (intGeneIndex >= 0)
							{
								// only continue if the geneid found in the genetable is found in the mapfile
								objGeneMapSFilter.arrGeneMapRow[intGeneIndex].blnSaveThis = false;
								if (blnFound == true) objGeneMapSFilter.arrGeneMapRow[intGeneIndex].blnSaveThis = true;

								if (ICComboBoxSFilterSearch.Text.ToString().Equals("Search by Gene Name"))
								{
									blnFound |= SearchResult(objGeneMapSFilter.arrGeneMapRow[intGeneIndex].Map[2],ICTextBoxSFilterSearch.Text,false,false);
								}
								else if (ICComboBoxSFilterSearch.Text.ToString().Equals("Search by Description"))
								{
									blnFound |= SearchResult(objGeneMapSFilter.arrGeneMapRow[intGeneIndex].Map[4],ICTextBoxSFilterSearch.Text,false,false);
								}
							}
						}
					}


					// Matching rows are kept, counted, and given GeneName and Description from map
					// columns 2 and 4 when their ID is found in the map. Rows that don't match are
					// dropped from both the table and the map.
					if (blnFound == true)
					{
						objGeneTableSFilter.arrGeneColumns[i].blnSaveThis = true;
						if (intGeneIndex >= 0)
						{
							objGeneMapSFilter.arrGeneMapRow[intGeneIndex].blnSaveThis = true;
							objGeneTableSFilter.arrGeneColumns[i].GeneName = objGeneMapSFilter.arrGeneMapRow[intGeneIndex].Map[2];
							objGeneTableSFilter.arrGeneColumns[i].Description = objGeneMapSFilter.arrGeneMapRow[intGeneIndex].Map[4];
						}
						intTotFound += 1;
					}
					else
					{
						objGeneTableSFilter.arrGeneColumns[i].blnSaveThis = false;
						if (intGeneIndex >= 0)
						{
							objGeneMapSFilter.arrGeneMapRow[intGeneIndex].blnSaveThis = false;
						}
					}
				}					
			}

			dsSFilter = objGeneTableSFilter.getDS2();

			// Sorting is turned off for the searched result.
			ICDataGridSFilter.AllowSorting = false;
			ICDataGridSFilter.Visible =  false;
			ICDataGridSFilter.SetDataBinding(dsSFilter, "GeneTable");

			MainForm.AutoResizeDataGridTableStyle dgts = new MainForm.AutoResizeDataGridTableStyle();
			ICDataGridSFilter.Resize += new EventHandler(dgts.OnDataGridResize);
			ICDataGridSFilter.VisibleChanged += new EventHandler(dgts.OnDataGridResize);

			dgts.MappingName = "GeneTable";
			ICDataGridSFilter.TableStyles.Clear();
			ICDataGridSFilter.TableStyles.Add(dgts);
			ICDataGridSFilter.Visible = true;
			ICDataGridSFilter.Refresh();
			

			this.Cursor = Cursors.Default;
			MessageBox.Show("Found : " + intTotFound.ToString());
			ICGroupBoxResearch.Focus();
		}

		/// <summary>
		/// Any mouse press on the visible plot records it in objPictureBoxForSaveImage and builds a
		/// new one-item context menu whose "Save Image..." item calls SaveNow.
		/// </summary>
		private void ICSFilterPlot_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (ICSFilterPlot.Visible == true)
			{
				objPictureBoxForSaveImage = ICSFilterPlot;
				ICSFilterPlot.ContextMenu = new ContextMenu(new MenuItem[] {new MenuItem("Save Image...")});
				ICSFilterPlot.ContextMenu.MenuItems[0].Enabled = true;
				ICSFilterPlot.ContextMenu.MenuItems[0].Click +=new EventHandler(SaveNow);
			}
			
		}

		private void ICButtonSFilterClipboard_Click(object sender, System.EventArgs e)
		{
			this.ICCopyToClipboard(dsSFilter);
		}

		private void ICGroupBoxSFilter3_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// A click in the small area x 11–20, y 1–10 of the group box toggles it between
			// collapsed and open. For example, at height 200 a click saves 200 and collapses the
			// box to 15, and the next click restores 200.
			if ((e.X > 10 ) && (e.Y > 0) && (e.X <= 20) && (e.Y <= 10))
			{
				if (ICGroupBoxSFilter3.Size.Height  > 15)
				{
					intKeepHeightSFilter = ICGroupBoxSFilter3.Size.Height;
					ICGroupBoxSFilter3.Height = 15;
					ICGroupBoxSFilter3.Text = "Filter Options";
				}
				else
				{
					ICGroupBoxSFilter3.Height = intKeepHeightSFilter;
					ICGroupBoxSFilter3.Text = "Filter Options";
				}
			}
		}
	
		/// <summary>
		/// Adds the selected tree node to the replicate list. The experiment is taken as the text
		/// of FullPath before the first "/", so "ExpA/run1.dat" gives "ExpA". If any listed item
		/// does not start with that text, nothing is added.
		/// </summary>
		private void Add_to_RFilter_list_Click(object sender, System.EventArgs e)
		{
			string strParentDirPath = ICTreeView.SelectedNode.FullPath.Substring(0,ICTreeView.SelectedNode.FullPath.IndexOf("/"));
			bool blnDontProceed = false;
			for (int i = 0; i < ICListboxFileListRFilter.Items.Count; i++)
			{
				if (!ICListboxFileListRFilter.Items[i].ToString().StartsWith(strParentDirPath))
				{
					MessageBox.Show("You can not add different experiment to the same replicated list");
					blnDontProceed = true;
					break;
				}
			}

			if (!blnDontProceed)
			{
				// A path containing ".dat" is added as a single file; otherwise every direct child
				// of the node is added.
				if (ICTreeView.SelectedNode.FullPath.IndexOf(".dat") >= 0)
				{
					ICListboxFileListRFilter.Items.Add(ICTreeView.SelectedNode.FullPath);
				}
				else
				{
					for (int j = 0;j < ICTreeView.SelectedNode.Nodes.Count;j++)
					{
						ICListboxFileListRFilter.Items.Add(ICTreeView.SelectedNode.Nodes[j].FullPath);
					}
				}
			}
			
			// Switches to the replicate tab whether or not anything was added.
			ICTabcontrol.SelectedTab = ICTabRFilter;
			

			// Go is enabled only when the list holds two or more files. With one file it stays
			// disabled and the header asks for another.
			if (ICListboxFileListRFilter.Items.Count == 1)
			{
				ICButtonRFilterGo.Enabled = false;
				ICButtonRFilterGo.Text = "Disabled";
				ICLabelHeaderReplicate.Text =  ICListboxFileListRFilter.Items.Count + " file is selected for Replicate Processing.  You need at least one more file to continue.";
			}
			else if (ICListboxFileListRFilter.Items.Count > 1)
			{
				ICButtonRFilterGo.Enabled = true;
				ICButtonRFilterGo.Text = "GO";
				ICLabelHeaderReplicate.Text =  ICListboxFileListRFilter.Items.Count + " files loaded.";
			}
			else
			{
				ICButtonRFilterGo.Enabled = false;
				ICButtonRFilterGo.Text = "Disabled";
				ICLabelHeaderReplicate.Text = "No files loaded";
			}

			ICButtonRFilterClear.Enabled = true;
			ICGroupBoxResearch.Focus();

		}			
	}//END CLASS
}//END NAMESPACE
