/*
 * Plays the pre-match intro as timed text: each step sets the single text line and holds it for
 * displayTime seconds. The caller's Routine runs each step through runTask, so the match waits for
 * it. Team names come from the player's match and the player's career country.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

//The pre-match intro: the two teams, the toss (coin side and winner), the winner's choice; each a flow the match waits for
public class MatchIntroDisplay : MonoBehaviour
{
	static MatchIntroDisplay instance;
	public static MatchIntroDisplay Instance { get { return instance; } }

	public Text introText;
	public Image homeLogo, awayLogo;
	public float displayTime = 2f;

	void Awake ()
	{
		instance = this;
	}

	/// <summary>
	/// Index 0 picks the home team and any other index picks the away team, looked up in the
	/// player's country.
	/// </summary>
	string nameOf (int teamId)
	{
		Match m = DataManager.instance.matchManger.playerMatch;
		Country c = DataManager.instance.countryManager.getCountry (DataManager.instance.playerCareer.countryId);
		return c.getTeam (teamId == 0 ? m.homeTeamId : m.awayTeamId).name;
	}

	IEnumerator show (string text)
	{
		introText.text = text;
		yield return new WaitForSeconds (displayTime);
	}

	public IEnumerator playMatchIntroRoutine (Routine r)
	{
		homeLogo.sprite = MatchSim.Instance.homeLogoSprite;
		awayLogo.sprite = MatchSim.Instance.awayLogoSprite;
		yield return r.runTask (show (nameOf (0) + " vs " + nameOf (1)));
	}

	public IEnumerator playTossRoutine (Routine r, bool headItIs, int tossWinner)
	{
		yield return r.runTask (show ((headItIs ? "Heads" : "Tails") + "! " + nameOf (tossWinner) + " won the toss"));
	}

	public IEnumerator playBatSelectionRoutine (Routine r, int batting, string teamName)
	{
		// The intro shows bat only when teamName equals the batting side's name; otherwise it
		// shows bowl.
		bool bat = teamName == nameOf (batting);
		yield return r.runTask (show (teamName + " chose to " + (bat ? "bat" : "bowl") + " first"));
	}
}
