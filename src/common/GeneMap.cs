using System;
using System.Windows.Forms;

namespace microArray.common
{
    /// <summary>
    /// This class is a hold for the map file data that is read in, and is used for 
    /// faster searching for genes later on.  It reads in the map file that is specified,
    /// and then hashes the ID of the gene to allow for a fast lookup.
    /// </summary>
    public class GeneMap
    {
        public string[] arrHeaders;          // This is the column headers for the map file
        public GeneMapRow[] arrGeneMapRow;   // This is the rows of genes for the map file
        private string[] arrHashHit;          // This is the data structure that is used to hash each gene ID, and get its numeric index

        /// <summary>
        /// A pointer to the main form.  This is used to get the data directory pointer.
        /// </summary>
        private MainForm objMainForm = null;

        private int hashTableSize = 0;       // This is the size of the hash table that is used
        private int intNumGeneMaps = 0;      // This holds the number of rows of genes in the map file
       

        /// <summary>
        /// Normal constructor for the GeneMap class if it is being used to open a true gene map file
        /// </summary>
        /// <param name="objMainForm_in">Pointer to the main form</param>
        /// <param name="strMapFile">File name of the map file (includes the file extension .map)</param>
        public GeneMap(MainForm objMainForm_in, string strMapFile)
        {
            objMainForm = objMainForm_in;  // set pointer to main form

            strMapFile = objMainForm.getDataDirectory() + "/MapFile/" + strMapFile;  // pointer map file name appended to data location

            // The file is opened twice: once to count rows so the arrays can be sized exactly, and
            // once to fill them.
            System.IO.StreamReader srStreamReader = new System.IO.StreamReader(strMapFile);         // open up the map file is a file stream

            // read in first two lines.. first is headers, second is first row of gene data
            string strLine = Decrypt(srStreamReader.ReadLine());
            // An empty file leaves arrHeaders, arrGeneMapRow and the hash table unset, and
            // intNumGeneMaps stays 0.
            if(strLine == null)
                return;

            arrHeaders = strLine.Split('\t');


            // This is the first data row; if it is null, the count loop never runs and the gene
            // count is 0.
            strLine = Decrypt(srStreamReader.ReadLine());

            // jump through file one time to count the number of rows (genes) to allocate memory
            intNumGeneMaps = 0;
            // Only whether each line is null matters here, so the lines in this counting pass are
            // not decoded.
            while(strLine != null)
            {
                intNumGeneMaps++;
                strLine = srStreamReader.ReadLine();
            }
            srStreamReader.Close();  // close the stream
            srStreamReader = null;

            // Allocate a gene map given the number of rows read in
            arrGeneMapRow = new GeneMapRow[intNumGeneMaps]; 



            // Reopen the file, and read in all the genes rows, stashing them in the gene map object
            srStreamReader = new System.IO.StreamReader(strMapFile);

            
            // The second pass must skip exactly the same header line as the first pass, so that
            // row i here matches the count taken above.
            strLine = Decrypt(srStreamReader.ReadLine());  // skip headers, they're not needed
            strLine = Decrypt(srStreamReader.ReadLine());  // read in first line of genes

            string[] arrMap = null;  // create array to hold partial map

            // initiialize some variables
            int i = 0;
            int intHashValue = 0;
            int intIndex = 0;

            // A table three times the row count is never more than a third full. Linear probing
            // therefore always reaches an empty slot, and the probe loops below end. For example,
            // 1000 rows give 3000 slots.
            hashTableSize = intNumGeneMaps * 3;
            arrHashHit = new string[hashTableSize];
            

            while(strLine != null)
            {


                // Column 1 holds the gene ID used as the hash key, so every data row needs at
                // least two tab-separated fields.
                arrMap = strLine.Split('\t');  // split by tabs
             
                // make a new map row for this gene
                arrGeneMapRow[i] = new GeneMapRow();

                // stick the string array into the map row object
                arrGeneMapRow[i].Map = arrMap;

                /*
                 *  hash the ID value to get a location in the hash table, check the hash table.  If the 
                 *  hash table is empty at that slot put in ID, along with the index location.  Otherwise,
                 *  use simple linear probing to look for the next empty hash slot.
                 */
                intHashValue = System.Math.Abs(arrMap[1].ToUpper().GetHashCode());
                // The key is upper-cased both here and in getIndex, so lookups do not depend on
                // case.
                intIndex = intHashValue % hashTableSize;

                if(arrHashHit[intIndex] == null)
                {
                    // Each slot holds "ID,rowIndex"; getIndex splits on the comma and reads the
                    // part after it as the row number.
                    arrHashHit[intIndex] = arrMap[1].ToUpper() + "," + i;
                }
                else
                {
                    // probe forward, wrapping at the end of the table, until an empty slot is found
                    intIndex++;
                    // Wrap to slot 0 so the probe continues around the whole table instead of
                    // running past its end.
                    if (intIndex == hashTableSize)
                        intIndex = 0;
                    while(arrHashHit[intIndex] != null)
                    {
                        intIndex++;
                        if (intIndex == hashTableSize)
                            intIndex = 0;
                    }

                    arrHashHit[intIndex]= arrMap[1].ToUpper() + "," + i;
                }

                i++;
                // Rows are stored in file order, so i is both the array position and the number
                // saved in the hash entry.
                strLine = Decrypt(srStreamReader.ReadLine());  // read in the next line from the map file

                
            }



            srStreamReader.Close(); // close the file 
            srStreamReader = null;


            

        }

        /// <summary>
        /// Special constructor that constructs a GeneMap object from the unique Venn diagram data
        /// </summary>
        /// <param name="objMainForm_in">Pointer to the main form</param>
        /// <param name="objHoldVenn">Pointer to a list of genes and how many times they've been found (for the Venn diagram).  This list has
        /// the same structure as a map file.</param>
        public GeneMap(MainForm objMainForm_in, GeneTable objHoldVenn)
        {
            objMainForm = objMainForm_in;


            // open up an input stream, read in the first two lines
            // both the Venn diagram data, and the gene map file have headers on the 1st line,
            // and the 2nd line as gene data.
            System.IO.StreamReader srStreamReader = new System.IO.StreamReader(objHoldVenn.getFileName());
            string strLine = Decrypt(srStreamReader.ReadLine());  // skip the headers
            strLine = Decrypt(srStreamReader.ReadLine());         // read in the first gene rows




            // jump through the file one extra time to get the number of data rows in the file.
            intNumGeneMaps = 0;
            while(strLine != null)
            {
                intNumGeneMaps++;
                strLine = srStreamReader.ReadLine();
            }
            srStreamReader.Close();  // close the input stream
            srStreamReader = null;


            // Sized from the count pass; the fill loop below must read the same number of data
            // lines.
            arrGeneMapRow = new GeneMapRow[intNumGeneMaps];    // allocate space for the number of gene maps now


            // reopen the input stream
            srStreamReader = new System.IO.StreamReader(objHoldVenn.getFileName());

            strLine = srStreamReader.ReadLine();  // read in first two lines
            strLine = Decrypt(srStreamReader.ReadLine());

            // Initialize some variables
            string[] arrMap = null;
            int i = 0;

            int intHashValue = 0;
            int intIndex = 0;

            hashTableSize = intNumGeneMaps * 3;
            arrHashHit = new string[hashTableSize]; 


            while(strLine != null)
            {
                // Discard everything up to and including the first comma
                strLine = strLine.Substring(strLine.IndexOf(",") + 1, (strLine.Length - (strLine.IndexOf(",") + 1)));

                // Every column after the ID (field 1) becomes "(new)", so these rows carry no values
                // from the source file beyond the first two fields.
                arrMap = strLine.Split(',');  // split by commas
                for(int j = 2; j < arrMap.Length; j++)  // for each column after the ID
                    arrMap[j] = "(new)";   // change it to an unmarked note

                // allocate a new map row, and place the data in there
                arrGeneMapRow[i] = new GeneMapRow();
                arrGeneMapRow[i].Map = arrMap;

                /*
                 *  hash the ID value to get a location in the hash table, check the hash table.  If the 
                 *  hash table is empty at that slot put in ID, along with the index location.  Otherwise,
                 *  use simple linear probing to look for the next empty hash slot.
                 */ 
                intHashValue = System.Math.Abs(arrMap[1].ToUpper().GetHashCode());
                // This uses the same hashing and probing as the map-file constructor, so getIndex
                // works for both kinds of GeneMap.
                intIndex = intHashValue % hashTableSize;


                if(arrHashHit[intIndex] == null)
                {
                    arrHashHit[intIndex] = arrMap[1].ToUpper() + "," + i;
                }
                else
                {
                    // probe forward, wrapping at the end of the table, until an empty slot is found
                    intIndex++;
                    if (intIndex == hashTableSize)
                        intIndex = 0;
                    while(arrHashHit[intIndex] != null)
                    {
                        intIndex++;
                        if (intIndex == hashTableSize)
                            intIndex = 0;
                    }

                    arrHashHit[intIndex]= arrMap[1].ToUpper() + "," + i;

                }

                // Read in the next line of the file
                i++;
                strLine = Decrypt(srStreamReader.ReadLine());
            }
            
            srStreamReader.Close();
            srStreamReader = null;


        }

        /// <summary>
        /// Looks for the given ID value in the hash table, to see if it exists in the map file.  The ID has to exist in order for it to be shown on
        /// the colored schematic.
        /// </summary>
        /// <param name="ID">ID value to look up in the hash table</param>
        /// <returns>The index value of the ID, -1 otherwise if not found.  (The index refers to the row of the map array)</returns>
		public int getIndex(string ID){
			// A map with no gene rows, such as the empty "(none)" map, holds no ID.
			if (hashTableSize == 0) return -1;
			// First perform the same iteration steps to get the hash value, as done in the constructor
			int intHashValue = Math.Abs (ID.ToUpper().GetHashCode());
			// The lookup starts at the same slot the constructor used and then probes forward in
			// the same direction.
			int intIndex = intHashValue % hashTableSize;

			bool blnRunning = false;

			// The loop ends either by returning a match or by reaching an empty slot. An empty
			// slot is null, so calling LastIndexOf on it throws, and the catch below returns -1.
			while(!blnRunning){
				try
				{
                    // The entry's ID, the text before its last comma, must equal the upper-cased ID.
                    if(arrHashHit[intIndex].Substring(0, arrHashHit[intIndex].LastIndexOf(',')).Equals(ID.ToUpper()))
					{
						// Something was found, get the hit, split the 
						// hit and return the index value for the map
						// file row
						blnRunning = true;
						
						string strIndex = arrHashHit[intIndex];
						string[] arrIndex = strIndex.Split(',');
						// The text after the comma is the row number into arrGeneMapRow.
						return Convert.ToInt32(arrIndex[1]);

					}
                    else
                    {
                        // keep looking for the ID.
                        intIndex++;
                        if (intIndex == hashTableSize)
                            intIndex = 0;
                    }
				}
				catch(Exception e)
				{
                    e.ToString();
					// An empty slot in the probe sequence lands here and means the ID is not in
					// the table.
					return -1;
					

				}


			}
            
			// Nothing was found, no match exists
			return -1;
		}

        /// <summary>
        /// Accessor for the number of gene rows this gene map object represents
        /// </summary>
        /// <returns>the number of genes in this gene map object</returns>
        public int getNumGenes()
        {
            // This is the number of data rows, excluding the header line.
            return intNumGeneMaps;
        }

        /// <summary>
        /// This is the decrypting algorithm for reading in the map files
        /// </summary>
        /// <param name="cipherText">Line read from the file, or null</param>
        /// <returns>The decoded line, or null if the input was null</returns>
		public string Decrypt(string cipherText)
		{
			// A null input is passed back as null, so callers can keep using null to detect the
			// end of the stream.
			if(cipherText == null) return null;

                char[] cipherArray = cipherText.ToCharArray();
                char[] plainArray = new char[cipherArray.Length];
                for(int i = 0; i < cipherArray.Length ; i++) 
                {
                    // Each character code is shifted down by 100; for example, code 165 becomes
                    // 65. A code below 100 gives a negative value, which Convert.ToChar rejects
                    // with an OverflowException.
                    plainArray[i] = Convert.ToChar(Convert.ToInt32(cipherArray[i]) - 100);      
                }
                    string plainText = new string(plainArray);
                    return plainText;

		}


    
    };

}
