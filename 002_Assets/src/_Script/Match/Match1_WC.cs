/*
 * Reveals a finished match's result step by step on an animated panel, reading everything from the
 * Match in theMatch. Start looks up the children under "bg" and empties the loading bar. startVS
 * and startDetails fire the intro triggers. startNowPlaying chains the private show coroutines,
 * and each of them writes a line into a Text and fires an Animator "on" trigger. Meanwhile Update
 * advances the loading bar through the startSlider and endSlider flags that startNowPlaying sets.
 * Scores are only read, never computed, so theMatch must already hold the final result.
 */
using UnityEngine;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System.Collections.Generic;

public class Match1_WC : MonoBehaviour
{
	/// <summary>
	/// Finished match whose batting order, runs, wickets, balls and winner are shown; every show
	/// coroutine reads it.
	/// </summary>
	public Match theMatch;
	public ScoreManager scoreManager;

	/// <summary>
	/// Image under loadingBG whose fillAmount is the loading bar: filled to 0.5 during the first
	/// innings and on to 1 during the second.
	/// </summary>
	GameObject slider;

	GameObject loadingBG;

	GameObject vs;
	GameObject team1Score;
	GameObject team2Score;

	GameObject team1Over;
	GameObject team2Over;

	GameObject topText;

	GameObject glow;

	GameObject details;
	GameObject detailsBG;

	/// <summary>
	/// Set by startNowPlaying and cleared by Update when each half of the bar is full; while
	/// startSlider is set, the else-if keeps the second half from starting.
	/// </summary>
	bool startSlider;
	bool endSlider;

	// Use this for initialization
	void Start ()
	{
		// just assign the objects
		GameObject bg = gameObject.transform.FindChild ("bg").gameObject;
		// Each lookup assumes the named child exists; a missing child gives null and reading
		// .gameObject on it throws.
		loadingBG = bg.transform.FindChild ("loadingBG").gameObject;
		slider = loadingBG.transform.FindChild ("loading").gameObject;

		vs = bg.transform.FindChild ("vs").gameObject;
		details = bg.transform.FindChild ("details").gameObject;
		detailsBG = bg.transform.FindChild ("dtBG").gameObject;

		team1Score = bg.transform.FindChild ("team1Score").gameObject;
		team2Score = bg.transform.FindChild ("team2Score").gameObject;

		team1Over = bg.transform.FindChild ("team1Over").gameObject;
		team2Over = bg.transform.FindChild ("team2Over").gameObject;

		topText = bg.transform.FindChild ("TopText").gameObject;

		glow = bg.transform.FindChild ("glow").gameObject;

		//initially keep the things either invisible or empty
		slider.GetComponent<Image>().fillAmount = 0;

		// TopText starts shown; startNowPlaying turns it off before writing the toss line.
		topText.GetComponent<Animator> ().SetTrigger ("on");

		startSlider = false;
		endSlider = false;
	}


	public IEnumerator startVS()
	{
		// Even a zero-second wait suspends the coroutine until a later frame, so the trigger fires
		// a frame after the call.
		yield return new WaitForSeconds (0f);	
		vs.GetComponent<Animator> ().SetTrigger ("on");
	}

	public IEnumerator startDetails()
	{
		yield return new WaitForSeconds (0f);
		detailsBG.GetComponent<Animator> ().SetTrigger ("on");
		details.GetComponent<Animator> ().SetTrigger ("on");
	}

	void Update()
	{
		// Fill rate is 0.5 / 4 = 0.125 per second of scaled time, so each half of the bar takes 4
		// seconds, matching the 4-second waits in startNowPlaying; with Time.timeScale at 3 that
		// is about 1.3 real seconds.
		if (startSlider)
		{
			if (slider.GetComponent<Image> ().fillAmount < 0.5f)
			{
				slider.GetComponent<Image> ().fillAmount += (0.5f / 4) * Time.deltaTime;
			}
			else
			{
				// Snaps to exactly 0.5 because the last frame's step usually overshoots, so the
				// second half starts from a known value.
				slider.GetComponent<Image> ().fillAmount = 0.5f;
				startSlider = false;
			}
		}
		else if (endSlider)
		{
			if (slider.GetComponent<Image> ().fillAmount < 1)
			{
				slider.GetComponent<Image> ().fillAmount += (0.5f / 4) * Time.deltaTime;
			}
			else
			{
				endSlider = false;
			}
		}
	}

	private void changeString(GameObject go, string txt)
	{
		go.GetComponent<Text> ().text = txt;
	}

	private void turnObjectOn(GameObject go)
	{
		go.GetComponent<Animator> ().SetTrigger ("on");
	}

	private void turnObjectOff(GameObject go)
	{
		go.GetComponent<Animator> ().SetTrigger ("off");
	}

	/// <summary>
	/// Shows the side that batted first, home in the team1 slots and away in the team2 slots, as
	/// runs/wickets (150 runs, 7 down reads "150/7") plus overs from getOver.
	/// </summary>
	IEnumerator showInn1Scores()
	{
		if (theMatch.homeBatFirst) {
			changeString (team1Score, theMatch.homeRunsScored + "/" + theMatch.HomeRunsWicketsFallen);
			turnObjectOn (team1Score);
			changeString (team1Over, getOver (theMatch.homeOversPlayed));
			turnObjectOn (team1Over);
		} else {
			changeString (team2Score, theMatch.awayRunsScored + "/" + theMatch.awayWicketsFallen);
			turnObjectOn (team2Score);
			changeString (team2Over, getOver (theMatch.awayOversPlayed));
			turnObjectOn (team2Over);
		}
		yield return new WaitForSeconds (1f);
	}

	/// <summary>
	/// Mirror of showInn1Scores for the side that batted second, filling the other team's slots.
	/// </summary>
	IEnumerator showInn2Scores()
	{
		if (theMatch.homeBatFirst) {
			changeString (team2Score, theMatch.awayRunsScored + "/" + theMatch.awayWicketsFallen);
			turnObjectOn (team2Score);
			changeString (team2Over, getOver (theMatch.awayOversPlayed));
			turnObjectOn (team2Over);
		} else {
			changeString (team1Score, theMatch.homeRunsScored + "/" + theMatch.HomeRunsWicketsFallen);
			turnObjectOn (team1Score);
			changeString (team1Over, getOver (theMatch.homeOversPlayed));
			turnObjectOn (team1Over);
		}
		yield return new WaitForSeconds (1f);
	}

	/// <summary>
	/// Integer Random.Range excludes its upper bound, so the draw is 0 to 100 and 51 of the 101
	/// values show the chasing side's target, the rest the first side's total to defend. The target
	/// is first-innings runs plus one: if away batted first and made 150, the home side "needs 151
	/// runs to win".
	/// </summary>
	IEnumerator showTarget()
	{
		if (Random.Range (0, 101) <= 50) {
			if (!theMatch.homeBatFirst) {
				// Team names come from the country of the player's career, looked up by team id
				// and shown as the upper-cased short name.
				changeString (topText, DataManager.instance.countryManager.getCountry (DataManager.instance.playerCareer.countryId).getTeam (theMatch.homeTeamId).shortName.ToUpper () + " needs " + (theMatch.awayRunsScored + 1) + " runs to win");
				turnObjectOn (topText);
			} else {
				changeString (topText, DataManager.instance.countryManager.getCountry (DataManager.instance.playerCareer.countryId).getTeam (theMatch.awayTeamId).shortName.ToUpper () + " needs " + (theMatch.homeRunsScored + 1) + " runs to win");
				turnObjectOn (topText);
			}
		} else {
			if (!theMatch.homeBatFirst) {
				changeString (topText, DataManager.instance.countryManager.getCountry (DataManager.instance.playerCareer.countryId).getTeam (theMatch.awayTeamId).shortName.ToUpper () + " needs to defend " + theMatch.awayRunsScored + " runs");
				turnObjectOn (topText);
			} else {
				changeString (topText, DataManager.instance.countryManager.getCountry (DataManager.instance.playerCareer.countryId).getTeam (theMatch.homeTeamId).shortName.ToUpper () + " needs to defend " + theMatch.homeRunsScored + " runs");
				turnObjectOn (topText);
			}
		}
		yield return new WaitForSeconds (1f);
	}

	/// <summary>
	/// Same 51-in-101 draw: either names the chasing side, the one that did not bat first, or shows
	/// a generic line.
	/// </summary>
	IEnumerator show2ndInn()
	{
		if (Random.Range (0, 101) <= 50) {
			if (!theMatch.homeBatFirst) {
				changeString (topText, DataManager.instance.countryManager.getCountry (DataManager.instance.playerCareer.countryId).getTeam (theMatch.homeTeamId).shortName.ToUpper () + " is batting");
				turnObjectOn (topText);
			} else {
				changeString (topText, DataManager.instance.countryManager.getCountry (DataManager.instance.playerCareer.countryId).getTeam (theMatch.awayTeamId).shortName.ToUpper () + " is batting");
				turnObjectOn (topText);
			}
		} else {
			changeString (topText, "2nd Innings in progress");
			turnObjectOn (topText);
		}
		yield return new WaitForSeconds (1f);
	}

	/// <summary>
	/// homeBatFirst false means the away side batted first.
	/// </summary>
	IEnumerator showTossWinner()
	{
		if (!theMatch.homeBatFirst) {
			changeString (topText, DataManager.instance.countryManager.getCountry (DataManager.instance.playerCareer.countryId).getTeam (theMatch.awayTeamId).shortName.ToUpper () + " batting first");
			turnObjectOn (topText);
		} else {
			changeString (topText, DataManager.instance.countryManager.getCountry (DataManager.instance.playerCareer.countryId).getTeam (theMatch.homeTeamId).shortName.ToUpper () + " batting first");
			turnObjectOn (topText);
		}
		yield return new WaitForSeconds (1f);
	}

	/// <summary>
	/// A winner who batted first wins by runs, the difference in totals; a winner who chased wins
	/// by wickets in hand, 10 minus wickets lost, so a home chase with 3 down reads "won by 7
	/// wickets".
	/// </summary>
	IEnumerator showWinner()
	{
		if (theMatch.isHomeWinner) {
			if (theMatch.homeBatFirst) {
				float diff = theMatch.homeRunsScored - theMatch.awayRunsScored;
				string t = DataManager.instance.countryManager.getCountry (DataManager.instance.playerCareer.countryId).getTeam (theMatch.homeTeamId).shortName.ToUpper () +
					" won by " + diff + " runs";
				changeString (topText, t);
				turnObjectOn (topText);
			} else {
				float diff = 10 - theMatch.HomeRunsWicketsFallen;
				string t = DataManager.instance.countryManager.getCountry (DataManager.instance.playerCareer.countryId).getTeam (theMatch.homeTeamId).shortName.ToUpper () +
					" won by " + diff + " wickets";
				changeString (topText, t);
				turnObjectOn (topText);
			}
		} else {
			if (!theMatch.homeBatFirst) {
				float diff = theMatch.awayRunsScored - theMatch.homeRunsScored;
				string t = DataManager.instance.countryManager.getCountry (DataManager.instance.playerCareer.countryId).getTeam (theMatch.awayTeamId).shortName.ToUpper () +
					" won by " + diff + " runs";
				changeString (topText, t);
				turnObjectOn (topText);
			} else {
				float diff = 10 - theMatch.awayWicketsFallen;
				string t = DataManager.instance.countryManager.getCountry (DataManager.instance.playerCareer.countryId).getTeam (theMatch.awayTeamId).shortName.ToUpper () +
					" won by " + diff + " wickets";
				changeString (topText, t);
				turnObjectOn (topText);
			}
		}

		yield return new WaitForSeconds (1f);
	}

	/// <summary>
	/// Turns a ball count into over notation at six balls an over: 27 balls gives 4 overs and 3
	/// balls, "4.3"; 24 gives "4.0". The int casts drop any fraction.
	/// </summary>
	private string getOver(float numberOfBalls)
	{
		int overs = (int)numberOfBalls / 6;

		int balls = 0;

		if (numberOfBalls % 6 != 0) {
			balls = ((int)numberOfBalls - (6 * overs));
		}

		//Then create the string
		return (overs + "." + balls);
	}

	/// <summary>
	/// Order: toss line, first half of the bar, first-innings score, target, second-innings line,
	/// second half of the bar, second-innings score, winner, then the loading area is hidden. Each
	/// topText change follows an "off" trigger so the old text animates out first.
	/// </summary>
	public IEnumerator startNowPlaying()
	{
		// Global setting: it speeds up every scaled wait and animation, including the waits below,
		// and stays at 3 after this coroutine ends until something else sets it.
		Time.timeScale = 3;

		glow.GetComponent<Animator> ().SetTrigger ("active");
		vs.GetComponent<Animator> ().SetTrigger ("off");

		loadingBG.SetActive (true);
		turnObjectOff (topText);
		yield return new WaitForSeconds (1f);
		yield return StartCoroutine (showTossWinner ());
		// Set after the toss line so the bar fills during the next 4-second wait.
		startSlider = true;

		yield return new WaitForSeconds (4f);

		yield return StartCoroutine (showInn1Scores ());
		turnObjectOff (topText);
		yield return new WaitForSeconds (1f);
		yield return StartCoroutine (showTarget ());
		yield return new WaitForSeconds (1f);
		turnObjectOff (topText);
		yield return new WaitForSeconds (1f);
		yield return StartCoroutine (show2ndInn ());

		// Update begins this half only once startSlider has been cleared at 0.5.
		endSlider = true;

		yield return new WaitForSeconds (4f);

		yield return StartCoroutine (showInn2Scores ());
		turnObjectOff (topText);
		yield return new WaitForSeconds (1f);
		yield return StartCoroutine (showWinner ());

		loadingBG.SetActive (false);
		yield return new WaitForSeconds (1f);

		glow.GetComponent<Animator> ().SetTrigger ("deactive");
		yield return new WaitForSeconds (0.5f);
	}
}
