/*
 * Counts occurrences of each WC_MATCH_TYPE; the first increase of a type stores 1.
 */
using System;
using System.Collections.Generic;


[System.Serializable]
public class WC_UserStats
{
	public Dictionary<WC_MATCH_TYPE, int> countMatchType = new Dictionary<WC_MATCH_TYPE, int> ();

	public WC_UserStats ()
	{
	}

	public void increaseCountMatchType (WC_MATCH_TYPE type)
	{
		if (countMatchType.ContainsKey (type)) {
			countMatchType [type] = countMatchType [type] + 1;
		} else {
			countMatchType.Add (type, 1);
		}
	}
}
