/*
 * Pairs a distance value with two integer labels, A and B.
 */
#region usings
#endregion

namespace microArray.plots
{
	public struct StructBranch
	{
		public double dbDistance;
		public int intLabelA;
		public int intLabelB;		
	}
}
