/*
 * A fixed tool-window dialog deletes lookup files from three subfolders of the main form's data
 * directory: genome types, file formats and map files. On load, and again after every delete
 * attempt, each combo box is refilled with a "<select>" placeholder followed by the file names
 * found in its folder. Before deleting a genome type or map file, the dialog reads the header line
 * of the first data file under each experiment's first "treated*" folder and refuses if a
 * tab-separated key=value field names the selected file. File formats need only a Yes
 * confirmation.
 */
using System;
using System.IO;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace microArray.menuActions
{
	public class FileLookupRemoveForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.ComboBox ICComboMapFile;
		private System.Windows.Forms.ComboBox ICComboFileFormat;
		private System.Windows.Forms.GroupBox ICGroupBox1;
		private System.Windows.Forms.Button ICButtonDeleteMapFile;
		private System.Windows.Forms.ComboBox ICComboGeneType;
		private System.Windows.Forms.Button ICButtonDeleteFileFormat;
		private System.Windows.Forms.Button ICButtonDeleteGenomeType;
		private System.Windows.Forms.Button ICButtonClose;
		private System.Windows.Forms.Label ICLabelMapfile;
		private System.Windows.Forms.Label ICLabelFile;
		private System.Windows.Forms.Label ICLabelGenome;
		/// <summary>
		/// Every path this form reads or deletes is built from this form's getDataDirectory()
		/// result.
		/// </summary>
		private MainForm objMainForm;
		private System.ComponentModel.Container components = null;
		
		public FileLookupRemoveForm(MainForm objMainForm_in)
		{
			InitializeComponent();
			// Load fires only when the form is shown, so this reference is set before
			// FileLookupRemove_Load uses it.
			this.objMainForm = objMainForm_in;
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}


		private void InitializeComponent()
		{
			this.ICGroupBox1 = new System.Windows.Forms.GroupBox();
			this.ICButtonClose = new System.Windows.Forms.Button();
			this.ICButtonDeleteGenomeType = new System.Windows.Forms.Button();
			this.ICButtonDeleteFileFormat = new System.Windows.Forms.Button();
			this.ICButtonDeleteMapFile = new System.Windows.Forms.Button();
			this.ICComboMapFile = new System.Windows.Forms.ComboBox();
			this.ICLabelMapfile = new System.Windows.Forms.Label();
			this.ICComboFileFormat = new System.Windows.Forms.ComboBox();
			this.ICLabelFile = new System.Windows.Forms.Label();
			this.ICComboGeneType = new System.Windows.Forms.ComboBox();
			this.ICLabelGenome = new System.Windows.Forms.Label();
			this.ICGroupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// ICGroupBox1
			// 
			this.ICGroupBox1.Controls.Add(this.ICButtonClose);
			this.ICGroupBox1.Controls.Add(this.ICButtonDeleteGenomeType);
			this.ICGroupBox1.Controls.Add(this.ICButtonDeleteFileFormat);
			this.ICGroupBox1.Controls.Add(this.ICButtonDeleteMapFile);
			this.ICGroupBox1.Controls.Add(this.ICComboMapFile);
			this.ICGroupBox1.Controls.Add(this.ICLabelMapfile);
			this.ICGroupBox1.Controls.Add(this.ICComboFileFormat);
			this.ICGroupBox1.Controls.Add(this.ICLabelFile);
			this.ICGroupBox1.Controls.Add(this.ICComboGeneType);
			this.ICGroupBox1.Controls.Add(this.ICLabelGenome);
			this.ICGroupBox1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.ICGroupBox1.Location = new System.Drawing.Point(0, 4);
			this.ICGroupBox1.Name = "ICGroupBox1";
			this.ICGroupBox1.Size = new System.Drawing.Size(358, 148);
			this.ICGroupBox1.TabIndex = 12;
			this.ICGroupBox1.TabStop = false;
			// 
			// ICButtonClose
			// 
			this.ICButtonClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.ICButtonClose.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.ICButtonClose.ForeColor = System.Drawing.Color.Navy;
			this.ICButtonClose.Location = new System.Drawing.Point(147, 112);
			this.ICButtonClose.Name = "ICButtonClose";
			this.ICButtonClose.Size = new System.Drawing.Size(64, 20);
			this.ICButtonClose.TabIndex = 7;
			this.ICButtonClose.Text = "Close";
			this.ICButtonClose.Click += new System.EventHandler(this.ICButtonClose_Click);
			// 
			// ICButtonDeleteGenomeType
			// 
			this.ICButtonDeleteGenomeType.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.ICButtonDeleteGenomeType.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.ICButtonDeleteGenomeType.ForeColor = System.Drawing.Color.Navy;
			this.ICButtonDeleteGenomeType.Location = new System.Drawing.Point(280, 24);
			this.ICButtonDeleteGenomeType.Name = "ICButtonDeleteGenomeType";
			this.ICButtonDeleteGenomeType.Size = new System.Drawing.Size(64, 20);
			this.ICButtonDeleteGenomeType.TabIndex = 2;
			this.ICButtonDeleteGenomeType.Text = "Delete";
			this.ICButtonDeleteGenomeType.Click += new System.EventHandler(this.ICButtonDeleteGenomeType_Click);
			// 
			// ICButtonDeleteFileFormat
			// 
			this.ICButtonDeleteFileFormat.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.ICButtonDeleteFileFormat.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.ICButtonDeleteFileFormat.ForeColor = System.Drawing.Color.Navy;
			this.ICButtonDeleteFileFormat.Location = new System.Drawing.Point(280, 48);
			this.ICButtonDeleteFileFormat.Name = "ICButtonDeleteFileFormat";
			this.ICButtonDeleteFileFormat.Size = new System.Drawing.Size(64, 20);
			this.ICButtonDeleteFileFormat.TabIndex = 4;
			this.ICButtonDeleteFileFormat.Text = "Delete";
			this.ICButtonDeleteFileFormat.Click += new System.EventHandler(this.ICButtonDeleteFileFormat_Click);
			// 
			// ICButtonDeleteMapFile
			// 
			this.ICButtonDeleteMapFile.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.ICButtonDeleteMapFile.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.ICButtonDeleteMapFile.ForeColor = System.Drawing.Color.Navy;
			this.ICButtonDeleteMapFile.Location = new System.Drawing.Point(280, 72);
			this.ICButtonDeleteMapFile.Name = "ICButtonDeleteMapFile";
			this.ICButtonDeleteMapFile.Size = new System.Drawing.Size(64, 20);
			this.ICButtonDeleteMapFile.TabIndex = 6;
			this.ICButtonDeleteMapFile.Text = "Delete";
			this.ICButtonDeleteMapFile.Click += new System.EventHandler(this.ICButtonDeleteMapFile_Click);
			// 
			// ICComboMapFile
			// 
			this.ICComboMapFile.BackColor = System.Drawing.Color.White;
			this.ICComboMapFile.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.ICComboMapFile.Location = new System.Drawing.Point(116, 72);
			this.ICComboMapFile.Name = "ICComboMapFile";
			this.ICComboMapFile.Size = new System.Drawing.Size(156, 21);
			this.ICComboMapFile.TabIndex = 5;
			// 
			// ICLabelMapfile
			// 
			this.ICLabelMapfile.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.ICLabelMapfile.Location = new System.Drawing.Point(12, 72);
			this.ICLabelMapfile.Name = "ICLabelMapfile";
			this.ICLabelMapfile.Size = new System.Drawing.Size(104, 23);
			this.ICLabelMapfile.TabIndex = 18;
			this.ICLabelMapfile.Text = "Genome Map File:";
			this.ICLabelMapfile.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// ICComboFileFormat
			// 
			this.ICComboFileFormat.BackColor = System.Drawing.Color.White;
			this.ICComboFileFormat.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.ICComboFileFormat.Location = new System.Drawing.Point(116, 48);
			this.ICComboFileFormat.Name = "ICComboFileFormat";
			this.ICComboFileFormat.Size = new System.Drawing.Size(156, 21);
			this.ICComboFileFormat.TabIndex = 3;
			// 
			// ICLabelFile
			// 
			this.ICLabelFile.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.ICLabelFile.Location = new System.Drawing.Point(12, 48);
			this.ICLabelFile.Name = "ICLabelFile";
			this.ICLabelFile.Size = new System.Drawing.Size(104, 23);
			this.ICLabelFile.TabIndex = 16;
			this.ICLabelFile.Text = "File Format:";
			this.ICLabelFile.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// ICComboGeneType
			// 
			this.ICComboGeneType.BackColor = System.Drawing.Color.White;
			this.ICComboGeneType.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.ICComboGeneType.ItemHeight = 13;
			this.ICComboGeneType.Location = new System.Drawing.Point(116, 24);
			this.ICComboGeneType.Name = "ICComboGeneType";
			this.ICComboGeneType.Size = new System.Drawing.Size(156, 21);
			this.ICComboGeneType.TabIndex = 1;
			// 
			// ICLabelGenome
			// 
			this.ICLabelGenome.BackColor = System.Drawing.Color.LightSteelBlue;
			this.ICLabelGenome.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.ICLabelGenome.ForeColor = System.Drawing.Color.Navy;
			this.ICLabelGenome.Location = new System.Drawing.Point(12, 24);
			this.ICLabelGenome.Name = "ICLabelGenome";
			this.ICLabelGenome.Size = new System.Drawing.Size(104, 23);
			this.ICLabelGenome.TabIndex = 4;
			this.ICLabelGenome.Text = "Genome Type:";
			this.ICLabelGenome.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// FileLookupRemoveForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.BackColor = System.Drawing.Color.LightSteelBlue;
			this.ClientSize = new System.Drawing.Size(362, 154);
			this.Controls.Add(this.ICGroupBox1);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.ForeColor = System.Drawing.Color.Navy;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "FileLookupRemoveForm";
			this.Text = "Remove Genome Type and Map File";
			this.TopMost = true;
			this.Load += new System.EventHandler(this.FileLookupRemove_Load);
			this.ICGroupBox1.ResumeLayout(false);
			this.ResumeLayout(false);
		}


		/// <summary>
		/// Rebuilds all three lists from disk; each delete handler calls it again so the lists
		/// match the folders afterwards.
		/// </summary>
		private void FileLookupRemove_Load(object sender, System.EventArgs e)
		{
			string sDataDirectory;

			sDataDirectory = objMainForm.getDataDirectory() + @"/GeneType";
			string[] sFileName = Directory.GetFiles(sDataDirectory);
			int iPos = 0;
			int iLength = 0;
			ICComboGeneType.Items.Clear();
			ICComboGeneType.Items.Add("<select>");
			for (int i=0; i<sFileName.Length; i++)
			{
				// The name is the text after the last "/": for "data/GeneType/human.txt", iPos =
				// 13 + 1 = 14 and iLength = 23 - 14 = 9, giving "human.txt"; with no "/" at all,
				// iPos is 0 and the whole path is kept.
				iPos = sFileName[i].LastIndexOf(@"/")+1;
				iLength = sFileName[i].Length - iPos;
				ICComboGeneType.Items.Add(sFileName[i].Substring(iPos, iLength));
			}
			// DropDownList limits choices to listed names, and index 0 selects the "<select>"
			// placeholder that every delete handler rejects.
			ICComboGeneType.DropDownStyle = ComboBoxStyle.DropDownList;
			ICComboGeneType.SelectedIndex = 0;
			
			sDataDirectory = objMainForm.getDataDirectory() + @"/FileFormat";
			sFileName = Directory.GetFiles(sDataDirectory);
			ICComboFileFormat.Items.Clear();
			ICComboFileFormat.Items.Add("<select>");
			for (int i=0; i<sFileName.Length; i++)
			{
				iPos = sFileName[i].LastIndexOf(@"/")+1;
				iLength = sFileName[i].Length - iPos;
				// Any path containing "(new)" anywhere, not only in its name, is left out, so such
				// formats cannot be deleted here.
				if (sFileName[i].IndexOf("(new)")<0)
				{
					ICComboFileFormat.Items.Add(sFileName[i].Substring(iPos, iLength));
				}
			}
			ICComboFileFormat.DropDownStyle = ComboBoxStyle.DropDownList;
			ICComboFileFormat.SelectedIndex = 0;		
			
			sDataDirectory = objMainForm.getDataDirectory() + @"/MapFile";
			sFileName = Directory.GetFiles(sDataDirectory);
			// Only the map file list is sorted; the other two keep the order Directory.GetFiles
			// returned.
			Array.Sort(sFileName);
			ICComboMapFile.Items.Clear();
			ICComboMapFile.Items.Add("<select>");
			for (int i=0; i<sFileName.Length; i++)
			{
				iPos = sFileName[i].LastIndexOf(@"/")+1;
				iLength = sFileName[i].Length - iPos;
				// Paths containing "(none)" are kept out of the map file list in the same way.
				if (sFileName[i].IndexOf("(none)")<0)
				{
					ICComboMapFile.Items.Add(sFileName[i].Substring(iPos, iLength));
				}
			}
			ICComboMapFile.DropDownStyle = ComboBoxStyle.DropDownList;
			ICComboMapFile.SelectedIndex = 0;		

			ICComboGeneType.Focus();
		}


		private void ICButtonDeleteGenomeType_Click(object sender, System.EventArgs e)
		{
			// The placeholder is a plain string item, so comparing to it tells whether a real file
			// is chosen.
			if (ICComboGeneType.SelectedItem.Equals("<select>"))
			{
				MessageBox.Show("Please select a file name");
				return;
			}

			string sDataDirectory = objMainForm.getDataDirectory() + @"/experiments/";
			string[] sProjectDir = Directory.GetDirectories(sDataDirectory);
			bool liveReference = false;
			string sExpFolder = "";
			for (int i=0; i<sProjectDir.Length; i++)
			{
				// Only the first line of the first data file of the experiment's first treated
				// folder (treated, or treated-1, treated-2 ... with replicate groups) is read.
				StreamReader sRead = new StreamReader(Directory.GetFiles(Directory.GetDirectories(sProjectDir[i], "treated*")[0])[0]);
				string aLine = sRead.ReadLine();
				sRead.Close();
				// Fields are tab-separated; a field containing "GeneType" yields its value from
				// between the first and second "=", e.g. "GeneType=human.txt" gives "human.txt".
				String[] sLineParse = aLine.Split('\t');
				for (int j=0; j<sLineParse.Length; j++)
				{
					if (sLineParse[j].IndexOf("GeneType")>=0)
					{
						String sValue = sLineParse[j].Split('=')[1].ToString();
						// The combo item is a string, so this is an exact, case-sensitive text
						// match.
						if (sValue.Equals(ICComboGeneType.SelectedItem))
						{
							liveReference = true;
							// The name is taken from the last "/" onward, slash included, so
							// ".../experiments/exp1" adds "\n/exp1" to the list.
							sExpFolder += "\n" + sProjectDir[i].Substring(sProjectDir[i].LastIndexOf(@"/"), sProjectDir[i].Length - sProjectDir[i].LastIndexOf(@"/"));
							// One match is enough for this experiment; the loop moves on to the
							// next experiment folder.
							break;
						}
					}
				}
			}
			// A single referencing experiment blocks the delete, and all matches are listed in the
			// message.
			if (liveReference)
			{
				MessageBox.Show("Error!  The following experiments have a reference to this file.  You can not delete this genome type '" + ICComboGeneType.SelectedItem + "'.\n" + sExpFolder);
				return;
			}

			string sMsg = "Are you sure you want to delete this genome type '" + ICComboGeneType.SelectedItem + "'";
			string sCaption = "Warning!!!";
			MessageBoxButtons buttons = MessageBoxButtons.YesNo;
			DialogResult result;
			// Yes is the default button, so pressing Enter confirms the deletion.
			result = MessageBox.Show(this, sMsg, sCaption, buttons, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, MessageBoxOptions.RightAlign); 
			if (result == DialogResult.Yes) 
			{
				// The full path is rebuilt from the displayed name, so the deleted file is the one
				// shown in the list.
				string sLookupDir = objMainForm.getDataDirectory() + @"/GeneType/" + ICComboGeneType.SelectedItem;
				System.IO.File.Delete(sLookupDir);
			}
			// The reload runs even after No, resetting every combo box to "<select>".
			this.FileLookupRemove_Load(sender, e);
		}

		/// <summary>
		/// Unlike the other two handlers, file formats are deleted without scanning experiments for
		/// references.
		/// </summary>
		private void ICButtonDeleteFileFormat_Click(object sender, System.EventArgs e)
		{
			if (ICComboFileFormat.SelectedItem.Equals("<select>"))
			{
				MessageBox.Show("Please select a file name");
				return;
			}

			string sMsg = "Are you sure you want to delete this file format '" + ICComboFileFormat.SelectedItem + "'";
			string sCaption = "Warning!!!";
			MessageBoxButtons buttons = MessageBoxButtons.YesNo;
			DialogResult result;
			result = MessageBox.Show(this, sMsg, sCaption, buttons, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, MessageBoxOptions.RightAlign); 
			if (result == DialogResult.Yes) 
			{
				string sLookupDir = objMainForm.getDataDirectory() + @"/FileFormat/" + ICComboFileFormat.SelectedItem;
				System.IO.File.Delete(sLookupDir);
			}
			this.FileLookupRemove_Load(sender, e);
		}

		private void ICButtonDeleteMapFile_Click(object sender, System.EventArgs e)
		{
			if (ICComboMapFile.SelectedItem.Equals("<select>"))
			{
				MessageBox.Show("Please select a file name");
				return;
			}

			string sDataDirectory = objMainForm.getDataDirectory() + @"/experiments/";
			string[] sProjectDir = Directory.GetDirectories(sDataDirectory);
			bool liveReference = false;
			string sExpFolder = "";
			for (int i=0; i<sProjectDir.Length; i++)
			{
				StreamReader sRead = new StreamReader(Directory.GetFiles(Directory.GetDirectories(sProjectDir[i], "treated*")[0])[0]);
				string aLine = sRead.ReadLine();
				sRead.Close();
				String[] sLineParse = aLine.Split('\t');
				for (int j=0; j<sLineParse.Length; j++)
				{
					// Any field whose text contains "MapFile" is checked, using the same "=" split
					// and exact match as the genome type scan.
					if (sLineParse[j].IndexOf("MapFile")>=0)
					{
						String sValue = sLineParse[j].Split('=')[1].ToString();
						if (sValue.Equals(ICComboMapFile.SelectedItem))
						{
							liveReference = true;
							sExpFolder += "\n" + sProjectDir[i].Substring(sProjectDir[i].LastIndexOf(@"/"), sProjectDir[i].Length - sProjectDir[i].LastIndexOf(@"/"));
							break;
						}
					}
				}
			}
			if (liveReference)
			{
				MessageBox.Show("Error!  The following experiments have a reference to this file.  You can not delete this map file '" + ICComboMapFile.SelectedItem + "'.\n" + sExpFolder);
				return;
			}
			
			string sMsg = "Are you sure you want to delete this map file '" + ICComboMapFile.SelectedItem + "'";
			string sCaption = "Warning!!!";
			MessageBoxButtons buttons = MessageBoxButtons.YesNo;
			DialogResult result;
			result = MessageBox.Show(this, sMsg, sCaption, buttons, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, MessageBoxOptions.RightAlign); 
			if (result == DialogResult.Yes) 
			{
				string sLookupDir = objMainForm.getDataDirectory() + @"/MapFile/" + ICComboMapFile.SelectedItem;
				System.IO.File.Delete(sLookupDir);
			}
			// Refreshing the lists removes the deleted name and returns the selection to the
			// placeholder.
			this.FileLookupRemove_Load(sender, e);
		}

		/// <summary>
		/// Closing is the only way out besides the window's own close box; nothing is returned to
		/// the main form.
		/// </summary>
		private void ICButtonClose_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
	}
}
