/*
 * Returns the Venn tab to its empty state. It hides the four picture boxes and link labels A to M,
 * disables save and detail, unbinds the grid, zeroes intNumVenn, and clears the lab name, file
 * name, map file and loaded map.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;
using microArray.common;
using microArray.replicate;
using microArray.plots;

namespace microArray
{
	public partial class MainForm : System.Windows.Forms.Form, IMessageFilter
	{
		private void ICButtonVennClear_Click(object sender, System.EventArgs e) {
			ExecuteClearVenn();
		}
		
		private void ExecuteClearVenn() {
			ICGroupBoxResearch.Focus();
			ICPictureBoxVenn1.Visible = false;
			ICPictureBoxVenn2.Visible = false;
			ICPictureBoxVenn3.Visible = false;
			ICPictureBoxVenn4.Visible = false;
			ICButtonVennSave.Enabled = false;
			ICButtonVennViewDetail.Enabled = false;

			ICLinkLabelVennA.Visible = false;
			ICLinkLabelVennB.Visible = false;
			ICLinkLabelVennC.Visible = false;
			ICLinkLabelVennD.Visible = false;
			ICLinkLabelVennE.Visible = false;
			ICLinkLabelVennF.Visible = false;
			ICLinkLabelVennG.Visible = false;
			ICLinkLabelVennH.Visible = false;
			ICLinkLabelVennI.Visible = false;
			ICLinkLabelVennJ.Visible = false;
			ICLinkLabelVennK.Visible = false;
			ICLinkLabelVennL.Visible = false;
			ICLinkLabelVennM.Visible = false;

			ICDataGridVenn.SetDataBinding(null, "GeneTable");
			intNumVenn = 0;
			ICLabelHeaderVenn.Text = "No files loaded";
			strCurrentMapFileVenn = "";
			ICDataGridVenn.Visible = false;
			strVennLabName = "";
			objGeneMapVenn = null;
			
			// ICGroupBoxVenn4 is painted with its own back colour before hiding, wiping anything
			// drawn directly on it.
			Graphics g;
			g = ICGroupBoxVenn4.CreateGraphics();
			g.FillRectangle(new SolidBrush(ICGroupBoxVenn4.BackColor), 0, 0, ICGroupBoxVenn4.Width, ICGroupBoxVenn4.Height);

			ICGroupBoxVenn4.Visible = false;
			ICButtonVennClipboard.Visible = false;
			strVennFileName = "";
		}
	}
}
