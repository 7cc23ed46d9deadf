/*
 * Handlers on the main form drive the experiment tree. A mouse-down picks which context-menu and
 * Action-menu items are enabled for the clicked node, and the menu handlers then act on that node.
 * Each handler builds its disk path as strUserDataDir + "/experiments/" + the node's FullPath. A
 * FullPath with no "/" is treated as a top-level experiment folder, and anything deeper as a file
 * or subfolder. Renames and deletes change both the disk and the tree, while other actions open
 * forms with the path. Two helpers turn numeric text into a power-of-ten step or a rounded
 * integer, giving -1 when the text does not parse.
 */
namespace microArray
{
	using System;
	using System.Windows.Forms;
	using Microsoft.Win32;
	using System.IO;
	
	public partial class MainForm : System.Windows.Forms.Form, IMessageFilter
	{
		/// <summary>
		/// Enables menu items by index, so the context menu and ICMenuItemAction must list the same
		/// actions at the same positions. Every item is switched off first, and then a set is
		/// switched on for the kind of node that was clicked.
		/// </summary>
		private void ICTreeView_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			//If there is a problem with the license, all menu items on this screen will be disabled.
			if (blnLicenseDisabled == true) 
			{
				// With a license problem, the method returns before the clicked node is selected,
				// so the selection stays as it was and both menus stay fully disabled.
				for (int cntr=0;cntr<ICTreeView.ContextMenu.MenuItems.Count;cntr++)
				{
					ICTreeView.ContextMenu.MenuItems[cntr].Enabled = false;
				}

				//Disable Menu-bar Actions
				for (int cntr=0;cntr<this.ICMenuItemAction.MenuItems.Count;cntr++)
				{
					this.ICMenuItemAction.MenuItems[cntr].Enabled = false;
				}

				return;
			}

			
			//Force treeview selection on left mouse click.
			this.ICTreeView.SelectedNode = this.ICTreeView.GetNodeAt(e.X, e.Y);

			// The loop runs to the context menu's count but also indexes ICMenuItemAction, so
			// the Action menu must have at least as many items as the context menu or this
			// throws. A click on no node leaves every item disabled.
			for(int cntr=0; cntr<ICTreeView.ContextMenu.MenuItems.Count; cntr++)
			{
				this.ICTreeView.ContextMenu.MenuItems[cntr].Enabled = false;
				this.ICMenuItemAction.MenuItems[cntr].Enabled = false;
			}

			if (this.ICTreeView.SelectedNode != null)
			{
				//Selection of treated or raw data.
				if ( (this.ICTreeView.SelectedNode.Text.Equals("raw") || this.ICTreeView.SelectedNode.Text.IndexOf("treated")>=0 || this.ICTreeView.SelectedNode.Text.Equals("gene-list")) //Has to be exactly equal since we are using iterative numbering for treatment directories.
					&& this.ICTreeView.SelectedNode.Text.IndexOf(".dat")<0) //make sure it isn't a file that may be in the raw directory
				{	
					// Folder nodes are matched here: exactly "raw" or "gene-list", or any text
					// containing "treated" (so "treated-2" matches), and nothing containing
					// ".dat". This test runs before the slash test, so a top-level node named
					// "raw" also lands here.
					this.ICTreeView.ContextMenu.MenuItems[5].Enabled=true;
					this.ICTreeView.ContextMenu.MenuItems[6].Enabled=true;
					this.ICTreeView.ContextMenu.MenuItems[7].Enabled=true;
					this.ICTreeView.ContextMenu.MenuItems[8].Enabled=true; 
					this.ICTreeView.ContextMenu.MenuItems[15].Enabled=true;

					this.ICMenuItemAction.MenuItems[5].Enabled=true;
					this.ICMenuItemAction.MenuItems[6].Enabled=true;
					this.ICMenuItemAction.MenuItems[7].Enabled=true;
					this.ICMenuItemAction.MenuItems[8].Enabled=true; 
					this.ICMenuItemAction.MenuItems[15].Enabled=true;
					
					// The gene-list folder gets the same set as raw and treated folders, except
					// item 15, which is switched off again.
					if(this.ICTreeView.SelectedNode.Text.Equals("gene-list"))
					{
						//Disable remove map file in this context
						this.ICTreeView.ContextMenu.MenuItems[15].Enabled=false; 
						this.ICMenuItemAction.MenuItems[15].Enabled=false;
					}						
				}
				else if(this.ICTreeView.SelectedNode.FullPath.IndexOf("/") == -1) //this is an experiment
				{
					// A FullPath without "/" is a top-level experiment node. It gets items 1, 2,
					// 16 and 17, and item 14 is added below only when a treated-1 subfolder
					// exists.
					this.ICTreeView.ContextMenu.MenuItems[1].Enabled=true; //rename
					this.ICTreeView.ContextMenu.MenuItems[2].Enabled=true;
					this.ICTreeView.ContextMenu.MenuItems[17].Enabled = true; //duplicate
					this.ICMenuItemAction.MenuItems[1].Enabled=true; //rename
					this.ICMenuItemAction.MenuItems[2].Enabled=true;
					this.ICMenuItemAction.MenuItems[17].Enabled = true; //duplicate
					this.ICTreeView.ContextMenu.MenuItems[16].Enabled = true; //export
					this.ICMenuItemAction.MenuItems[16].Enabled = true; //export
					string datadir = strUserDataDir+"/experiments/"+this.ICTreeView.SelectedNode.FullPath;
					
					// The creation time comes from the experiment folder on disk and is shown in
					// the status bar whenever an experiment is clicked.
					this.ICStatusBar.Text = "Creation time: "+System.IO.Directory.GetCreationTime(datadir);
					
					string examineTreatedDir = getDataDirectory()+"/experiments/"+this.ICTreeView.SelectedNode.FullPath; 
					// Item 14 is offered only when the experiment folder holds a treated-1
					// subfolder.
					if (System.IO.Directory.Exists(examineTreatedDir + "/treated-1"))
					{
						this.ICTreeView.ContextMenu.MenuItems[14].Enabled=true; 
						this.ICMenuItemAction.MenuItems[14].Enabled=true; 
					}
				}
				else if (this.ICTreeView.SelectedNode.FullPath.IndexOf("gene-list") > 0) //file in gene-list directory
				{
					//enable all
					this.ICTreeView.ContextMenu.MenuItems[0].Enabled=true;
					// Matches any deeper path containing "gene-list" after position 0, for example
					// "Exp1/gene-list/a.txt" (index 5). Items 0–3 and 5–12 are enabled, which
					// leaves 4, 13, 14 and 15 off.
					this.ICTreeView.ContextMenu.MenuItems[1].Enabled=true;
					this.ICTreeView.ContextMenu.MenuItems[2].Enabled=true;
					this.ICTreeView.ContextMenu.MenuItems[3].Enabled=true;
					this.ICTreeView.ContextMenu.MenuItems[5].Enabled=true;
					this.ICTreeView.ContextMenu.MenuItems[6].Enabled=true;
					this.ICTreeView.ContextMenu.MenuItems[7].Enabled=true;
					this.ICTreeView.ContextMenu.MenuItems[8].Enabled=true;
					this.ICTreeView.ContextMenu.MenuItems[9].Enabled=true;
					this.ICTreeView.ContextMenu.MenuItems[10].Enabled=true;
					this.ICTreeView.ContextMenu.MenuItems[11].Enabled=true;
					this.ICTreeView.ContextMenu.MenuItems[12].Enabled=true;

					this.ICMenuItemAction.MenuItems[0].Enabled=true;
					this.ICMenuItemAction.MenuItems[1].Enabled=true;
					this.ICMenuItemAction.MenuItems[2].Enabled=true;
					this.ICMenuItemAction.MenuItems[3].Enabled=true;
					this.ICMenuItemAction.MenuItems[5].Enabled=true;
					this.ICMenuItemAction.MenuItems[6].Enabled=true;
					this.ICMenuItemAction.MenuItems[7].Enabled=true;
					this.ICMenuItemAction.MenuItems[8].Enabled=true;
					this.ICMenuItemAction.MenuItems[9].Enabled=true;
					this.ICMenuItemAction.MenuItems[10].Enabled=true;
					this.ICMenuItemAction.MenuItems[11].Enabled=true;
					this.ICMenuItemAction.MenuItems[12].Enabled=true;
				}
				else
				{
					// Any other file or subfolder below an experiment, such as a .dat file under
					// raw, gets items 0, 1, 3–11, 13 and 15. Items 2, 12 and 14 stay off.
					this.ICTreeView.ContextMenu.MenuItems[0].Enabled=true;
					this.ICTreeView.ContextMenu.MenuItems[1].Enabled=true;
					this.ICTreeView.ContextMenu.MenuItems[3].Enabled=true;
					this.ICTreeView.ContextMenu.MenuItems[4].Enabled=true;
					this.ICTreeView.ContextMenu.MenuItems[5].Enabled=true;
					this.ICTreeView.ContextMenu.MenuItems[6].Enabled=true; 
					this.ICTreeView.ContextMenu.MenuItems[7].Enabled=true;
					this.ICTreeView.ContextMenu.MenuItems[8].Enabled=true;
					this.ICTreeView.ContextMenu.MenuItems[9].Enabled=true;
					this.ICTreeView.ContextMenu.MenuItems[10].Enabled=true;
					this.ICTreeView.ContextMenu.MenuItems[11].Enabled=true;
					this.ICTreeView.ContextMenu.MenuItems[13].Enabled=true;
					this.ICTreeView.ContextMenu.MenuItems[15].Enabled=true;

					this.ICMenuItemAction.MenuItems[0].Enabled=true;
					this.ICMenuItemAction.MenuItems[1].Enabled=true;
					this.ICMenuItemAction.MenuItems[3].Enabled=true;
					this.ICMenuItemAction.MenuItems[4].Enabled=true;
					this.ICMenuItemAction.MenuItems[5].Enabled=true;
					this.ICMenuItemAction.MenuItems[6].Enabled=true; 
					this.ICMenuItemAction.MenuItems[7].Enabled=true;
					this.ICMenuItemAction.MenuItems[8].Enabled=true;
					this.ICMenuItemAction.MenuItems[9].Enabled=true;
					this.ICMenuItemAction.MenuItems[10].Enabled=true;
					this.ICMenuItemAction.MenuItems[11].Enabled=true;
					this.ICMenuItemAction.MenuItems[13].Enabled=true;
					this.ICMenuItemAction.MenuItems[15].Enabled=true;
				}
			}
			// Focus moves to the group box after every click.
			ICGroupBoxExperiments.Focus();
		}
				
		private void ICTreeView_AfterLabelEdit(object sender, System.Windows.Forms.NodeLabelEditEventArgs e)
		{
			// e.Label is null when the edit ends without a change, and then nothing on disk is
			// touched.
			if (e.Label != null)
			{
				int slashIndex = e.Node.FullPath.LastIndexOf("/");
				// No "/" in FullPath means an experiment folder is being renamed. Setting
				// CancelEdit on a name clash puts the old label back on the node.
				if(slashIndex == -1) //if no slash, we didn't edit a file so this must be and experiment
				{
					if(System.IO.Directory.Exists(this.strUserDataDir+"/experiments/"+e.Label))
					{
						MessageBox.Show(e.Label+" already exists.  Please choose another name");
						e.CancelEdit=true;
					}
					else
					{
						string oldpath = strUserDataDir+"/experiments/"+e.Node.FullPath;
						string newpath = strUserDataDir+"/experiments/"+e.Label;
						// Directory.Move runs without a try block, so an invalid name or a locked
						// folder throws out of the handler after the label has been accepted.
						System.IO.Directory.Move(oldpath,newpath);
					}
				}
				else
				{	
					// For "Exp1/raw/a.dat" with a new label "b.dat", slashIndex is 8 and fullPath
					// is "Exp1/raw", so the file is moved within the same folder to
					// ".../Exp1/raw/b.dat".
					string fullPath = e.Node.FullPath.Substring(0,slashIndex);
					string oldpath = strUserDataDir+"/experiments/"+e.Node.FullPath;
					string newpath = strUserDataDir+"/experiments/"+fullPath+"/"+ e.Label;
					if (System.IO.File.Exists(strUserDataDir+"/experiments/"+fullPath+"/"+e.Label))
					{
						MessageBox.Show("file already exists");
						e.CancelEdit=true;
					}
					else
					{
						oldpath = strUserDataDir+"/experiments/"+e.Node.FullPath;
						newpath = strUserDataDir+"/experiments/"+fullPath+"/"+e.Label;
						System.IO.File.Move(oldpath,newpath);
					}
				}
			}
			ICGroupBoxExperiments.Focus();
		}

		private void ICMenuItemRemoveMapFile_Click(object sender, System.EventArgs e)
		{
			// The form is shown modeless and gets this form as its owner argument.
			microArray.menuActions.FileLookupRemoveForm lookup_form = new microArray.menuActions.FileLookupRemoveForm(this);
			lookup_form.StartPosition = FormStartPosition.CenterParent;
			lookup_form.Show();
		}

		/// <summary>
		/// Deletes the experiment folder and everything in it, but only when it exists. A missing
		/// folder is a silent no-op, and the tree node is not removed here.
		/// </summary>
		public void RemoveExperiment(string strRemoveLabName)
		{
			//Delete experiment folder and folder contents.
			string strRemoveDirPath = strUserDataDir+"/experiments/"+strRemoveLabName+"";
			if (System.IO.Directory.Exists(strRemoveDirPath))
			{
				System.IO.Directory.Delete(strRemoveDirPath,true);
			}
			ICGroupBoxExperiments.Focus();
		}

		/// <summary>
		/// Turning on LabelEdit and calling BeginEdit starts an in-place edit. The disk rename then
		/// happens in ICTreeView_AfterLabelEdit once the user commits. A null SelectedNode would
		/// throw, so this relies on the mouse-down handler disabling items when no node is under
		/// the cursor.
		/// </summary>
		private void Rename_Click(object sender, System.EventArgs e)
		{
			this.ICTreeView.LabelEdit = true;
			this.ICTreeView.SelectedNode.BeginEdit();
		}

		/// <summary>
		/// A slash-free path is deleted recursively as an experiment folder, and anything else is
		/// deleted with File.Delete.
		/// </summary>
		private void Delete_Click(object sender, System.EventArgs e)
		{
			this.ICTreeView.LabelEdit = true;
			bool isExp = false;
			int slash_index = this.ICTreeView.SelectedNode.FullPath.LastIndexOf("/");
			if(slash_index == -1)
			{
				isExp = true;
			}
			string path = this.strUserDataDir+"/experiments/"+this.ICTreeView.SelectedNode.FullPath.ToString();
			string message = "Are you sure you want to delete this ";
			if(isExp)
			{
				message+="experiment?";
			}
			else
			{
				message+="file?";
			}
			string title = "Warning!!!";
			MessageBoxButtons buttons = MessageBoxButtons.YesNo;
			DialogResult result;
			// The Yes/No dialog is owned by this form, and Yes is the default button.
			result = MessageBox.Show(this, message, title, buttons, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, MessageBoxOptions.RightAlign);
			if (result == DialogResult.Yes)
			{
				if(isExp)
				{
					System.IO.Directory.Delete(path,true);
					// The node is removed only after the disk delete returns, so if the delete
					// throws, the tree still shows the item.
					this.ICTreeView.SelectedNode.Remove();
				}
				else
				{
					System.IO.File.Delete(path);
					this.ICTreeView.SelectedNode.Remove();
				}
			}
			ICGroupBoxExperiments.Focus();
		}

		private void ICButtonNewExp_Click(object sender, System.EventArgs e)
		{
			//open the exp form
			microArray.newExperiment.NewLabForm form = new microArray.newExperiment.NewLabForm(this);
			form.Text = "New Micro-array Experiment";
			form.StartPosition = FormStartPosition.CenterParent;
			form.ShowDialog();
			// Mono re-enables this window only when the page that disabled it is closed; the
			// wizard's pages hide themselves instead, so it is enabled again here.
			Enabled = true;
		}
		
		private void UpdateMapFile_Click(object sender, System.EventArgs e)
		{
			// The selected node's full disk path is handed to the map-file form, which opens
			// modeless.
			string strExpLabDir = this.strUserDataDir+"/experiments/"+this.ICTreeView.SelectedNode.FullPath.ToString();
			microArray.menuActions.UpdateMapFileForm mapform = new microArray.menuActions.UpdateMapFileForm(this,strExpLabDir);
			mapform.StartPosition = FormStartPosition.CenterParent;
			mapform.Show();
		}

		private void Info_Click(object sender, System.EventArgs e)
		{
			//File Info on Pre and Treated Data Files.
			this.ICTreeView.LabelEdit = true;
			string path = this.strUserDataDir+"/experiments/"+this.ICTreeView.SelectedNode.FullPath.ToString();
			common.FileHandling fileHandle = new common.FileHandling();
			// GetFileInfo builds the text shown in the modal info box from the file at this path.
			string msgtxt = fileHandle.GetFileInfo(path);
			microArray.common.InfoForm infoform = new microArray.common.InfoForm(msgtxt,false);
			infoform.StartPosition = FormStartPosition.CenterParent;
			infoform.ShowDialog();
		}

		private void CustomizeOutput_Click(object sender, System.EventArgs e)
		{
			string[] arrFileList = null;

			// For a gene-list file, every file in the experiment's "treated" folder, or in its
			// treated-1, treated-2 ... folders when it has replicate groups, is passed along;
			// otherwise the list stays null.
			if (this.ICTreeView.SelectedNode.FullPath.ToString().LastIndexOf("/gene-list/")>=0)
			{
				System.Collections.ArrayList lstFiles = new System.Collections.ArrayList();
				// The "treated*" pattern matches "treated", "treated-1", "treated-2" and so on.
				// Only the files directly in each folder are collected. If there are no such
				// folders, the list becomes an empty array rather than null.
				foreach (string strPreTrtDirectory in Directory.GetDirectories(this.strUserDataDir+"/experiments/"+this.getSelectedLabName()+"/", "treated*"))
					lstFiles.AddRange(Directory.GetFiles(strPreTrtDirectory));
				arrFileList = (string[])lstFiles.ToArray(typeof(string));
			}

			microArray.common.CustomOutputForm coform = new microArray.common.CustomOutputForm(this,this.getSelectedFileNameFullPath(),arrFileList);
			coform.StartPosition = FormStartPosition.CenterParent;
			coform.ShowDialog();
		}

		private void Quick_View(object sender, System.EventArgs e)
		{
			// A wait cursor shows while the quick-view form is built. It is reset after Show.
			this.Cursor = Cursors.WaitCursor;
			string path = this.strUserDataDir+"/experiments/"+this.ICTreeView.SelectedNode.FullPath;

			//opens a window containing a histogram of the RNA
			microArray.common.QuickViewForm form = new microArray.common.QuickViewForm(this,path);

			form.StartPosition = FormStartPosition.CenterParent;

			//add form to array in Main and increment count
			for(int i=0;i<arrQuickViewForm.Length;i++)
			{
				if (arrQuickViewForm[i] == null)
				{
					arrQuickViewForm[i] = form;
					break;
				}
			}

			this.intQuickViewFormCount++;

			form.Show();
			this.Cursor = Cursors.Default;
		}

		/// <summary>
		/// Gives the power of ten at or below the value, capped at 1,000,000. For example, "4520"
		/// returns 1000, "0.5" or any negative number returns 0, and "25000000" returns 1000000.
		/// Text that does not parse returns -1. Parsing uses the current culture.
		/// </summary>
		private int GetNearest10(string strValue)
		{
			

			double dblMaxValue=0;
			try
			{
				dblMaxValue = Convert.ToDouble(strValue);
			}
			catch (Exception errMsg)
			{
				// The exception text is not used. Any parse failure simply maps to -1.
				errMsg.ToString();
				return -1;
			}

			if (dblMaxValue<1)
			{
				return 0;
			}
			else if (dblMaxValue<10)
			{
				return 1;
			}
			else if (dblMaxValue<100)
			{
				return 10;
			}
			else if (dblMaxValue<1000)
			{
				return 100;
			}
			else if (dblMaxValue<10000)
			{
				return 1000;
			}
			else if (dblMaxValue<100000)
			{
				return 10000;
			}
			else if (dblMaxValue<1000000)
			{
				return 100000;
			}
			else if (dblMaxValue<10000000)
			{
				return 1000000;
			}
			else
			{
				return 1000000;
			}
		}

		/// <summary>
		/// Convert.ToInt32 on a double rounds to the nearest integer with ties to even, so "2.5"
		/// gives 2 and "3.5" gives 4. Values outside the int range throw an overflow that is
		/// caught, giving -1, the same result as a real -1 in the input.
		/// </summary>
		private int GetNearestInt(string strValue)
		{
			int intNearestValue = -1;

			try
			{
				intNearestValue = Convert.ToInt32(Convert.ToDouble(strValue));
			}
			catch (Exception errMsg)
			{
				errMsg.ToString();
				return -1;
			}

			return intNearestValue;
		}
		
		private void ShowPlot_Click(object sender, System.EventArgs e)
		{
			ExecuteShowPlot();
		}
	}
}
