/*
 * Holds one gene map row's column strings and a flag marking it for saving.
 */
namespace microArray.common 
{
	public class GeneMapRow
	{
		public string[] Map;
		public bool blnSaveThis = false;
	}
}
