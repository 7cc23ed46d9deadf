/*
 * Builds and shows the gene list behind one region of a Venn diagram of up to four gene sets, then
 * hands that list on to saving and to a detail view. Each region link handler passes its letter to
 * ICLinkLabelVenn_LinkClicked. That method rebuilds dsVenn from the per-set membership flags,
 * ratio arrays and gene map held on the form, binds it to ICDataGridVenn and enables the save and
 * detail buttons. While building, it marks each listed gene in arrBlnVennAll, which the save
 * handler passes to the output form. The detail view reads the rows selected in that grid, so
 * dsVenn must have been built and bound first.
 */
using System;
using System.IO;
using System.Data;
using System.Windows.Forms;

namespace microArray{
	public partial class MainForm
	{
		#region experiment_mgmt_form.cs -> Venn Diagram

		/// <summary>
		/// Rebuilds dsVenn from scratch on every click, so the grid only ever shows one region.
		/// What strLabelName means depends on intNumVenn. A letter with no branch for the current
		/// set count adds no rows but still leaves an empty table bound to the grid.
		/// </summary>
		private void ICLinkLabelVenn_LinkClicked(String strLabelName)
		{

			//Venn Diagram
			int i, j, k, l;
			int e;
			
			// A new DataSet replaces the old one, so ExecuteViewDetailVenn and the save handler
			// always work on the region shown last.
			this.dsVenn = new DataSet();
			DataTable table = new DataTable("GeneTable");
			this.dsVenn.Tables.Add(table);
			dsVenn.Tables["GeneTable"].Columns.Add("Gene ID");
			dsVenn.Tables["GeneTable"].Columns.Add("Gene Name");	
			dsVenn.Tables["GeneTable"].Columns.Add("Description");
			// arrBlnVennAll is cleared before filling so that it holds only the genes of this
			// region; each row added below sets its flag again.
			for(k=0;k<arrBlnVennAll.Length;k++)
			{
				arrBlnVennAll[k] = false;
			}
			// One ratio column is added per set, so the table has 3 + intNumVenn columns, matching
			// the row arrays built below. For example, 3 sets give 6 columns and rows of new
			// object[6]. A set count above four adds no further column.
			for(i = 1; i <= intNumVenn; i++) 
			{
				if(i == 1)
				{
					// The header reads "Mean Ratio n" when strVennFile1 contains one of the three
					// tags after its first character. IndexOf returns 0 for a tag at the very
					// start, which fails the > 0 test and gives "Ratio n".
					if(strVennFile1.IndexOf("(R-Filter)")>0 || strVennFile1.IndexOf("(R-Sort)")>0 ||
						strVennFile1.IndexOf("(Search)")>0){
							dsVenn.Tables["GeneTable"].Columns.Add("Mean Ratio " + i);
					}else{
						dsVenn.Tables["GeneTable"].Columns.Add("Ratio " + i);
					}
				}
				else if(i == 2)
				{
					// As for the first column, the choice is made from strVennFile1, so every
					// ratio column gets the same header style.
					if(strVennFile1.IndexOf("(R-Filter)")>0 || strVennFile1.IndexOf("(R-Sort)")>0 ||
						strVennFile1.IndexOf("(Search)")>0){
						dsVenn.Tables["GeneTable"].Columns.Add("Mean Ratio " + i);
					}else{
						dsVenn.Tables["GeneTable"].Columns.Add("Ratio " + i);
					}
				}
				else if(i == 3)
				{
					if(strVennFile1.IndexOf("(R-Filter)")>0 || strVennFile1.IndexOf("(R-Sort)")>0 ||
						strVennFile1.IndexOf("(Search)")>0){
						dsVenn.Tables["GeneTable"].Columns.Add("Mean Ratio " + i);
					}else{
						dsVenn.Tables["GeneTable"].Columns.Add("Ratio " + i);
					}
				}
				else if(i == 4)
				{
					if(strVennFile1.IndexOf("(R-Filter)")>0 || strVennFile1.IndexOf("(R-Sort)")>0 ||
						strVennFile1.IndexOf("(Search)")>0){
						dsVenn.Tables["GeneTable"].Columns.Add("Mean Ratio " + i);
					}else{
						dsVenn.Tables["GeneTable"].Columns.Add("Ratio " + i);
					}
				}
			}
			// ReadOnly still lets the code below add rows; it only stops a value from changing
			// once its row is in the table, which keeps the grid cells from being edited.
			foreach(DataColumn column in dsVenn.Tables["GeneTable"].Columns)
			{
				column.ReadOnly = true;
			}

			object[] row;
			// With one set there is a single region, so strLabelName is not checked and every gene
			// flagged in arrBlnVenn1 is listed.
			if(intNumVenn == 1){
				for(k = 0; k < arrBlnVenn1.Length; k++) {
					if(arrBlnVenn1[k]) {
						row = new object[4];
						row[0] = (String)arrStrVennAll[k];
						// Membership is tested at position k. The ratios and arrBlnVennAll use the
						// index e that getIndex returns for the gene ID, and Map[2] and Map[4] of
						// that gene-map row fill the name and description columns.
						e = objGeneMapVenn.getIndex((String)arrStrVennAll[k]);
						row[1] = (String)objGeneMapVenn.arrGeneMapRow[e].Map[2];
						row[2] = (String)objGeneMapVenn.arrGeneMapRow[e].Map[4];
						row[3] = (double)arrRatioVenn1[e];
						dsVenn.Tables["GeneTable"].Rows.Add(row);
						arrBlnVennAll[e] = true;
					}
				}
			}else if(intNumVenn == 2){
				// With two sets, A is set 1 only, B is set 2 only and C is both.
				for(k = 0; k < arrBlnVenn1.Length; k++) {
					row = new object[5];
				if(strLabelName.Equals("A")){
						if(arrBlnVenn1[k] && !arrBlnVenn2[k]) {
							row[0] = (String)arrStrVennAll[k];
							e = objGeneMapVenn.getIndex((String)arrStrVennAll[k]);
							row[1] = (String)objGeneMapVenn.arrGeneMapRow[e].Map[2];
							row[2] = (String)objGeneMapVenn.arrGeneMapRow[e].Map[4];
							row[3] = (double)arrRatioVenn1[e];
							row[4] = (double)arrRatioVenn2[e];
							dsVenn.Tables["GeneTable"].Rows.Add(row);
							arrBlnVennAll[e] = true;
						}
					}else if(strLabelName.Equals("B")){
						if(!arrBlnVenn1[k] && arrBlnVenn2[k]) {
							row[0] = (String)arrStrVennAll[k];
							e = objGeneMapVenn.getIndex((String)arrStrVennAll[k]);
							row[1] = (String)objGeneMapVenn.arrGeneMapRow[e].Map[2];
							row[2] = (String)objGeneMapVenn.arrGeneMapRow[e].Map[4];
							row[3] = (double)arrRatioVenn1[e];
							row[4] = (double)arrRatioVenn2[e];
							dsVenn.Tables["GeneTable"].Rows.Add(row);
							arrBlnVennAll[e] = true;
						}
					}else if(strLabelName.Equals("C")){
						if(arrBlnVenn1[k] && arrBlnVenn2[k]) {
							row[0] = (String)arrStrVennAll[k];
							e = objGeneMapVenn.getIndex((String)arrStrVennAll[k]);
							row[1] = (String)objGeneMapVenn.arrGeneMapRow[e].Map[2];
							row[2] = (String)objGeneMapVenn.arrGeneMapRow[e].Map[4];
							row[3] = (double)arrRatioVenn1[e];
							row[4] = (double)arrRatioVenn2[e];
							dsVenn.Tables["GeneTable"].Rows.Add(row);
							arrBlnVennAll[e] = true;
						}
					}
				}
			}else if(intNumVenn == 3){
				// With three sets, A, B and C are sets 1, 2 and 3 alone. D is 1 and 3 without 2, E
				// is 1 and 2 without 3, F is 2 and 3 without 1, and G is all three.
				for(j = 0; j < arrBlnVenn1.Length; j++) {
					row = new object[6];
					if(strLabelName.Equals("A")){
						if(arrBlnVenn1[j] && !arrBlnVenn2[j] && !arrBlnVenn3[j]) {
							row[0] = (String)arrStrVennAll[j];
							e = objGeneMapVenn.getIndex((String)arrStrVennAll[j]);
							row[1] = (String)objGeneMapVenn.arrGeneMapRow[e].Map[2];
							row[2] = (String)objGeneMapVenn.arrGeneMapRow[e].Map[4];
							row[3] = (double)arrRatioVenn1[e];
							row[4] = (double)arrRatioVenn2[e];
							row[5] = (double)arrRatioVenn3[e];
							dsVenn.Tables["GeneTable"].Rows.Add(row);
							arrBlnVennAll[e] = true;
						}
					}else if(strLabelName.Equals("B")){
						if(!arrBlnVenn1[j] && arrBlnVenn2[j] && !arrBlnVenn3[j]) {
							row[0] = (String)arrStrVennAll[j];
							e = objGeneMapVenn.getIndex((String)arrStrVennAll[j]);
							row[1] = (String)objGeneMapVenn.arrGeneMapRow[e].Map[2];
							row[2] = (String)objGeneMapVenn.arrGeneMapRow[e].Map[4];
							row[3] = (double)arrRatioVenn1[e];
							row[4] = (double)arrRatioVenn2[e];
							row[5] = (double)arrRatioVenn3[e];
							dsVenn.Tables["GeneTable"].Rows.Add(row);
							arrBlnVennAll[e] = true;
						}
					}else if(strLabelName.Equals("C")){
						if(!arrBlnVenn1[j] && !arrBlnVenn2[j] && arrBlnVenn3[j]) {
							row[0] = (String)arrStrVennAll[j];
							e = objGeneMapVenn.getIndex((String)arrStrVennAll[j]);
							row[1] = (String)objGeneMapVenn.arrGeneMapRow[e].Map[2];
							row[2] = (String)objGeneMapVenn.arrGeneMapRow[e].Map[4];
							row[3] = (double)arrRatioVenn1[e];
							row[4] = (double)arrRatioVenn2[e];
							row[5] = (double)arrRatioVenn3[e];
							dsVenn.Tables["GeneTable"].Rows.Add(row);
							arrBlnVennAll[e] = true;
						}
					}else if(strLabelName.Equals("D")){
						if(arrBlnVenn1[j] && !arrBlnVenn2[j] && arrBlnVenn3[j]) {
							row[0] = (String)arrStrVennAll[j];
							e = objGeneMapVenn.getIndex((String)arrStrVennAll[j]);
							row[1] = (String)objGeneMapVenn.arrGeneMapRow[e].Map[2];
							row[2] = (String)objGeneMapVenn.arrGeneMapRow[e].Map[4];
							row[3] = (double)arrRatioVenn1[e];
							row[4] = (double)arrRatioVenn2[e];
							row[5] = (double)arrRatioVenn3[e];
							dsVenn.Tables["GeneTable"].Rows.Add(row);
							arrBlnVennAll[e] = true;
						}
					}else if(strLabelName.Equals("E")){
						if(arrBlnVenn1[j] && arrBlnVenn2[j] && !arrBlnVenn3[j]) {
							row[0] = (String)arrStrVennAll[j];
							e = objGeneMapVenn.getIndex((String)arrStrVennAll[j]);
							row[1] = (String)objGeneMapVenn.arrGeneMapRow[e].Map[2];
							row[2] = (String)objGeneMapVenn.arrGeneMapRow[e].Map[4];
							row[3] = (double)arrRatioVenn1[e];
							row[4] = (double)arrRatioVenn2[e];
							row[5] = (double)arrRatioVenn3[e];
							dsVenn.Tables["GeneTable"].Rows.Add(row);
							arrBlnVennAll[e] = true;
						}
					}else if(strLabelName.Equals("F")){
						if(!arrBlnVenn1[j] && arrBlnVenn2[j] && arrBlnVenn3[j]) {
							row[0] = (String)arrStrVennAll[j];
							e = objGeneMapVenn.getIndex((String)arrStrVennAll[j]);
							row[1] = (String)objGeneMapVenn.arrGeneMapRow[e].Map[2];
							row[2] = (String)objGeneMapVenn.arrGeneMapRow[e].Map[4];
							row[3] = (double)arrRatioVenn1[e];
							row[4] = (double)arrRatioVenn2[e];
							row[5] = (double)arrRatioVenn3[e];
							dsVenn.Tables["GeneTable"].Rows.Add(row);
							arrBlnVennAll[e] = true;
						}
					}else if(strLabelName.Equals("G")){
						if(arrBlnVenn1[j] && arrBlnVenn2[j] && arrBlnVenn3[j]) {
							row[0] = (String)arrStrVennAll[j];
							e = objGeneMapVenn.getIndex((String)arrStrVennAll[j]);
							row[1] = (String)objGeneMapVenn.arrGeneMapRow[e].Map[2];
							row[2] = (String)objGeneMapVenn.arrGeneMapRow[e].Map[4];
							row[3] = (double)arrRatioVenn1[e];
							row[4] = (double)arrRatioVenn2[e];
							row[5] = (double)arrRatioVenn3[e];
							dsVenn.Tables["GeneTable"].Rows.Add(row);
							arrBlnVennAll[e] = true;
						}
					}
				}
			}else{
				for(l = 0; l < arrBlnVenn1.Length; l++) {
						row = new object[7];
						// Each test starts with the letter check, so only the block for
						// strLabelName can match. At most one row is added per gene even though
						// the blocks are separate ifs rather than an else-if chain.
						if(strLabelName.Equals("A") && arrBlnVenn1[l] && !arrBlnVenn2[l] && !arrBlnVenn3[l] && !arrBlnVenn4[l]) {
							row[0] = (String)arrStrVennAll[l];
							e = objGeneMapVenn.getIndex((String)arrStrVennAll[l]);
							row[1] = (String)objGeneMapVenn.arrGeneMapRow[e].Map[2];
							row[2] = (String)objGeneMapVenn.arrGeneMapRow[e].Map[4];
							row[3] = (double)arrRatioVenn1[e];
							row[4] = (double)arrRatioVenn2[e];
							row[5] = (double)arrRatioVenn3[e];
							row[6] = (double)arrRatioVenn4[e];
							dsVenn.Tables["GeneTable"].Rows.Add(row);
							arrBlnVennAll[e] = true;
						}
						if(strLabelName.Equals("B") && !arrBlnVenn1[l] && arrBlnVenn2[l] && !arrBlnVenn3[l] && !arrBlnVenn4[l]) {
							row[0] = (String)arrStrVennAll[l];
							e = objGeneMapVenn.getIndex((String)arrStrVennAll[l]);
							row[1] = (String)objGeneMapVenn.arrGeneMapRow[e].Map[2];
							row[2] = (String)objGeneMapVenn.arrGeneMapRow[e].Map[4];
							row[3] = (double)arrRatioVenn1[e];
							row[4] = (double)arrRatioVenn2[e];
							row[5] = (double)arrRatioVenn3[e];
							row[6] = (double)arrRatioVenn4[e];
							dsVenn.Tables["GeneTable"].Rows.Add(row);
							arrBlnVennAll[e] = true;
						}
						if(strLabelName.Equals("C") && !arrBlnVenn1[l] && !arrBlnVenn2[l] && arrBlnVenn3[l] && !arrBlnVenn4[l]) {
							row[0] = (String)arrStrVennAll[l];
							e = objGeneMapVenn.getIndex((String)arrStrVennAll[l]);
							row[1] = (String)objGeneMapVenn.arrGeneMapRow[e].Map[2];
							row[2] = (String)objGeneMapVenn.arrGeneMapRow[e].Map[4];
							row[3] = (double)arrRatioVenn1[e];
							row[4] = (double)arrRatioVenn2[e];
							row[5] = (double)arrRatioVenn3[e];
							row[6] = (double)arrRatioVenn4[e];
							dsVenn.Tables["GeneTable"].Rows.Add(row);
							arrBlnVennAll[e] = true;
						}
						if(strLabelName.Equals("D") && !arrBlnVenn1[l] && !arrBlnVenn2[l] && !arrBlnVenn3[l] && arrBlnVenn4[l]) {
							row[0] = (String)arrStrVennAll[l];
							e = objGeneMapVenn.getIndex((String)arrStrVennAll[l]);
							row[1] = (String)objGeneMapVenn.arrGeneMapRow[e].Map[2];
							row[2] = (String)objGeneMapVenn.arrGeneMapRow[e].Map[4];
							row[3] = (double)arrRatioVenn1[e];
							row[4] = (double)arrRatioVenn2[e];
							row[5] = (double)arrRatioVenn3[e];
							row[6] = (double)arrRatioVenn4[e];
							dsVenn.Tables["GeneTable"].Rows.Add(row);
							arrBlnVennAll[e] = true;
						}
						if(strLabelName.Equals("E") && arrBlnVenn1[l] && arrBlnVenn2[l] && !arrBlnVenn3[l] && !arrBlnVenn4[l]) {
							row[0] = (String)arrStrVennAll[l];
							e = objGeneMapVenn.getIndex((String)arrStrVennAll[l]);
							row[1] = (String)objGeneMapVenn.arrGeneMapRow[e].Map[2];
							row[2] = (String)objGeneMapVenn.arrGeneMapRow[e].Map[4];
							row[3] = (double)arrRatioVenn1[e];
							row[4] = (double)arrRatioVenn2[e];
							row[5] = (double)arrRatioVenn3[e];
							row[6] = (double)arrRatioVenn4[e];
							dsVenn.Tables["GeneTable"].Rows.Add(row);
							arrBlnVennAll[e] = true;
						}
						if(strLabelName.Equals("F") && !arrBlnVenn1[l] && arrBlnVenn2[l] && arrBlnVenn3[l] && !arrBlnVenn4[l]) {
							row[0] = (String)arrStrVennAll[l];
							e = objGeneMapVenn.getIndex((String)arrStrVennAll[l]);
							row[1] = (String)objGeneMapVenn.arrGeneMapRow[e].Map[2];
							row[2] = (String)objGeneMapVenn.arrGeneMapRow[e].Map[4];
							row[3] = (double)arrRatioVenn1[e];
							row[4] = (double)arrRatioVenn2[e];
							row[5] = (double)arrRatioVenn3[e];
							row[6] = (double)arrRatioVenn4[e];
							dsVenn.Tables["GeneTable"].Rows.Add(row);
							arrBlnVennAll[e] = true;
						}
						if(strLabelName.Equals("G") && !arrBlnVenn1[l] && !arrBlnVenn2[l] && arrBlnVenn3[l] && arrBlnVenn4[l]) {
							row[0] = (String)arrStrVennAll[l];
							e = objGeneMapVenn.getIndex((String)arrStrVennAll[l]);
							row[1] = (String)objGeneMapVenn.arrGeneMapRow[e].Map[2];
							row[2] = (String)objGeneMapVenn.arrGeneMapRow[e].Map[4];
							row[3] = (double)arrRatioVenn1[e];
							row[4] = (double)arrRatioVenn2[e];
							row[5] = (double)arrRatioVenn3[e];
							row[6] = (double)arrRatioVenn4[e];
							dsVenn.Tables["GeneTable"].Rows.Add(row);
							arrBlnVennAll[e] = true;
						}
						if(strLabelName.Equals("H") && arrBlnVenn1[l] && !arrBlnVenn2[l] && !arrBlnVenn3[l] && arrBlnVenn4[l]) {
							row[0] = (String)arrStrVennAll[l];
							e = objGeneMapVenn.getIndex((String)arrStrVennAll[l]);
							row[1] = (String)objGeneMapVenn.arrGeneMapRow[e].Map[2];
							row[2] = (String)objGeneMapVenn.arrGeneMapRow[e].Map[4];
							row[3] = (double)arrRatioVenn1[e];
							row[4] = (double)arrRatioVenn2[e];
							row[5] = (double)arrRatioVenn3[e];
							row[6] = (double)arrRatioVenn4[e];
							dsVenn.Tables["GeneTable"].Rows.Add(row);
							arrBlnVennAll[e] = true;
						}
						if(strLabelName.Equals("I") && arrBlnVenn1[l] && arrBlnVenn2[l] && !arrBlnVenn3[l] && arrBlnVenn4[l]) {
							row[0] = (String)arrStrVennAll[l];
							e = objGeneMapVenn.getIndex((String)arrStrVennAll[l]);
							row[1] = (String)objGeneMapVenn.arrGeneMapRow[e].Map[2];
							row[2] = (String)objGeneMapVenn.arrGeneMapRow[e].Map[4];
							row[3] = (double)arrRatioVenn1[e];
							row[4] = (double)arrRatioVenn2[e];
							row[5] = (double)arrRatioVenn3[e];
							row[6] = (double)arrRatioVenn4[e];
							dsVenn.Tables["GeneTable"].Rows.Add(row);
							arrBlnVennAll[e] = true;
						}
						if(strLabelName.Equals("J") && arrBlnVenn1[l] && arrBlnVenn2[l] && arrBlnVenn3[l] && !arrBlnVenn4[l]) {
							row[0] = (String)arrStrVennAll[l];
							e = objGeneMapVenn.getIndex((String)arrStrVennAll[l]);
							row[1] = (String)objGeneMapVenn.arrGeneMapRow[e].Map[2];
							row[2] = (String)objGeneMapVenn.arrGeneMapRow[e].Map[4];
							row[3] = (double)arrRatioVenn1[e];
							row[4] = (double)arrRatioVenn2[e];
							row[5] = (double)arrRatioVenn3[e];
							row[6] = (double)arrRatioVenn4[e];
							dsVenn.Tables["GeneTable"].Rows.Add(row);
							arrBlnVennAll[e] = true;
						}
						if(strLabelName.Equals("K") && !arrBlnVenn1[l] && arrBlnVenn2[l] && arrBlnVenn3[l] && arrBlnVenn4[l]) {
							row[0] = (String)arrStrVennAll[l];
							e = objGeneMapVenn.getIndex((String)arrStrVennAll[l]);
							row[1] = (String)objGeneMapVenn.arrGeneMapRow[e].Map[2];
							row[2] = (String)objGeneMapVenn.arrGeneMapRow[e].Map[4];
							row[3] = (double)arrRatioVenn1[e];
							row[4] = (double)arrRatioVenn2[e];
							row[5] = (double)arrRatioVenn3[e];
							row[6] = (double)arrRatioVenn4[e];
							dsVenn.Tables["GeneTable"].Rows.Add(row);
							arrBlnVennAll[e] = true;
						}
						if(strLabelName.Equals("L") && arrBlnVenn1[l] && !arrBlnVenn2[l] && arrBlnVenn3[l] && arrBlnVenn4[l]) {
							row[0] = (String)arrStrVennAll[l];
							e = objGeneMapVenn.getIndex((String)arrStrVennAll[l]);
							row[1] = (String)objGeneMapVenn.arrGeneMapRow[e].Map[2];
							row[2] = (String)objGeneMapVenn.arrGeneMapRow[e].Map[4];
							row[3] = (double)arrRatioVenn1[e];
							row[4] = (double)arrRatioVenn2[e];
							row[5] = (double)arrRatioVenn3[e];
							row[6] = (double)arrRatioVenn4[e];
							dsVenn.Tables["GeneTable"].Rows.Add(row);
							arrBlnVennAll[e] = true;
						}
						if(strLabelName.Equals("M") && arrBlnVenn1[l] && arrBlnVenn2[l] && arrBlnVenn3[l] && arrBlnVenn4[l]) {
							row[0] = (String)arrStrVennAll[l];
							e = objGeneMapVenn.getIndex((String)arrStrVennAll[l]);
							row[1] = (String)objGeneMapVenn.arrGeneMapRow[e].Map[2];
							row[2] = (String)objGeneMapVenn.arrGeneMapRow[e].Map[4];
							row[3] = (double)arrRatioVenn1[e];
							row[4] = (double)arrRatioVenn2[e];
							row[5] = (double)arrRatioVenn3[e];
							row[6] = (double)arrRatioVenn4[e];
							dsVenn.Tables["GeneTable"].Rows.Add(row);
							arrBlnVennAll[e] = true;
						}
				}
			}

			// The grid is hidden while it is rebound and restyled, then shown at the end. That
			// final Visible change raises VisibleChanged, which runs OnDataGridResize on the new
			// style.
			ICDataGridVenn.Visible = false;
			microArray.MainForm.AutoResizeDataGridTableStyle autoResize = new AutoResizeDataGridTableStyle();
			// The handlers belong to the new style object, so that style can size its columns
			// whenever the grid is resized or shown.
			ICDataGridVenn.Resize += new EventHandler(autoResize.OnDataGridResize);
			ICDataGridVenn.VisibleChanged += new EventHandler(autoResize.OnDataGridResize);
			// The mapping name must match the table name, or the style is not applied to the bound
			// table. The new table is bound first, as the style takes its columns from the table
			// bound when it is added.
			autoResize.MappingName = "GeneTable";
			ICDataGridVenn.SetDataBinding(dsVenn, "GeneTable");
			// Clear drops the style left by any earlier region, so only the style for the new
			// table remains.
			ICDataGridVenn.TableStyles.Clear();
			ICDataGridVenn.TableStyles.Add(autoResize);
			// Save and detail are enabled even when the region produced no rows; the save handler
			// checks for an empty table itself.
			ICButtonVennSave.Enabled = true;
			ICButtonVennViewDetail.Enabled = true;
			ICDataGridVenn.Visible = true;
			ICButtonVennClipboard.Visible = true;

			// Focus moves to the group box, away from the clicked link label.
			ICGroupBoxResearch.Focus();

		}

		/// <summary>
		/// Each region link only forwards its letter; ICLinkLabelVenn_LinkClicked decodes that
		/// letter against intNumVenn.
		/// </summary>
		private void ICLinkLabelVennA_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			ICLinkLabelVenn_LinkClicked("A");
		}

		private void ICLinkLabelVennB_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			ICLinkLabelVenn_LinkClicked("B");
		}

		private void ICLinkLabelVennC_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			ICLinkLabelVenn_LinkClicked("C");
		}

		private void ICLinkLabelVennD_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			ICLinkLabelVenn_LinkClicked("D");
		}

		private void ICLinkLabelVennE_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			ICLinkLabelVenn_LinkClicked("E");
		}

		private void ICLinkLabelVennF_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			ICLinkLabelVenn_LinkClicked("F");
		}

		private void ICLinkLabelVennG_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			ICLinkLabelVenn_LinkClicked("G");
		}

		private void ICLinkLabelVennH_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			ICLinkLabelVenn_LinkClicked("H");
		}

		private void ICLinkLabelVennI_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			ICLinkLabelVenn_LinkClicked("I");
		}

		private void ICLinkLabelVennJ_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			ICLinkLabelVenn_LinkClicked("J");
		}

		private void ICLinkLabelVennK_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			ICLinkLabelVenn_LinkClicked("K");
		}

		private void ICLinkLabelVennL_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			ICLinkLabelVenn_LinkClicked("L");
		}

		private void ICLinkLabelVennM_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			ICLinkLabelVenn_LinkClicked("M");
		}

		/// <summary>
		/// Both guards reset the cursor and return before any output form is created, so saving
		/// needs a region with at least one row.
		/// </summary>
		private void ICButtonVennSave_Click(object sender, System.EventArgs e)
		{
			if(this.dsVenn == null)
			{
				MessageBox.Show("There are no data to be saved.");
				this.Cursor = Cursors.Default;
				return;
			}
			if(this.dsVenn.Tables["GeneTable"].Rows.Count == 0)
			{
				MessageBox.Show("There are no data to be saved.");
				this.Cursor = Cursors.Default;
				return;
			}
			
			// ShowDialog is modal, so the wait cursor stays until the output form is closed.
			this.Cursor = Cursors.WaitCursor;

			// The output form receives the full gene list, all four ratio arrays and
			// arrBlnVennAll, which marks the genes added for the region shown last.
			microArray.common.CustomOutputFormVenn CustomOutputForm = new microArray.common.CustomOutputFormVenn(this ,this.strVennFileName, this.intNumVenn, this.arrStrVennAll, this.arrBlnVennAll, 
								this.arrRatioVenn1, this.arrRatioVenn2, this.arrRatioVenn3, this.arrRatioVenn4);
			CustomOutputForm.StartPosition = FormStartPosition.CenterScreen;
			CustomOutputForm.ShowDialog();

			this.Cursor = Cursors.Default;

		}

		/// <summary>
		/// Joins the Gene IDs of the rows selected in ICDataGridVenn into one comma-separated
		/// string. It then opens a non-modal detail form for those genes, together with the treated
		/// files of the lab named by strVennLabName.
		/// </summary>
		private void ExecuteViewDetailVenn()
		{
			this.Cursor = Cursors.WaitCursor;
			
			String strSelectedGenes = "";
			int counterSelect = 0;
			int colGeneID = 0;

			// The CurrencyManager for GeneTable is the one the grid is bound through, so grid row
			// index i is read from position i of its list.
			CurrencyManager cm = (CurrencyManager)this.ICDataGridVenn.BindingContext[this.dsVenn,"GeneTable"];

			if (cm.List is System.Data.DataView)
			{
				// The current position is saved and restored after the loop. Moving it to read
				// each selected row would otherwise leave the grid's current row changed.
				int orgPos=cm.Position;
				System.Data.DataView dv = (System.Data.DataView)cm.List;
				for (int i=0; i<dv.Count; i++)
				{
					if(this.ICDataGridVenn.IsSelected(i))
					{
						cm.Position = i;
						System.Data.DataRowView rowView =(System.Data.DataRowView)cm.Current;
						System.Data.DataRow row = rowView.Row;
						// The first ID is written without a comma, and counterSelect counts only
						// the IDs appended after it.
						if(strSelectedGenes.Length == 0)
							strSelectedGenes = (String)(row[colGeneID].ToString());
						else
						{
							counterSelect++;
							strSelectedGenes = strSelectedGenes + "," + row[colGeneID];
						}
					}
				}
				cm.Position=orgPos;
			}

			// The checks run in order: nothing selected, too many selected, then "empty" anywhere
			// in the joined string. The form opens only when all of them pass.
			if(strSelectedGenes.Length == 0)
				MessageBox.Show("Please select a row by clicking on the row header");
			else if(counterSelect > 8)
				MessageBox.Show("You may only select maximum 8 genes.");
			else if(strSelectedGenes.IndexOf("empty") >= 0)
				MessageBox.Show("View Detail does not support 'empty' Gene ID");
			else{
				String strSelectedLabName = this.strVennLabName;

				String[] treatedFile = null;
				// When the lab has no plain treated folder, files are gathered instead from every
				// folder under the lab whose name starts with "treated".
				if(!Directory.Exists(getDataDirectory() + "/experiments/" + strSelectedLabName + "/treated")){
				
					String[] categoryArr = Directory.GetDirectories(getDataDirectory() + "/experiments/" + strSelectedLabName + "/", "treated*");

					String categoryTreatedFile = "";
					for(int j=0; j<categoryArr.Length; j++)
					{
						treatedFile = Directory.GetFiles(categoryArr[j]);
						for(int k=0; k<treatedFile.Length; k++)
						{
							// Each path is appended with a leading '|', so the string starts with
							// a separator. For files a and b it becomes "|a|b", which splits to
							// "", "a", "b". The copy below drops the first empty entry, leaving a
							// and b. With no files, the split gives one empty entry and the array
							// ends up empty.
							categoryTreatedFile = categoryTreatedFile + "|" + treatedFile[k];
						}
					}
					string[ ] tmpArr=categoryTreatedFile.Split('|');
					treatedFile=new string[tmpArr.Length-1];
					for(int m=0; m<treatedFile.Length; m++)
					{
						treatedFile[m]=tmpArr[m+1];
					}
				}else{
					treatedFile = Directory.GetFiles(getDataDirectory() + "/experiments/" + strSelectedLabName + "/treated");
				}


				Array.Sort(treatedFile, StringComparer.Ordinal); // chips numbered in name order
				// The detail form receives the joined IDs, the lab name and the sorted file list.
				microArray.common.ViewDetailForm ViewForm = new microArray.common.ViewDetailForm(this ,strSelectedGenes, strSelectedLabName, treatedFile);
				ViewForm.StartPosition = FormStartPosition.CenterScreen;
				
				// The form is kept in the first free slot of arrViewDetailForm. When no slot is
				// free it is not stored, but intViewDetailFormCount is still raised.
				for(int i=0; i<this.arrViewDetailForm.Length; i++)
				{
					if(this.arrViewDetailForm[i] == null) {
						this.arrViewDetailForm[i] = ViewForm;
						break;
					}
				}
				this.intViewDetailFormCount++;
				// Show is non-modal, so the cursor is reset as soon as the form opens.
				ViewForm.Show();

			}
			this.Cursor = Cursors.Default;

		}

		/// <summary>
		/// The button only runs ExecuteViewDetailVenn, which reads the selection from the grid
		/// built by the last region click.
		/// </summary>
		private void ICButtonVennViewDetail_Click(object sender, System.EventArgs e)
		{
			ExecuteViewDetailVenn();
		}

		#endregion experiment_mgmt_form.cs -> Venn Diagram
        }						
}
