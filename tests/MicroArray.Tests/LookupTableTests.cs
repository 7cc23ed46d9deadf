using microArray.anova;
using microArray.replicate;
using Xunit;

namespace MicroArray.Tests
{
	public class LookupTableTests
	{
		[Fact]
		public void PValueRoundsTToNearestTabulatedStepAndPicksColumnByReplicateCount()
		{
			PValue objPValue = new PValue();
			// nearest t step: 2.34 -> 2.3, 2.36 -> 2.4, and 4.35 -> 4.4 where the steps are 0.2
			Assert.Equal(0.05249418, objPValue.getPValue(3, 2.34));
			Assert.Equal(0.047937241, objPValue.getPValue(3, 2.36));
			Assert.Equal(0.010881607, objPValue.getPValue(3, 4.35));
			// the column read is the one named for the replicate count, N2 to N10
			Assert.Equal(0.09175171, objPValue.getPValue(2, 2));
			Assert.Equal(0.038276412, objPValue.getPValue(9, 2));
			Assert.Equal(0.036694017, objPValue.getPValue(10, 2));
			Assert.Equal(0.0, objPValue.getPValue(1, 2));
			Assert.Equal(0.0, objPValue.getPValue(11, 2));
			Assert.Equal(0.5, objPValue.getPValue(4, -3));
		}

		[Fact]
		public void FValueChecksPassOnlyStrictlyBelowTheCriticalValue()
		{
			FValue objFValue = new FValue();
			// degrees of freedom 2 and 2: F(2, 2) is 9, 19, 39 and 99 at alpha 0.1, 0.05, 0.025, 0.01
			Assert.True(objFValue.arrFAlpha100Check(2, 2, 8.99));
			Assert.False(objFValue.arrFAlpha100Check(2, 2, 9));
			Assert.True(objFValue.arrFAlpha050Check(2, 2, 18.99));
			Assert.False(objFValue.arrFAlpha050Check(2, 2, 19));
			Assert.True(objFValue.arrFAlpha025Check(2, 2, 38.99));
			Assert.False(objFValue.arrFAlpha025Check(2, 2, 39));
			Assert.True(objFValue.arrFAlpha010Check(2, 2, 98.99));
			Assert.False(objFValue.arrFAlpha010Check(2, 2, 99));
			// 45 falls in the band read as 60 on both sides, and 500 in the last (infinite) one
			Assert.True(objFValue.arrFAlpha050Check(45, 45, 1.534));
			Assert.False(objFValue.arrFAlpha050Check(45, 45, 1.5343));
			Assert.True(objFValue.arrFAlpha010Check(500, 500, 0.999));
			Assert.False(objFValue.arrFAlpha010Check(500, 500, 1));
		}
	}
}
