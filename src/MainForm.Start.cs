using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.IO;

using microArray.common;
using microArray.replicate;

namespace microArray {
    public partial class MainForm : Form, IMessageFilter {
        #region Variable declaration
        private microArray.common.HelpForm objHelpForm = null;
        private bool blnPlotsFirstTime = true;
        private bool blnSCluterFirstTime = true;

        private bool blnLicenseDisabled = false;
        
        private microArray.common.QuickViewForm[] arrQuickViewForm = null;
        private microArray.common.ViewDetailForm[] arrViewDetailForm = null;
        private microArray.common.SaveFileForm[] arrSaveFileForm = null;
        
        private microArray.replicate.ReplicateAlgorithms objReplicateAlgorithms;

        private bool blnMouseDown = false; // boolean to check if the mouse button is pressed
        private Point m_StartingPoint; // storing starting point mouse click and drag
        private Point m_EndingPoint; // storing ending point of mouse click and drag

        private Graphics grphSFilter = null; // graphics for plots  for SFilter
        private Graphics grphRFilter = null; // graphics for plots for RFilter
        private Graphics grphVenn = null; // graphics for plots for Venn
        
        private int intQuickViewFormCount = 0; // counter to keep track of the total number of Quick View windows
        private int intViewDetailFormCount = 0; // counter to keep track of the total number of view detail window
        private int intSaveFileFormCount = 0; // counter to keep track of the total number of save file window

        private bool blnSortSCluster = false;
        private bool blnFirstRunSFilter = true; // flag to determine if SFilter run first time for default window size 
        private bool blnFirstRunRFilter = true; // flag to determine if RFilter run first time for default window size 

        private int intKeepHeightSearch = 0; // keep the height if window set to default anytime
        private int intKeepHeightSCluster = 0; // keep the height if window set to default anytime
        private int intKeepHeightSFilter = 0; // keep the height if window set to default anytime
        private int intKeepHeightRTree = 0; // keep the height if window set to default anytime
        private int intKeepHeightRSort = 0; // keep the height if window set to default anytime
        private int intKeepHeightRSort2 = 0; // keep the height if window set to default anytime
        private int intKeepHeightRFilter = 0; // keep the height if window set to default anytime
        private int intKeepHeightVenn = 0; // keep the height if window set to default anytime
        private int intKeepHeightGeneSet = 0;
        private int intKeepHeightANOVA = 0;

        
        private int intStartSClusterY = 0; // Store the Start Y point where selected in the Standard profile
        private int intEndSClusterY = 0; // Store the End Y point where selected in the Standard profile
        private int intSelectedClusterYStart = 0; // Store the Start Y point where selected in the Search, RFilter, RSort, VENN and Evaluate GeneID/Identifier List
        private int intSelectedClusterYEnd = 0; // Store the End Y point where selected in the Search, RFilter, RSort, VENN and Evaluate GeneID/Identifier List
        private int intNumVenn = 0; // Store the counter for number of file being loaded into the RFilter, RSort or VENN
        private int intSFilterNumIterations = 0; // Store the maximum number of iterations for SFilter

        private bool blnAllowSaveSearch = false; // Boolean to check if save button can be active for Search
        private bool blnAllowSaveSFilter = false; // Boolean to check if save button can be active for SFilter
        private bool blnClusterMouseUp = false; // Boolean to allow graph to re-adjust by dragging the divider line

        private string strUserDataDir = ""; // store the directory path for user data
        private string strMessage = ""; // temporary message to store text for a message box

        private int intRFilterRun = 0; // store if rfilter was run once
        private int intRFilterCount = 0; // store the total number of analysis being loaded into the RFilter list
        private bool blnRanRFilter = false; // boolean to allow add the number of RFilter to be ran 

        private int intClusterBarHeight = 2; // store the number of row cluster label get wider

        private string strPlotType = "R vs G"; // Store plot type selected
        private string strPlotLabName = ""; // store analysis id to copy into the plot name when creating a new plot

        private string strSFilterMessage = ""; // message to include in the result file of SFilter
        private string strRFilterMessage = ""; // message to include in the result file of RFilter
        private string strRSortMessage = ""; // message to include in the result file of RSort
        private string strSClusterMessage = ""; // message to include in the result file of SCluster
        private string strANOVAMessage = ""; // message to include in the result file of ANOVA
        private string strGeneSetMessage = ""; // message to include in the result file of GeneSets

        private string strCurrentMapFileSearch = ""; // store the current map file for the Search module
        private string strCurrentMapFileVenn = ""; // store the current map file for the Venn module
        private string strCurrentMapFileRFilter = ""; // store the current map file for the RFilter module
        private string strCurrentMapFileSFilter = ""; // store the current map file for the SFilter module
        private string strCurrentMapFileRSort = ""; // store the current map file for the RSort module
        private string strCurrentMapFileSCluster = ""; // store the current map file for the SCluster module
        private string strCurrentMapFileANOVA = ""; // store the current map file for the ANOVA module
        private string strCurrentMapFileGeneSet = ""; // store the current map file for the GeneSet module

        private string strSearchLabName = ""; // store analysis id of the search plot for updatign the search plot if used
        private string strSClusterLabName = ""; // store analysis id of the SCluster plot for updatign the search plot if used
        private string strVennLabName = ""; // store analysis id of the Venn plot for updatign the search plot if used
        private string strANOVALabName = ""; // store analysis id of the ANOVA plot for updatign the search plot if used
        private string strGeneSetLabName = ""; // store analysis id of the GeneSet plot for updatign the search plot if used
        private string strSClusterFileName = ""; // store analysis id of the SCluster str plot for updatign the search plot if used
        private string strVennFileName = ""; // store analysis id of the Venn str plot for updatign the search plot if used
        private string strRTreeLabName = ""; // store analysis id of the Replicate Tree plot for updatign the search plot if used

        private string strStatusBarPlot = ""; // store the status bar text for Plot
        private string strStatusBarSearch = ""; // store the status bar text for Search
        private string strStatusBarSFilter = ""; // store the status bar text for SFilter
        private string strStatusBarSCluster = ""; // store the status bar text for SCluster
        private string strStatusBarRFilter = ""; // store the status bar text for RFilter
        private string strStatusBarRSort = ""; // store the status bar text for RSort
        private string strStatusBarGeneTree = ""; // store the status bar text for Replciate Tree
        private string strStatusBarVenn = ""; // store the status bar text for VENN
        private string strStatusBarANOVA = ""; // store the status bar text for ANOVA
        private string strStatusBarGeneSet = ""; // store the status bar text for GeneSet
        private string [] arrVennFiles = null; // list of VENN files of the Venn list

        private string [] arrPlotFile; // store the location of each plot file
        private microArray.common.GeneTable [] objGeneTablePlot;

        private string strVennFile1 = ""; // first file of the Venn list
        private string strVennFile2 = ""; // second file of the Venn list
        private string strVennFile3 = ""; // third file of the Venn list
        private string strVennFile4 = ""; // fourth file of the Venn list

        private microArray.common.GeneMap objGeneMapSearch = null; // map file reference for the Search module
        private microArray.common.GeneMap objGeneMapRFilter = null; // map file reference for the RFilter module
        private microArray.common.GeneMap objGeneMapRSort = null; // map file reference for the RSort module
        private microArray.common.GeneMap objGeneMapSFilter = null; // map file reference for the SFilter module
        private microArray.common.GeneMap objGeneMapVenn = null; // map file reference for the Venn module
        private microArray.common.GeneMap objGeneMapSCluster = null; // map file reference for the SCluster module
        private microArray.common.GeneMap objGeneMapANOVA = null; // map file reference for the ANOVA module
        private microArray.common.GeneMap objGeneMapGeneSet = null; // map file reference for the GeneSet module

        private string strGeneSetMapFile = ""; // location of the GeneSet map file that user selected

        private int intRvsG_X = 0; // keep track of x position of mouse location when clicking on the R vs G plot
        private int intRvsG_Y = 0; // keep track of y position of mouse location when clicking on the R vs G plot

        private bool blnRePlot = false; // chekc if data was filtered, exclude, or gridline was changed and force it to replot
        private bool blnPlotLabelChanged = false; // check if plot title was changed to see if the plot needs redrawing

        private int intRTreeNumNodes = 0; // keep track on number of nodes were created in replicate tree

        private int intPlotNumFileLoaded = 0;
        #endregion

        public MainForm() {
            // Determine if directories exists
            if (!Directory.Exists(Directory.GetCurrentDirectory().ToString() + "/data")) {
                Directory.CreateDirectory(Directory.GetCurrentDirectory().ToString() + "/data");
            }

            // Determine if directories exists
            if (!Directory.Exists(Directory.GetCurrentDirectory().ToString() + "/data/experiments")) {
                Directory.CreateDirectory(Directory.GetCurrentDirectory().ToString() + "/data/experiments");
            }

            // asign the user data dir
            this.strUserDataDir = Directory.GetCurrentDirectory().ToString() + "/data";

            // import all older dataset from old project to new project
            string strPath = Directory.GetCurrentDirectory().ToString();
            // Takes the parent of the working directory, so every other folder beside the install
            // that holds a data folder is treated as an older install and scanned for data to
            // carry over.
            strPath = strPath.Substring(0, strPath.LastIndexOf("/"));
            string[] arrSiblingDir = Directory.GetDirectories(strPath);
            // Set to true for each sibling folder once it has been processed; nothing in this file
            // reads it back afterwards.
            bool[] arrValConvert = new bool[arrSiblingDir.Length];

            
            // firsly, migrate the EXPERIMENTS AND MAPFILE only once
            bool blnImport = false; // check to ask if you would like to import the experiments or not
            bool blnRemoveOldExperiments = false; // check if the user wants to remove the old experiments

            // Each sibling folder is emptied at the end of its pass, whatever was imported or
            // kept, so the only way experiments survive is by being moved into the current data
            // directory first.
            for (int i = 0; i < arrSiblingDir.Length; i++) {
                if (Directory.GetCurrentDirectory().Equals(arrSiblingDir[i]) || !Directory.Exists(arrSiblingDir[i] + "/data")) {
                    // ignore if it's the same director for new project, or a folder that no install made
                    continue;
                }
                // Start the import of data
                string[] arrSiblingDirExperiment = null; // get the sub directory of each experiments
                string[] arrSiblingDirMapFile = null; // store the list of map file in the each project directory

                if (Directory.Exists(arrSiblingDir[i] + "/data/experiments/")) {
                    arrSiblingDirExperiment = Directory.GetDirectories(arrSiblingDir[i] + "/data/experiments/");
                }
                if (Directory.Exists(arrSiblingDir[i] + "/data/MapFile/")) {
                    arrSiblingDirMapFile = Directory.GetFiles(arrSiblingDir[i] + "/data/MapFile/");
                }

                
                if (arrSiblingDirExperiment != null && arrSiblingDirExperiment.Length > 0) {
                    // only prompt ones for all directories
                    if (!blnImport) {
                        //ask if user like to import all the experiments?
                        DialogResult dlgResult = MessageBox.Show("Previous version contains experiments.  Do you like to import them to the new version?", "", MessageBoxButtons.YesNo);
                        if (dlgResult.ToString().Equals("Yes")) {
                            blnImport = true;
                        }
                    }
                    if (blnImport) {
                        for (int j = 0; j < arrSiblingDirExperiment.Length; j++) {
                            // Keeps the last path segment together with its leading backslash,
                            // e.g. "C:\\old\\data\\experiments\\Lab1" gives "\\Lab1", which is why
                            // it is appended straight after "\\experiments".
                            string strExperimentDir = arrSiblingDirExperiment[j].Substring(arrSiblingDirExperiment[j].LastIndexOf('/'), arrSiblingDirExperiment[j].Length - arrSiblingDirExperiment[j].LastIndexOf('/'));
                            // An experiment whose name already exists here is not moved, and the
                            // sibling-folder cleanup below then deletes it along with the rest of
                            // the old install.
                            if (!Directory.Exists(this.getDataDirectory() + "/experiments" + strExperimentDir)) {
                                Directory.Move(arrSiblingDirExperiment[j], this.getDataDirectory() + "/experiments" + strExperimentDir);
                            }
                        }
                    } else {

                        // This prompt appears once for each sibling folder that holds experiments
                        // while import is declined, but once blnRemoveOldExperiments is true later
                        // answers cannot turn it off.
                        DialogResult dlgResult = MessageBox.Show("Do you wish to REMOVE the old experiments from previous version?", "", MessageBoxButtons.YesNo);
                        if (!blnRemoveOldExperiments && dlgResult.ToString().Equals("Yes")) {
                            blnRemoveOldExperiments = true;
                        }

                        if (blnRemoveOldExperiments) {
                            for (int j = 0; j < arrSiblingDirExperiment.Length; j++) {
                                
                                // delete the experiments directory only if the import wasn't ask
                                Directory.Delete(arrSiblingDirExperiment[j], true);
                            }
                        }
                    }
                }

                if (arrSiblingDirMapFile != null && arrSiblingDirMapFile.Length > 0) {
                    // only prompt ones for all directories
                    if (!blnImport) {
                        //ask if user like to import all the map files?
                        DialogResult dlgResult = MessageBox.Show("Previous version contains old map files.  Do you like to import them to the new version?", "", MessageBoxButtons.YesNo);
                        if (dlgResult.ToString().Equals("Yes")) {
                            blnImport = true;
                        }
                    }

                    if (blnImport) {
                        for (int j = 0; j < arrSiblingDirMapFile.Length; j++) {
                            string strMapFileDir = arrSiblingDirMapFile[j].Substring(arrSiblingDirMapFile[j].LastIndexOf('/'), arrSiblingDirMapFile[j].Length - arrSiblingDirMapFile[j].LastIndexOf('/'));
                            // Map files are files, so the existence check uses File.Exists, and a
                            // name clash is reported to the user and left behind rather than
                            // overwritten.
                            if (!File.Exists(this.getDataDirectory() + "/MapFile" + strMapFileDir)) {
                                // Directory.Move is given a file path here; the destination folder
                                // "\\MapFile" is not created anywhere in this file, so the move
                                // depends on that folder already existing.
                                Directory.Move(arrSiblingDirMapFile[j], this.getDataDirectory() + "/MapFile" + strMapFileDir);
                            } else {
                                MessageBox.Show("The mapfile '" + strMapFileDir + "' exists in the new version installation already.  You can not import this map file to the new version.");
                            }
                        }
                    } else {

                        DialogResult dlgResult = MessageBox.Show("Do you wish to REMOVE the old map files from previous version?", "", MessageBoxButtons.YesNo);
                        // Shares the removal flag with the experiment prompt above, so a Yes there
                        // also removes the old map files without regard to the answer given here.
                        if (!blnRemoveOldExperiments && dlgResult.ToString().Equals("Yes")) {
                            blnRemoveOldExperiments = true;
                        }

                        if (blnRemoveOldExperiments) {
                            for (int j = 0; j < arrSiblingDirMapFile.Length; j++) {
                                    
                                // delete the map file only if the import wasnt asked
                                File.Delete(arrSiblingDirMapFile[j]);
                            }
                        }
                    }
                }

                // process the remaining files and directories regardless the file or project directory
                string [] arrProjectDir = Directory.GetDirectories(arrSiblingDir[i]);
                string [] arrAllFiles = Directory.GetFiles(arrSiblingDir[i]);

                for (int j = 0; j < arrProjectDir.Length; j++) {
                    Directory.Delete(arrProjectDir[j], true);
                }
                for (int j = 0; j < arrAllFiles.Length; j++) {
                    File.Delete(arrAllFiles[j]);
                }
                arrValConvert[i] = true;
            }

            // clean up the temporary files before staring the application
            try {
                string strTempDir = this.strUserDataDir + "/tmp";

                // Only the files go: removing the folder itself would change the data folder's
                // time, which the trial counts from (Mono gives a folder's last change as its
                // creation time).
                if (Directory.Exists(strTempDir)) {
                    foreach (string strTempFile in Directory.GetFiles(strTempDir)) {
                        File.Delete(strTempFile);
                    }
                }
            } catch (Exception ex) {
                Console.WriteLine(ex);
            }

            // Initialize the temporary directory
            string strTmpDir = strUserDataDir + "/tmp";
            if (!Directory.Exists(strTmpDir)) {
                Directory.CreateDirectory(strTmpDir);
            }

            InitializeComponent();

            // Initialize variables
            this.objReplicateAlgorithms = new microArray.replicate.ReplicateAlgorithms();

            //associate the point array
            m_StartingPoint = new Point();
            m_EndingPoint = new Point();

            //associate the string array;
            arrPlotFile = new string[5];
            // Plot files and their gene tables go in parallel fixed slots, five at most.
            objGeneTablePlot = new microArray.common.GeneTable[5];
            
            //associate the MessageFilter; 
            Application.AddMessageFilter(this);

            //associate the child window arrays
            arrQuickViewForm = new microArray.common.QuickViewForm[10];
            arrSaveFileForm = new microArray.common.SaveFileForm[10];
            arrViewDetailForm = new microArray.common.ViewDetailForm[10];

            // The Venn diagram compares at most four files, as strVennFile1 to strVennFile4 show.
            arrVennFiles = new string[4];
        }

        protected override void Dispose( bool disposing ) {
            if( disposing ) {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose( disposing );
        } // Dispose

        private void Main_Load( object sender, EventArgs e ) {
            // associate the controls
            ICComboSFilterOptions.Items.Add("<select>");
            ICComboSFilterOptions.Items.Add("Control"); // control 
            ICComboSFilterOptions.Items.Add("Experiment"); //experiment
            ICComboSFilterOptions.Items.Add("Ratio");
            ICComboSFilterOptions.Items.Add("Flags");
            ICComboSFilterOptions.Items.Add("Percent Cutoff");
            ICComboSFilterOptions.DropDownStyle = ComboBoxStyle.DropDownList;
            ICComboSFilterOptions.SelectedIndex = 0;

            // plot sizes
            ICComboBoxPlotSize.Items.Add("2");
            ICComboBoxPlotSize.Items.Add("3");
            ICComboBoxPlotSize.Items.Add("4");
            ICComboBoxPlotSize.Items.Add("5");
            ICComboBoxPlotSize.Items.Add("6");
            ICComboBoxPlotSize.Items.Add("7");
            ICComboBoxPlotSize.Items.Add("8");
            ICComboBoxPlotSize.Items.Add("9");
            ICComboBoxPlotSize.DropDownStyle = ComboBoxStyle.DropDownList;
            ICComboBoxPlotSize.SelectedIndex = 0;

            // Initialize the pictureboxes
            Bitmap bmpPicCluster = new Bitmap(ICSFilterPlot.Width, ICSFilterPlot.Height);
            // Adding the tick count to the name keeps each run's placeholder file name distinct
            // inside tmp.
            string strFullPath = strUserDataDir + "/tmp/S" + DateTime.Now.Ticks.ToString() + ".jpeg";
            bmpPicCluster.Save(strFullPath, System.Drawing.Imaging.ImageFormat.Png);
            // Image.FromFile keeps the file locked while the image is alive, which is why the tmp
            // folder is cleared at the next start-up and not on exit.
            Image imgCluster = Image.FromFile(strFullPath);

            Bitmap bmpCircle = new Bitmap(ICPictureboxRFilterCircle.Width, ICPictureboxRFilterCircle.Height);
            string strFullPath2 = strUserDataDir + "/tmp/R" + DateTime.Now.Ticks.ToString() + ".jpeg";
            bmpCircle.Save(strFullPath2, System.Drawing.Imaging.ImageFormat.Png);
            Image imgCirlce = Image.FromFile(strFullPath2);

            // Put the image into the picturebox
            ICSFilterPlot.Image = imgCluster;
            ICPictureboxRFilterCircle.Image = imgCirlce;

            // create graphics object
            grphSFilter = Graphics.FromImage(imgCluster);
            grphSFilter.FillRectangle(new SolidBrush( Color.LightSteelBlue  ), 0, 0, ICSFilterPlot.Width, ICSFilterPlot.Height); 

            grphRFilter = Graphics.FromImage(imgCirlce);

            Bitmap bmpVennCircleDesc = new Bitmap(ICPictureBoxVennCircleDesc.Width, ICPictureBoxVennCircleDesc.Height);
            string strFullPath3 = strUserDataDir + "/tmp/V" + DateTime.Now.Ticks.ToString() + ".jpeg";
            bmpVennCircleDesc.Save(strFullPath3, System.Drawing.Imaging.ImageFormat.Png);
            Image imgVennCirlceDesc = Image.FromFile(strFullPath3);
            // Put the image into the picturebox
            ICPictureBoxVennCircleDesc.Image = imgVennCirlceDesc;
            // create graphics object
            grphVenn = Graphics.FromImage(imgVennCirlceDesc);
            grphVenn.FillRectangle(new SolidBrush( Color.LightSteelBlue ), 0, 0, ICPictureBoxVennCircleDesc.Width, ICPictureBoxVennCircleDesc.Height); 

            //Prepare the picturebox for R Tree chart
            Bitmap bmpRTreeWind = new Bitmap(ICGroupBoxRTree3.Width + ICGroupBoxExperiments.Width, ICGroupBoxRTree3.Height + ICGroupBoxRTree.Height);
            string strFullPath4 = strUserDataDir + "/tmp/RTree" + DateTime.Now.Ticks.ToString() + ".jpeg";
            bmpRTreeWind.Save(strFullPath4, System.Drawing.Imaging.ImageFormat.Png);
            Image imgRTreeWind = Image.FromFile(strFullPath4);

            // Put the image into the picturebox
            ICPictureBoxRTree.Image = imgRTreeWind;

            // assigning the the controls for RFilter
            ICComboBoxRFilter.Items.Clear();
            ICComboBoxRFilter.Items.Add("SD of Expression Ratios");
            ICComboBoxRFilter.Items.Add("Mean Ratio");
            ICComboBoxRFilter.Items.Add("Coefficient of Variation");
            ICComboBoxRFilter.Items.Add("T-Test");
            ICComboBoxRFilter.Items.Add("Logical Agreement");
            ICComboBoxRFilter.Items.Add("Sample Used");

            // associating the search Options for 
            //--> Search
            // --> RFilter
            // --> RSort
            // --> SCluster
            ICComboBoxRFilterSearch.Items.Add("Search by Gene ID");
            ICComboBoxRFilterSearch.Items.Add("Search by Gene Name");
            ICComboBoxRFilterSearch.Items.Add("Search by Description");

            ICComboBoxSFilterSearch.Items.Add("Search by Gene ID");
            ICComboBoxSFilterSearch.Items.Add("Search by Gene Name");
            ICComboBoxSFilterSearch.Items.Add("Search by Description");

            ICComboBoxRSortSearch.Items.Add("Search by Gene ID");
            ICComboBoxRSortSearch.Items.Add("Search by Gene Name");
            ICComboBoxRSortSearch.Items.Add("Search by Description");

            ICComboBoxSClusterSearch.Items.Add("Search by Gene ID");
            ICComboBoxSClusterSearch.Items.Add("Search by Gene Name");
            ICComboBoxSClusterSearch.Items.Add("Search by Description");
            ICComboBoxSClusterSearch.DropDownStyle = ComboBoxStyle.DropDown;
            // Only the SCluster search box is editable and pre-selected; the other search boxes
            // stay as drop-down lists with no selection.
            ICComboBoxSClusterSearch.SelectedIndex = 0;

            ICComboBoxANOVASearch.Items.Add("Search by Gene ID");
            ICComboBoxANOVASearch.Items.Add("Search by Gene Name");
            ICComboBoxANOVASearch.Items.Add("Search by Description");

            ICComboBoxGeneSetSearch.Items.Add("Search by Gene ID");
            ICComboBoxGeneSetSearch.Items.Add("Search by Gene Name");
            ICComboBoxGeneSetSearch.Items.Add("Search by Description");


            ICComboBoxRFilter.DropDownStyle = ComboBoxStyle.DropDownList;
            ICComboBoxRFilterSearch.DropDownStyle = ComboBoxStyle.DropDownList;

            ICComboBoxRSortSearch.DropDownStyle = ComboBoxStyle.DropDownList;
            ICComboBoxSFilterSearch.DropDownStyle = ComboBoxStyle.DropDownList;
            ICButtonRFilterGo.Enabled = false;

            // Load Category
            ICComboBoxGeneSetCategory.Items.Add("GO biological process");
            ICComboBoxGeneSetCategory.Items.Add("GO molecular function");
            ICComboBoxGeneSetCategory.Items.Add("GO cellular component");
            ICComboBoxGeneSetCategory.DropDownStyle = ComboBoxStyle.DropDownList;
            ICComboBoxGeneSetCategory.SelectedIndex = 0;

            InitialLoadTree();

            // Add extra check of user information
            string strGetLicense = ReadFromRegistry("MICROARRAY");
            if (strGetLicense == null) {
                // Because the data directory is created on first run, deleting it restarts this
                // date; e.g. a directory made on the 1st expires once today is after the 31st.
                DateTime tDateTime = Directory.GetCreationTime(strUserDataDir); // Get the creation time of the data directory
                // The licence.enc file and the missing-file case use the same 30-day rule and
                // differ only in the message shown.
                if (File.Exists(strUserDataDir + "/license.enc")) { // Assume user did not press 30 days evaluation
                    if (tDateTime.AddDays(30) < DateTime.Today) {
                        blnLicenseDisabled = true;
                        MessageBox.Show("The license has expired.  Please enter a valid license before continue using this software.");
                        WriteRegistry();
                    }
                } else if (tDateTime.AddDays(30) < DateTime.Today) {
                    blnLicenseDisabled = true;
                    MessageBox.Show("The license has expired or corrupted.  Please enter a valid license before continue using this software.");
                    WriteRegistry();
                }
            } else {
                if (strGetLicense.Equals("EVALUATION")) {
                    DateTime t2DateTime = Directory.GetCreationTime(strUserDataDir);
                    if (t2DateTime.AddDays(30) < DateTime.Today) {
                        blnLicenseDisabled = true;
                        MessageBox.Show("The license has expired.  Please enter a valid license before continue using this software.");
                        WriteRegistry();
                    }
                } else if (CheckLicense(strGetLicense) == false) {
                    blnLicenseDisabled = true;
                    MessageBox.Show("The license file has been corrupted.  Please Re-enter the license.");
                    WriteRegistry();
                }
            }

            //set all menu items for right mouse button associated with clicking on tree view
            // inorder to enable it once initial dataset was created, mouseover is being used
            // to be more sensitive and more precissize
            for (int i = 0; i < ICTreeView.ContextMenu.MenuItems.Count;i++ ) {
                ICTreeView.ContextMenu.MenuItems[i].Enabled = false;
            }

            for (int i = 0; i < ICMenuItemAction.MenuItems.Count; i++) {
                ICMenuItemAction.MenuItems[i].Enabled = false;
            }
        }

        /// <summary>
        /// Load all experiments into the tree view and build the context and action menus
        /// </summary>
        public void InitialLoadTree() {
            // Recreating experiments here lets the tree load even if the folder was removed after
            // the constructor ran.
            if (!Directory.Exists(this.strUserDataDir + "/experiments")) {
                Directory.CreateDirectory(this.strUserDataDir + "/experiments");
            }

            // load directories
            string[] strAllDict = Directory.GetDirectories(this.strUserDataDir + "/experiments"); // load all directories
            Array.Sort(strAllDict, StringComparer.Ordinal); // in name order, as Windows lists them
            TreeNode[] arrTreeNode = new TreeNode[strAllDict.Length]; // create an matrix list for future usage
            ICTreeView.Nodes.Clear();

            // put it into the tree view
            int intLastBS2, intLen;
            for (int i = 0; i < strAllDict.Length; i++) {
                intLastBS2 = strAllDict[i].LastIndexOf("/") + 1;
                // The length is the text after the last backslash, so Substring returns just the
                // folder name, e.g. "...\\experiments\\Lab1" gives "Lab1".
                intLen = strAllDict[i].Length - strAllDict[i].LastIndexOf("/") - 1;
                arrTreeNode[i] = new TreeNode(strAllDict[i].Substring(intLastBS2, intLen));
                ICTreeView.Nodes.Add(arrTreeNode[i]);

                // load the subdirectories
                string[] strAllDict2 = Directory.GetDirectories(strAllDict[i]);
                Array.Sort(strAllDict2, StringComparer.Ordinal);
                // Sized for every subfolder but filled only at the raw, treated and gene-list
                // positions, so the other slots stay null.
                TreeNode[] arrTreeNode2 = new TreeNode[strAllDict2.Length];

                for (int j = 0; j < strAllDict2.Length; j++) {
                    // The match is a substring test on the whole path, so any path that contains
                    // "\\raw", "\\treated" or "\\gene-list", including the experiment's own name,
                    // is accepted.
                    if (strAllDict2[j].ToString().IndexOf("/raw") >= 0 
                        || strAllDict2[j].ToString().IndexOf("/treated") >= 0
                        || strAllDict2[j].ToString().IndexOf("/gene-list") >= 0) {
                        intLastBS2 = strAllDict2[j].LastIndexOf("/") + 1;
                        intLen = strAllDict2[j].Length - intLastBS2;

                        arrTreeNode2[j] = new TreeNode(strAllDict2[j].Substring(intLastBS2, intLen));
                        
                        arrTreeNode[i].Nodes.Add(arrTreeNode2[j]);

                        string[] arrTmp = Directory.GetFiles(strAllDict2[j]);
                        Array.Sort(arrTmp, StringComparer.Ordinal);
                        for (int k = 0; k < arrTmp.Length; k++) {
                            intLastBS2 = arrTmp[k].LastIndexOf("/") + 1;
                            intLen = arrTmp[k].Length - arrTmp[k].LastIndexOf("/") - 1;
                            arrTreeNode2[j].Nodes.Add(arrTmp[k].Substring(intLastBS2, intLen));
                        }
                    }
                }
            }

            // setup context menu to create a right mouse button list
            MenuItem[] objMenuItem = new MenuItem[18];
            MenuItem[] objMenuItem2 = new MenuItem[18];
            objMenuItem[0] = new MenuItem("&Info...");
            objMenuItem[0].Enabled = true;
            objMenuItem[1] = new MenuItem("&Rename");
            objMenuItem[1].Enabled = true;
            objMenuItem[2] = new MenuItem("&Delete");
            objMenuItem[2].Enabled = true;
            objMenuItem[3] = new MenuItem("Customize &Output");
            objMenuItem[3].Enabled = true;
            objMenuItem[4] = new MenuItem("-");
            objMenuItem[4].Enabled = true;
            objMenuItem[5] = new MenuItem("Add to Replicate So&rt List");
            objMenuItem[5].Enabled = true;
            objMenuItem[6] = new MenuItem("Add to Replicate F&iltering List");
            objMenuItem[6].Enabled = true;
            objMenuItem[7] = new MenuItem("Add to Replicate &Tree List");
            objMenuItem[7].Enabled = true;
            objMenuItem[8] = new MenuItem("Add to &Search List");
            objMenuItem[8].Enabled = true;
            objMenuItem[9] = new MenuItem("Single &Clustering");
            objMenuItem[9].Enabled = true;
            objMenuItem[10] = new MenuItem("Single &Filter");
            objMenuItem[10].Enabled = true;
            objMenuItem[11] = new MenuItem("&Quick View");
            objMenuItem[11].Enabled = true;
            objMenuItem[12] = new MenuItem("Add to &VENN Diagram");
            objMenuItem[12].Enabled = true;
            objMenuItem[13] = new MenuItem("&Plots");
            objMenuItem[13].Enabled = true;
            objMenuItem[14] = new MenuItem("&ANOVA F-value");
            objMenuItem[14].Enabled = true;
            objMenuItem[15] = new MenuItem("&GeneSet Clustering");
            objMenuItem[15].Enabled = true;
            objMenuItem[16] = new MenuItem("E&xport Experiment");
            objMenuItem[16].Enabled = true;
            objMenuItem[17] = new MenuItem("&Update Genome Type/Map File");
            objMenuItem[17].Enabled = true;

            objMenuItem[0].Click += new EventHandler(Info_Click);
            objMenuItem[1].Click += new EventHandler(Rename_Click);
            objMenuItem[2].Click += new EventHandler(Delete_Click);
            objMenuItem[3].Click += new EventHandler(CustomizeOutput_Click);
            objMenuItem[5].Click += new EventHandler(Add_to_RSort_list_Click);
            objMenuItem[6].Click += new EventHandler(Add_to_RFilter_list_Click);
            objMenuItem[7].Click += new EventHandler(Add_to_RTree_list_Click);
            objMenuItem[8].Click += new EventHandler(Search_Click);
            objMenuItem[9].Click += new EventHandler(SCluster_Click_Initial);
            objMenuItem[10].Click += new EventHandler(SFilter_Click);
            objMenuItem[11].Click += new EventHandler(Quick_View);
            objMenuItem[12].Click += new EventHandler(Venn_View);
            objMenuItem[13].Click += new EventHandler(ShowPlot_Click);
            objMenuItem[14].Click += new EventHandler(ANOVA_Click);
            objMenuItem[15].Click += new EventHandler(GeneSet_Click);            
            objMenuItem[16].Click += new EventHandler(ExportLab_Click);
            objMenuItem[17].Click += new EventHandler(UpdateMapFile_Click);
            
            this.ICTreeView.ContextMenu = new ContextMenu(objMenuItem);
            this.ICTreeView.Refresh();

            // Action menu item
            objMenuItem2[0] = new MenuItem("&Info...");
            objMenuItem2[0].Enabled = true;
            objMenuItem2[1] = new MenuItem("&Rename");
            objMenuItem2[1].Enabled = true;
            objMenuItem2[2] = new MenuItem("&Delete");
            objMenuItem2[2].Enabled = true;
            objMenuItem2[3] = new MenuItem("Customize &Output");
            objMenuItem2[3].Enabled = true;
            objMenuItem2[4] = new MenuItem("-");
            objMenuItem2[4].Enabled = true;
            objMenuItem2[5] = new MenuItem("Add to Replicate So&rt List");
            objMenuItem2[5].Enabled = true;
            objMenuItem2[6] = new MenuItem("Add to Replicate F&iltering List");
            objMenuItem2[6].Enabled = true;
            objMenuItem2[7] = new MenuItem("Add to Replicate &Tree List");
            objMenuItem2[7].Enabled = true;
            objMenuItem2[8] = new MenuItem("Add to &Search List");
            objMenuItem2[8].Enabled = true;
            objMenuItem2[9] = new MenuItem("Single &Clustering");
            objMenuItem2[9].Enabled = true;
            objMenuItem2[10] = new MenuItem("Single &Filter");
            objMenuItem2[10].Enabled = true;
            objMenuItem2[11] = new MenuItem("&Quick View");
            objMenuItem2[11].Enabled = true;
            objMenuItem2[12] = new MenuItem("Add to &VENN Diagram");
            objMenuItem2[12].Enabled = true;
            objMenuItem2[13] = new MenuItem("&Plots");
            objMenuItem2[13].Enabled = true;
            objMenuItem2[14] = new MenuItem("&ANOVA F-value");
            objMenuItem2[14].Enabled = true;
            objMenuItem2[15] = new MenuItem("&GeneSet Clustering");
            objMenuItem2[15].Enabled = true;
            objMenuItem2[16] = new MenuItem("E&xport Experiment");
            objMenuItem2[16].Enabled = true;
            // Same handler as item 17 of the context menu, though the caption differs.
            objMenuItem2[17] = new MenuItem("Update &Map File");
            objMenuItem2[17].Enabled = true;

            objMenuItem2[0].Click += new EventHandler(Info_Click);
            objMenuItem2[1].Click += new EventHandler(Rename_Click);
            objMenuItem2[2].Click += new EventHandler(Delete_Click);
            objMenuItem2[3].Click += new EventHandler(CustomizeOutput_Click);
            objMenuItem2[5].Click += new EventHandler(Add_to_RSort_list_Click);
            objMenuItem2[6].Click += new EventHandler(Add_to_RFilter_list_Click);
            objMenuItem2[7].Click += new EventHandler(Add_to_RTree_list_Click);
            objMenuItem2[8].Click += new EventHandler(Search_Click);
            objMenuItem2[9].Click += new EventHandler(SCluster_Click_Initial);
            objMenuItem2[10].Click += new EventHandler(SFilter_Click);
            objMenuItem2[11].Click += new EventHandler(Quick_View);
            objMenuItem2[12].Click += new EventHandler(Venn_View);
            objMenuItem2[13].Click += new EventHandler(ShowPlot_Click);
            objMenuItem2[14].Click += new EventHandler(ANOVA_Click);
            objMenuItem2[15].Click += new EventHandler(GeneSet_Click);
            objMenuItem2[16].Click += new EventHandler(ExportLab_Click);
            objMenuItem2[17].Click += new EventHandler(UpdateMapFile_Click);
            
            this.ICMenuItemAction.MenuItems.Clear();
            for (int i = 0; i < objMenuItem2.Length; i++) {
                this.ICMenuItemAction.MenuItems.Add(i, objMenuItem2[i]);
                objMenuItem[i].Enabled = objMenuItem2[i].Enabled = false; // as at start, until a node is chosen
            }

            this.Refresh();
        }

        /// <summary>
        /// Reload the gene list of the selected experiment
        /// </summary>
        public void loadTree() {
            // The selected node's FullPath starts with the experiment name, so the text before the
            // first backslash names the top-level experiment node.
            int intGetBS = ICTreeView.SelectedNode.FullPath.IndexOf("/");
            string strSelectedUTVETExpReview = "";
            if (intGetBS == -1) {
                strSelectedUTVETExpReview = ICTreeView.SelectedNode.FullPath.ToString();
            } else {
                strSelectedUTVETExpReview = ICTreeView.SelectedNode.FullPath.Substring(0, intGetBS);
            }
            TreeNode objTreeTop = null;
            for (int i = 0; i < ICTreeView.Nodes.Count; i++) {
                if (ICTreeView.Nodes[i].FullPath.Equals(strSelectedUTVETExpReview)) { // Make sure the directories are exists
                    objTreeTop = ICTreeView.Nodes[i];
                    break;
                }
            }

            TreeNode objTreeGeneList = null;
            // This throws if no top node matches, or if the experiment has no gene-list child,
            // because objTreeTop or objTreeGeneList is then null.
            for (int i = 0; i < objTreeTop.Nodes.Count; i++) {
                if (objTreeTop.Nodes[i].FullPath.Equals(strSelectedUTVETExpReview + "/gene-list")) {
                    objTreeGeneList = objTreeTop.Nodes[i];
                    break;
                }
            }
            string strGeneList = strUserDataDir + "/experiments/" + strSelectedUTVETExpReview + "/gene-list/";
            // The gene-list nodes are cleared and rebuilt from disk so that added or deleted gene
            // lists show up without reloading the whole tree.
            objTreeGeneList.Nodes.Clear();

            // list the files of the gene list directory
            string[] arrGeneList = Directory.GetFiles(strGeneList);
            Array.Sort(arrGeneList, StringComparer.Ordinal);
            int intLastBS, intLen;
            for (int f = 0; f < arrGeneList.Length; f++) {
                intLastBS = arrGeneList[f].LastIndexOf("/") + 1;
                intLen = arrGeneList[f].Length - arrGeneList[f].LastIndexOf("/") - 1;
                objTreeGeneList.Nodes.Add(arrGeneList[f].Substring(intLastBS, intLen));
            }
            objTreeGeneList.ExpandAll();
        }

        private void ICMenuItemNewExp_Click(object sender, EventArgs e) {
            ICButtonNewExp_Click(sender, e);
        }

        private void menuItemShowToolBar_Click(object sender, EventArgs e) {
            // The menu caption itself holds the toolbar state, so any change to these strings must
            // keep both branches matching.
            if (this.menuItemShowToolBar.Text == "Hide Toolbar Buttons") {
                this.ICToolBarMain.Visible = false;
                this.menuItemShowToolBar.Text = "Show Toolbar Buttons";
            } else {
                this.ICToolBarMain.Visible = true;
                this.menuItemShowToolBar.Text = "Hide Toolbar Buttons";
            }
        }

        private void menuItemShowExperiments_Click(object sender, EventArgs e) {
            if (this.menuItemShowExperiments.Text.Equals("Show Experiments")) {
                this.menuItemShowExperiments.Text = "Hide Experiments";
                this.ICGroupBoxExperiments.Visible = true;
                this.ICToolBarButtonShowTree.Pushed = true;
            } else {
                this.menuItemShowExperiments.Text = "Show Experiments";
                this.ICGroupBoxExperiments.Visible = false;
                this.ICToolBarButtonShowTree.Pushed = false;
            }
        }

        private void ICLabelHideExperiment_Click(object sender, EventArgs e) {
            this.menuItemShowExperiments.Text = "Show Experiments";
            this.ICGroupBoxExperiments.Visible = false;
            this.ICToolBarButtonShowTree.Pushed = false;
        }

        private void ICMenuFileExit_Click(object sender, EventArgs e) {
            Close();
        }

        private void menuItemAbout_Click(object sender, EventArgs e) {
            WelcomeForm objWelcomeForm = new WelcomeForm();
            objWelcomeForm.ShowDialog();
        }
    } // end MainForm

} // End
