using UnityEngine;
using System.Collections.Generic;

public static class Utility
{
	// Maps x linearly from x1..x2 onto y1..y2 (x1 -> y1, x2 -> y2); outside x1..x2 it stays at the nearer end,
	// as the callers' piecewise curves expect (e.g. BowlMarker's green boost that starts at 60).
	public static float range(float x1, float x2, float y1, float y2, float x)
	{
		if (x1 == x2)
			return y1;
		float t = Mathf.Clamp01 ((x - x1) / (x2 - x1));
		return y1 + t * (y2 - y1);
	}

	// Picks one key at random, each with a chance in proportion to its value.
	public static T chooseFromDensity<T>(Dictionary<T, float> density)
	{
		float total = 0;
		foreach (float d in density.Values)
			total += Mathf.Max (d, 0);
		float pick = Random.Range (0f, total);
		T last = default(T);
		foreach (KeyValuePair<T, float> pair in density) {
			if (pair.Value <= 0)
				continue;
			last = pair.Key;
			if (pick < pair.Value)
				return pair.Key;
			pick -= pair.Value;
		}
		return last;
	}

	public static void boundValueMinMax(ref float value, float min, float max)
	{
		value = Mathf.Clamp (value, min, max);
	}
}
