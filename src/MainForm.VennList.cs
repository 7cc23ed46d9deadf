using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using microArray.common;

namespace microArray
{
	public partial class MainForm : System.Windows.Forms.Form, IMessageFilter
	{
		/// <summary>
		/// Adds the selected gene-list to the Venn diagram (at most four, all of one experiment)
		/// and draws the diagram of the files loaded, with each region's gene count on its link.
		/// </summary>
		private void Venn_View(object sender, System.EventArgs e)
		{
			if (intNumVenn > 0 && !strVennLabName.Equals(getSelectedLabName()))
			{
				MessageBox.Show("You can not add different experiment to the same Venn diagram");
				return;
			}
			if (intNumVenn == 4)
			{
				MessageBox.Show("You may only select maximum 4 files.");
				return;
			}
			this.Cursor = Cursors.WaitCursor;
			string strFile = getSelectedFileNameFullPath();
			arrVennFiles[intNumVenn++] = strFile;
			if (intNumVenn == 1) strVennFile1 = strFile;
			else if (intNumVenn == 2) strVennFile2 = strFile;
			else if (intNumVenn == 3) strVennFile3 = strFile;
			else strVennFile4 = strFile;
			strVennLabName = getSelectedLabName();
			strVennFileName = strVennFile1;

			// The unique genes of the files in order of first appearance, and how many times each
			// was found.
			GeneTable[] arrTables = new GeneTable[intNumVenn];
			ArrayList objIDs = new ArrayList();
			Hashtable objFound = new Hashtable();
			for (int i = 0; i < intNumVenn; i++)
			{
				arrTables[i] = new GeneTable().loadGeneFromFile(arrVennFiles[i]);
				for (int j = 0; j < arrTables[i].intNumRows; j++)
				{
					string strID = arrTables[i].arrGeneColumns[j].ID;
					if (objFound[strID] == null)
						objIDs.Add(strID);
					objFound[strID] = (objFound[strID] == null) ? 1 : (int)objFound[strID] + 1;
				}
			}

			// Without a map file the gene map is built from the unique genes, written encoded like
			// a map file: times found, then a row like a map file's (index, ID, columns).
			strCurrentMapFileVenn = arrTables[0].strMapFile;
			if (strCurrentMapFileVenn.ToLower().Equals("(none)"))
			{
				string strUniqueFile = getDataDirectory() + "/tmp/Venn.txt";
				StreamWriter objWriter = new StreamWriter(strUniqueFile);
				for (int k = -1; k < objIDs.Count; k++)
				{
					char[] arrChars = ((k < 0) ? "Found,Index,ID" : objFound[objIDs[k]] + "," + k + "," + objIDs[k] + ",,,").ToCharArray();
					for (int c = 0; c < arrChars.Length; c++)
						arrChars[c] = (char)(arrChars[c] + 100);
					objWriter.WriteLine(arrChars);
				}
				objWriter.Close();
				objGeneMapVenn = new GeneMap(this, new GeneTable(strUniqueFile));
			}
			else
			{
				objGeneMapVenn = new GeneMap(this, strCurrentMapFileVenn);
			}

			// Every array is indexed like the gene map's rows, so position k is one gene in all.
			int intNumGenes = objGeneMapVenn.getNumGenes();
			arrStrVennAll = new string[intNumGenes];
			arrBlnVennAll = new bool[intNumGenes];
			arrBlnVenn1 = new bool[intNumGenes];
			arrBlnVenn2 = new bool[intNumGenes];
			arrBlnVenn3 = new bool[intNumGenes];
			arrBlnVenn4 = new bool[intNumGenes];
			arrRatioVenn1 = new double[intNumGenes];
			arrRatioVenn2 = new double[intNumGenes];
			arrRatioVenn3 = new double[intNumGenes];
			arrRatioVenn4 = new double[intNumGenes];
			bool[][] arrBln = { arrBlnVenn1, arrBlnVenn2, arrBlnVenn3, arrBlnVenn4 };
			double[][] arrRatio = { arrRatioVenn1, arrRatioVenn2, arrRatioVenn3, arrRatioVenn4 };
			for (int k = 0; k < intNumGenes; k++)
				arrStrVennAll[k] = objGeneMapVenn.arrGeneMapRow[k].Map[1];
			for (int i = 0; i < intNumVenn; i++)
			{
				for (int j = 0; j < arrTables[i].intNumRows; j++)
				{
					int intIndex = objGeneMapVenn.getIndex(arrTables[i].arrGeneColumns[j].ID);
					if (intIndex >= 0)
					{
						arrBln[i][intIndex] = true;
						arrRatio[i][intIndex] = arrTables[i].arrGeneColumns[j].Ratio;
					}
				}
			}

			// The region letter of each combination of sets (bit 1 for set 1, 2 for set 2, 4 for
			// set 3, 8 for set 4), as ICLinkLabelVenn_LinkClicked lists them; a blank where the
			// diagram has no region.
			string strRegions = new string[] { "", " A", " ABC", " ABECDFG", " ABEC FJDH IGLKM" }[intNumVenn];
			int[] arrCount = new int[13];
			for (int k = 0; k < intNumGenes; k++)
			{
				int intSets = (arrBlnVenn1[k] ? 1 : 0) + (arrBlnVenn2[k] ? 2 : 0) + (arrBlnVenn3[k] ? 4 : 0) + (arrBlnVenn4[k] ? 8 : 0);
				if (strRegions[intSets] != ' ')
					arrCount[strRegions[intSets] - 'A']++;
			}
			LinkLabel[] arrLinks = { ICLinkLabelVennA, ICLinkLabelVennB, ICLinkLabelVennC, ICLinkLabelVennD, ICLinkLabelVennE, ICLinkLabelVennF, ICLinkLabelVennG,
									   ICLinkLabelVennH, ICLinkLabelVennI, ICLinkLabelVennJ, ICLinkLabelVennK, ICLinkLabelVennL, ICLinkLabelVennM };
			for (int r = 0; r < arrLinks.Length; r++)
			{
				arrLinks[r].Text = (char)('A' + r) + ": " + arrCount[r];
				arrLinks[r].Visible = r < strRegions.Replace(" ", "").Length;
			}
			PictureBox[] arrPictures = { ICPictureBoxVenn1, ICPictureBoxVenn2, ICPictureBoxVenn3, ICPictureBoxVenn4 };
			for (int p = 0; p < arrPictures.Length; p++)
				arrPictures[p].Visible = (p == intNumVenn - 1);

			// The files loaded, numbered as the sets of the diagram, on a new picture: the picture
			// made at start does not show what is drawn on it before it is first shown.
			ICGroupBoxVenn4.Visible = true;
			grphVenn = Graphics.FromImage(ICPictureBoxVennCircleDesc.Image = new Bitmap(ICPictureBoxVennCircleDesc.Width, ICPictureBoxVennCircleDesc.Height));
			grphVenn.FillRectangle(new SolidBrush(Color.LightSteelBlue), 0, 0, ICPictureBoxVennCircleDesc.Width, ICPictureBoxVennCircleDesc.Height);
			for (int i = 0; i < intNumVenn; i++)
				grphVenn.DrawString((i + 1) + ": " + Path.GetFileName(arrVennFiles[i]), new Font("Tahoma", 8f), new SolidBrush(Color.Navy), 4, 4 + 18 * i);

			// A region of the new diagram has to be chosen before its genes are shown again.
			dsVenn = null;
			ICDataGridVenn.Visible = false;
			ICButtonVennClipboard.Visible = false;
			ICButtonVennViewDetail.Enabled = false;

			ICTabcontrol.SelectedTab = ICTabVenn;
			ICLabelHeaderVenn.Text = intNumVenn + " files loaded.";
			strStatusBarVenn = "Venn Diagram of " + strVennLabName + ", map file " + strCurrentMapFileVenn;
			ICStatusBar.Text = strStatusBarVenn;
			this.Cursor = Cursors.Default;
			ICGroupBoxResearch.Focus();
		}

		private void ICButtonVennClipboard_Click(object sender, System.EventArgs e)
		{
			ICCopyToClipboard(this.dsVenn);
		}

		/// <summary>
		/// Offers to save the diagram shown in the box.
		/// </summary>
		private void ICGroupBoxVenn2_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			VennSaveImageMenu(ICPictureBoxVenn1, ICGroupBoxVenn2);
			VennSaveImageMenu(ICPictureBoxVenn2, ICGroupBoxVenn2);
			VennSaveImageMenu(ICPictureBoxVenn3, ICGroupBoxVenn2);
			VennSaveImageMenu(ICPictureBoxVenn4, ICGroupBoxVenn2);
		}

		private void ICPictureBoxVenn1_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			VennSaveImageMenu(ICPictureBoxVenn1, ICPictureBoxVenn1);
		}

		private void ICPictureBoxVenn2_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			VennSaveImageMenu(ICPictureBoxVenn2, ICPictureBoxVenn2);
		}

		private void ICPictureBoxVenn3_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			VennSaveImageMenu(ICPictureBoxVenn3, ICPictureBoxVenn3);
		}

		private void ICPictureBoxVenn4_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			VennSaveImageMenu(ICPictureBoxVenn4, ICPictureBoxVenn4);
		}

		/// <summary>
		/// While objPictureBox shows the diagram, gives objControl the "Save Image..." menu, which
		/// saves that picture with the region counts (SaveNowVenn).
		/// </summary>
		private void VennSaveImageMenu(PictureBox objPictureBox, Control objControl)
		{
			if (objPictureBox.Visible)
			{
				objPictureBoxForSaveImage = objPictureBox;
				MenuItem[] popUp = new MenuItem[1];
				popUp[0] = new MenuItem("Save Image...");
				popUp[0].Click += new EventHandler(SaveNowVenn);
				objControl.ContextMenu = new ContextMenu(popUp);
			}
		}
	}
}
