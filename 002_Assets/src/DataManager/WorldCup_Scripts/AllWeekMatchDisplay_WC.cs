/*
 * Runs the match-day screen: it lists the day's fixtures, separates the player's national-team
 * match from the others, simulates the others and hands off to the next scene. Start fills the
 * slots and either shows a stage's start-of banner, whose button leads to the VS intro, or runs
 * the VS intro directly, which ends by showing Continue. Continue, or Yes on the practice prompt,
 * registers the matches with the match manager, auto-simulates the others into score managers and
 * plays the now-playing sequence, which waits for a second Continue before loading the next scene.
 * Finished other matches open a two-innings score card.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using System;

public class AllWeekMatchDisplay_WC : MonoBehaviour
{
	public GameObject	fastForward;
	public GameObject	leagueName;
	public GameObject	weekBar;
	/// <summary>
	/// Three slots: indices 0 and 1 show other matches through Match1_WC, and index 2 shows the
	/// player's match through Match3_WC.
	/// </summary>
	public GameObject[]	matches;
	public GameObject	continueBtn;
	public GameObject	backBtn;
	private Country		country;
	public Image		imageLoading;
	public Text			textLoading;
	public Sprite 		teamLeft;
	public Sprite 		teamLeftHome;
	public Sprite 		teamRight;
	public Sprite 		teamRightHome;
	public GameObject	startOf;
	public GameObject	banner;
	public GameObject	startOfBtn;
	public GameObject	popUp;
	public GameObject	bannerGlow;
	public Text 		bannerText;
	List<string>		listHints = new List<string>();

	public Canvas				canvasScoreCard;
	public DisplayBattingScoreCard		displayBattingScoreCard;
	public DisplayBowlingScoreCard		displayBowlingScoreCard;

	public GameObject	inningsNumTxtSc;
	/// <summary>
	/// Score manager for each auto-simulated other match, keyed by the Match object; entries are
	/// added and later looked up through the match manager's otherMatches array, so both steps use
	/// the same objects.
	/// </summary>
	public Dictionary<Match, ScoreManager> dictMatchScores = new Dictionary<Match, ScoreManager> ();
	private bool isContinueScoreCard = false;
	private Match playerMatch;
	private ArrayList otherMatches;
	/// <summary>
	/// Count of today's matches that don't involve the player's national team; showVS and
	/// showDetails use it to choose which slots to animate.
	/// </summary>
	private int otherMatchNumber = 0;
	/// <summary>
	/// Current score-card page: 1 for the first innings, 2 for the second, and -1 until a match is
	/// clicked.
	/// </summary>
	private int scoreCardPageNum = -1;
	private int temp;
	/// <summary>
	/// Set while showNowPlaying waits for the second Continue; while it is set, continueClicked
	/// only clears it instead of starting the simulation again.
	/// </summary>
	private bool halfContinue = false;
	private ScoreManager scoreManager;
	
	void Start () 
	{
		initHints ();
		bannerGlow.SetActive(false);
		popUp.SetActive (false);
		fastForward.SetActive(false);
		imageLoading.gameObject.SetActive(false);
		startOfBtn.SetActive (false); 
		continueBtn.SetActive (false);
		canvasScoreCard.gameObject.SetActive (false);
		matchClickChange (false);
		bannerText.text = string.Empty;
		// Resets any speed-up applied by the simulation sequence, so the intro animations run at
		// normal speed.
		Time.timeScale = 1;
		// country must be set before setList and setSchedule, because both look teams up through
		// it.
		country = DataManager.instance.countryManager.getCountry(DataManager.instance.playerCareer.countryId);
		backBtn.SetActive (true);
		for(int i=0;i<matches.Length;i++)
		{
			matches[i].SetActive(true);
		}
		setWeek ();
		setLeagueName ();
		// setList must run before setSchedule, because it fills playerMatch and otherMatches,
		// which the slot setup reads.
		setList ();
		setSchedule ();
		// A start-of banner appears on a league's first week. For a tournament it appears on the
		// first week and on the week after the group, quarter-final and semi-final end weeks; e.g.
		// with groupEndWeek 3, week 4 shows the quarter-final banner. Any other week goes straight
		// to the VS intro.
		if(DataManager.instance.calender.leagueMatch && DataManager.instance.calender.playerCurrentLeague.weekNumber == DataManager.instance.calender.playerCurrentLeague.startWeek){
			startOf.GetComponent<Image>().sprite = Resources.Load<Sprite>("Common/leauge_bg");
			StartCoroutine(showStartOf());
		}
		else if(DataManager.instance.calender.tournamentMatch){
			if(DataManager.instance.calender.playerCurrentTournament.weekNumber == DataManager.instance.calender.playerCurrentTournament.startWeek)
			{
				startOf.GetComponent<Image>().sprite = Resources.Load<Sprite>("Common/WC/Group-Round");
				StartCoroutine(showStartOf());
			}
			else if(DataManager.instance.calender.playerCurrentTournament.weekNumber == DataManager.instance.calender.playerCurrentTournament.groupEndWeek  + 1)
			{
				startOf.GetComponent<Image>().sprite = Resources.Load<Sprite>("Common/WC/Quarter-final");
				StartCoroutine(showStartOf());
			}
			else if(DataManager.instance.calender.playerCurrentTournament.weekNumber == DataManager.instance.calender.playerCurrentTournament.quarterEndWeek + 1)
			{
				startOf.GetComponent<Image>().sprite = Resources.Load<Sprite>("Common/WC/Semi-final");
				StartCoroutine(showStartOf());
			}
			else if(DataManager.instance.calender.playerCurrentTournament.weekNumber == DataManager.instance.calender.playerCurrentTournament.semiEndWeek + 1)
			{
				startOf.GetComponent<Image>().sprite = Resources.Load<Sprite>("Common/WC/final");
				StartCoroutine(showStartOf());
			}
			else
			{
				StartCoroutine(showVS());
			}
		}
		else {
			StartCoroutine(showVS());
		}
	}
	
	/// <summary>
	/// Plays the VS animations for the occupied slots and yields on the last one, so Continue
	/// appears only after that one finishes. With one other match plus the player's, slot 0 starts
	/// without waiting and slot 2 is awaited. With two other matches only slots 0 and 1 animate,
	/// and with no matches Continue appears after the delay alone.
	/// </summary>
	private IEnumerator showVS()
	{
		yield return new WaitForSeconds(0.3f);
		if(otherMatchNumber == 0 && playerMatch != null){
			yield return StartCoroutine (matches [2].GetComponent<Match3_WC> ().startVS ());
		} else if(otherMatchNumber == 1 && playerMatch != null){
			StartCoroutine (matches [0].GetComponent<Match1_WC> ().startVS ());
			yield return StartCoroutine (matches [2].GetComponent<Match3_WC> ().startVS ());
		} else if(otherMatchNumber == 1 && playerMatch == null){
			yield return StartCoroutine (matches [0].GetComponent<Match1_WC> ().startVS ());
		} else if(otherMatchNumber == 2){
			StartCoroutine( matches[0].GetComponent<Match1_WC>().startVS());
			yield return StartCoroutine(matches[1].GetComponent<Match1_WC>().startVS());
		}
		
		continueBtn.SetActive (true);
	}
	
	/// <summary>
	/// Starts the detail animations for the other-match slots only and waits on the last one; with
	/// no other matches it just waits 0.3 seconds.
	/// </summary>
	private IEnumerator showDetails()
	{
		yield return new WaitForSeconds(0.3f);
		if(otherMatchNumber == 1)
		{
			yield return StartCoroutine( matches[0].GetComponent<Match1_WC>().startDetails());	
		}
		else if(otherMatchNumber == 2)
		{
			StartCoroutine( matches[0].GetComponent<Match1_WC>().startDetails());
			yield return StartCoroutine(matches[1].GetComponent<Match1_WC>().startDetails());
		}
	}
	
	/// <summary>
	/// Animates the start-of banner in, then enables its button; startOfContinueClicked leads on to
	/// the VS intro from there.
	/// </summary>
	IEnumerator showStartOf()
	{
		startOf.GetComponent<Animator>().SetTrigger("active");
		yield return new WaitForSeconds(0.1f);
		startOf.GetComponent<Animator>().SetTrigger("stay");
		yield return new WaitForSeconds(0.1f);

		banner.GetComponent<Animator>().SetTrigger("active");
		
		yield return new WaitForSeconds(0.5f);
		bannerGlow.SetActive(false);
		startOfBtn.SetActive (true); 
	}
	
	/// <summary>
	/// Shows the league or tournament name in capitals; with neither flag set, the screen is
	/// labelled as the tutorial match and the week bar is hidden.
	/// </summary>
	void setLeagueName()
	{
		weekBar.SetActive (true);
		if(DataManager.instance.calender.leagueMatch){
			leagueName.GetComponent<Text> ().text = DataManager.instance.calender.playerCurrentLeague.name.ToUpper ();
		} else if(DataManager.instance.calender.tournamentMatch){
			leagueName.GetComponent<Text> ().text = DataManager.instance.calender.playerCurrentTournament.name.ToUpper ();
		} else {
			leagueName.GetComponent<Text> ().text = "Tutorial Match";
			weekBar.SetActive (false);
		}
	}
	void setWeek()
	{
		weekBar.GetComponentInChildren<Text> ().text = "MATCH DAY - " + DataManager.instance.calender.weekNumber;
	}
	/// <summary>
	/// Splits the day's player matches. A match counts as the player's if either team id equals the
	/// national team id, and if several do, the last one wins. All others go to otherMatches in
	/// their original order.
	/// </summary>
	void setList()
	{
		ArrayList matchTemp = DataManager.instance.calender.getPlayerMatches ();
		otherMatchNumber = 0;
		playerMatch = null;
		otherMatches = new ArrayList ();
		for(int i=0;i<matchTemp.Count;i++)
		{
			Match match = (Match)matchTemp[i];
			Team homeTeam = country.getTeam(match.homeTeamId);
			Team awayTeam = country.getTeam(match.awayTeamId);
			if(match.homeTeamId.Equals(DataManager.instance.playerCareer.nationalTeamId) || match.awayTeamId.Equals(DataManager.instance.playerCareer.nationalTeamId))
			{
				playerMatch = match;
			}
			else
			{
				otherMatches.Add(match);
				otherMatchNumber ++;
			}
		}

		// Moves the player's slot up so no gap is left: with no other matches it takes slot 0's
		// position, and with one it takes slot 1's.
		if(otherMatches.Count == 0 && playerMatch != null){
			StartCoroutine (movePlayerTeamToPos1 ());
		} else if (otherMatches.Count == 1 && playerMatch != null) {
			StartCoroutine (movePlayerTeamToPos2());
		}
	}
	
	IEnumerator movePlayerTeamToPos1(){
		matches [2].transform.position = matches [0].transform.position;
		yield return 0;
	}

	IEnumerator movePlayerTeamToPos2(){
		matches [2].transform.position = matches [1].transform.position;
		yield return 0;
	}
	
	
	/// <summary>
	/// Other matches are labelled first, so they get the lower numbers from the shared match
	/// counter; e.g. with the counter at 7 and two other matches, they show Match 7 and Match 8 and
	/// the player's match shows Match 9.
	/// </summary>
	void setSchedule()
	{
		setOtherMatches ();
		setPlayerMatch ();
	}

	void setPlayerMatch(){
		Match match = playerMatch;
		GameObject bg = matches[2].transform.FindChild("bg").gameObject;
		
		if(playerMatch != null){
			Team homeTeam = country.getTeam(match.homeTeamId);
			Team awayTeam = country.getTeam(match.awayTeamId);
			bg.transform.FindChild("logo1").gameObject.GetComponentInChildren<Image>().sprite = Resources.Load<Sprite>(homeTeam.logoPath);
			bg.transform.FindChild("logo2").gameObject.GetComponentInChildren<Image>().sprite = Resources.Load<Sprite>(awayTeam.logoPath);
			bg.transform.FindChild("team1Name").gameObject.GetComponentInChildren<Text>().text = homeTeam.name;
			bg.transform.FindChild("team2Name").gameObject.GetComponentInChildren<Text>().text = awayTeam.name;
			bg.transform.FindChild("team1Score").gameObject.GetComponentInChildren<Text>().text = string.Empty;
			bg.transform.FindChild("team2Score").gameObject.GetComponentInChildren<Text>().text = string.Empty;
			bg.transform.FindChild("team1Over").gameObject.GetComponentInChildren<Text>().text = string.Empty;
			bg.transform.FindChild("team2Over").gameObject.GetComponentInChildren<Text>().text = string.Empty;
			if(otherMatches.Count > 0){
				bg.transform.FindChild ("TopText").gameObject.GetComponentInChildren<Text> ().text = "Match " + DataManager.instance.otherAttrs.matchNumber;
				// Advances the persistent counter in otherAttrs, so the next labelled match gets
				// the following number.
				DataManager.instance.otherAttrs.matchNumber += 1;
			} else {
				bg.transform.FindChild ("TopText").gameObject.GetComponentInChildren<Text> ().text = "Match " + DataManager.instance.otherAttrs.matchNumber;
				DataManager.instance.otherAttrs.matchNumber += 1;
			}
			bg.transform.FindChild("loadingBG").gameObject.SetActive(false);
		}
		else
		{
			// With no player match today, the player's slot is hidden.
			matches[2].SetActive(false);
		}
	}

	void setOtherMatches()
	{
		int count = 0;
		for(int i=0;i<otherMatches.Count;i++)
		{
			Match match = (Match)otherMatches[i];	
			GameObject bg = matches[i].transform.FindChild("bg").gameObject;
			Team homeTeam = country.getTeam(match.homeTeamId);
			Team awayTeam = country.getTeam(match.awayTeamId);
			bg.transform.FindChild("logo1").gameObject.GetComponentInChildren<Image>().sprite = Resources.Load<Sprite>(homeTeam.logoPath);
			bg.transform.FindChild("logo2").gameObject.GetComponentInChildren<Image>().sprite = Resources.Load<Sprite>(awayTeam.logoPath);
			bg.transform.FindChild("team1Name").gameObject.GetComponentInChildren<Text>().text = homeTeam.name;
			bg.transform.FindChild("team2Name").gameObject.GetComponentInChildren<Text>().text = awayTeam.name;
			bg.transform.FindChild("team1Score").gameObject.GetComponentInChildren<Text>().text = string.Empty;
			bg.transform.FindChild("team2Score").gameObject.GetComponentInChildren<Text>().text = string.Empty;
			bg.transform.FindChild("team1Over").gameObject.GetComponentInChildren<Text>().text = string.Empty;
			bg.transform.FindChild("team2Over").gameObject.GetComponentInChildren<Text>().text = string.Empty;
			bg.transform.FindChild ("TopText").gameObject.GetComponentInChildren<Text> ().text = "Match " + DataManager.instance.otherAttrs.matchNumber; 
			DataManager.instance.otherAttrs.matchNumber += 1;  
			bg.transform.FindChild("loadingBG").gameObject.SetActive(false);
			count++;
		}
		// Hides whichever of slots 0 and 1 received no match; e.g. with one other match, slot 1 is
		// hidden.
		for(int i=count;i<2;i ++)
		{
			matches[i].SetActive(false);
		}
		
	}
	
	/// <summary>
	/// Handles Continue in three states. During the second pause it only clears halfContinue, so
	/// showNowPlaying can finish. If this week's practice isn't played yet but practice has been
	/// played before, it shows the practice prompt. Otherwise it starts the simulation sequence at
	/// 1.6x speed.
	/// </summary>
	public void continueClicked()
	{
		continueBtn.SetActive (false);
		backBtn.SetActive (false);
		if (!halfContinue)
			if (!DataManager.instance.calender.PracticePlayed && DataManager.instance.playerHistory.practicePlayed) {
				popUp.SetActive (true);
				continueBtn.SetActive (true);
			} else {
				Time.timeScale = 1.6f;
				setAllMatches ();
				simMatchResults ();
				StartCoroutine (showNowPlaying ());
				if(DataManager.instance.playerHistory.autosimPurchased){
					fastForward.SetActive(true);
				}
			}
		else {
			halfContinue = false;
				}
	
			}
	
	/// <summary>
	/// Declining the practice prompt marks practice as played, advances the calendar week, saves
	/// the listed data sets and returns home without running this screen's simulation.
	/// </summary>
	public void noClicked(){
		popUp.SetActive (false);
		DataManager.instance.calender.PracticePlayed = true;
		DataManager.instance.achievements.checkForPageUnlock();
		DataManager.instance.calender.setPlayersWeeklyMatches();
		DataManager.instance.calender.increaseWeek();
		DataManager.instance.calender.setPlayerMatchType();
		DataManager.instance.setCarryOvers ();
		DataManager.instance.SavePlayerSeasonStats();
		DataManager.instance.SavePlayerCareerStats ();
		DataManager.instance.SavePlayerHistoryStats ();
		DataManager.instance.SaveCalender();
		DataManager.instance.SaveCountryManager ();
		DataManager.instance.SaveInventory ();
		DataManager.instance.SaveAchievements ();
		Application.LoadLevel("Home_WC");
	}
	
	/// <summary>
	/// Accepting the prompt runs the same sequence as Continue's normal path.
	/// </summary>
	public void yesClicked(){
		popUp.SetActive (false);
		Time.timeScale = 1.6f;
		setAllMatches ();
		simMatchResults ();
		continueBtn.SetActive (false);
		backBtn.SetActive (false);
		StartCoroutine (showNowPlaying ());
		if(DataManager.instance.playerHistory.autosimPurchased){
			fastForward.SetActive(true);
		}
	}

	/// <summary>
	/// Runs the remaining other-match animations at ten times normal speed; showNowPlaying resets
	/// the scale to 1 before the player's match.
	/// </summary>
	public void fastForwardClicked(){
		Time.timeScale = 10;
		fastForward.SetActive (false);
	}

	/// <summary>
	/// Toggles clicking on the other-match slots, which opens their score cards; it stays off until
	/// their score managers exist.
	/// </summary>
	private void matchClickChange(bool b){
		matches [0].GetComponent<Button> ().interactable = b;
		matches [1].GetComponent<Button> ().interactable = b;
	}
	
	/// <summary>
	/// Requires setAllMatches and simMatchResults to have run. It pairs each other-match slot with
	/// the match manager's match and its score manager and plays the slots one after another. The
	/// player's match then plays at normal speed.
	/// </summary>
	private IEnumerator showNowPlaying(){
		
		if (otherMatches.Count >= 1) {
			matches [0].GetComponent<Match1_WC> ().theMatch = DataManager.instance.matchManger.otherMatches [0];
			matches [0].GetComponent<Match1_WC> ().scoreManager = dictMatchScores [DataManager.instance.matchManger.otherMatches [0]];
			yield return StartCoroutine (matches [0].GetComponent<Match1_WC> ().startNowPlaying ());
		}
		
		if (otherMatches.Count >= 2) {
			matches [1].GetComponent<Match1_WC> ().theMatch = DataManager.instance.matchManger.otherMatches [1];
			matches [1].GetComponent<Match1_WC> ().scoreManager = dictMatchScores [DataManager.instance.matchManger.otherMatches [1]];
			yield return StartCoroutine (matches [1].GetComponent<Match1_WC> ().startNowPlaying ());
		}

		Time.timeScale = 1;
		
		if (playerMatch != null) {
			// Stores on DataManager whether the player had a match today.
			DataManager.instance.isPlayersMatchThisDay = true;
			yield return StartCoroutine(matches [2].GetComponent<Match3_WC> ().startNowPlaying ());
		} else {
			DataManager.instance.isPlayersMatchThisDay = false;
		}

		// When other matches were shown, it enables their score cards and then checks every frame
		// until a second Continue clears halfContinue.
		if (otherMatches.Count > 0) {
			halfContinue = true;
			matchClickChange (true);
			yield return StartCoroutine(showDetails());
			PlayListManager.getInstance().playFX(PlayListManager.SoundFXType.BTN_CONTINUE);
			continueBtn.SetActive (true);
			while(halfContinue){
				yield return new WaitForEndOfFrame();
			}
		}

		StartCoroutine (goTonextScene ());
	}

	IEnumerator goTonextScene(){

		if (DataManager.instance.playerHistory.autosimPurchased) {
						fastForward.SetActive (false);
		}


		// Chooses the next scene: match simulation when the player has a match today and is
		// playing the next match; the attribute-change scene when the player has a match but isn't
		// playing it; otherwise the standings.
		if (DataManager.instance.playerCareer.playingNextMatch && playerMatch != null) {
			textLoading.text=getHint();
			imageLoading.gameObject.SetActive(true);
			yield return new WaitForEndOfFrame();
			// Unloads unused assets after the loading overlay has been drawn for one frame.
			Resources.UnloadUnusedAssets ();
			Application.LoadLevel ("MatchSim");
		} else {
			if(!DataManager.instance.playerCareer.playingNextMatch && playerMatch != null) {
				yield return new WaitForSeconds(0.5f);
				Application.LoadLevel ("PlayerAttributeChange") ;
			}
			else {
				yield return new WaitForSeconds(1);
				DataManager.instance.goingToStandingsFromHome = false;
				Application.LoadLevel("Standings_WC");
			}
		}
	}
	
	
	
	private void initHints()
	{
		listHints.Add ("Use Match Cards to boost your player's performances");
		listHints.Add ("Active cards provide an immediate and significant boost");
		listHints.Add ("Earn 10 coins everytime you invite friends on Facebook");
		listHints.Add ("Make sure you equip items bought from the shop");
		listHints.Add ("Man of the Match award boosts your match earnings");
		listHints.Add ("Update your equipments regularly to play better");
		listHints.Add ("Equipments last for a limited number of matches");
		listHints.Add ("Earn 100 coins everytime you share on Facebook");
		listHints.Add ("Make sure you equip items bought from the shop");
		listHints.Add ("Combine different equipment abilities to customize your player");
		listHints.Add ("Equipments with uses remaining carries over to your new career");
		listHints.Add ("Coins remaining will carry over when starting a new career");
		listHints.Add ("Watching video ads will reward you with 25 coins");
		listHints.Add ("Make sure you equip items bought from the shop");
		listHints.Add ("Earn 100 coins everytime you share on Facebook");
		listHints.Add ("Check out the timed gifting system to earn bonus rewards");
		listHints.Add ("Feeling lucky? Try the GACHA game for big rewards");
		listHints.Add ("Player of the Tournament award boosts your earnings");
		listHints.Add ("Make sure you equip items bought from the shop");
		listHints.Add ("Being a World Cup Finalist boosts your earnings");
		listHints.Add ("Winning the World Cup boosts your earnings");
		listHints.Add ("Earn 100 coins everytime you share on Facebook");
		listHints.Add ("Earn 10 coins everytime you invite friends on Facebook");
		listHints.Add ("Make sure you equip items bought from the shop");
		
	}
	
	private string getHint()
	{
		// Random.Range with int bounds excludes the maximum, so any index from 0 to Count-1 can be
		// returned.
		return listHints [UnityEngine.Random.Range (0, listHints.Count)];
	}

	/// <summary>
	/// Passes today's matches to the match manager: the player's match or null, and the other
	/// matches as an array, or null when there are none. simMatchResults and showNowPlaying read
	/// them back from there.
	/// </summary>
	public void setAllMatches()
	{
		if(playerMatch != null){
			DataManager.instance.matchManger.setPlayerMatch (playerMatch);	
		} else {
			DataManager.instance.matchManger.setPlayerMatch (null);
		}
		if(otherMatchNumber > 0)
		{
			Match[] matches = new Match[otherMatches.Count];
			for(int i=0;i<otherMatches.Count;i++)
			{
				matches[i] = (Match)otherMatches[i];
			}
			DataManager.instance.matchManger.setOtherMatches(matches);	
		} else {
			DataManager.instance.matchManger.setOtherMatches(null);
		}
	}
	
	/// <summary>
	/// Auto-simulates each other match and builds a ScoreManager for it with the batting-first side
	/// as the first team, then saves the score manager and stores it in dictMatchScores.
	/// </summary>
	private void simMatchResults()
	{	
		ArrayList matchtemp = new ArrayList ();
		if (otherMatchNumber > 0) {
			Match[] matches = DataManager.instance.matchManger.otherMatches;
			for (int i=0; i<matches.Length; i++) {
				matchtemp.Add (matches [i]);
			}
				
		}

		ScoreManagerGenerator generator = new ScoreManagerGenerator(); 
		if (matchtemp.Count > 0) {

						for (int i=0; i<matchtemp.Count; i++) {
								Match match = (Match)matchtemp [i];
								match.autoSimMatch ();
								ScoreManager score = new ScoreManager ();
								// Orders team ids and innings figures by batting order, so
								// firstTeam always means the side that batted first; e.g. with
								// homeBatFirst false, the away runs, wickets and overs form the
								// first innings.
								if (match.homeBatFirst) {
										score.SetTeamIds (match.homeTeamId, match.awayTeamId);
								} else {
					score.SetTeamIds(match.awayTeamId, match.homeTeamId);
								}		
				if(match.homeBatFirst) {
					generator.PopulateScoreManager(score, (int)match.homeRunsScored, (int)match.HomeRunsWicketsFallen, (int)match.homeOversPlayed,
					                               (int)match.awayRunsScored, (int)match.awayWicketsFallen, (int)match.awayOversPlayed);	
				}
				else {
					generator.PopulateScoreManager(score, (int)match.awayRunsScored, (int)match.awayWicketsFallen, (int)match.awayOversPlayed,
					                               (int)match.homeRunsScored, (int)match.HomeRunsWicketsFallen, (int)match.homeOversPlayed);	
				}				
				
								score.SavePlayerData ();
								// Dictionary.Add throws if the key is already present, so each
								// match may be simulated only once per screen instance.
								dictMatchScores.Add (match, score);
								
						}
				}
	}
	
	public void startOfContinueClicked()
	{
		StartCoroutine (moveStartOf());
	}
	
	/// <summary>
	/// Slides the banner out, hides the start-of panel after 0.2 seconds, then starts the VS intro
	/// that Start held back.
	/// </summary>
	private IEnumerator moveStartOf()
	{
		bannerGlow.SetActive(false);
		banner.GetComponent<Animator>().SetTrigger("deactive");		
		startOfBtn.SetActive (false);
		yield return new WaitForSeconds(0.2f);
		startOf.SetActive(false);
		StartCoroutine (showVS());
	}
	
	private void Update () 
	{
		// The Escape key acts as Back and returns to the home scene.
		if (Input.GetKeyDown (KeyCode.Escape)) {
			backClicked();
				}
	}
	
	public void backClicked()
	{
		Application.LoadLevel("Home_WC");
	}
	
	//##score card
	public void matchClicked(GameObject go) 
	{
		// Logs the score-card analytics event. The card opens on the first innings, using the
		// score manager that showNowPlaying assigned to the clicked slot.
		CCAnalytics.Instance.logEventWithParams (CC_EVENTS.RPG_WC.ToString(), new Dictionary<string, string>() {
			{"Score Card","Score Card Button"}});
		scoreCardPageNum = 1;
		showScoreCard (go.GetComponent<Match1_WC>().scoreManager);
	}
	
	public void onContinueScoreCard() 
	{
		canvasScoreCard.gameObject.SetActive (false);
	}
	
	private void showScoreCard(ScoreManager scoreManager) 
	{
		this.scoreManager = scoreManager;
		showInnings1ScoreCard ();
		canvasScoreCard.gameObject.SetActive (true);
		showCardInnings ();
	}
	
	/// <summary>
	/// The first innings shows the first team's batting card against the second team's bowling
	/// card; showInnings2ScoreCard swaps the roles.
	/// </summary>
	private void showInnings1ScoreCard () 
	{
		displayBattingScoreCard.setTeamInfo (country.getTeam(scoreManager.firstTeamId).logoPath, 
		                                     country.getTeam(scoreManager.firstTeamId).name);
		displayBattingScoreCard.setTotalRun(scoreManager.firstTeamRun,scoreManager.firstTeamWicket, getOver(scoreManager.firstTeamBallsPlayed));
		displayBattingScoreCard.battingScoreCards = scoreManager.GetFirstTeamBattingScoreCard ();
		displayBowlingScoreCard.setTeamInfo (country.getTeam(scoreManager.secondTeamId).logoPath, 
		                                     country.getTeam(scoreManager.secondTeamId).name);
		displayBowlingScoreCard.bowlingScoreCards = scoreManager.GetSecondTeamBowlingScoreCard ();
	}
	
	private void showInnings2ScoreCard () 
	{
		displayBattingScoreCard.setTeamInfo (country.getTeam(scoreManager.secondTeamId).logoPath, 
		                                     country.getTeam(scoreManager.secondTeamId).name);
		displayBattingScoreCard.setTotalRun(scoreManager.secondTeamRun,scoreManager.secondTeamWicket,getOver(scoreManager.secondTeamBallsPlayed));
		displayBattingScoreCard.battingScoreCards = scoreManager.GetSecondTeamBattingScoreCard ();
		displayBowlingScoreCard.setTeamInfo (country.getTeam(scoreManager.firstTeamId).logoPath, 
		                                     country.getTeam(scoreManager.firstTeamId).name);
		displayBowlingScoreCard.bowlingScoreCards = scoreManager.GetFirstTeamBowlingScoreCard ();
	}
	
	private void showCardInnings() {
		displayBattingScoreCard.showBattingCard ();
		displayBowlingScoreCard.showBowlingCard ();
	}
	
	/// <summary>
	/// Pages wrap around: Left from page 1 goes to page 2, and Right from page 2 goes back to page
	/// 1.
	/// </summary>
	public void scoreCardLeftClicked() {
		if(scoreCardPageNum > 1) {
			scoreCardPageNum--;
			showInnings1ScoreCard ();
		}
		else {
			scoreCardPageNum = 2;
			showInnings2ScoreCard ();
		}
		showCardInnings ();
		showInnNum ();
	}
	
	public void scoreCardRightClicked() {
		if(scoreCardPageNum < 2) {
			scoreCardPageNum++;
			showInnings2ScoreCard ();
		}
		else {
			scoreCardPageNum = 1;
			showInnings1ScoreCard ();
		}
		showCardInnings ();
		showInnNum ();
	}
	
	private void showInnNum() {
		inningsNumTxtSc.GetComponent<Text> ().text = "INNINGS: " + scoreCardPageNum + "/2" ;
	}

	/// <summary>
	/// Converts a ball count to overs.balls notation: 27 balls gives 4 overs and 27 - 24 = 3 balls,
	/// so "4.3", and 24 balls gives "4.0". A fractional count is truncated before dividing.
	/// </summary>
	private string getOver(float numberOfBalls)
	{
		int over = (int)numberOfBalls / 6;		
		int balls = 0;
		if (numberOfBalls % 6 != 0) {
			balls = (int)numberOfBalls - (6 * over);
		}
		return over + "." + balls;

	}
}
