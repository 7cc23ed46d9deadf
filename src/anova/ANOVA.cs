using System;
using System.Data;
using System.Windows.Forms;
using microArray.common;

namespace microArray.anova
{
	/// <summary>
	/// This class Performs the Analysis of Varience.
	/// </summary>
	public class ANOVA
	{
		private String[] arrFiles;
		private microArray.common.GeneTable[] arrGeneTable;
		private int[] arr_n; //The number of good spots for each row
		private double[] arrFValue; //the solution to the equations (F-values)
		private double[] arr_SS_within; //holds the result for within groups
		private double[] arr_SS_between; //holds the result for between groups
		private double[] arrAlphaBegin;
		private double[] arrAlphaEnd;
		private int[] arrDF1; //The Degree of Freedom for first Array
		private int[] arrDF2; //The Degree of Freedom for second Array


		/// <summary>
		/// Constructor - Create the instance of ANOVA
		/// </summary>
		/// <param name="arrFiles_in">The array holding the names of the files.</param>
		public ANOVA(string[] arrFiles_in)
		{
			arrFiles = arrFiles_in;
		}


		/// <summary>
		/// Executes the ANOVA Analysis
		/// </summary>
		/// <returns>the DataSet containing the results of the analysis.</returns>
		public DataSet Execute()
		{

			//This part of the code does the following:
			//	loads all the data into an array of GeneTables;
			//	sorts the data based on the group number.
			Array.Sort(arrFiles);
			arrGeneTable = new GeneTable[arrFiles.Length];

			int int_g;

			for(int_g = 0; int_g < arrFiles.Length; int_g++)
			{				
				arrGeneTable[int_g] = new GeneTable();
				arrGeneTable[int_g].loadFromFile(arrFiles[int_g]);
			}//END OF: for(int_g = 0; int_g < arrFiles.Length; int_g++)
			//End of: loads all the data into an array of GeneTables;
						

			arr_n = new Int32[arrGeneTable[0].intNumRows];
			arrFValue = new Double[arrGeneTable[0].intNumRows];
			arr_SS_between = new Double[arrGeneTable[0].intNumRows];
			arr_SS_within = new Double[arrGeneTable[0].intNumRows];
			arrAlphaBegin = new Double[arrGeneTable[0].intNumRows];
			arrAlphaEnd = new Double[arrGeneTable[0].intNumRows];
			arrDF1 = new Int32[arrGeneTable[0].intNumRows];
			arrDF2 = new Int32[arrGeneTable[0].intNumRows];

			//Find out how many groups
			//(a group is defined as experiments that share the same group number)
			int int_howManyGroups = 0;
			// Starts at -100 so the first file always opens a group; this assumes no file uses
			// -100 as its group number.
			Int32 int_curGroupNumber = -100;

			for(int_g = 0; int_g < arrFiles.Length; int_g++)
			{
				// Groups are counted as runs of equal group numbers, so a group number that comes
				// back later counts as a new group.
				if(int_curGroupNumber != arrGeneTable[int_g].intGroupNumber)
					int_howManyGroups++;

				int_curGroupNumber = arrGeneTable[int_g].intGroupNumber; 
			}

			Double[] arr_s = new Double[int_howManyGroups];
			Double[] arr_mean = new Double[int_howManyGroups];
				
			double dblOne=0;
			double dblTwo=0;
			double dblThree=0;
			double dblFour=0;
			int x=0;
			double dblFive=0;
			double dblSix=0;
			int_curGroupNumber=-100;
			int int_flagSum=0;
			int n=0;

			for(int int_row = 0; int_row < arrGeneTable[0].intNumRows; int_row++) {

				arr_n[int_row] = 0;

				int_curGroupNumber=arrGeneTable[0].intGroupNumber;
				x=0;
				dblOne=0;
				int_flagSum = 0;
		
				for(int i = 0; i < arrGeneTable.Length; i++) {
					if(int_curGroupNumber != arrGeneTable[i].intGroupNumber) {
						// When a new group number appears, the mean of the finished group is
						// stored before summing starts again.
						arr_mean[x]=dblOne/int_flagSum;
						x++;
						dblOne=0;
						int_flagSum = 0;
					}
					dblOne = dblOne + arrGeneTable[i].arrGeneColumns[int_row].Ratio;
					int_flagSum++;

					int_curGroupNumber=arrGeneTable[i].intGroupNumber;
				}
				// The last group has no following change of group number, so its mean is stored
				// after the loop.
				arr_mean[x]=dblOne/int_flagSum;

				int_curGroupNumber=arrGeneTable[0].intGroupNumber;
				x=0;
				dblTwo=0;

				for(int i = 0; i < arrGeneTable.Length; i++) {
					if(int_curGroupNumber != arrGeneTable[i].intGroupNumber) {
						arr_s[x]=Math.Sqrt(dblTwo);
						x++;
						dblTwo=0;
					}
					
					dblThree = arrGeneTable[i].arrGeneColumns[int_row].Ratio - arr_mean[x];
					dblThree = dblThree * dblThree;
					
					dblTwo = dblTwo + dblThree;
					
					int_curGroupNumber=arrGeneTable[i].intGroupNumber;
				}
				// As with the means, the last group's spread is stored after the loop.
				arr_s[x]=Math.Sqrt(dblTwo);


				dblThree=0;

				for(int i = 0; i < int_howManyGroups; i++) {
					dblThree=dblThree+arr_s[i]*arr_s[i];
				}
				// Within-group value is the root of the summed squared deviations of all groups,
				// divided by the group count. Example: 2 groups with s of 3 and 4 give (1/2)*5 =
				// 2.5. Every file's ratio is used here, whatever its flag.
				dblFour=(1.0/int_howManyGroups)*Math.Sqrt(dblThree);
					
				dblFive=0;
				dblSix=0;
				
				for(int i = 0; i < arrGeneTable.Length; i++) {

					//check to see if this is a good spot
					if(arrGeneTable[i].arrGeneColumns[int_row].Flags.Equals("0"))
					{
						dblFive=dblFive+arrGeneTable[i].arrGeneColumns[int_row].Ratio;
						arr_n[int_row] = arr_n[int_row] + 1;
					}

				}

				if(arr_n[int_row] > 0)
				{

					dblFive = dblFive/arr_n[int_row];
		
					x=0;
					n = 0;
					
					int_curGroupNumber=arrGeneTable[0].intGroupNumber;

					dblThree = 0;
					
					for(int i = 0; i < arrGeneTable.Length; i++) {
						
						if(int_curGroupNumber != arrGeneTable[i].intGroupNumber) {

							if(arrGeneTable[i].arrGeneColumns[int_row].Flags.Equals("0"))
							{
								// The mean of the group just finished is added only when the first
								// file of the next group has a good spot; otherwise that group is
								// dropped, but n is not reset, so its count carries into the next
								// group.
								dblSix=dblSix+(Math.Pow(((dblThree/n)-dblFive),2));						
								n = 0;
							}
								
							dblThree = 0;
						}
						n++;
						dblThree=dblThree+arrGeneTable[i].arrGeneColumns[int_row].Ratio;
						int_curGroupNumber=arrGeneTable[i].intGroupNumber;
					}
					if(n>0)
					{
						dblThree = dblThree/n;
						
						dblSix=dblSix+(Math.Pow(((dblThree)-dblFive),2));						

						// Between-group value is the good-spot count times the root of the summed
						// squared distances of each group mean from the good-spot mean.
						dblTwo=arr_n[int_row]*Math.Sqrt(dblSix);
						
						arr_SS_within[int_row] = dblFour;
						arr_SS_between[int_row] = dblTwo;
						// If every ratio in every group equals its group mean, dblFour is zero and
						// this division gives infinity or NaN.
						arrFValue[int_row] = dblTwo/dblFour;
					}
					else
					{
						//if n is not greater than 0
						arrFValue[int_row] = -1.0;
					}//END OF: if(n>0)
				}else
				{
					//if there are no good spots at all
					arrFValue[int_row] = -10.0;
				}//END OF: if(arr_n > 0)

			}//END OF: for(int int_row = 0; int_row < arrGeneTable[0].intNumRows; int_row++)



			int int_test = int_howManyGroups - 1;
			int int_test2 = 0;
			FValue objFValue = new FValue();
			
			String[] sumthm = new String[arrAlphaBegin.Length];
				
			for(int int_row = 0; int_row < arrGeneTable[0].intNumRows; int_row++)
			{
				// Second degree of freedom is groups times (replicates per group minus one), with
				// replicates per group taken as arr_n divided by the group count and rounded by
				// Convert.ToInt32 (banker's rounding). Example: 3 groups, 7 good spots gives 7/3 =
				// 2.33, rounded to 2, so DF2 = 3*(2-1) = 3.
				int_test2 = int_howManyGroups * (Convert.ToInt32((double)arr_n[int_row]/(int_test+1)) - 1);

				arrDF1[int_row] = int_test;
				arrDF2[int_row] = int_test2;
				
				// -10 means no good spot in any file for this row; it is checked before the
				// degree-of-freedom case, so that message takes precedence.
				if(arrFValue[int_row] == -10)
				{
					//if there are no good replicates at all
					arrAlphaBegin[int_row] = -10;
					arrAlphaEnd[int_row] = -10;
					sumthm[int_row] = "Some Replicates Data are bad";
				}else if(int_test2 <= 0)
				{
                    //this means that the degree of freedom is less or equal to zero
					arrAlphaBegin[int_row] = -1;
					arrAlphaEnd[int_row] = -1;
					sumthm[int_row]= "No good data to process.";
				}else
				{
					sumthm[int_row]="";
					arrAlphaBegin[int_row] = 1;
					arrAlphaEnd[int_row] =.10f;

					// Each check that does not pass narrows the range to the next smaller alpha,
					// from [0.1-1] down to 0.01; a row keeps the widest range whose check passes.
					// FValue reads the numerator's degrees of freedom from its second argument.
					if(objFValue.arrFAlpha100Check(int_test2, int_test, arrFValue[int_row]) != true)
					{
						arrAlphaBegin[int_row] =.1;
						arrAlphaEnd[int_row] =.05;
						if(objFValue.arrFAlpha050Check(int_test2, int_test, arrFValue[int_row]) != true)
						{
							arrAlphaBegin[int_row] =.05;
							arrAlphaEnd[int_row] =.025;
							if(objFValue.arrFAlpha025Check(int_test2, int_test, arrFValue[int_row]) != true)
							{
								arrAlphaBegin[int_row] =.025;
								arrAlphaEnd[int_row] =.01;
								if(objFValue.arrFAlpha010Check(int_test2, int_test, arrFValue[int_row]) != true)
								{
									arrAlphaBegin[int_row] =.01;
									arrAlphaEnd[int_row] =.01;
								}
							}
						}
					}
				}//END OF: //this means that the degree of freedom is less or equal to zero
			}//END OF: for(int int_row = 0; int_row < arrGeneTable[0].intNumRows; int_row++)


			DataSet objResult = new DataSet();
			objResult.Tables.Add("GeneTable");			
			objResult.Tables["GeneTable"].Columns.Add("ID");
			objResult.Tables["GeneTable"].Columns.Add("# replicates", System.Type.GetType("System.Int32"));
			
			for(int i = 0; i < arrGeneTable.Length; i++)
			{
				objResult.Tables["GeneTable"].Columns.Add("Ratio-" + arrGeneTable[i].intGroupNumber.ToString() + "-" + i.ToString(), System.Type.GetType("System.String"));
			}

			objResult.Tables["GeneTable"].Columns.Add("F-Value", System.Type.GetType("System.Double"));
			objResult.Tables["GeneTable"].Columns.Add("P-Value", System.Type.GetType("System.String"));
			objResult.Tables["GeneTable"].Columns.Add("Error Message", System.Type.GetType("System.String"));
			
			foreach(DataColumn column in objResult.Tables["GeneTable"].Columns)
			{
				column.ReadOnly = true;
			}//Freeze columns

			
			String sumthing = "";
			{
				for(int i = 0; i < arrGeneTable[0].intNumRows; i++)
				{
					{
						object[] objRowData = new object[(5 + arrGeneTable.Length)];
						objRowData[0] = arrGeneTable[0].arrGeneColumns[i].ID;

						objRowData[1] = arr_n[i];

						for(int j = 0; j < arrGeneTable.Length; j++)
						{
							if( arrGeneTable[j].arrGeneColumns[i].Flags.Equals("0") ) 
							{
								objRowData[2 + j] = arrGeneTable[j].arrGeneColumns[i].Ratio;
							}else
							{
								// Flagged ratios are written as text with the flag in brackets,
								// which is why these columns are strings.
								objRowData[2 + j] = "(" + arrGeneTable[j].arrGeneColumns[i].Flags + ")" + arrGeneTable[j].arrGeneColumns[i].Ratio.ToString();
							}//END OF: if( arrGeneTable[j].arrGeneColumns[i].Flags.Equals("0") )							

						}//END OF: for(int j = 0; j < arrGeneTable.Length; j++)

						objRowData[arrGeneTable.Length + 2] = arrFValue[i];

						//this assignes the value of the string that 
						//points out the range of significance level

						if(arrAlphaBegin[i] < 0)
						{
							//if there is no good replicates
							objRowData[arrGeneTable.Length + 3] = "N/A";
						}
						else
						{
							sumthing = "[" + arrAlphaEnd[i].ToString("0.###") + "-" + arrAlphaBegin[i].ToString("0.###") + "]";
							// The widest range, 0.1 to 1, is shown as "< 1".
							if(sumthing.Equals("[0.1-1]"))
							{
								sumthing = "< 1";
							}//END OF: if(sumthing.Equals("[0.1-1]"))

							objRowData[arrGeneTable.Length + 3] = sumthing;
						}//END OF: if(arrAlphaBegin[i] == -1)

						objRowData[arrGeneTable.Length + 4] = sumthm[i];

						objResult.Tables["GeneTable"].Rows.Add(objRowData);
					}

				}//END OF: for(int i = 0; i < arrGeneTable[0].intNumRows; i++)
				
			}
			
			return objResult;

		}//END OF: public DataSet Execute()

	}//END OF: public class ANOVA

}//END OF: namespace microArray.anova
