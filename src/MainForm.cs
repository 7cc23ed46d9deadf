/*
 * Declares the main Windows Forms window of the microarray application and its entry point, which
 * runs the message loop on a single-threaded apartment thread. The window is a partial class that
 * also implements IMessageFilter, which lets it see messages before they reach controls once it is
 * registered with Application.AddMessageFilter. Its fields fall into three groups: per-analysis
 * results (DataSets, GeneTables, file-name lists and Venn arrays), plotting and progress objects,
 * and the designer controls for the menu, toolbar, tree view and one tab page per analysis. Every
 * field starts as null until assigned, so a member reading an analysis result can run before that
 * result has been loaded.
 */
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;
using System.Xml.XPath;
using System.Xml.Xsl;

using microArray.common;
using microArray.newExperiment;
using microArray.replicate;
using microArray.plots;
using microArray.anova;
using microArray.geneset;

namespace microArray
{
	public partial class MainForm : System.Windows.Forms.Form, IMessageFilter
	{

		
		
		#region data variable, get this from database when user open a given directory
		/// <summary>
		/// The four numbered boolean arrays sit beside four numbered double arrays (arrRatioVenn1
		/// to 4) and the combined arrBlnVennAll and arrStrVennAll. An array made with new bool[n]
		/// starts all false and new double[n] all 0.0, so an entry that was allocated but never
		/// filled reads as false or 0.0 rather than throwing.
		/// </summary>
		private bool[] arrBlnVenn1;
		private bool[] arrBlnVenn2;
		private bool[] arrBlnVenn3;
		private bool[] arrBlnVenn4;
		private bool[] arrBlnVennAll;
		/// <summary>
		/// Unlike the thirteen separate ICMap checkbox fields, this is a single array, so its
		/// length is set when it is created and not by the number of checkboxes.
		/// </summary>
		private bool[] arrMapCheck;

		private double[] arrRatioVenn1;
		private double[] arrRatioVenn2;
		private double[] arrRatioVenn3;
		private double[] arrRatioVenn4;
		/// <summary>
		/// Newly allocated int arrays hold 0 in every slot, and 0 is also a valid index, so an
		/// unset entry in either of these arrays cannot be told apart from a real first-position
		/// value.
		/// </summary>
		private int[] arrSClusterY;
		private int[] arrSClusterYIDIndex;




		/// <summary>
		/// These string arrays are null until assigned, which differs from a zero-length array:
		/// reading Length on a null array throws, while an empty array gives 0.
		/// </summary>
		private string[] arrSearchFileList;
		private string[] arrSearchIDs;
		private string[] arrStrVennAll;
		private string[] arrRFilterFileList;
		private string[] arrRTreeFileList;
		private string[] arrRSortFileList;
		private string[] arrANOVAFileList;
		private string[] arrGeneSetFileList;
		private string[] arrMapText;

		/// <summary>
		/// One DataSet is declared per analysis tab. A DataSet is an in-memory container of
		/// DataTables; when one is bound to a DataGrid, edits to its tables appear in the grid, but
		/// assigning a new DataSet to the field does not rebind the grid by itself.
		/// </summary>
		private DataSet dsSFilter;
		private DataSet dsSearch;
		private DataSet dsPlot;
		private DataSet dsVenn;
		private DataSet dsSCluster;
		private DataSet dsRFilter;
		private DataSet dsRTree;
		private DataSet dsRSort;
		private DataSet dsANOVA;
		private DataSet dsGeneSet;
		/// <summary>
		/// One GeneTable per analysis tab, kept separately from the matching DataSet fields so each
		/// tab's table can be replaced without touching the others.
		/// </summary>
		private GeneTable objGeneTableSCluster;
		private GeneTable objGeneTableRSort;
		/// <summary>
		/// Search is the only tab given an array of GeneTable rather than a single one, so code
		/// using it has to index it and check its length.
		/// </summary>
		private GeneTable[] objGeneTableSearch;
		private GeneTable objGeneTableSFilter;
		private GeneTable objGeneTableRFilter;
		private GeneTable objGeneTableRTree;
		private GeneTable objGeneTableANOVA;
		private GeneTable objGeneTableGeneSet;
		
		/// <summary>
		/// Written with the full namespace, unlike the other GeneTable fields, but it names the
		/// same type only if the unqualified GeneTable also resolves to microArray.common.
		/// </summary>
		private microArray.common.GeneTable objGeneTableRvsGPlot;
		


		/// <summary>
		/// This PictureBox sits among the data fields, not the designer controls, so whatever
		/// creates it decides its size and parent; a PictureBox can hold an Image without being
		/// shown on screen.
		/// </summary>
		private System.Windows.Forms.PictureBox objPictureBoxForSaveImage;
		
		/// <summary>
		/// Three ReplicateTables fields for the replicate filter, tree and sort tabs; as separate
		/// fields they can hold separate instances, so loading one tab's replicates need not change
		/// another's.
		/// </summary>
		private microArray.replicate.ReplicateTables objRFilterTables;
		private microArray.replicate.ReplicateTables objRTreeTables;
		private microArray.replicate.ReplicateTables objRSortTables;
		#endregion
		
		/// <summary>
		/// Holds the tree-plot object for the RTree tab; it stays null until created, so tree
		/// actions run before that point have no object to work on.
		/// </summary>
		private microArray.plots.RTree objRTree;
		/// <summary>
		/// The SCluster and RSort tabs each have their own ClusterGraphics field, so zooming or
		/// redrawing one tab's cluster picture can use a different instance from the other tab's.
		/// </summary>
		private microArray.plots.ClusterGraphics objSClusterGraphics;
		private microArray.plots.ClusterGraphics objRSortGraphics;
		/// <summary>
		/// Progress popup object from the newExperiment namespace, kept as a field so one instance
		/// can be shown and later closed from different methods.
		/// </summary>
		private microArray.newExperiment.PopupProgress objPP;

		
		#region default VS. .net winForm default

		//start 
		#region .net default
		[STAThread]
		static void Main()
		{
			// Application.Run makes this form the main form, pumps messages on the calling thread
			// and returns only when the form closes. The STAThread attribute above is required for
			// Windows Forms features built on COM, such as the clipboard buttons and toolbar
			// button further down; without it those calls fail with a ThreadStateException.
			Application.Run(new MainForm());
		}
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// MainMenu, MenuItem, StatusBar, ToolBar and DataGrid are the older Windows Forms
		/// controls; their newer counterparts (MenuStrip, StatusStrip, ToolStrip, DataGridView)
		/// have different properties and events, so replacing one means rewriting the code that
		/// handles it.
		/// </summary>
		private System.Windows.Forms.MainMenu ICMainMenu;
		private System.Windows.Forms.MenuItem ICMenuFile;
		private System.Windows.Forms.MenuItem ICMenuFileExit;
		/// <summary>
		/// A StatusBar shows its Text directly unless ShowPanels is set, in which case the text of
		/// its panels is shown instead.
		/// </summary>
		private System.Windows.Forms.StatusBar ICStatusBar;
		private System.Windows.Forms.Button ICButtonSave;
		/// <summary>
		/// The TreeView and the TabControl share the main area; which tab a tree node leads to is
		/// not set by these declarations.
		/// </summary>
		private System.Windows.Forms.TreeView ICTreeView;
		/// <summary>
		/// Eleven TabPage fields are declared (Default, Plot, Search, SCluster, SFilter, RSort,
		/// RFilter, Venn, ANOVA, GeneSet and RTree); a page shows in this control only once it has
		/// been added to its TabPages collection.
		/// </summary>
		private System.Windows.Forms.TabControl ICTabcontrol;
		private System.Windows.Forms.TabPage ICTabDefault;
		private System.Windows.Forms.PictureBox ICPictureBoxDefault;
		private System.Windows.Forms.Label ICLabelHeaderDefault;
		private System.Windows.Forms.TabPage ICTabPlot;
		private System.Windows.Forms.Button ICButtonPlotClear;
		private System.Windows.Forms.Button ICButtonPlotRepaint;
		private System.Windows.Forms.Button ICButtonPlotAvsM;
		private System.Windows.Forms.Button ICButtonPlotHistogram;
		private System.Windows.Forms.Button ICButtonPlotRvsG;
		private System.Windows.Forms.Panel ICPanelPlotRight;
		private System.Windows.Forms.PictureBox ICPictureBoxPlot2;
		private System.Windows.Forms.Panel ICPanelPlotLeft;
		/// <summary>
		/// A DataGrid shows a DataSet through its DataSource and DataMember properties; with a
		/// DataSet and no DataMember it first shows a list of table links instead of rows.
		/// </summary>
		private System.Windows.Forms.DataGrid ICDataGridPlotRatio;
		private System.Windows.Forms.Label ICLabelHeaderPlot;
		private System.Windows.Forms.TabPage ICTabSearch;
		private System.Windows.Forms.Button ICButtonSearchClear;
		private System.Windows.Forms.Button ICButtonSearchSave;
		private System.Windows.Forms.Button ICButtonSearchViewDetail;
		private System.Windows.Forms.Panel ICPanelSearchMain;
		private System.Windows.Forms.Panel ICPanelSearchLeft;
		private System.Windows.Forms.CheckBox ICCheckBoxSearchWhole;
		private System.Windows.Forms.CheckBox ICCheckBoxSearchCase;
		private System.Windows.Forms.TextBox ICTextboxSearch;
		/// <summary>
		/// Thirteen numbered map checkboxes plus ICMapAll are separate fields declared out of
		/// numeric order; declaration order has no effect, and any loop over them has to list the
		/// fields explicitly because they are not held in an array.
		/// </summary>
		private System.Windows.Forms.CheckBox ICMap10;
		private System.Windows.Forms.CheckBox ICMap11;
		private System.Windows.Forms.CheckBox ICMap12;
		private System.Windows.Forms.CheckBox ICMap13;
		private System.Windows.Forms.CheckBox ICMap9;
		private System.Windows.Forms.CheckBox ICMap8;
		private System.Windows.Forms.CheckBox ICMap7;
		private System.Windows.Forms.CheckBox ICMap6;
		private System.Windows.Forms.CheckBox ICMap5;
		private System.Windows.Forms.CheckBox ICMap4;
		private System.Windows.Forms.CheckBox ICMap3;
		private System.Windows.Forms.CheckBox ICMap2;
		private System.Windows.Forms.CheckBox ICMap1;
		private System.Windows.Forms.Label ICLabelSearch;
		private System.Windows.Forms.Button ICButtonSearchGo;
		private System.Windows.Forms.DataGrid ICDataGridSearch;
		private System.Windows.Forms.Label ICLabelHeaderSearch;
		private System.Windows.Forms.TabPage ICTabSCluster;
		private System.Windows.Forms.Button ICButtonSClusterClear;
		private System.Windows.Forms.CheckBox ICCheckBoxSClusterSort;
		private System.Windows.Forms.Button ICButtonSClusterZoomOut;
		private System.Windows.Forms.Button ICButtonSClusterZoomIn;
		private System.Windows.Forms.PictureBox ICPictureboxCluster3D;
		private System.Windows.Forms.Panel ICPanelSClusterLeft;
		private System.Windows.Forms.Label ICLabelHeaderSCluster;
		private System.Windows.Forms.TabPage ICTabSFilter;
		private System.Windows.Forms.Button ICButtonSFilterSave;
		private System.Windows.Forms.Button ICButtonSFilterViewDetail;
		private System.Windows.Forms.Button ICButtonSFilterClear;
		private System.Windows.Forms.PictureBox ICSFilterPlot;
		private System.Windows.Forms.GroupBox ICSFilterGroupboxFlags;
		private System.Windows.Forms.ComboBox ICComboBoxFlags;
		private System.Windows.Forms.Label ICLabelHeaderSFilter;
		private System.Windows.Forms.DataGrid ICDataGridSFilter;
		private System.Windows.Forms.Button ICButtonSFilterGo;
		/// <summary>
		/// ComboBox SelectedIndex is -1 when nothing is chosen, so reading the chosen filter option
		/// needs that case handled before indexing into any list.
		/// </summary>
		private System.Windows.Forms.ComboBox ICComboSFilterOptions;
		private System.Windows.Forms.GroupBox ICSFilterGroupStandDev;
		/// <summary>
		/// RadioButtons that share a parent container turn each other off automatically, so the
		/// container holding Up and Down decides whether they exclude each other.
		/// </summary>
		private System.Windows.Forms.RadioButton ICRadioSFilterUp;
		private System.Windows.Forms.RadioButton ICRadioSFilterDown;
		/// <summary>
		/// TextBox.Text is always a string: the percent, minimum and maximum typed into these boxes
		/// have to be parsed, and an empty box yields an empty string, not zero.
		/// </summary>
		private System.Windows.Forms.TextBox ICTxtSFilterPercent;
		private System.Windows.Forms.GroupBox ICSFilterGroupboxOthers;
		private System.Windows.Forms.Label ICLblSFilterMin;
		private System.Windows.Forms.Label ICLblSFilterMax;
		private System.Windows.Forms.TextBox ICTxtSFilterMin;
		private System.Windows.Forms.TextBox ICTxtSFilterMax;
		private System.Windows.Forms.TabPage ICTabRSort;
		private System.Windows.Forms.Button ICButtonRSortViewDetail;
		private System.Windows.Forms.Button ICButtonRSortClear;
		private System.Windows.Forms.Button ICButtonRSortGo;
		private System.Windows.Forms.Panel ICPanelRSortRight;
		private System.Windows.Forms.DataGrid ICDataGridRSort;
		private System.Windows.Forms.ListBox ICListboxFileListRepCluster;
		private System.Windows.Forms.Panel ICPanelRSortLeft;
		private System.Windows.Forms.PictureBox ICRSortPicturebox;
		private System.Windows.Forms.Label ICLabelHeaderRSort;
		private System.Windows.Forms.TabPage ICTabRFilter;
		private System.Windows.Forms.Button ICButtonRFilterViewDetail;
		private System.Windows.Forms.Button ICButtonRFilterSave;
		private System.Windows.Forms.Button ICButtonRFilterClear;
		private System.Windows.Forms.Label ICLabelHeaderReplicate;
		private System.Windows.Forms.DataGrid ICDataGridRFilter;
		private System.Windows.Forms.Label ICLabelMax;
		private System.Windows.Forms.TextBox ICTextboxRFilterMin;
		private System.Windows.Forms.Label ICLabelMin;
		private System.Windows.Forms.TextBox ICTextboxRFilterMax;
		private System.Windows.Forms.ComboBox ICComboBoxRFilter;
		private System.Windows.Forms.Label ICLabelFilterOptions;
		private System.Windows.Forms.Button ICButtonRFilterGo;
		private System.Windows.Forms.TabPage ICTabVenn;
		private System.Windows.Forms.Button ICButtonVennViewDetail;
		private System.Windows.Forms.Button ICButtonVennClear;
		private System.Windows.Forms.Button ICButtonVennSave;
		private System.Windows.Forms.Panel ICPanelVenn;
		private System.Windows.Forms.Panel ICPanelVennLeft;
		private System.Windows.Forms.DataGrid ICDataGridVenn;
		/// <summary>
		/// Thirteen Venn link labels, lettered A to M and declared in reverse order; LinkLabel
		/// raises LinkClicked rather than Click when its link text is pressed.
		/// </summary>
		private System.Windows.Forms.LinkLabel ICLinkLabelVennK;
		private System.Windows.Forms.LinkLabel ICLinkLabelVennM;
		private System.Windows.Forms.LinkLabel ICLinkLabelVennL;
		private System.Windows.Forms.LinkLabel ICLinkLabelVennJ;
		private System.Windows.Forms.LinkLabel ICLinkLabelVennI;
		private System.Windows.Forms.LinkLabel ICLinkLabelVennH;
		private System.Windows.Forms.LinkLabel ICLinkLabelVennG;
		private System.Windows.Forms.LinkLabel ICLinkLabelVennF;
		private System.Windows.Forms.LinkLabel ICLinkLabelVennE;
		private System.Windows.Forms.LinkLabel ICLinkLabelVennD;
		private System.Windows.Forms.LinkLabel ICLinkLabelVennC;
		private System.Windows.Forms.LinkLabel ICLinkLabelVennB;
		private System.Windows.Forms.LinkLabel ICLinkLabelVennA;
		private System.Windows.Forms.Label ICLabelHeaderVenn;
		private System.Windows.Forms.TabPage ICTabANOVA;
		private System.Windows.Forms.TabPage ICTabGeneSet;
		private System.Windows.Forms.Button ICButtonANOVAGo;
		private System.Windows.Forms.Button ICButtonANOVAClear;
		private System.Windows.Forms.Label ICLabelHeaderANOVA;
		private System.Windows.Forms.Label ICLabelHeaderGeneSet;
		private System.Windows.Forms.DataGrid ICDataGridANOVA;
		private System.Windows.Forms.ListBox ICListboxFileListANOVA;
		private System.Windows.Forms.PictureBox ICPictureBoxPlotTopLeft;
		private System.Windows.Forms.GroupBox ICGroupBoxPlot;
		private System.Windows.Forms.PictureBox ICPictureBoxSearch;
		private System.Windows.Forms.Panel ICPanelSearchRight;
		private System.Windows.Forms.GroupBox ICGroupBoxSearch2;
		private System.Windows.Forms.Panel ICPanelSClusterMain;
		private System.Windows.Forms.PictureBox ICPictureBoxSCluster;
		private System.Windows.Forms.PictureBox ICPictureboxCluster2D;
		private System.Windows.Forms.Panel ICPanelSClusterRight;
		private System.Windows.Forms.GroupBox ICGroupBoxSCluster2;
		private System.Windows.Forms.GroupBox ICGroupBoxSCluster3;
		private System.Windows.Forms.Panel ICPanelSFilterLeft;
		private System.Windows.Forms.Panel ICPanelSFilterMain;
		private System.Windows.Forms.Panel ICPanelSFilterRight;
		private System.Windows.Forms.GroupBox ICGroupBoxSFilter3;
		private System.Windows.Forms.PictureBox ICPictureBoxSFilter;
		private System.Windows.Forms.GroupBox ICGroupBoxSFilter2;
		private System.Windows.Forms.Panel ICPanelRFilterLeft;
		private System.Windows.Forms.GroupBox ICGroupBoxRFilter2;
		private System.Windows.Forms.Panel ICPanelRFilterMain;
		private System.Windows.Forms.PictureBox ICPictureBoxRFilter;
		private System.Windows.Forms.GroupBox ICGroupBoxExperiments;
		private System.Windows.Forms.GroupBox ICGroupBoxResearch;
		private System.Windows.Forms.PictureBox ICPictureBoxRSort;
		private System.Windows.Forms.Panel ICPanelAnova;
		private System.Windows.Forms.Panel ICPanelGeneSet;
		private System.Windows.Forms.Panel ICPanelAnovaLeft;
		private System.Windows.Forms.Panel ICPanelGeneSetLeft;
		private System.Windows.Forms.PictureBox ICPictureBoxAnova;
		private System.Windows.Forms.PictureBox ICPictureBoxGeneSet;
		private System.Windows.Forms.PictureBox ICPictureBoxVenn;
		private System.Windows.Forms.RichTextBox ICRichTextBoxPlot;
		private System.Windows.Forms.DataGrid ICDataGridSCluster;
		private System.Windows.Forms.Button ICButtonSClusterViewDetail;
		private System.Windows.Forms.Label ICLabelRFilterMaxPercent;
		private System.Windows.Forms.Label ICLabelRFilterMinPercent;
		private System.Windows.Forms.Label ICLabelRFilterSearch;
		private System.Windows.Forms.TextBox ICTextBoxRFilterSearch;
		private System.Windows.Forms.ComboBox ICComboBoxRFilterSearch;
		private System.Windows.Forms.Button ICButtonRFilterSearchGo;
		private System.Windows.Forms.TextBox ICTextBoxSFilterSearch;
		private System.Windows.Forms.Label ICLabelSFilterSearch;
		private System.Windows.Forms.ComboBox ICComboBoxSFilterSearch;
		private System.Windows.Forms.Label ICLabelSFilterPerc1;
		private System.Windows.Forms.Panel ICPanelTree;
		private System.Windows.Forms.ListBox ICListboxFileListRFilter;
		/// <summary>
		/// Five numbered Venn picture boxes plus ICPictureBoxVennCircleDesc are declared; the
		/// numbers in these names need not match the numbered Venn arrays above.
		/// </summary>
		private System.Windows.Forms.PictureBox ICPictureBoxVenn1;
		private System.Windows.Forms.PictureBox ICPictureBoxVenn2;
		private System.Windows.Forms.PictureBox ICPictureBoxVenn4;
		private System.Windows.Forms.GroupBox ICGroupBoxVenn2;
		private System.Windows.Forms.GroupBox ICGroupBoxVenn3;
		/// <summary>
		/// The R-versus-G group holds text boxes for axis labels and for X and Y ranges; each range
		/// is typed as two separate strings, so a reversed or non-numeric pair arrives as text and
		/// is only caught when it is parsed.
		/// </summary>
		private System.Windows.Forms.GroupBox ICGroupboxRvsG;
		private System.Windows.Forms.Label ICLabelRvsG_Y_axis;
		private System.Windows.Forms.Label ICLabelRvsG_X_axis;
		private System.Windows.Forms.Label ICLabelRvsG_X_Label;
		private System.Windows.Forms.Label ICLabelRvsG_Y_Label;
		private System.Windows.Forms.TextBox ICTextbox_X_label;
		private System.Windows.Forms.TextBox ICTextbox_Y_label;
		private System.Windows.Forms.Button ICButtonRepaintLabel;
		private System.Windows.Forms.TextBox ICTextboxRvsGRangeY1;
		private System.Windows.Forms.Label ICLabelRvsG_to1;
		private System.Windows.Forms.TextBox ICTextboxRvsGRangeY2;
		private System.Windows.Forms.TextBox ICTextboxRvsGRangeX1;
		private System.Windows.Forms.TextBox ICTextboxRvsGRangeX2;
		private System.Windows.Forms.Label ICLabelRvsG_to2;
		private System.Windows.Forms.Label ICPlotLabelSize;
		/// <summary>
		/// The plot-size ComboBox returns its choice as an object through SelectedItem, or -1
		/// through SelectedIndex when empty.
		/// </summary>
		private System.Windows.Forms.ComboBox ICComboBoxPlotSize;
		private System.Windows.Forms.PictureBox ICPictureBoxVenn3;
		private System.Windows.Forms.GroupBox ICGroupBoxVenn4;
		private System.Windows.Forms.PictureBox ICPictureBoxVennCircleDesc;
		private System.Windows.Forms.ComboBox ICComboBoxRSort;
		private System.Windows.Forms.Label ICLabelRSort1;
		private System.Windows.Forms.Label ICLabelRSort2;
		private System.Windows.Forms.ComboBox ICComboBoxRSort2;
		private System.Windows.Forms.Label ICLabelRSort3;
		private System.Windows.Forms.Label ICLabelRSort4;
		private System.Windows.Forms.TextBox ICTextBoxRSortFrom;
		private System.Windows.Forms.TextBox ICTextBoxRSortTo;
		private System.Windows.Forms.GroupBox ICGroupBoxSCluster4;
		private System.Windows.Forms.TabPage ICTabRTree;
		private System.Windows.Forms.Label ICLabelHeaderRTree;
		private System.Windows.Forms.Panel ICPanelRTreeBottom;
		private System.Windows.Forms.GroupBox ICGroupBoxRTree;
		private System.Windows.Forms.PictureBox ICPictureBoxRTree;
		private System.Windows.Forms.Button ICButtonRTreeGo;
		private System.Windows.Forms.Label ICLabelRTree1;
		private System.Windows.Forms.Label ICLabelRTree2;
		private System.Windows.Forms.Label ICLabelRTree3;
		private System.Windows.Forms.Label ICLabelRTree4;
		private System.Windows.Forms.TextBox ICTextBoxRTreeStopAt;
		private System.Windows.Forms.TextBox ICTextBoxRTreePercent;
		private System.Windows.Forms.TextBox ICTextBoxRTreeNumPoints;
		private System.Windows.Forms.ListBox ICListboxFileListRTree;
		private System.Windows.Forms.DataGrid ICDataGridRTree;
		private System.Windows.Forms.Button ICButtonRTreeClear;
		private System.Windows.Forms.Button ICButtonRTreeViewDetail;
		private System.Windows.Forms.LinkLabel ICLinkLabelRTree;
		private System.Windows.Forms.GroupBox ICGroupBoxRTree3;
		private System.Windows.Forms.Label ICRTreeLabel;
		private System.Windows.Forms.Button ICButtonSClusterSave;
		private System.Windows.Forms.Button ICButtonRSortSave;
		private System.Windows.Forms.Button ICButtonRTreeSave;
		private System.Windows.Forms.TextBox ICTextBoxRSortSearch;
		private System.Windows.Forms.ComboBox ICComboBoxRSortSearch;
		private System.Windows.Forms.Button ICButtonRSortSearchGo;
		private System.Windows.Forms.Label ICLabelRSortSearch;
		private System.Windows.Forms.TextBox ICTextBoxSClusterSearch;
		private System.Windows.Forms.Label ICLabelSClusterSearch;
		private System.Windows.Forms.ComboBox ICComboBoxSClusterSearch;
		private System.Windows.Forms.Button ICButtonSClusterSearchGo;
		private System.Windows.Forms.Button ICButtonRTreeDel;
		private System.Windows.Forms.GroupBox ICGroupBoxSFilter4;
		private System.Windows.Forms.GroupBox ICGroupBoxSearch3;
		private System.Windows.Forms.GroupBox ICGroupBoxRFilter3;
		private System.Windows.Forms.Panel ICPanelRFilterRight;
		private System.Windows.Forms.GroupBox ICGroupBoxRSort1;
		private System.Windows.Forms.Panel ICRSortPanelRight;
		private System.Windows.Forms.GroupBox ICGroupBoxRSort2;
		private System.Windows.Forms.Button ICButtonGeneSetGo;
		private System.Windows.Forms.DataGrid ICDataGridGeneSet;
		private System.Windows.Forms.ListBox ICListboxFileListGeneSet;
		private System.Windows.Forms.MenuItem menuItemHelp;
		private System.Windows.Forms.MenuItem menuItemAbout;
		private System.Windows.Forms.Button ICButtonAnovaSave;
		private System.Windows.Forms.Button ICButtonGeneSetSave;
		/// <summary>
		/// ICMapAll is a separate CheckBox, so checking it does not change ICMap1 to ICMap13 unless
		/// code sets each one.
		/// </summary>
		private System.Windows.Forms.CheckBox ICMapAll;
		private System.Windows.Forms.ComboBox ICComboBoxGeneSetCategory;
		private System.Windows.Forms.ListBox ICListboxFileListSearch;
		private System.Windows.Forms.Label ICLabelSearch2;
		/// <summary>
		/// Each analysis tab has its own clipboard button; clipboard calls in Windows Forms need
		/// the STA thread that Main sets up.
		/// </summary>
		private System.Windows.Forms.Button ICButtonSearchClipboard;
		private System.Windows.Forms.Button ICButtonSFilterClipboard;
		private System.Windows.Forms.Button ICButtonSClusterClipboard;
		private System.Windows.Forms.Button ICButtonRFilterClipboard;
		private System.Windows.Forms.Button ICButtonRSortClipboard;
		private System.Windows.Forms.Button ICButtonVennClipboard;
		private System.Windows.Forms.Button ICButtonAnovaClipboard;
		private System.Windows.Forms.Button ICButtonGeneSetClipboard;
		private System.Windows.Forms.Button ICButtonRTreeClipboard;
		private System.Windows.Forms.Button ICButtonANOVAViewDetail;
		private System.Windows.Forms.Button ICButtonGeneSetViewDetail;
		private System.Windows.Forms.Button ICButtonGeneSetClear;
		private System.Windows.Forms.Label ICLabelANOVASearch;
		private System.Windows.Forms.GroupBox ICGroupBoxANOVA1;
		private System.Windows.Forms.GroupBox ICGroupBoxANOVA2;
		private System.Windows.Forms.GroupBox ICGroupBoxGeneSet1;
		private System.Windows.Forms.GroupBox ICGroupBoxGeneSet2;
		private System.Windows.Forms.TextBox ICTextBoxANOVASearch;
		private System.Windows.Forms.ComboBox ICComboBoxANOVASearch;
		private System.Windows.Forms.Button ICButtonANOVASearchGo;
		private System.Windows.Forms.ComboBox ICComboBoxGeneSetSearch;
		private System.Windows.Forms.TextBox ICTextBoxGeneSetSearch;
		private System.Windows.Forms.Button ICButtonGeneSetSearch;
		private System.Windows.Forms.Label ICLabelGeneSetSearch;
		private System.Windows.Forms.PictureBox ICPictureBoxSearch2;
		private System.Windows.Forms.PictureBox ICPictureBoxSFilter2;
		private System.Windows.Forms.PictureBox ICPictureboxRFilterSummary;
		private System.Windows.Forms.GroupBox ICGroupBoxRFilter;
		private System.Windows.Forms.PictureBox ICPictureboxRFilterCircle;
		private System.Windows.Forms.RichTextBox ICRichTextBoxRFilter;
		private System.Windows.Forms.PictureBox ICPictureBoxRSort2;
		private System.Windows.Forms.PictureBox ICPictureBoxVenn5;
		private System.Windows.Forms.PictureBox ICPictureBoxANOVA2;
		private System.Windows.Forms.PictureBox ICPictureBoxGeneSet2;
		private System.Windows.Forms.Button ICButtonSClusterZoomoutFully;
		/// <summary>
		/// View menu items such as this one and menuItemShowToolBar are MenuItem objects, which can
		/// show a tick through their Checked property that has to be set in code.
		/// </summary>
		private System.Windows.Forms.MenuItem menuItemShowExperiments;
		private System.Windows.Forms.Panel ICPanelPlotLeftTop;
		private System.Windows.Forms.Panel ICPanelLeftBottom;
		private System.Windows.Forms.Panel ICPanelSClusterLeftTop;
		private System.Windows.Forms.Panel ICPanelSClusterLeftBottom;
		private System.Windows.Forms.GroupBox ICGroupBoxRSort4;
		private System.Windows.Forms.GroupBox ICGroupBoxRFilter5;
		private System.Windows.Forms.Label ICLabelPlotXYInfo;
		private System.Windows.Forms.Label ICLabelHideExperiment;
		/// <summary>
		/// A ToolBar raises a single ButtonClick event for all its buttons and passes the pressed
		/// ToolBarButton in the event arguments, so one handler tells the buttons apart by
		/// comparing that argument with these fields.
		/// </summary>
		private System.Windows.Forms.ToolBar ICToolBarMain;
		private System.Windows.Forms.Panel ICPanelMainBottom;
		/// <summary>
		/// Eight ToolBarButton fields are declared (Help, Clipboard, ShowTree, Refresh, New, Save,
		/// Clear, ViewDetail); each draws its icon from the toolbar's ImageList through its
		/// ImageIndex.
		/// </summary>
		private System.Windows.Forms.ToolBarButton ICToolBarButtonHelp;
		private System.Windows.Forms.ToolBarButton ICToolBarButtonClipboard;
		private System.Windows.Forms.ToolBarButton ICToolBarButtonShowTree;
		private System.Windows.Forms.ToolBarButton ICToolBarButtonRefresh;
		private System.Windows.Forms.ToolBarButton ICToolBarButtonNew;
		/// <summary>
		/// The ToolBar shows images only from the ImageList assigned to it; if images are removed
		/// or reordered, every ToolBarButton ImageIndex that points past the change shifts to a
		/// different picture.
		/// </summary>
		private System.Windows.Forms.ImageList ICImageListToolbar;
		private System.Windows.Forms.MenuItem menuItemShowToolBar;
		private System.Windows.Forms.MenuItem ICMenuItemView;
		private System.Windows.Forms.MenuItem ICMenuItemNewExp;
		private System.Windows.Forms.MenuItem ICMenuItemAction;
		private System.Windows.Forms.ToolBarButton ICToolBarButtonSave;
		private System.Windows.Forms.ToolBarButton ICToolBarButtonClear;
		private System.Windows.Forms.ToolBarButton ICToolBarButtonViewDetail;
		private System.Windows.Forms.Button ICButtonRSortGo22;
		private System.Windows.Forms.MenuItem ICMenuItemFileLine;
		private System.Windows.Forms.MenuItem ICMenuItemViewLine;
		private System.Windows.Forms.PictureBox ICPictureBoxPlot3;
		private System.Windows.Forms.PictureBox ICPictureBoxPlot4;
		private System.Windows.Forms.MenuItem ICMenuItemTools;
		private System.Windows.Forms.MenuItem ICMenuItemRemoveMapFile;
		/// <summary>
		/// A CheckBox exposes Checked as a plain bool, so the slope option reads as true or false
		/// with no third state unless ThreeState is enabled.
		/// </summary>
		private System.Windows.Forms.CheckBox ICCheckBoxPlotSlope;
		private System.Windows.Forms.Button ICButtonSFilterSearchGo;

		#endregion
		//end: .net default	
		#endregion
	} 
}
