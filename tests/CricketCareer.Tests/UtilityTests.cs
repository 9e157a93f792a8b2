/*
 * Checks Utility's linear remap with clamping at the ends, its min-max bound, and its weighted
 * random pick.
 */
using System.Collections.Generic;
using Xunit;

public class UtilityTests
{
	[Fact]
	public void RangeRemapsAndHoldsAtTheEnds ()
	{
		// 80 lies halfway from 60 to 100, giving 1 + 0.5 × 0.2 = 1.1; 30 lies below 60 and holds
		// at 1.
		Assert.Equal (1.1f, Utility.range (60, 100, 1f, 1.2f, 80), 4);
		Assert.Equal (1f, Utility.range (60, 100, 1f, 1.2f, 30), 4);
		Assert.Equal (0.75f, Utility.range (0, -100, 0.5f, 1, -50), 4);
		float v = 12f;
		Utility.boundValueMinMax (ref v, -10, 10);
		Assert.Equal (10f, v);
	}

	[Fact]
	public void DensityPicksInProportionAndNeverAZeroWeight ()
	{
		var density = new Dictionary<int, float> { { 0, 3f }, { 4, 1f }, { 6, 0f } };
		var count = new Dictionary<int, int> { { 0, 0 }, { 4, 0 }, { 6, 0 } };
		for (int i = 0; i < 4000; i++) count [Utility.chooseFromDensity (density)]++;
		Assert.Equal (0, count [6]);
		// Weights 3:1 out of 4 expect about 3000 of 4000 picks for key 0.
		Assert.InRange (count [0], 2800, 3200);
	}
}
