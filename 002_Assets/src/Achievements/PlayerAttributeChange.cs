using UnityEngine;
using UnityEngine.UI;

//After the player's match day (scene PlayerAttributeChange_WC after MatchSim, PlayerAttributeChange when he was not
//picked): what the match did to his batting and bowling form, then on to the standings. His team's match that he
//was not picked for is simulated here (one he played in MatchSim has its result already), as the career week screen does with it. After the practice match (the
//first of a career) the practice is over and the week goes on from the home screen, as skipping it does.
public class PlayerAttributeChange : MonoBehaviour
{
	public Text title, battingForm, bowlingForm, battingChange, bowlingChange;
	bool practice;

	void Start ()
	{
		Time.timeScale = 1;
		practice = !DataManager.instance.calender.PracticePlayed;
		Match match = DataManager.instance.matchManger.playerMatch;
		if (match != null && match.userPlayInfo != null)
			match.matchPlayed = true;   // played in MatchSim, which leaves its result and the player's play on it
		else if (match != null && !match.matchPlayed)
			match.autoSimMatch ();
		bool played = match != null && DataManager.instance.playerCareer.playingNextMatch;
		title.text = played ? "FORM AFTER THE MATCH" : "NOT SELECTED FOR THE MATCH";
		battingForm.text = "Batting form: " + Mathf.RoundToInt (DataManager.instance.playerCareer.battingForm) + "%";
		bowlingForm.text = "Bowling form: " + Mathf.RoundToInt (DataManager.instance.playerCareer.bowlingForm) + "%";
		battingChange.text = change (played ? match.formIncreasedBat : 0);
		bowlingChange.text = change (played ? match.formIncreasedBowl : 0);
	}

	static string change (float rate)
	{
		return (rate > 0 ? "+" : "") + rate.ToString ("0.#");
	}

	public void continueClicked ()
	{
		if (practice) {
			DataManager dm = DataManager.instance;
			dm.calender.PracticePlayed = true;
			dm.calender.setPlayersWeeklyMatches ();
			dm.calender.increaseWeek ();
			dm.calender.setPlayerMatchType ();
			dm.setCarryOvers ();
			dm.SavePlayerCareerStats ();
			dm.SavePlayerHistoryStats ();
			dm.SaveCalender ();
			Application.LoadLevel (dm.isWorldCup ? "Home_WC" : "Home");
			return;
		}
		Application.LoadLevel (DataManager.instance.isWorldCup ? "Standings_WC" : "Standings");
	}
}
