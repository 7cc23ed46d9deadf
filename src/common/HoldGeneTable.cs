/*
 * Pairs a gene ID string with an integer index.
 */
namespace microArray.common 
{
	public class HoldGeneTable
	{
		public string ID;
		public int index;

		public HoldGeneTable()
		{
		}
	}
}
