/*
 * Drives the weekly fixtures screen. Start reads the calendar and career from DataManager, splits
 * this week's fixtures into the one involving the player's national team and the rest, and fills
 * up to three other-match slots (matches[0..2]) plus the player's slot (matches[3]). Continue
 * simulates the results held in matchManger, runs each slot's now-playing animation in turn, then
 * loads MatchSim, PlayerAttributeChange or Standings. showNowPlaying reads
 * matchManger.otherMatches by the same index as the local list, so setAllMatches must have copied
 * that list before continue. Time.timeScale is raised to speed animations and reset to 1 before
 * the player's match.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class AllWeekMatchDisplay : MonoBehaviour
{   

    public GameObject fastForward;
	public GameObject leagueName;
	public GameObject weekBar;
	/// <summary>
	/// Four slots: indexes 0 to 2 show other fixtures and carry Match1 (slot 0) or Match2 (slots 1
	/// and 2); index 3 shows the player's fixture and carries Match3.
	/// </summary>
	public GameObject [] matches;
	public GameObject continueBtn;
	public GameObject backBtn;
	
	private Country country;
	
	public Image imageLoading;
	public Text textLoading;
	
	public Sprite teamLeft;
	public Sprite teamLeftHome;
	public Sprite teamRight;
	public Sprite teamRightHome;
	public GameObject startOf;
	public GameObject banner;
	public GameObject startOfBtn;
	public GameObject popUp;
	public GameObject bannerGlow;
	public Text bannerText;
	
	private Match playerMatch;
	/// <summary>
	/// Fixtures this week that do not involve the player's national team, in the order the calendar
	/// returned them; setOtherMatches, setAllMatches and showNowPlaying all index by this order.
	/// </summary>
	private ArrayList otherMatches;
	/// <summary>
	/// Equals otherMatches.Count once setList has run; setAllMatches tests it to choose between
	/// passing an array and passing null.
	/// </summary>
	private int otherMatchNumber;
	private GameObject playerMatchObj;
	private int temp;
	
	private List<string> listHints =new List<string>();
	
	/// <summary>
	/// Filled by simMatchResults with one scorecard per simulated fixture; Dictionary.Add throws if
	/// the same Match is added a second time.
	/// </summary>
	public Dictionary<Match,ScoreManager> dictMatchScores=new Dictionary<Match, ScoreManager>();
    // Use this for initialization
	void Start () 
	{
        initHints();
        bannerGlow.SetActive(false);
        popUp.SetActive(false);
        fastForward.SetActive(false);
		imageLoading.gameObject.SetActive(false);
		startOfBtn.SetActive(false);
		bannerText.text="Season "+DataManager.instance.calender.yearNumber;
        //Speed
		Time.timeScale=2.0f;
		country=DataManager.instance.countryManager.getCountry(DataManager.instance.playerCareer.countryId);
		continueBtn.SetActive(true);
		backBtn.SetActive(true);
		// All slots are switched on first because setOtherMatches and setPlayerMatch only switch
		// off the ones left unused.
		for(int i=0;i<matches.Length;i++)
		{
					matches[i].SetActive(true);			
		}
		// setList must run before setSchedule, since setSchedule reads the playerMatch and
		// otherMatches that setList fills.
		setWeek();
		setLeagueName();
		setList();
		setSchedule();
		// The start-of-competition banner appears only in the opening week of the current league
		// or tournament; the loaded sprite picks which background it shows.
		if(DataManager.instance.calender.leagueMatch&& 
			DataManager.instance.calender.playerCurrentLeague.weekNumber==DataManager.instance.calender.playerCurrentLeague.startWeek)
		{
			startOf.GetComponent<Image>().sprite=Resources.Load<Sprite>("Common/leauge_bg");
			StartCoroutine(showStartOf());
		}
		else if(DataManager.instance.calender.tournamentMatch && 
			DataManager.instance.calender.playerCurrentTournament.weekNumber==DataManager.instance.calender.playerCurrentTournament.startWeek)
		{
			startOf.GetComponent<Image>().sprite=Resources.Load<Sprite>("Common/tournament_bg");
			StartCoroutine(showStartOf());
			
		}
	}
	
	IEnumerator showStartOf()
	{
		// The trigger names must match the Animator's parameters; the short waits let each state
		// begin before the next trigger fires.
		startOf.GetComponent<Animator>().SetTrigger("active");
		yield return new WaitForSeconds(0.1f);
		startOf.GetComponent<Animator>().SetTrigger("stay");
		yield return new WaitForSeconds(0.1f);
		banner.GetComponent<Animator>().SetTrigger("active");
		yield return new WaitForSeconds(0.5f);
		bannerGlow.SetActive(true);
	}
	
	void setLeagueName()
	{
		weekBar.SetActive(true);
		if(DataManager.instance.calender.leagueMatch)
		{   
			leagueName.GetComponent<Text>().text=(DataManager.instance.calender.playerCurrentLeague.name);
		}
		else if(DataManager.instance.calender.tournamentMatch)
		{
			leagueName.GetComponent<Text>().text=(DataManager.instance.calender.playerCurrentTournament.name);
		}
		else
		{
			leagueName.GetComponent<Text>().text="Tutorial Match";
			weekBar.SetActive(false);
		}
	}
	
	void setWeek()
	{
		weekBar.GetComponentInChildren<Text>().text="Game Week "+DataManager.instance.calender.weekNumber;
	}
	
	void setList()
	{
		// If more than one fixture involves the national team, the last one in the list becomes
		// playerMatch.
		ArrayList playerMatches=DataManager.instance.calender.getPlayerMatches();
	    otherMatchNumber=0;
		Match temp;
		otherMatches=new ArrayList();
		for(int i=0;i<playerMatches.Count;i++)
		{
			temp=(Match)playerMatches[i];
			Team homeTeam=country.getTeam(temp.homeTeamId);
			Team awayTeam=country.getTeam(temp.awayTeamId);
			if(temp.homeTeamId.Equals(DataManager.instance.playerCareer.nationalTeamId) || 
				temp.awayTeamId.Equals(DataManager.instance.playerCareer.nationalTeamId))
			{
				playerMatch=temp;
			}
			else
			{
				otherMatches.Add(temp);
				otherMatchNumber++;
			}
		}
		// Slot 0's Match1 lays itself out from these flags: countOne for exactly one other match,
		// countTwo for two, countThree for three or more; zero others leaves all three false.
		if(otherMatches.Count ==1)
		{
			matches[0].GetComponent<Match1>().countOne=true;
		}
		else
		{
			matches[0].GetComponent<Match1>().countOne=false;
		}
		if(otherMatches.Count ==2)
		{
			matches[0].GetComponent<Match1>().countTwo=true;
		}
		else
		{
			matches[0].GetComponent<Match1>().countTwo=false;
		}
		if(otherMatches.Count >2)
		{
			matches[0].GetComponent<Match1>().countThree=true;
		}
		else
		{
			matches[0].GetComponent<Match1>().countThree=false;
		}
		if(playerMatch==null)
		{
			matches[0].GetComponent<Match1>().playerMatch=false;
		}
		else
		{
			matches[0].GetComponent<Match1>().playerMatch=true;
		}
		// With the player's match plus one other, slot 0 moves via goTo2; with the player's match
		// and no others it moves via goTo1; in every other case it stays where it is.
		if(matches[0].GetComponent<Match1>().playerMatch && matches[0].GetComponent<Match1>().countOne )
		{
			 StartCoroutine(movePlayerTeamToPos1());
		}
		else if(matches[0].GetComponent<Match1>().playerMatch && !matches[0].GetComponent<Match1>().countOne 
			&& !matches[0].GetComponent<Match1>().countTwo && !matches[0].GetComponent<Match1>().countThree )
		{
			StartCoroutine(movePlayerTeamToPos2());
		}
	}
	
	IEnumerator movePlayerTeamToPos1()
	{
		yield return StartCoroutine(matches[0].GetComponent<Match1>().goTo2());
	}
	
	IEnumerator movePlayerTeamToPos2()
	{
		yield return StartCoroutine(matches[0].GetComponent<Match1>().goTo1());
	}
	
	void setSchedule()
	{
		setOtherMatches();
		setPlayerMatch();
	}
	
	void setPlayerMatch()
	{
		
		Match match=playerMatch;
		// Slot 3 is reserved for the player's fixture whatever the number of other matches.
		GameObject matchObj=matches[3];
		if(playerMatch != null)
		{
			Team team1=country.getTeam(match.homeTeamId);
			Team team2=country.getTeam(match.awayTeamId);
			// The national team's side always gets the Home-styled sprite and black rank text with
			// a white outline; the opponent gets the plain sprite and white text with a black
			// outline.
			if(team1.id.Equals(DataManager.instance.playerCareer.nationalTeamId))
			{
				matchObj.transform.FindChild("Image").gameObject.GetComponentInChildren<Image>().sprite=teamLeftHome;
				matchObj.transform.FindChild("Image2").gameObject.GetComponentInChildren<Image>().sprite=teamRight;
				matchObj.transform.FindChild("pos").gameObject.GetComponentInChildren<Text>().color= Color.black;
				matchObj.transform.FindChild("pos2").gameObject.GetComponentInChildren<Text>().color= Color.white;
				matchObj.transform.FindChild("pos").gameObject.GetComponentInChildren<Outline>().effectColor= Color.white;
				matchObj.transform.FindChild("pos2").gameObject.GetComponentInChildren<Outline>().effectColor= Color.black;
			}
			else
			{
				matchObj.transform.FindChild("Image").gameObject.GetComponentInChildren<Image>().sprite=teamLeft;
				matchObj.transform.FindChild("Image2").gameObject.GetComponentInChildren<Image>().sprite=teamRightHome;
				matchObj.transform.FindChild("pos").gameObject.GetComponentInChildren<Text>().color= Color.white;
				matchObj.transform.FindChild("pos2").gameObject.GetComponentInChildren<Text>().color= Color.black;
				matchObj.transform.FindChild("pos").gameObject.GetComponentInChildren<Outline>().effectColor= Color.black;
				matchObj.transform.FindChild("pos2").gameObject.GetComponentInChildren<Outline>().effectColor= Color.white;
			}
			matchObj.transform.FindChild("Image").FindChild("text").gameObject.GetComponentInChildren<Text>().text=team1.name;
			matchObj.transform.FindChild("Image2").FindChild("text2").gameObject.GetComponentInChildren<Text>().text=team2.name;
		if(DataManager.instance.calender.leagueMatch)
		{
			// Rank is the zero-based position in the standings plus one, so index 0 shows 1; an id
			// missing from the standings gives IndexOf -1 and shows 0.
			matchObj.transform.FindChild("pos").gameObject.GetComponentInChildren<Text>().text=(DataManager.instance.calender.playerCurrentLeague.standings.IndexOf(match.homeTeamId)+1).ToString();
			matchObj.transform.FindChild("pos2").gameObject.GetComponentInChildren<Text>().text=(DataManager.instance.calender.playerCurrentLeague.standings.IndexOf(match.awayTeamId)+1).ToString();
		}
		else
		{
			// Outside a league there are no standings, so both rank labels are blanked.
			matchObj.transform.FindChild("pos").gameObject.GetComponentInChildren<Text>().text=string.Empty;
			matchObj.transform.FindChild("pos2").gameObject.GetComponentInChildren<Text>().text=string.Empty;
		}
		matchObj.transform.FindChild("logo").gameObject.GetComponentInChildren<Image>().sprite=Resources.Load<Sprite>(team1.logoPath);
		matchObj.transform.FindChild("logo2").gameObject.GetComponentInChildren<Image>().sprite=Resources.Load<Sprite>(team2.logoPath);
		}
		else
		{
			// No fixture for the national team this week, so the player slot is hidden.
			matches[3].SetActive(false);
		}
	}
	
	void setOtherMatches()
	{
		int total=0;
		for(int i=0;i<otherMatches.Count;i++)
		{
			Match match=(Match)otherMatches[i];
			GameObject matchObj=matches[i];
			Team team1=country.getTeam(match.homeTeamId);
			Team team2=country.getTeam(match.awayTeamId);
			matchObj.transform.FindChild("text").gameObject.GetComponentInChildren<Text>().text=team1.name;
			matchObj.transform.FindChild("text2").gameObject.GetComponentInChildren<Text>().text=team2.name;
			if(DataManager.instance.calender.leagueMatch)
			{
			matchObj.transform.FindChild("pos").gameObject.GetComponentInChildren<Text>().text=(DataManager.instance.calender.playerCurrentLeague.standings.IndexOf(match.homeTeamId)+1).ToString();
			matchObj.transform.FindChild("pos2").gameObject.GetComponentInChildren<Text>().text=(DataManager.instance.calender.playerCurrentLeague.standings.IndexOf(match.awayTeamId)+1).ToString();
			}
			else
			{
			matchObj.transform.FindChild("pos").gameObject.GetComponentInChildren<Text>().text=string.Empty;
			matchObj.transform.FindChild("pos2").gameObject.GetComponentInChildren<Text>().text=string.Empty;
			}
			total++;
		}
		// Hides every slot from total up to 2; for example two other matches fill slots 0 and 1
		// and hide only slot 2.
		for(int i=total;i<3;i++)
		{
			matches[i].SetActive(false);
		}
	}
	
	public void continueClicked()
	{
		// Shows the practice pop-up only when this week's practice has not been played but the
		// player has practised before; otherwise continues straight away.
		if( !DataManager.instance.calender.PracticePlayed && DataManager.instance.playerHistory.practicePlayed)
		{
			popUp.SetActive(true);
		}
		else
		{
			continueAfter();
		}
	}
	
	void continueAfter()
	{
		Time.timeScale=1.6f;
		// Results must exist before the animations start, because showNowPlaying reads
		// isHomeWinner from the simulated matches.
		simMatchResults();
		continueBtn.SetActive(false);
		backBtn.SetActive(false);
		StartCoroutine(showNowPlaying());
		// The fast-forward button is offered only to players who bought autosim.
		if(DataManager.instance.playerHistory.autosimPurchased)
		{
			fastForward.SetActive(true);
		}
	}
	
	/// <summary>
	/// Skips the week instead of playing it: marks practice as done, advances the calendar, writes
	/// every save store, and returns Home without simulating or animating anything.
	/// </summary>
	public void noClicked()
	{
		popUp.SetActive(false);
		DataManager.instance.calender.PracticePlayed= true;
		DataManager.instance.achievements.checkForPageUnlock();
		DataManager.instance.calender.setPlayersWeeklyMatches();
		DataManager.instance.calender.increaseWeek();
		DataManager.instance.calender.setPlayerMatchType();
		DataManager.instance.setCarryOvers();
		
		DataManager.instance.SavePlayerSeasonStats();
		DataManager.instance.SavePlayerCareerStats();
		DataManager.instance.SavePlayerHistoryStats();
		DataManager.instance.SaveCalender();
		DataManager.instance.SaveCountryManager();
		DataManager.instance.SaveInventory();
		DataManager.instance.SaveAchievements();
		
		Application.LoadLevel("Home");
	}
	public void yesClicked()
	{
		popUp.SetActive(false);
		continueAfter ();
		
	}
	public void fastForwardClicked()
	{
		// Speeds up the remaining other-match animations; showNowPlaying drops the scale back to 1
		// before the player's match.
		Time.timeScale=10.0f;
	    fastForward.SetActive(false);
		
	}
	
	/// <summary>
	/// Plays each filled slot's animation in turn, each yield waiting for the previous one to
	/// finish; the winner shown comes from isHomeWinner on the matchManger copy at the same index.
	/// </summary>
	IEnumerator showNowPlaying()
	{
		if(otherMatches.Count>=1)
		{
			matches[0].GetComponent<Match1>().homeWinner=DataManager.instance.matchManger.otherMatches[0].isHomeWinner;
			if(matches[0].GetComponent<Match1>().homeWinner)
			{
			   matches[0].GetComponent<Match1>().winnerName= (country.getTeam(DataManager.instance.matchManger.otherMatches[0].homeTeamId)).name;
			}
			else
			{
				matches[0].GetComponent<Match1>().winnerName= (country.getTeam(DataManager.instance.matchManger.otherMatches[0].awayTeamId)).name;
			}
			yield return StartCoroutine(matches[0].GetComponent<Match1>().startNowPlaying());
		}
		if(otherMatches.Count>=2)
		{
			matches[1].GetComponent<Match2>().homeWinner=DataManager.instance.matchManger.otherMatches[1].isHomeWinner;
			if(matches[1].GetComponent<Match2>().homeWinner)
			{
			   matches[1].GetComponent<Match2>().winnerName= (country.getTeam(DataManager.instance.matchManger.otherMatches[1].homeTeamId)).name;
			}
			else
			{
				matches[1].GetComponent<Match2>().winnerName= (country.getTeam(DataManager.instance.matchManger.otherMatches[1].awayTeamId)).name;
			}
		    yield return StartCoroutine(matches[1].GetComponent<Match2>().startNowPlaying());
		}
		if(otherMatches.Count>=3)
		{
			matches[2].GetComponent<Match2>().homeWinner=DataManager.instance.matchManger.otherMatches[2].isHomeWinner;
			if(matches[2].GetComponent<Match2>().homeWinner)
			{
			   matches[2].GetComponent<Match2>().winnerName= (country.getTeam(DataManager.instance.matchManger.otherMatches[2].homeTeamId)).name;
			}
			else
			{
				matches[2].GetComponent<Match2>().winnerName= (country.getTeam(DataManager.instance.matchManger.otherMatches[2].awayTeamId)).name;
			}
		    yield return StartCoroutine(matches[2].GetComponent<Match2>().startNowPlaying());
		}
		// Normal speed for the player's fixture, undoing both the 1.6 set in continueAfter and any
		// fast-forward.
		Time.timeScale=1.0f;
		if(playerMatch!=null)
		{
		   yield return StartCoroutine(matches[3].GetComponent<Match3>().startNowPlaying());
		}
		StartCoroutine(goTonextScene());
	}
	
	IEnumerator goTonextScene()
	{
		if(DataManager.instance.playerHistory.autosimPurchased)
		{
			fastForward.SetActive(false);
		}
		// Three exits: the player plays the match live in MatchSim, the player's match was
		// auto-simulated so attribute changes are shown, or the player had no fixture so the
		// standings are shown.
		if(DataManager.instance.playerCareer.playingNextMatch && playerMatch!=null)
		{
			textLoading.text=getHint();
			imageLoading.gameObject.SetActive(true);
			// Waiting a frame lets the loading image and hint be drawn before the scene switch.
			yield return new WaitForEndOfFrame();
			Application.LoadLevel("MatchSim");
		}
		else if(!DataManager.instance.playerCareer.playingNextMatch && playerMatch!=null)
		{
			yield return new WaitForSeconds(0.5f);
			Application.LoadLevel("PlayerAttributeChange");
		}
		else 
		{
			yield return new WaitForSeconds(1.0f);
			// Tells the Standings scene it was not opened from Home.
			DataManager.instance.goingToStandingsFromHome=false;
			Application.LoadLevel("Standings");
		}
		
	}
	
	void initHints()
	{
		listHints.Add("Groundsmen are preparing the pitch");
		listHints.Add("The crowd are taking their seats");
		listHints.Add("Team buses are arriving");
		listHints.Add("The umpires are inspecting the pitch");
		listHints.Add("The coaches are instructing the players");
		listHints.Add("Ballboys are removing the pitch covers");
		listHints.Add("Tip:Training skills is the surest way to improve performances");
		listHints.Add("Tip:Upgrading your equipment from shop is vital for your career");
		listHints.Add("Tip:Use match cards for the important matches");
		listHints.Add("Tip:Active cards are helpful in reaching milestones");
		listHints.Add("Tip:Completing objectives rewards you with coins");
		listHints.Add("Tip:Being Man of the Match earns you extra coins");
		listHints.Add("Tip:Check the color setup and ensure you play accordingly");
		listHints.Add("Tip:Completing any achievement page rewards you with coins");
		listHints.Add("Tip:Coins & skill points are the only things that carry over whenever you start a new career");
	}
	
	string getHint()
	{
		// The int overload of Random.Range excludes its upper bound, so any index from 0 to
		// Count-1 can be picked.
		return listHints[Random.Range(0, listHints.Count)];
	}
	
	/// <summary>
	/// Copies playerMatch and otherMatches into matchManger, which simMatchResults and
	/// showNowPlaying later read; null is passed for either when there is none. The local array
	/// shadows the matches field.
	/// </summary>
	public void setAllMatches()
	{
		if(playerMatch!=null)
		{
			DataManager.instance.matchManger.setPlayerMatch(playerMatch);
		}
		else
		{
			DataManager.instance.matchManger.setPlayerMatch(null);
		}
		if(otherMatchNumber>0)
		{
			Match [] matches=new Match[otherMatches.Count];
			for(int i=0;i<otherMatches.Count;i++)
			{
				matches[i]=(Match)otherMatches[i];
			}
			DataManager.instance.matchManger.setOtherMatches(matches);
		}
		else
		{
			DataManager.instance.matchManger.setOtherMatches(null);

		}
	}
	
	/// <summary>
	/// Gathers matchManger's other fixtures, plus the player's fixture only when the player will
	/// not play it live, auto-simulates each one, turns its totals into a saved ScoreManager
	/// scorecard, and records that in dictMatchScores.
	/// </summary>
	void simMatchResults()
	{
		ArrayList matches=new ArrayList();
		if(DataManager.instance.matchManger.otherMatches!= null)
		{
			Match [] temp1=DataManager.instance.matchManger.otherMatches;
			for(int i=0;i<temp1.Length;i++)
			{
				matches.Add(temp1[i]);
			}
		}
		if(!DataManager.instance.playerCareer.playingNextMatch && DataManager.instance.matchManger.playerMatch!=null)
		{
			matches.Add(DataManager.instance.matchManger.playerMatch);
		}
		ScoreManagerGenerator tempGenerator=new ScoreManagerGenerator();
		if(matches.Count>0)
		{
			for(int i=0;i<matches.Count;i++)
			{
				Match tempMatch=(Match)matches[i];
				tempMatch.autoSimMatch();
				ScoreManager tempScoreManager=new ScoreManager();
				tempScoreManager.SetTeamIds(tempMatch.homeTeamId,tempMatch.awayTeamId);
				// The run, wicket and over totals are cast to int before being passed on.
				tempGenerator.PopulateScoreManager(tempScoreManager,(int)tempMatch.homeRunsScored,(int)tempMatch.HomeRunsWicketsFallen,(int)tempMatch.homeOversPlayed,
				                                (int)tempMatch.awayRunsScored,(int)tempMatch.awayWicketsFallen,(int)tempMatch.awayOversPlayed);
				tempScoreManager.SavePlayerData();
				
               dictMatchScores.Add(tempMatch,tempScoreManager);
			}
		}
	}
	
	public void startOfContinueClicked()
	{
		StartCoroutine(moveStartOf());
	}
	
	/// <summary>
	/// Undoes showStartOf: removes the glow, plays the banner's exit animation, then hides the
	/// panel after 0.2 scaled seconds.
	/// </summary>
	IEnumerator moveStartOf()
	{	
		bannerGlow.SetActive(false);
		banner.GetComponent<Animator>().SetTrigger("deactive");
		yield return new WaitForSeconds(0.2f);
		startOf.SetActive(false);
	}
	
	void Update()
	{
		// Escape behaves like the back button and returns Home without saving.
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			backClicked();
		}
	}
	
	public void backClicked()
	{
				Application.LoadLevel("Home");
	}    
}
