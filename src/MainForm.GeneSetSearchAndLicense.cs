/*
 * Event handlers and helpers for the main form's gene set search, experiment export, image saving,
 * license file handling and tab-specific shortcuts. The gene set search reads the map file name
 * from the header of the first gene set file, loads a GeneMap, marks matching rows of
 * objGeneTableGeneSet through blnSaveThis and rebinds the result grid. Experiment paths are built
 * from strUserDataDir plus "/experiments/" and the selected tree node's FullPath, which is split
 * at "/". The license text is stored with Encrypt, a per-character shift, and read back by
 * ReadFromRegistry through Decrypt, which reverses it. OpenHelpWindow, OpenDetailWindow and
 * OpenRepaint choose their action from the selected tab's title, so they depend on those titles
 * matching exactly.
 */
using System ;
using System.Drawing ;
using System.Drawing.Text ;
using System.Drawing.Drawing2D ;
using System.Drawing.Imaging ;
using System.ComponentModel;

using System.Windows.Forms;
using System.IO ;

using System.Diagnostics ;



using microArray.common ;
using microArray.plots ;

namespace microArray
{
	public partial class MainForm : System.Windows.Forms.Form, IMessageFilter
	{
		/// <summary>
		/// Marks each gene of objGeneTableGeneSet that matches the search text, copies its map name
		/// and description into the row, shows the result in the grid and reports the count.
		/// objGeneTableGeneSet and arrGeneSetFileList must already be loaded before this runs.
		/// </summary>
		private void ICButtonGeneSetSearch_Click(object sender, System.EventArgs e)
		{
			this.Cursor = Cursors.WaitCursor ;

			// Checked before any file is opened, so an empty search type leaves every mark and
			// message unchanged.
			if (ICComboBoxGeneSetSearch.Text.Length == 0)
			{
				MessageBox.Show("Please select a search type") ;
				this.Cursor = Cursors.Default ;

				return ;
			}

			// The first gene set file's header line holds tab-separated key=value fields, and only
			// the MapFile field is used here. If no field is named MapFile,
			// strCurrentMapFileGeneSet keeps its earlier value.
			string strFile = arrGeneSetFileList[0] ;

			StreamReader objReader = new StreamReader(strFile) ;
			string strInput = objReader.ReadLine();


			string[] strArrInput = strInput.Split(new char[] { ('\t') }) ;
			for (int n=0; n<strArrInput.Length; n++)
			{
				if (strArrInput[n].Split(new char [] {'='})[0].Equals("MapFile"))
				{
					// Only the text between the first and second '=' is taken, so "MapFile=a.map"
					// gives "a.map".
					strCurrentMapFileGeneSet = strArrInput[n].Split(new char [] {'='})[1] ;

					break ;
				}
			}

			// Each search appends to strGeneSetMessage rather than replacing it, so the message
			// records the whole history of searches.
			if (ICComboBoxGeneSetSearch.Text.ToString().Equals("Search by Gene ID"))
			{
				strGeneSetMessage += "Search by Gene ID '" + ICTextBoxGeneSetSearch.Text + "'. " ;
			}
			else if (ICComboBoxGeneSetSearch.Text.ToString().Equals("Search by Gene Name"))
			{
				strGeneSetMessage += "Search by Gene Name '" + ICTextBoxGeneSetSearch.Text + "'. " ;
			}
			else if (ICComboBoxGeneSetSearch.Text.ToString().Equals("Search by Description"))
			{
				strGeneSetMessage += "Search by Description '" + ICTextBoxGeneSetSearch.Text + "'. " ;
			}

			objReader.Close();
			objReader = null ;

			// The map is reloaded on every search, so a change of MapFile in the header takes
			// effect on the next click.
			objGeneMapGeneSet = new GeneMap(this, strCurrentMapFileGeneSet) ;


			int intIndex = 0 ;
			bool blnFound = false ;

			int intFound = 0 ;
			// Every row is cleared first, so rows skipped below ("EMPTY" or blank IDs) never keep
			// a mark from an earlier search.
			for (int n=0; n<objGeneTableGeneSet.intNumRows; n++)
			{
				objGeneTableGeneSet.arrGeneColumns[n].blnSaveThis = false ;

				if (objGeneTableGeneSet.arrGeneColumns[n].ID.ToUpper().Equals("EMPTY"))
				{
					objGeneTableGeneSet.arrGeneColumns[n].blnSaveThis = false ;
				}
				else if (!objGeneTableGeneSet.arrGeneColumns[n].ID.ToUpper().Equals("EMPTY") &&
					objGeneTableGeneSet.arrGeneColumns[n].ID.Length > 0)
				{
					// The ID is tested for every search type, so in a name or description search a
					// row also counts when its ID alone matches.
					blnFound = SearchResult(objGeneTableGeneSet.arrGeneColumns[n].ID, 
						ICTextBoxGeneSetSearch.Text, false, false) ;

					if (objGeneMapGeneSet != null)
					{
						intIndex = objGeneMapGeneSet.getIndex(objGeneTableGeneSet.arrGeneColumns[n].ID) ;
					}


					if (ICComboBoxGeneSetSearch.Text.ToLower().Equals("search by gene name") || 
					    ICComboBoxGeneSetSearch.Text.ToLower().Equals("search by description"))
					{
						if (objGeneMapGeneSet == null)
						{
							MessageBox.Show("Note, there is no map file available.  You are not able to search by Gene Name or Description") ;

							this.Cursor = Cursors.Default ;
							return ;
						}

						// In a name or description search, a gene missing from the map is skipped
						// with continue and stays unmarked, even if its ID matched the text.
						intIndex = objGeneMapGeneSet.getIndex(objGeneTableGeneSet.arrGeneColumns[n].ID) ;
						if (intIndex < 0)
						{
							// not found in the map
							continue ;
						}
                        
						objGeneMapGeneSet.arrGeneMapRow[intIndex].blnSaveThis = false ;
                        
						if (blnFound)
						{
							objGeneMapGeneSet.arrGeneMapRow[intIndex].blnSaveThis = true ;
						}

						// Column 2 of a map row is matched for a name search and column 4 for a
						// description search; these are also the columns copied into GeneName and
						// Description below.
						if (ICComboBoxGeneSetSearch.Text.ToString().Equals("Search by Gene Name"))
						{
							blnFound |= SearchResult(objGeneMapGeneSet.arrGeneMapRow[intIndex].Map[2], 
								ICTextBoxGeneSetSearch.Text, false, false) ;
						}
						else if (ICComboBoxGeneSetSearch.Text.ToString().Equals("Search by Description"))
						{
							blnFound |= SearchResult(objGeneMapGeneSet.arrGeneMapRow[intIndex].Map[4], 
								ICTextBoxGeneSetSearch.Text, false, false) ;
						}
					}

					// For example, a name search for "kinase" on a gene whose ID does not match
					// but whose map column 2 contains it gives blnFound true through the OR above,
					// so the row is counted.
					if (blnFound)
					{
						objGeneTableGeneSet.arrGeneColumns[n].blnSaveThis = true ;

						// intIndex is negative when getIndex finds no map row, and then only the
						// table row is marked.
						if (intIndex >= 0)
						{
							objGeneMapGeneSet.arrGeneMapRow[intIndex].blnSaveThis = true ;

							objGeneTableGeneSet.arrGeneColumns[n].GeneName = objGeneMapGeneSet.arrGeneMapRow[intIndex].Map[2] ;
							objGeneTableGeneSet.arrGeneColumns[n].Description = objGeneMapGeneSet.arrGeneMapRow[intIndex].Map[4] ;
						}

						intFound ++ ;
					}
					else
					{
						objGeneTableGeneSet.arrGeneColumns[n].blnSaveThis = false ;
						if (intIndex >= 0)
						{
							objGeneMapGeneSet.arrGeneMapRow[intIndex].blnSaveThis = false ;
						}
					}
				}
			}

			// The dataset is rebuilt from the table only after every blnSaveThis mark above has
			// been set. The current first table of dsGeneSet is passed in.
			this.dsGeneSet = objGeneTableGeneSet.getDSWithResult(dsGeneSet.Tables[0]) ;

			ICDataGridGeneSet.AllowSorting = false;
			// The grid stays hidden while it is rebound and its style replaced, and is shown again
			// at the end.
			ICDataGridGeneSet.Visible = false ;

			ICDataGridGeneSet.SetDataBinding(dsGeneSet, "GeneTable") ;

			// A new auto-resize style is built on each search, and its handler is hooked to the
			// grid's Resize, VisibleChanged and DataSourceChanged events so the columns refit.
			AutoResizeDataGridTableStyle ICDataGridGeneSetTableStyle = new AutoResizeDataGridTableStyle();
			ICDataGridGeneSet.Resize += new EventHandler(ICDataGridGeneSetTableStyle.OnDataGridResize);
			ICDataGridGeneSet.VisibleChanged += new EventHandler(ICDataGridGeneSetTableStyle.OnDataGridResize);
			ICDataGridGeneSet.DataSourceChanged += new EventHandler(ICDataGridGeneSetTableStyle.OnDataGridResize);

			// The DataGrid applies a table style only when its MappingName equals the bound table
			// name, "GeneTable" here.
			ICDataGridGeneSetTableStyle.MappingName = "GeneTable";

			ICDataGridGeneSet.TableStyles.Clear();
			ICDataGridGeneSet.TableStyles.Add(ICDataGridGeneSetTableStyle);
						
			ICDataGridGeneSet.Visible = true ;
			ICDataGridGeneSet.Refresh() ;
			this.Cursor = Cursors.Default ;

			MessageBox.Show("Found : " + intFound.ToString()) ;
			
			ICGroupBoxResearch.Focus() ;
		}

		/// <summary>
		/// Clicking the group box toggles it between collapsed and open. A height above 15 is saved
		/// in intKeepHeightGeneSet before the box shrinks to its 15-pixel title strip, and the next
		/// click restores the saved height. For example, 200 becomes 15, then 200 again.
		/// </summary>
		private void ICGroupBoxGeneSet1_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (ICGroupBoxGeneSet1.Size.Height > 15)
			{
				intKeepHeightGeneSet = ICGroupBoxGeneSet1.Size.Height ;
			
				ICGroupBoxGeneSet1.Height = 15 ;
				ICGroupBoxGeneSet1.Text = "GeneSet File list" ;
			}
			else
			{
				ICGroupBoxGeneSet1.Height = intKeepHeightGeneSet ;
				ICGroupBoxGeneSet1.Text = "GeneSet File list" ;
			}
		}

		/// <summary>
		/// Copies the selected experiment's folder under strUserDataDir/experiments into a chosen
		/// folder, keeping the tree path below that folder. For example, selecting "LabA/exp1" with
		/// D:\out chosen gives the target D:\out/LabA/exp1.
		/// </summary>
		private void ExportLab_Click(object sender, System.EventArgs e)
		{
			string strSourceDirectory = strUserDataDir + "/experiments/" + ICTreeView.SelectedNode.FullPath.ToString() ;
			string strTargetDirectory = "" ;
			DialogResult resultResult ;

			// Select Directory
			FolderBrowserDialog objBrowser = new FolderBrowserDialog() ;
			resultResult = objBrowser.ShowDialog() ;

			// On cancel the method returns before the wait cursor is set, so there is nothing to
			// reset.
			if(resultResult == DialogResult.OK)
			{
				strTargetDirectory = objBrowser.SelectedPath ;
			}
			else
			{
				return ;
			}

			this.Cursor = Cursors.WaitCursor ;
		
			strTargetDirectory = strTargetDirectory + "/" + ICTreeView.SelectedNode.FullPath.ToString() ;

            CopyDir copyExpDir = new CopyDir() ;
            copyExpDir.copyDirectory(strSourceDirectory, strTargetDirectory) ;

			MessageBox.Show("Experiment '" + ICTreeView.SelectedNode.FullPath.ToString() + "' has been copied to " + strTargetDirectory) ;

			this.Cursor = Cursors.Default ;
		}

		public string getDataDirectory()
		{
			return strUserDataDir ;
		}

		/// <summary>
		/// Returns the top-level part of the selected node's path, the text before the first "/".
		/// For example, "LabA/exp1" gives "LabA", and a top-level node "LabA" is returned whole.
		/// </summary>
		private string getSelectedLabName()
		{
			if (ICTreeView.SelectedNode.FullPath.IndexOf("/") < 0)
			{
				return ICTreeView.SelectedNode.FullPath ;
			}

			return ICTreeView.SelectedNode.FullPath.Substring(0, ICTreeView.SelectedNode.FullPath.IndexOf("/")) ;
		}

		/// <summary>
		/// Same lab as getSelectedLabName but as a folder under strUserDataDir/experiments. A
		/// top-level node's Text serves here, since for a root node it equals its FullPath.
		/// </summary>
		private string getSelectedLabNameFullPath()
		{
            if (ICTreeView.SelectedNode.FullPath.IndexOf("/") >= 0)
            {
                return strUserDataDir + "/experiments/" + ICTreeView.SelectedNode.FullPath.Substring(0, ICTreeView.SelectedNode.FullPath.IndexOf("/")) ;
            }
            else
            {
                return strUserDataDir + "/experiments/" + ICTreeView.SelectedNode.Text ;
            }
		}

		/// <summary>
		/// The first file of the experiment's first "treated*" folder, or null when there is no
		/// such folder or it is empty.
		/// </summary>
		private string getFirstTreatedFile(string strLabDir)
		{
			// Directory.GetDirectories does not promise any order, so "first" means whichever
			// folder the file system lists first.
			string[] arrTreated = Directory.GetDirectories(strLabDir, "treated*");
			string[] arrFiles = (arrTreated.Length == 0) ? new string[0] : Directory.GetFiles(arrTreated[0]);
			return (arrFiles.Length == 0) ? null : arrFiles[0];
		}

		private string getSelectedFileNameFullPath()
		{
			return strUserDataDir + "/experiments/" + ICTreeView.SelectedNode.FullPath ;
		}

		// for page 5 save image
		private void SaveNow(object sender, System.EventArgs e)
		{
			// Saves the current image of objPictureBoxForSaveImage as a BMP file.
			SaveFileDialog objEnumerator = new SaveFileDialog();

			objEnumerator.Filter = "Bitmap Image |*.bmp";
			objEnumerator.Title = "Save an Image File";

			objEnumerator.ShowDialog();

			// The dialog's result is not checked; an empty FileName, as left by a cancelled fresh
			// dialog, is what skips the save.
			if(objEnumerator.FileName != "")
			{
				// OpenFile creates or overwrites the chosen file, and the cast relies on it
				// returning a FileStream.
				System.IO.FileStream fs = (System.IO.FileStream) objEnumerator.OpenFile(); 
				objPictureBoxForSaveImage.Image.Save(fs, System.Drawing.Imaging.ImageFormat.Bmp) ;
				fs.Close() ;
			}
		}

		/// <summary>
		/// Draws the set labels onto the Venn image itself, saves it as BMP, then paints the label
		/// column white again so the displayed diagram is left without them.
		/// </summary>
		private void SaveNowVenn(object sender, System.EventArgs e)
		{
            // Draw the set labels
            Graphics objGraphics = Graphics.FromImage(objPictureBoxForSaveImage.Image) ;

		    int xOffset=300 ;

 			// The column's x offset and label count follow the visible diagram: one label at 250,
 			// three at 320, seven at 300, thirteen at 320.
 			if (ICPictureBoxVenn1.Visible)
			{
				xOffset=250 ;
                objGraphics.DrawString(ICLinkLabelVennA.Text, new Font("Tahoma", 9f), new SolidBrush(Color.Blue), xOffset, 15) ;
			}

			if (ICPictureBoxVenn2.Visible)
			{
                xOffset=320 ;
                objGraphics.DrawString(ICLinkLabelVennA.Text, new Font("Tahoma", 9f), new SolidBrush(Color.Blue), xOffset, 15) ;
                objGraphics.DrawString(ICLinkLabelVennB.Text, new Font("Tahoma", 9f), new SolidBrush(Color.Blue), xOffset, 35) ;
                objGraphics.DrawString(ICLinkLabelVennC.Text, new Font("Tahoma", 9f), new SolidBrush(Color.Blue), xOffset, 55) ;
			}

			if (ICPictureBoxVenn3.Visible)
			{
                xOffset=300 ;
                objGraphics.DrawString(ICLinkLabelVennA.Text, new Font("Tahoma", 9f), new SolidBrush(Color.Blue), xOffset, 15) ;
                objGraphics.DrawString(ICLinkLabelVennB.Text, new Font("Tahoma", 9f), new SolidBrush(Color.Blue), xOffset, 35) ;
                objGraphics.DrawString(ICLinkLabelVennC.Text, new Font("Tahoma", 9f), new SolidBrush(Color.Blue), xOffset, 55) ;
                objGraphics.DrawString(ICLinkLabelVennD.Text, new Font("Tahoma", 9f), new SolidBrush(Color.Blue), xOffset, 75) ;
                objGraphics.DrawString(ICLinkLabelVennE.Text, new Font("Tahoma", 9f), new SolidBrush(Color.Blue), xOffset, 95) ;
                objGraphics.DrawString(ICLinkLabelVennF.Text, new Font("Tahoma", 9f), new SolidBrush(Color.Blue), xOffset, 115) ;
                objGraphics.DrawString(ICLinkLabelVennG.Text, new Font("Tahoma", 9f), new SolidBrush(Color.Blue), xOffset, 135) ;
			}

			// Thirteen labels at 18-pixel steps run from y 15 to 231, which still fits inside the
			// 260-pixel-high rectangle cleared at the end.
			if (ICPictureBoxVenn4.Visible)
			{
                xOffset=320 ;
                objGraphics.DrawString(ICLinkLabelVennA.Text, new Font("Tahoma", 9f), new SolidBrush(Color.Blue), xOffset, 15) ;
                objGraphics.DrawString(ICLinkLabelVennB.Text, new Font("Tahoma", 9f), new SolidBrush(Color.Blue), xOffset, 33) ;
                objGraphics.DrawString(ICLinkLabelVennC.Text, new Font("Tahoma", 9f), new SolidBrush(Color.Blue), xOffset, 51) ;
                objGraphics.DrawString(ICLinkLabelVennD.Text, new Font("Tahoma", 9f), new SolidBrush(Color.Blue), xOffset, 69) ;
                objGraphics.DrawString(ICLinkLabelVennE.Text, new Font("Tahoma", 9f), new SolidBrush(Color.Blue), xOffset, 87) ;
                objGraphics.DrawString(ICLinkLabelVennF.Text, new Font("Tahoma", 9f), new SolidBrush(Color.Blue), xOffset, 105) ;
                objGraphics.DrawString(ICLinkLabelVennG.Text, new Font("Tahoma", 9f), new SolidBrush(Color.Blue), xOffset, 123) ;
                objGraphics.DrawString(ICLinkLabelVennH.Text, new Font("Tahoma", 9f), new SolidBrush(Color.Blue), xOffset, 141) ;
                objGraphics.DrawString(ICLinkLabelVennI.Text, new Font("Tahoma", 9f), new SolidBrush(Color.Blue), xOffset, 159) ;
                objGraphics.DrawString(ICLinkLabelVennJ.Text, new Font("Tahoma", 9f), new SolidBrush(Color.Blue), xOffset, 177) ;
                objGraphics.DrawString(ICLinkLabelVennK.Text, new Font("Tahoma", 9f), new SolidBrush(Color.Blue), xOffset, 195) ;
                objGraphics.DrawString(ICLinkLabelVennL.Text, new Font("Tahoma", 9f), new SolidBrush(Color.Blue), xOffset, 213) ;
                objGraphics.DrawString(ICLinkLabelVennM.Text, new Font("Tahoma", 9f), new SolidBrush(Color.Blue), xOffset, 231) ;
			}

            // Save the image
			SaveFileDialog objEnumerator = new SaveFileDialog();
			objEnumerator.Filter = "Bitmap Image |*.bmp";
			objEnumerator.Title = "Save an Image File";
			objEnumerator.ShowDialog();

			// As in SaveNow, an empty FileName is what skips the save.
			if(objEnumerator.FileName != "")
			{
				System.IO.FileStream fs = (System.IO.FileStream) objEnumerator.OpenFile() ; 
				objPictureBoxForSaveImage.Image.Save(fs, System.Drawing.Imaging.ImageFormat.Bmp) ;
				fs.Close() ;
			}
 
            // next clean up the labels of the set sizes.
            objGraphics.FillRectangle(new SolidBrush(Color.White), xOffset, 0, 100, 260) ;
		}

		public void FocusNow()
		{
			ICGroupBoxResearch.Focus() ;
		}

		private void ICPictureBoxDefault_Click(object sender, System.EventArgs e)
		{
			// Process.Start hands the address to the system's default handler.
			System.Diagnostics.Process.Start("http://www.vendor.example") ;
		}

		/// <summary>
		/// Reads the first line of license.enc in the user data folder and returns it decrypted, or
		/// null when the file does not exist. The parameter is not used.
		/// </summary>
		private string ReadFromRegistry(string strKeyName)
		{
			string strKeyPath = strUserDataDir + @"/license.enc" ;

			// Open the key and return the value
			if (File.Exists(strKeyPath))
			{
				StreamReader objReader = new StreamReader(strKeyPath) ;
				string strInput = objReader.ReadLine() ;
				objReader.Close() ;

				return Decrypt(strInput);
			}
			else
			{
				return null ;
			}
		}
		
		/// <summary>
		/// Shows the license form modally, passing this form so the license form can call back into
		/// it.
		/// </summary>
		public void WriteRegistry()
		{
			LicenseForm objForm = new LicenseForm(this);
			objForm.Text = "License Form";
			objForm.StartPosition = FormStartPosition.CenterScreen;
			objForm.ShowDialog();
		}
		
		/// <summary>
		/// "EVALUATION" is accepted exactly. Any other text passes only if it contains each of the
		/// substrings "I", "C", "L", "7", "16", "5" and "24", in any order and at any position. A
		/// null argument throws NullReferenceException on the first Equals.
		/// </summary>
		public bool CheckLicense(string strLicense)
		{
			if (strLicense.Equals("EVALUATION"))
			{
				return true ;
			}

			if (strLicense.IndexOf("I") < 0)
			{
				return false ;
			}
			if (strLicense.IndexOf("C") < 0)
			{
				return false ;
			}
			if (strLicense.IndexOf("L") < 0)
			{
				return false ;
			}
			if (strLicense.IndexOf("7") < 0)
			{
				return false ;
			}
			if (strLicense.IndexOf("16") < 0)
			{
				return false ;
			}
			if (strLicense.IndexOf("5") < 0)
			{
				return false ;
			}
			if (strLicense.IndexOf("24") < 0)
			{
				return false ;
			}

			return true ;
		}

		/// <summary>
		/// Clears blnLicenseDisabled, which is the only change this method makes.
		/// </summary>
		public void EnableLicense() 
		{
			blnLicenseDisabled = false ;
		}

		/// <summary>
		/// Shifts each character code up by 99; for example, 'A' (65) becomes char 164. Decrypt
		/// undoes the shift.
		/// </summary>
		public string Encrypt(string plainText) 
		{ 
			char[] chars = plainText.ToCharArray();
			char[] thecipherText = new char[chars.Length];
			for(int i = 0; i < chars.Length; i++)
			{
				if(chars[i] != (char)10)
				{
					thecipherText[i] = Convert.ToChar(Convert.ToInt32(chars[i]) + 99);
				}
			}
			string strTemp = (new string(thecipherText));
			return strTemp;
		}

		/// <summary>
		/// Inverse of Encrypt: each code goes down by 99, so char 164 gives 'A' again. A character
		/// below code 99 makes Convert.ToChar throw OverflowException. A null input is passed
		/// through as null, which is what ReadFromRegistry would otherwise get from reading an
		/// empty file.
		/// </summary>
		public string Decrypt(string cipherText)
		{
			if (cipherText == null)
			{
				return null;
			}

			char[] chars = cipherText.ToCharArray() ;
			char[] plainText = new char[chars.Length] ;
			for (int i = 0; i < chars.Length; i++)
			{
				plainText[i] = Convert.ToChar(Convert.ToInt32(chars[i]) - 99) ;
			}
			String strTemp =  new String(plainText);

			return strTemp ;
		}

		/// <summary>
		/// Method to handle the loading of help
		/// </summary>
		private void OpenHelpWindow()
		{
			// Each tab title maps to a help topic key. A tab whose title is not listed opens no
			// help. The new form replaces objHelpForm and is shown modally.
			if (ICTabcontrol.SelectedTab.Text.Equals("Plot"))
			{
				objHelpForm = new HelpForm("PLOT") ;
				objHelpForm.StartPosition = FormStartPosition.CenterScreen;
				objHelpForm.ShowDialog();
			}
			else if (ICTabcontrol.SelectedTab.Text.Equals("Search"))
			{
				objHelpForm = new HelpForm("SEARCH") ;
				objHelpForm.StartPosition = FormStartPosition.CenterScreen;
				objHelpForm.ShowDialog() ;
			}
			else if (ICTabcontrol.SelectedTab.Text.Equals("Filter")) 
			{
				objHelpForm = new HelpForm("SFILTER") ;
				objHelpForm.StartPosition = FormStartPosition.CenterScreen;
				objHelpForm.ShowDialog() ;
			}
			else if (ICTabcontrol.SelectedTab.Text.Equals("3-D Cluster")) 
			{
				objHelpForm = new HelpForm("SCLUSTER") ;
				objHelpForm.StartPosition = FormStartPosition.CenterScreen;
				objHelpForm.ShowDialog() ;
			}
			else if (ICTabcontrol.SelectedTab.Text.Equals("Multi-file Filter")) 
			{
				objHelpForm = new HelpForm("RFILTER") ;
				objHelpForm.StartPosition = FormStartPosition.CenterScreen;
				objHelpForm.ShowDialog() ;
			}
			else if (ICTabcontrol.SelectedTab.Text.Equals("Multi-file Sort")) 
			{
				objHelpForm = new HelpForm("RSORT") ;
				objHelpForm.StartPosition = FormStartPosition.CenterScreen;
				objHelpForm.ShowDialog() ;
			}
			else if (ICTabcontrol.SelectedTab.Text.Equals("Gene Tree")) 
			{
				objHelpForm = new HelpForm("RTREE") ;
				objHelpForm.StartPosition = FormStartPosition.CenterScreen;
				objHelpForm.ShowDialog() ;
			}
			else if (ICTabcontrol.SelectedTab.Text.Equals("Venn Diagram")) 
			{
				objHelpForm = new HelpForm("VENN") ;
				objHelpForm.StartPosition = FormStartPosition.CenterScreen;
				objHelpForm.ShowDialog() ;
			}
			else if (ICTabcontrol.SelectedTab.Text.Equals("ANOVA")) 
			{
				objHelpForm = new HelpForm("ANOVA") ;
				objHelpForm.StartPosition = FormStartPosition.CenterScreen;
				objHelpForm.ShowDialog() ;
			}
			else if (ICTabcontrol.SelectedTab.Text.Equals("GeneSet Cluster")) 
			{
				objHelpForm = new HelpForm("GENESET") ;
				objHelpForm.StartPosition = FormStartPosition.CenterScreen;
				objHelpForm.ShowDialog() ;
			}
		}

		/// <summary>
		/// Method to handle the loading of details
		/// </summary>
		private void OpenDetailWindow()
		{
			// Each tab runs its detail view only while its own View Detail button is visible and
			// enabled, so the shortcut cannot do what that button could not. The Plot tab has no
			// detail branch.
			if (ICTabcontrol.SelectedTab.Text.Equals("Search"))
			{
				if (ICButtonSearchViewDetail.Visible && ICButtonSearchViewDetail.Enabled)
				{
					ExecuteViewDetailSearch() ;
				}
			}
			else if (ICTabcontrol.SelectedTab.Text.Equals("Filter"))
			{
				if (ICButtonSFilterViewDetail.Visible && ICButtonSFilterViewDetail.Enabled)
				{
					ExecuteViewDetailSFilter() ;
				}
			}
			else if (ICTabcontrol.SelectedTab.Text.Equals("3-D Cluster")) 
			{
				if (ICButtonSClusterViewDetail.Visible && ICButtonSClusterViewDetail.Enabled)
				{
					ExecuteViewDetailSCluster() ;
				}
			}
			else if (ICTabcontrol.SelectedTab.Text.Equals("Multi-file Filter")) 
			{
				if (ICButtonRFilterViewDetail.Visible && ICButtonRFilterViewDetail.Enabled)
				{
					ExecuteViewDetailRFilter() ;
				}
			}
			else if (ICTabcontrol.SelectedTab.Text.Equals("Multi-file Sort")) 
			{
				if (ICButtonRSortViewDetail.Visible && ICButtonRSortViewDetail.Enabled)
				{
					ExecuteViewDetailRSort() ;
				}
			}
			else if (ICTabcontrol.SelectedTab.Text.Equals("Gene Tree")) 
			{
				if (ICButtonRTreeViewDetail.Visible && ICButtonRTreeViewDetail.Enabled)
				{
					ExecuteViewDetailRTree() ;
				}
			}
			else if (ICTabcontrol.SelectedTab.Text.Equals("Venn Diagram")) 
			{
				if (ICButtonVennViewDetail.Visible && ICButtonVennViewDetail.Enabled)
				{
					ExecuteViewDetailVenn() ;
				}
			}
			else if (ICTabcontrol.SelectedTab.Text.Equals("ANOVA")) 
			{
				if (ICButtonANOVAViewDetail.Visible && ICButtonANOVAViewDetail.Enabled)
				{
					ExecuteViewDetailANOVA() ;
				}
			}
			else if (ICTabcontrol.SelectedTab.Text.Equals("GeneSet Cluster")) 
			{
				if (ICButtonGeneSetViewDetail.Visible && ICButtonGeneSetViewDetail.Enabled)
				{
					ExecuteViewDetailGeneSet() ;
				}
			}
		}

		/// <summary>
		/// Method to handle refresh on various forms
		/// </summary>
		private void OpenRepaint()
		{
			if (ICTabcontrol.SelectedTab.Text.Equals("Plot"))
			{
				if (ICButtonPlotRepaint.Enabled)
				{
					// blnRePlot makes ExecuteShowPlot redraw the files already loaded instead of
					// adding the tree's selected file.
					blnRePlot = true ;
					ExecuteShowPlot() ;
				}
			}
			else if (ICTabcontrol.SelectedTab.Text.Equals("3-D Cluster")) 
			{
				// Repaint here runs the full 3-D cluster again, and only while the picture box is
				// enabled.
				if (ICPictureboxCluster3D.Enabled)
				{
					ExecuteSCluster() ;
				}
			}
			else if (ICTabcontrol.SelectedTab.Text.Equals("Multi-file Filter")) 
			{
			}
			else if (ICTabcontrol.SelectedTab.Text.Equals("Multi-file Sort")) 
			{
				if (ICButtonRSortGo.Enabled)
				{
					ExecuteRSort() ;
				}
			}
			else if (ICTabcontrol.SelectedTab.Text.Equals("Gene Tree")) 
			{
				// objRTree exists only after a gene tree has been built. Go redraws it, and
				// Refresh shows the result.
				if (objRTree != null)
				{
					objRTree.Go() ;
					ICPictureBoxRTree.Refresh() ;
				}
			}
		}
	}
}
