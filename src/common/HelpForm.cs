/*
 * Supplies the help text for one tab of the program and shows it in an InfoForm window that the
 * user cannot edit. getHelp picks a fixed text by its topic key, and the constructor passes that
 * text to the base form. Each text starts with a title line and a blank line. Then it tells how to
 * open the tab from the experiment tree, and then what the tab's controls do.
 */
namespace microArray.common
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;

	/// <summary>
	/// Shows the help of one tab: PLOT, SEARCH, SFILTER, SCLUSTER, RFILTER, RSORT, RTREE, VENN,
	/// ANOVA or GENESET.
	/// </summary>
	public class HelpForm : InfoForm
	{
		/// <summary>
		/// getHelp is static because it runs inside the base constructor call, before this object
		/// exists, where instance members cannot be used; false makes the text box read-only.
		/// </summary>
		public HelpForm(string strTopic) : base(getHelp(strTopic), false)
		{
			// This runs after InfoForm's constructor, so it replaces the "File Information" title
			// that InitializeComponent set there.
			this.Text = "Help";
		}

		/// <summary>
		/// Returns the help text for one topic key, written with "\n" line breaks that InfoForm
		/// turns into "\r\n" for its multiline text box.
		/// </summary>
		private static string getHelp(string strTopic)
		{
			// Stays empty when no case matches, including a null topic, so the form then opens
			// with an empty text box and no error.
			string strHelp = "";
			// The match is exact and case-sensitive: "PLOT" finds this text, but "Plot" or "plot"
			// falls through every case and returns the empty string.
			switch (strTopic)
			{
				case "PLOT":
					// A "\n\n" here becomes a blank line in the window, which separates the title,
					// the way to open the tab, and the details.
					strHelp = "Plot\n\nRight-click a data file in the experiment tree and choose Plots; up to 5 files can be plotted together.\n\n"
						+ "R vs G plots the experiment intensity against the control; genes above or below the slope line are up- or down-regulated.\n"
						+ "A vs M plots the log ratio against the mean log intensity.\n"
						+ "Histogram shows the distribution of ln(R), to check the normalization.\n\n"
						+ "Plot Parameters: axis labels, X and Y ranges and point size, applied with Go; Show Slope draws the slope line. "
						+ "Click a point to see its gene. Refresh redraws the plot, Clear empties the tab.";
					break;
				case "SEARCH":
					strHelp = "Search\n\nRight-click data or gene-list files and choose Add to Search List.\n\n"
						+ "Enter a search word, tick the map columns to search (or All Columns), choose Case Sensitive or Match Whole Word and press Search. "
						+ "The genes found are listed; Search Again... searches within them.\n\n"
						+ "Save keeps the genes found as a gene-list of the experiment (gene information only; Customize Output saves the map columns). "
						+ "View Detail shows up to 8 selected genes, Copy DataGrid copies the list, Clear empties the tab.";
					break;
				case "SFILTER":
					strHelp = "Filter\n\nRight-click a data file and choose Single Filter.\n\n"
						+ "Choose a filter option and press GO: Control or Experiment keeps the genes whose F635 or F532 intensity lies between the minimum and maximum value, "
						+ "Ratio the genes whose ratio does, Flags the genes with the selected flag, Percent Cutoff the given percentage of up- or down-regulated genes. "
						+ "Each further filter works on the genes kept so far.\n\n"
						+ "The genes kept are listed and plotted; Search Result finds genes among them by ID, name or description. "
						+ "Save keeps them as a gene-list; View Detail, Copy DataGrid and Clear as in the other tabs.";
					break;
				case "SCLUSTER":
					strHelp = "3-D Cluster\n\nRight-click a data or gene-list file and choose Single Clustering.\n\n"
						+ "The 2D view shows every gene as a coloured bar of its ratio; drag the mouse over it to show that range in the 3-D view. "
						+ "+ and - zoom in and out, Zoom out shows all genes again, Sort orders the genes by ratio.\n\n"
						+ "Search Result finds genes by ID, name or description. Save keeps the genes as a gene-list; View Detail, Copy DataGrid and Clear as in the other tabs.";
					break;
				case "RFILTER":
					strHelp = "Multi-file Filter\n\nRight-click the replicate files (or their folder) and choose Add to Replicate Filtering List.\n\n"
						+ "Choose a filter (SD of Expression Ratios, Mean Ratio, Coefficient of Variation, T-Test, Logical Agreement or Sample Used), "
						+ "enter the minimum and maximum value and press GO. The genes that pass are listed with a summary picture; "
						+ "Search Result finds genes among them.\n\n"
						+ "Save keeps them as a gene-list with their statistics; View Detail and Clear as in the other tabs.";
					break;
				case "RSORT":
					strHelp = "Multi-file Sort\n\nRight-click the replicate files (or their folder) and choose Add to Replicate Sort List, then press Go.\n\n"
						+ "Sort Column sorts the genes by Root Mean Square, the ratio of one file or the Mean Ratio; Filter By with a Value Range keeps the genes inside the range. "
						+ "The genes are listed and drawn as a cluster picture; Search Result finds genes among them.\n\n"
						+ "Save keeps them as a gene-list; View Detail and Clear as in the other tabs.";
					break;
				case "RTREE":
					strHelp = "Gene Tree\n\nRight-click the replicate files (or their folder) and choose Add to Replicate Tree List.\n\n"
						+ "Set # of Points, Shortest (%) and Stops At, then press GO (Stop ends the run). Genes with similar ratios are joined into a tree; "
						+ "click a node to list the genes under it. Zoom out shows the whole tree.\n\n"
						+ "Save keeps the listed genes as a gene-list; Clear Data Table empties the list; View Detail and Clear as in the other tabs.";
					break;
				case "VENN":
					strHelp = "Venn Diagram\n\nRight-click 2 to 4 gene-list files and choose Add to VENN Diagram.\n\n"
						+ "The diagram shows how many genes each region holds; click a region's letter to list its genes.\n\n"
						+ "Custom Output saves the listed genes with the columns you choose; View Detail, Copy DataGrid and Clear as in the other tabs.";
					break;
				case "ANOVA":
					strHelp = "ANOVA\n\nRight-click an experiment with replicate groups (treated-1, treated-2, ...) and choose ANOVA F-value, then press Go.\n\n"
						+ "The F-value of each gene across the groups is listed; Search Result finds genes among them.\n\n"
						+ "Save keeps the genes as a gene-list; View Detail, Copy DataGrid and Clear as in the other tabs.";
					break;
				case "GENESET":
					strHelp = "GeneSet Cluster\n\nRight-click data files and choose GeneSet Clustering, pick a GO category and press Go.\n\n"
						+ "The genes are ranked by ratio and grouped by the category of the map file, with a t and p value per group; Search Result finds genes among them.\n\n"
						+ "Save keeps the genes as a gene-list; View Detail, Copy DataGrid and Clear as in the other tabs.";
					break;
			}
			// There is no default case, so the only way to get text back is through a listed key;
			// a new tab needs its own case here.
			return strHelp;
		}
	}
}
