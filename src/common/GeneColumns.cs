using System;

namespace microArray.common
{
	
	/// <summary>
	/// This is a generic holder class for the dependent analysis methods for doing the 
	/// randomization calculations.
	/// <seealso cref="Analysis"/>
	/// </summary>
	public class GeneColumns
    {
		// The following protected variables are intentionally left public
		// because this is a data structure class, and there is a lot of references
		// to it throughout the program (I would be calling the protected methods of the class,
		// and right back into the Analysis program (mostly for the randomization routines).
		//
		// This eliminates all the getters and setters, and makes the code more readable.
        public int intIndex = 0;   // numeric index of the gene
        /// <summary>
        /// Block, Column and Row give the spot's position on the array.
        /// </summary>
        public int Block = 0;      // Block that the gene is in
        public int Column = 0;     // Column that the gene is in
        public int Row = 0;        // Row that the gene is in
        public string ID;          // The ID shown on the array
        /// <summary>
        /// The 635 channel supplies the R values and the 532 channel supplies the G values, each
        /// with a foreground and a background reading.
        /// </summary>
        public double F635 = 0;    // Foreground value of the 635, or R value
        public double B635 = 0;    // Background value of the 635, or R value
        public double F532 = 0;    // Foreground value of the 532, or G value
        public double B532 = 0;    // Background value of the 532, or G value
        public double R = 0;       // Set R value
        public double G = 0;       // Set G value
        
        /// <summary>
        /// Ratio, P_test, F_value and Std_dev are filled in by the analysis, and each starts at 0
        /// until set.
        /// </summary>
        public double Ratio = 0;   // Ratio
        public double P_test = 0;  // prob of the t-test
        public double F_value=0;   // F value of the t-Test
        public double Std_dev = 0; // Standard devition of the Ratio column
        public string Flags ="";   // The images or expects any flags, this string holder, holds the letters of the flags
        public double RootMeanRatio = 0;   // Utility holder
        /// <summary>
        /// CVariation and LogicalAgreement start at -1 rather than 0, unlike the other numeric
        /// results.
        /// </summary>
        public double CVariation = -1;
        public double LogicalAgreement = -1; // Logical Agreement for GeneTable
        public int SampleUsed=0;

        /// <summary>
        /// This flag marks a gene for saving in the table panel report and starts as false.
        /// </summary>
        public bool blnSaveThis = false;   // Used in the table panel for reporting, if this gene is being saved to it
        public string GeneName="";       // This holds a possible name for this gene, from the map file
        public string Description = "";
        /// <summary>
        /// X and Y start at -1 until a position from the Matrix file is assigned.
        /// </summary>
        public int X = -1;  // Location of gene in Matrix file X coordinate
        public int Y = -1;  // Location of Y coordinate
    };
}
