/*
 * Picks the opponent difficulty range for a world cup match. The stage comes from the current
 * tournament's name. Hardness blends how many matches of that stage the player has played with the
 * team rating difference. Each stage then turns hardness into its own min and max.
 */
using System;
using UnityEngine;

public static class WCFunc{
public static void getMatchHardness(float delR, out int rangeMin, out int rangeMax){
      WC_MATCH_TYPE mt = getMatchType();
	// The weighting is 60% on experience at this stage and 40% on the rating difference.
	float hardness = get_hardness_for_count_match(mt)*0.6f + get_hardness_for_team_rating(delR)*0.4f;
	switch(mt){
	case WC_MATCH_TYPE.GROUP:
		rangeMin = (int)Utility.range(0,1, 0,10, hardness); rangeMax = (int)Utility.range(0,1, 3,15, hardness);
		break;
	case WC_MATCH_TYPE.QUARTER:
		rangeMin = (int)Utility.range(0,1, 15,25, hardness); rangeMax = (int)Utility.range(0,1, 25,35, hardness);
		break;
	case WC_MATCH_TYPE.SEMI:
		rangeMin = (int)Utility.range(0,1, 25,30, hardness); rangeMax = (int)Utility.range(0,1, 30,40, hardness);
		break;
	case WC_MATCH_TYPE.FINAL:
		rangeMin = (int)Utility.range(0,1, 30,40, hardness); rangeMax = (int)Utility.range(0,1, 40,50, hardness);
		break;
	default:
		rangeMin = (int)Utility.range(0,1, 0,10, hardness); rangeMax = (int)Utility.range(0,1, 3,15, hardness);
		break;
	}
}	

	static float get_hardness_for_count_match(WC_MATCH_TYPE mt){
		int count = 0;
		if(DataManager.instance.wc_user_stats.countMatchType.ContainsKey(mt))
			count = DataManager.instance.wc_user_stats.countMatchType[mt];
		switch(mt){
		case WC_MATCH_TYPE.GROUP:
			// Group segments meet at 10, 20 and 50 matches with values 0.1, 0.3 and 0.7. Knockout
			// stages meet at 2, 5 and 10, so they harden after fewer matches.
			if(count < 10) return Utility.range(0, 10, 0.0f, 0.1f, count);
			if(count < 20) return Utility.range(10, 20, 0.1f, 0.3f, count);
			if(count < 50) return Utility.range(20, 50, 0.3f, 0.7f, count);
			return Utility.range(50, 100, 0.7f, 1f, count);
		case WC_MATCH_TYPE.QUARTER:
		case WC_MATCH_TYPE.SEMI:
		case WC_MATCH_TYPE.FINAL:		
			if(count < 2) return Utility.range(0, 2, 0.0f, 0.1f, count);
			if(count < 5) return Utility.range(2, 5, 0.1f, 0.3f, count);
			if(count < 10) return Utility.range(5, 10, 0.3f, 0.7f, count);
			return Utility.range(10, 100, 0.7f, 1f, count);
		default:
			if(count < 10) return Utility.range(0, 10, 0.0f, 0.1f, count);
			if(count < 20) return Utility.range(10, 20, 0.1f, 0.3f, count);
			if(count < 50) return Utility.range(20, 50, 0.3f, 0.7f, count);
			return Utility.range(50, 100, 0.7f, 1f, count);
		}
	}	
	
	static float get_hardness_for_team_rating(float delR){		
		// Negative delR uses 0.5 at 0 and 1 at -100; positive delR uses 0.5 at 0 and 0 at 100.
		if(delR < 0) return Utility.range(0, -100, 0.5f, 1, delR);
		return Utility.range(0, 100, 0.5f, 0, delR);
	}
	public static WC_MATCH_TYPE getMatchType(){
		if(DataManager.instance.calender.playerCurrentTournament.name.Contains("Group"))
			return WC_MATCH_TYPE.GROUP;
		if(DataManager.instance.calender.playerCurrentTournament.name.Contains("Quarter"))
			return WC_MATCH_TYPE.QUARTER; 
		// Semi-Final is tested before Final because a semi-final name also contains Final.
		// Unmatched names count as group.
		if(DataManager.instance.calender.playerCurrentTournament.name.Contains("Semi-Final"))
			return WC_MATCH_TYPE.SEMI;
		if(DataManager.instance.calender.playerCurrentTournament.name.Contains("Final"))
			return WC_MATCH_TYPE.FINAL;
		return WC_MATCH_TYPE.GROUP;
	}	
}
