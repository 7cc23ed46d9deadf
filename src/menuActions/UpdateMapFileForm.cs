/*
 * A dialog that lets the user pick a gene type and a map file from the application's data
 * directory, then rewrites the header line of the data files in an experiment's gene-list, raw and
 * treated subfolders. On load it fills two drop-down lists with file names from the GeneType and
 * MapFile folders, each headed by a "<select>" placeholder, and shows the experiment folder's
 * name. The update button refuses to run while either list shows the placeholder. It then rewrites
 * each file through a temp.dat file in the experiment folder and closes the form.
 */
namespace microArray.menuActions
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;

    public class UpdateMapFileForm : Form
    {
        /// <summary>
        /// Owner form; the load handler reads its getDataDirectory() result to locate the GeneType
        /// and MapFile folders.
        /// </summary>
        private MainForm objMainForm;
        private ComboBox ICComboMapFile;
        private GroupBox ICGroupBox1;
        private ComboBox ICComboGeneType;
        private Button ICButtonClose;
        private Label ICLabelMapfile;
        private Label ICLabelGenome;
        private Label ICLabelFileName;
        private Button ICButtonUpdateNow;
        /// <summary>
        /// Experiment folder whose subfolders are scanned and where temp.dat is written; its last
        /// "/"-separated segment is shown in the label.
        /// </summary>
        private string strExperimentPath = "";
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Both arguments must be stored here, because the Load handler reads them when the form is
        /// first shown.
        /// </summary>
        public UpdateMapFileForm(MainForm objMainForm_in, string strExperimentPath_in)
        {
            this.InitializeComponent();
            this.objMainForm = objMainForm_in;
            this.strExperimentPath = strExperimentPath_in;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.ICGroupBox1 = new System.Windows.Forms.GroupBox();
            this.ICLabelFileName = new System.Windows.Forms.Label();
            this.ICButtonUpdateNow = new System.Windows.Forms.Button();
            this.ICButtonClose = new System.Windows.Forms.Button();
            this.ICComboMapFile = new System.Windows.Forms.ComboBox();
            this.ICLabelMapfile = new System.Windows.Forms.Label();
            this.ICComboGeneType = new System.Windows.Forms.ComboBox();
            this.ICLabelGenome = new System.Windows.Forms.Label();
            this.ICGroupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // ICGroupBox1
            // 
            this.ICGroupBox1.Controls.Add(this.ICLabelFileName);
            this.ICGroupBox1.Controls.Add(this.ICButtonUpdateNow);
            this.ICGroupBox1.Controls.Add(this.ICButtonClose);
            this.ICGroupBox1.Controls.Add(this.ICComboMapFile);
            this.ICGroupBox1.Controls.Add(this.ICLabelMapfile);
            this.ICGroupBox1.Controls.Add(this.ICComboGeneType);
            this.ICGroupBox1.Controls.Add(this.ICLabelGenome);
            this.ICGroupBox1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
            this.ICGroupBox1.Location = new System.Drawing.Point(0, 4);
            this.ICGroupBox1.Name = "ICGroupBox1";
            this.ICGroupBox1.Size = new System.Drawing.Size(358, 140);
            this.ICGroupBox1.TabIndex = 12;
            this.ICGroupBox1.TabStop = false;
            this.ICGroupBox1.Text = "Map File Update";
            // 
            // ICLabelFileName
            // 
            this.ICLabelFileName.Location = new System.Drawing.Point(8, 24);
            this.ICLabelFileName.Name = "ICLabelFileName";
            this.ICLabelFileName.Size = new System.Drawing.Size(344, 23);
            this.ICLabelFileName.TabIndex = 19;
            this.ICLabelFileName.Text = "Update Genome Type and Map file for";
            // 
            // ICButtonUpdateNow
            // 
            this.ICButtonUpdateNow.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ICButtonUpdateNow.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
            this.ICButtonUpdateNow.ForeColor = System.Drawing.Color.Navy;
            this.ICButtonUpdateNow.Location = new System.Drawing.Point(216, 104);
            this.ICButtonUpdateNow.Name = "ICButtonUpdateNow";
            this.ICButtonUpdateNow.Size = new System.Drawing.Size(80, 20);
            this.ICButtonUpdateNow.TabIndex = 4;
            this.ICButtonUpdateNow.Text = "Update Now";
            this.ICButtonUpdateNow.Click += new System.EventHandler(this.button1_Click);
            // 
            // ICButtonClose
            // 
            this.ICButtonClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ICButtonClose.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
            this.ICButtonClose.ForeColor = System.Drawing.Color.Navy;
            this.ICButtonClose.Location = new System.Drawing.Point(140, 104);
            this.ICButtonClose.Name = "ICButtonClose";
            this.ICButtonClose.Size = new System.Drawing.Size(72, 20);
            this.ICButtonClose.TabIndex = 3;
            this.ICButtonClose.Text = "Cancel";
            this.ICButtonClose.Click += new System.EventHandler(this.ICButtonClose_Click);
            // 
            // ICComboMapFile
            // 
            this.ICComboMapFile.BackColor = System.Drawing.Color.White;
            this.ICComboMapFile.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
            this.ICComboMapFile.Location = new System.Drawing.Point(140, 80);
            this.ICComboMapFile.Name = "ICComboMapFile";
            this.ICComboMapFile.Size = new System.Drawing.Size(156, 21);
            this.ICComboMapFile.TabIndex = 2;
            // 
            // ICLabelMapfile
            // 
            this.ICLabelMapfile.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
            this.ICLabelMapfile.Location = new System.Drawing.Point(36, 72);
            this.ICLabelMapfile.Name = "ICLabelMapfile";
            this.ICLabelMapfile.Size = new System.Drawing.Size(104, 23);
            this.ICLabelMapfile.TabIndex = 18;
            this.ICLabelMapfile.Text = "Genome Map File:";
            this.ICLabelMapfile.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ICComboGeneType
            // 
            this.ICComboGeneType.BackColor = System.Drawing.Color.White;
            this.ICComboGeneType.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
            this.ICComboGeneType.ItemHeight = 13;
            this.ICComboGeneType.Location = new System.Drawing.Point(140, 56);
            this.ICComboGeneType.Name = "ICComboGeneType";
            this.ICComboGeneType.Size = new System.Drawing.Size(156, 21);
            this.ICComboGeneType.TabIndex = 1;
            // 
            // ICLabelGenome
            // 
            this.ICLabelGenome.BackColor = System.Drawing.Color.LightSteelBlue;
            this.ICLabelGenome.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
            this.ICLabelGenome.ForeColor = System.Drawing.Color.Navy;
            this.ICLabelGenome.Location = new System.Drawing.Point(36, 56);
            this.ICLabelGenome.Name = "ICLabelGenome";
            this.ICLabelGenome.Size = new System.Drawing.Size(104, 23);
            this.ICLabelGenome.TabIndex = 4;
            this.ICLabelGenome.Text = "Genome Type:";
            this.ICLabelGenome.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // UpdateMapFileForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
            this.BackColor = System.Drawing.Color.LightSteelBlue;
            this.ClientSize = new System.Drawing.Size(362, 146);
            this.Controls.Add(this.ICGroupBox1);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.ForeColor = System.Drawing.Color.Navy;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "UpdateMapFileForm";
            this.Text = "Genome Type & Map File Update";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.FileLookupRemove_Load);
            this.ICGroupBox1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion


        /// <summary>
        /// Lists each file name without its folder prefix, so the combo texts later written into
        /// headers are bare file names.
        /// </summary>
        private void FileLookupRemove_Load(object sender, System.EventArgs e)
        {
            string strDataPath = "";
            string[] strFiles;
            int intLastIndex;
            int intNameLength;

            strDataPath = objMainForm.getDataDirectory() + "/GeneType";
            strFiles = Directory.GetFiles(strDataPath);

            intLastIndex = 0;
            intNameLength = 0;

            ICComboGeneType.Items.Clear();
            this.ICComboGeneType.Items.Add("<select>");

            for (int index = 0; index < strFiles.Length; index++)
            {
                // Keeps the text after the last "/": for "data/GeneType/human" the last "/" is at
                // 13, so the substring starts at 14 with length 5, giving "human". A path without
                // "/" gives -1 + 1 = 0, keeping the whole path.
                intLastIndex = strFiles[index].LastIndexOf("/") + 1;
                intNameLength = strFiles[index].Length - intLastIndex;
                this.ICComboGeneType.Items.Add(strFiles[index].Substring(intLastIndex, intNameLength));
            }

            // DropDownList stops free typing, and selecting index 0 starts on the placeholder that
            // button1_Click rejects.
            ICComboGeneType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ICComboGeneType.SelectedIndex = 0;

            strDataPath = objMainForm.getDataDirectory() + "/MapFile";
            strFiles = Directory.GetFiles(strDataPath);
            // Only the map file list is sorted; gene types keep the order Directory.GetFiles
            // returns.
            Array.Sort(strFiles);

            intLastIndex = 0;
            intNameLength = 0;

            ICComboMapFile.Items.Clear();

            this.ICComboMapFile.Items.Add("<select>");

            for (int index = 0; index < strFiles.Length; index++)
            {
                intLastIndex = strFiles[index].LastIndexOf("/") + 1;
                intNameLength = strFiles[index].Length - intLastIndex;
                this.ICComboMapFile.Items.Add(strFiles[index].Substring(intLastIndex, intNameLength));
            }

            ICComboMapFile.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ICComboMapFile.SelectedIndex = 0;

            ICComboGeneType.Focus();

            // Takes the last path segment, so "exp/run1" gives "run1".
            string strTemp = strExperimentPath.Substring(strExperimentPath.LastIndexOf("/") + 1, strExperimentPath.Length - strExperimentPath.LastIndexOf("/") - 1);
                    
            // Appends to the designer text, giving e.g. "Update Genome Type and Map file for
            // 'run1'."
            ICLabelFileName.Text = ICLabelFileName.Text + " '" + strTemp + "'.";
        }

        private void ICButtonClose_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        private void button1_Click(object sender, System.EventArgs e)
        {
            // Both checks compare the selected item with the placeholder string added in the load
            // handler.
            if (ICComboGeneType.SelectedItem.Equals("<select>"))
            {
                MessageBox.Show("Please select a Gene Type.");
                return;
            }
            else if (ICComboMapFile.SelectedItem.Equals("<select>"))
            {
                MessageBox.Show("Please select a Map File.");
                return;
            }

            this.Cursor = Cursors.WaitCursor;

            StreamReader objInfo;
            StreamWriter objTempInfo;
            string strLine;

            // Update all data files for which Map and gene type is set
            // Files for update are in Raw, Gene-List, and Treated Folders.
            string[] dataFolder;
            string[] dataFiles;

            dataFolder  = Directory.GetDirectories(strExperimentPath);

            for (int outer = 0; outer < dataFolder.Length; outer++)
            {
                // A plain substring test, so any subfolder path containing "/gene-list", "/raw" or
                // "/treated" anywhere, such as "/rawdata", is processed.
                if (dataFolder[outer].IndexOf("/gene-list") >=0 || dataFolder[outer].IndexOf("/raw") >= 0  || dataFolder[outer].IndexOf("/treated") >= 0 )
                {
                    dataFiles = Directory.GetFiles(dataFolder[outer]);
                    for (int inner = 0; inner < dataFiles.Length; inner++)
                    {
                        // Clears any leftover temp.dat so that File.Copy, which does not
                        // overwrite, can create it.
                        File.Delete(strExperimentPath + "/temp.dat");
                        File.Copy(dataFiles[inner], strExperimentPath + "/temp.dat");

                        objInfo = new StreamReader(dataFiles[inner]);
                        // StreamWriter opened on a path overwrites it, so the copied content is
                        // replaced by what is written below.
                        objTempInfo = new StreamWriter(strExperimentPath + "/temp.dat");

                        strLine = objInfo.ReadLine();
                        // An empty data file is left unchanged and its temp file removed.
                        if (strLine == null)
                        {
                            objTempInfo.Close();
                            objInfo.Close();
                            File.Delete(strExperimentPath + "/temp.dat");
                            continue;
                        }
                        // The header holds tab-separated key=value fields. MapFile and GeneType
                        // values are replaced and all other fields are kept in order.
                        // "GeneType=a\tMapFile=b\tX=1" becomes "GeneType=human\tMapFile=m1\tX=1".
                        // Keys that are absent are not added.
                        string[] strParam = strLine.Split(new char[] { '\t' });
                        string strFinalLine = "";
                        for (int frstIndex = 0; frstIndex < strParam.Length; frstIndex++)
                        {
                            if (strParam[frstIndex].Split(new char[] { '=' })[0].Equals("MapFile"))
                            {
                                if (frstIndex == 0)
                                {
                                    // With DropDownList style, Text equals the selected item's
                                    // text.
                                    strFinalLine += "MapFile=" + this.ICComboMapFile.Text;
                                }
                                else
                                {
                                    strFinalLine += "\tMapFile=" + this.ICComboMapFile.Text;
                                }
                                continue;
                            }

                            if (strParam[frstIndex].Split(new char[] { '=' })[0].Equals("GeneType"))
                            {
                                if (frstIndex == 0)
                                {
                                    strFinalLine += "GeneType=" + this.ICComboGeneType.Text;
                                }
                                else
                                {
                                    strFinalLine += "\tGeneType=" + this.ICComboGeneType.Text;
                                }
                                continue;
                            }

                            // A tab goes before every field except the first, which rebuilds the
                            // original separators.
                            if (frstIndex == 0)
                            {
                                strFinalLine += strParam[frstIndex];
                            }
                            else
                            {
                                strFinalLine += "\t" + strParam[frstIndex];
                            }
                        }

                        objTempInfo.WriteLine(strFinalLine);

                        // Lines after the header are copied verbatim.
                        strLine = objInfo.ReadLine();
                        while (strLine != null)
                        {
                            objTempInfo.WriteLine(strLine);
                            strLine = objInfo.ReadLine();
                        }

                        // Both streams are closed before the delete and move, which cannot run
                        // while the files are open.
                        objTempInfo.Close();
                        objInfo.Close();

                        // File.Move does not overwrite, so the original is deleted first and
                        // temp.dat then takes its name.
                        File.Delete(dataFiles[inner]);
                        File.Move(strExperimentPath + "/temp.dat", dataFiles[inner]);
                    }

                }

            }
         
            this.Cursor = Cursors.Default;
            // Reached only after every matching file has been rewritten, so the message confirms
            // the whole experiment.
            MessageBox.Show("Information Updated");
            this.Close();
        }
    }
}
