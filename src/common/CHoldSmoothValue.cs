/*
 * Holds an index together with its A, M and Ratio double values.
 */
namespace microArray.common
{
	public class CHoldSmoothValue 
	{	
		public int	index	= 0;
		public double A		= 0;
		public double M		= 0;
		public double Ratio = 0;

		public CHoldSmoothValue()
		{
		}
	}
}
