using System;
using System.Windows.Forms;
using microArray.common;

namespace microArray
{
	public partial class MainForm : System.Windows.Forms.Form, IMessageFilter
	{
		/// <summary>
		/// Adds the selected tree node to the Search list: a single ".dat" file, or every child of
		/// a folder node. All entries must share the same experiment. Every listed file is loaded
		/// again with no row flagged, so the next Go is a first search.
		/// </summary>
		private void Search_Click(object sender, System.EventArgs e)
		{
			string strTemp = getSelectedLabName();
			for (int intFile = 0; intFile < ICListboxFileListSearch.Items.Count; intFile++)
			{
				if (!ICListboxFileListSearch.Items[intFile].ToString().StartsWith(strTemp + "/"))
				{
					MessageBox.Show("You can not add different experiment to the same search list");
					return;
				}
			}

			if (ICTreeView.SelectedNode.FullPath.IndexOf(".dat") >= 0)
			{
				ICListboxFileListSearch.Items.Add(ICTreeView.SelectedNode.FullPath);
			}
			else
			{
				for (int intChild = 0; intChild < ICTreeView.SelectedNode.Nodes.Count; intChild++)
				{
					ICListboxFileListSearch.Items.Add(ICTreeView.SelectedNode.Nodes[intChild].FullPath);
				}
			}

			objGeneTableSearch = new GeneTable[ICListboxFileListSearch.Items.Count];
			for (int intFile = 0; intFile < objGeneTableSearch.Length; intFile++)
			{
				objGeneTableSearch[intFile] = new GeneTable().loadFromFile(strUserDataDir + "/experiments/" + ICListboxFileListSearch.Items[intFile]);
				for (int intRow = 0; intRow < objGeneTableSearch[intFile].intNumRows; intRow++)
				{
					objGeneTableSearch[intFile].arrGeneColumns[intRow].blnSaveThis = false;
				}
			}
			strSearchLabName = strTemp;
			strCurrentMapFileSearch = "(none)";
			blnAllowSaveSearch = false;

			ICTabcontrol.SelectedTab = ICTabSearch;
			ICButtonSearchGo.Enabled = true;
			ICButtonSearchGo.Text = "Search";
			ICButtonSearchClear.Enabled = true;
			ICButtonSearchSave.Enabled = true;
			ICLabelHeaderSearch.Text = ICListboxFileListSearch.Items.Count + " files loaded.";
			strStatusBarSearch = "Search: " + strSearchLabName + ", " + ICLabelHeaderSearch.Text;
			ICStatusBar.Text = strStatusBarSearch;
			ICGroupBoxResearch.Focus();
		}

		/// <summary>
		/// Takes the map columns checked on the Search tab into arrMapCheck and arrMapText, whose
		/// index is the map file's column (0, the map's own index column, is never searched).
		/// Returns true when no column is checked.
		/// </summary>
		private bool SearchErrorFound()
		{
			CheckBox[] arrMapBox = new CheckBox[] { ICMap1, ICMap2, ICMap3, ICMap4, ICMap5, ICMap6, ICMap7, ICMap8, ICMap9, ICMap10, ICMap11, ICMap12, ICMap13 };
			arrMapCheck = new bool[arrMapBox.Length + 1];
			arrMapText = new string[arrMapBox.Length + 1];
			bool blnNoneChecked = true;
			for (int i = 0; i < arrMapBox.Length; i++)
			{
				arrMapCheck[i + 1] = arrMapBox[i].Checked;
				arrMapText[i + 1] = arrMapBox[i].Text;
				blnNoneChecked = blnNoneChecked && !arrMapBox[i].Checked;
			}
			return blnNoneChecked;
		}

		/// <summary>
		/// The map file is read only on a first search of the list; a refinement keeps it.
		/// </summary>
		private bool LoadMapFile()
		{
			return ICButtonSearchGo.Text.ToLower().Equals("search");
		}
	}
}
