/*
 * Fills the half-time panel when it starts. The colour comes from the batting team, then three
 * batters from the sorted batting list, then two bowlers from the sorted bowling list.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class HalfTimeStanding : MonoBehaviour {

	public Text[]	batsman_name;
	public Text[]	batsman_score;
	public Text[] 	bowler_name;
	public Text[] 	bowler_wicket;
	private int	batting_id;
	private int bowling_id;

	public Image colorPunchHome;

	// Use this for initialization
	void Start ()
	{
		ScoreManager sm = MatchSim.Instance.scoreManager;
		colorPunchHome.color = DataManager.instance.GetComponent<CountryColors>().teamColors[MatchSim.Instance.getBattingTeamID()];
		
		ArrayList sortedBat = sm.SortedPlayerData(MatchSim.Instance.currentBatting+1,1);
		
		// Needs at least three sorted batters and three Text slots each.
		for(int i = 0; i<3; i++)
		{
			PlayerData p = (PlayerData)sortedBat[i];
			batsman_name[i].text = ""+p.name;
			batsman_score[i].text = ""+p.runTaken;
		}

		ArrayList sortedBowl = sm.SortedPlayerData (MatchSim.Instance.currentBowling+1,2);

		for(int i = 0; i<2; i++)
		{
			PlayerData p = (PlayerData)sortedBowl[i];
			bowler_name[i].text = ""+p.name;
			// Shown as wickets/runs conceded, for example "3/24".
			bowler_wicket[i].text = ""+p.wicketTaken+"/"+p.runGiven;
		}
	}
	
}
