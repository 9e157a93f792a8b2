/*
 * Shows one World Cup news item: a headline, body text and image chosen by the news type that the
 * previous scene stored in DataManager.instance.newsType. Start gathers names, the team's record
 * and, when a player match exists, the last opponent, team result and a performance verdict into
 * private fields. ShowNews then dispatches on the type to a method that writes those fields into
 * the three UI objects. The chosen type is kept so the close button can send a champion story to
 * the stats screen and every other story back to the home scene. Two handlers pass the displayed
 * body text to the Facebook sharing calls.
 */
using UnityEngine;
using UnityEngine.UI;

public class NewsShowController:MonoBehaviour
{

	public GameObject HeaderText;
	public GameObject ContentText;
	public GameObject NewsImage;
    private string PlayerName;
    private string ReplacedPlayerName;
    private string TeamName;
	private string NumberOfMatchWin;
	private string NumberOfMatchLose;
	private string NumberOfMatchPlays;
	private string LastOpponent;
	/// <summary>
	/// Both flags stay false when there is no player match or the playing role is not 0, 1 or 2, so
	/// UsualNews then takes its loss-and-poor-performance branch.
	/// </summary>
	private bool PlayerPlayGood;
	private bool TeamWin;
	private NewsTypes newsType;
	private float PlayerScore_bat;
	private float PlayerWicket_ball;

	/*
	 * 0: New Player Get in
	 * 1: Team Qualify for Quarter Final
	 * 2: Team Qualify for Sem-Final
	 * 3: Team Qualify for Final
	 * 4: Team and Player Win in World Cup
	 * 5: Being Out of the Tournament
	 */
	public enum NewsTypes { GET_IN, QUARTER_FINAL, SEMI_FINAL, FINAL, CHAMPION, OUT_OF_WC, MOTM, MOTS, AFTER_MATCH };

	/// <summary>
	/// ShowNews sets this and closeClicked reads it to choose the scene to leave to; after Start it
	/// holds the same value as newsType.
	/// </summary>
	NewsTypes selectedNewsType;





	// Use this for initialization
	void Start () {
		GetAllInfo ();
		ShowNews (newsType);
	}

	// Update is called once per frame
	void Update () {
	
	}
		

	void GetAllInfo ()
	{
        PlayerName = DataManager.instance.playerCareer.name;
        ReplacedPlayerName = DataManager.instance.switchedPlayer.name;
        // Every team lookup in this class uses country index 0 together with a team id.
        TeamName = DataManager.instance.countryManager.getCountry(0).getTeam(DataManager.instance.playerCareer.nationalTeamId).name;

        newsType = DataManager.instance.newsType;

        Country thisCountry = DataManager.instance.countryManager.getCountry(0);

        NumberOfMatchWin = "" + thisCountry.getTeam(DataManager.instance.playerCareer.nationalTeamId).tWin;
        NumberOfMatchPlays = "" + thisCountry.getTeam(DataManager.instance.playerCareer.nationalTeamId).tMatches;
        NumberOfMatchLose = "" + thisCountry.getTeam(DataManager.instance.playerCareer.nationalTeamId).tLose;

        // Without a player match, LastOpponent stays null and the two result flags stay false. C#
        // string concatenation turns the null opponent into empty text in the stories that use it.
        if (DataManager.instance.matchManger.playerMatch != null)
        {
            GetLastOpponent();
            GetTeamResult();
            GetPlayerGood();
        }
		
	}

	void ShowNews (NewsTypes sn)
	{

		// Stored before dispatch, so closeClicked sees the type even when it matches no case; such
		// a value reaches default and leaves the UI text unchanged.
		selectedNewsType = sn;

		switch (sn) {
		case NewsTypes.GET_IN:
			GetInSquad ();
			break;
		case NewsTypes.QUARTER_FINAL:
			QuaterFinal ();
			break;
		case NewsTypes.SEMI_FINAL:
			Semfinal();
			break;
		case NewsTypes.FINAL:
			Final ();
			break;
		case NewsTypes.CHAMPION:
			WorldChampion ();
			break;
		case NewsTypes.OUT_OF_WC:
			OutOfTheTournament ();
			break;
		case NewsTypes.MOTM:
			ManOfTheMatch ();
			break;
		case NewsTypes.MOTS:
			ManOfTheSeries ();
			break;
		case NewsTypes.AFTER_MATCH:
			UsualNews ();
			break;
		default:
			break;
		}
	}

	void GetInSquad()
	{

        // The headline names the switched player, and the body names the career player who
        // replaces them.
        HeaderText.GetComponent<Text>().text = ReplacedPlayerName + " injured! Will miss World Cup";
        ContentText.GetComponent<Text>().text = PlayerName + " has been selected for " + TeamName + " as replacement for " + ReplacedPlayerName + " in the World Cup. Uncertainty hangs over this risky decision.";
		NewsImage.GetComponent<Image>().sprite = Resources.Load<Sprite>("NewsEvent_WC/match-in");


	}

	void QuaterFinal()
	{

		HeaderText.GetComponent<Text> ().text = TeamName + " qualifies for Quarterfinals";
		// The counts come from the team's tWin and tMatches totals read in GetAllInfo, giving text
		// such as "winning 3 of 4 group matches".
		ContentText.GetComponent<Text> ().text = TeamName + " succeeds in securing a spot in the quarterfinals by winning " + NumberOfMatchWin + " of " + NumberOfMatchPlays + " group matches.";
		NewsImage.GetComponent<Image>().sprite = Resources.Load<Sprite>("NewsEvent_WC/champion");

	}

	void Semfinal()
	{

		HeaderText.GetComponent<Text> ().text = "Last Barrier";
        // LastOpponent is the other side of the most recent player match, so this text takes that
        // match to be the quarterfinal.
        ContentText.GetComponent<Text>().text = "Having defeated " + LastOpponent + " in the quarterfinals, " + TeamName + " is now preparing to fight for a place in the WC finals.";
		NewsImage.GetComponent<Image>().sprite = Resources.Load<Sprite>("NewsEvent_WC/champion");

	}

	void Final()
	{

		HeaderText.GetComponent<Text> ().text = "Final Showdown!";
		ContentText.GetComponent<Text> ().text = TeamName + " qualifies for the World Cup finals. One last test for " + DataManager.instance.playerCareer.name + " and team.";
		NewsImage.GetComponent<Image>().sprite = Resources.Load<Sprite>("NewsEvent_WC/champion");

	}

	void WorldChampion()
	{

		HeaderText.GetComponent<Text> ().text = "World Champions!";
        // When playerTeamQualifyToF is true, the winner and loser names come from the home/away
        // result of playerMatch. Otherwise the winner is otherTeamWinnerName. Every branch also
        // reads manOfTheSeries.name.
        if (DataManager.instance.squadManager.playerTeamQualifyToF ==true)
        {
            if (DataManager.instance.matchManger.playerMatch.isHomeWinner == true)
            {
                ContentText.GetComponent<Text>().text = DataManager.instance.countryManager.getCountry(0).getTeam(DataManager.instance.matchManger.playerMatch.homeTeamId).name + " the new World Champion after beating " + DataManager.instance.countryManager.getCountry(0).getTeam(DataManager.instance.matchManger.playerMatch.awayTeamId).name + ". " + DataManager.instance.manOfTheSeries.name + " wins Player of the Tournament award.";
                NewsImage.GetComponent<Image>().sprite = Resources.Load<Sprite>("NewsEvent_WC/champion");
            }
            else
            {
                ContentText.GetComponent<Text>().text = DataManager.instance.countryManager.getCountry(0).getTeam(DataManager.instance.matchManger.playerMatch.awayTeamId).name + " the new World Champion after beating " + DataManager.instance.countryManager.getCountry(0).getTeam(DataManager.instance.matchManger.playerMatch.homeTeamId).name + ". " + DataManager.instance.manOfTheSeries.name + " wins Player of the Tournament award.";
                NewsImage.GetComponent<Image>().sprite = Resources.Load<Sprite>("NewsEvent_WC/champion");
            }
        }
        else
        {
            ContentText.GetComponent<Text>().text = DataManager.instance.otherTeamWinnerName + " wins the World Cup. " + DataManager.instance.manOfTheSeries.name + " wins Player of the Tournament award.";
            NewsImage.GetComponent<Image>().sprite = Resources.Load<Sprite>("NewsEvent_WC/champion");
        }


	}

	void OutOfTheTournament()
	{

		HeaderText.GetComponent<Text> ().text = "Going home..";
        ContentText.GetComponent<Text>().text = TeamName + " knocked out of the World Cup. The team and millions of fans saddened at the result.";
        NewsImage.GetComponent<Image>().sprite = Resources.Load<Sprite>("NewsEvent_WC/match-out");

	}

	void ManOfTheMatch()
	{

		HeaderText.GetComponent<Text> ().text = "Excellent performance!";
		ContentText.GetComponent<Text> ().text = PlayerName + " gives a brilliant Man of the Match performance.";
		NewsImage.GetComponent<Image>().sprite = Resources.Load<Sprite>("NewsEvent_WC/mom");

	}

	void ManOfTheSeries()
	{

		HeaderText.GetComponent<Text> ().text = "Player of the tournament!";
		ContentText.GetComponent<Text> ().text = PlayerName + " wins Player of the Tournament award.";
		NewsImage.GetComponent<Image>().sprite = Resources.Load<Sprite>("NewsEvent_WC/mos");
	}



	void UsualNews()
	{

		// The four conditions cover every pair of the two flags, so exactly one branch sets the
		// text.
		if (PlayerPlayGood == true && TeamWin == true) {
			HeaderText.GetComponent<Text> ().text = "Solid Win";
			ContentText.GetComponent<Text> ().text = TeamName + " wins on the back of a good performance by " + PlayerName;
			NewsImage.GetComponent<Image> ().sprite = Resources.Load<Sprite> ("NewsEvent_WC/common-news");
		}

		if (PlayerPlayGood == true && TeamWin == false) {
			HeaderText.GetComponent<Text> ().text = "Good Effort";
			ContentText.GetComponent<Text> ().text = PlayerName + " tried his best to pull the team out of a tough spot, but his effort was in vain as " + TeamName + " loses against " + LastOpponent;
			NewsImage.GetComponent<Image> ().sprite = Resources.Load<Sprite> ("NewsEvent_WC/common-news");
		}

		if (PlayerPlayGood == false && TeamWin == true) {
			HeaderText.GetComponent<Text> ().text = TeamName + " Wins";
			ContentText.GetComponent<Text> ().text = TeamName + " secured a victory in their last match despite a disappointing performance from " + PlayerName;
			NewsImage.GetComponent<Image> ().sprite = Resources.Load<Sprite> ("NewsEvent_WC/common-news");
		}

		if (PlayerPlayGood == false && TeamWin == false) {
			HeaderText.GetComponent<Text> ().text = "Disappointing loss";
			ContentText.GetComponent<Text> ().text = TeamName + " loses against " + LastOpponent + ". Replacement player " + PlayerName + " does nothing to show that he belongs in the World Cup.";
			NewsImage.GetComponent<Image> ().sprite = Resources.Load<Sprite> ("NewsEvent_WC/common-news");
		}


	}



	void GetLastOpponent()
	{
        // Any team id other than the home one counts as the away side, so the home team then
        // becomes the opponent.
        if (DataManager.instance.playerCareer.nationalTeamId == DataManager.instance.matchManger.playerMatch.homeTeamId)
        {
            LastOpponent = "" + DataManager.instance.countryManager.getCountry(0).getTeam(DataManager.instance.matchManger.playerMatch.awayTeamId).name;
        }
        else
        {
            LastOpponent = "" + DataManager.instance.countryManager.getCountry(0).getTeam(DataManager.instance.matchManger.playerMatch.homeTeamId).name;
        }
	}

	void GetTeamResult()
	{
        // isHomeWinner is taken as-is when the player's team is at home and negated otherwise. For
        // example, an away player's team wins when the home team did not.
        if (DataManager.instance.playerCareer.nationalTeamId == DataManager.instance.matchManger.playerMatch.homeTeamId)
        {
            TeamWin = DataManager.instance.matchManger.playerMatch.isHomeWinner;
        }
        else
        {
            TeamWin = !(DataManager.instance.matchManger.playerMatch.isHomeWinner);
        }
	}

	void GetPlayerGood()
	{


        // The thresholds depend on playingRole: role 0 needs more than 50 runs, role 1 more than 2
        // wickets, and role 2 at least 50 runs plus more than 1 wicket. For example, a role-0
        // player on exactly 50 runs is not rated good, while a role-2 player with 50 runs and 2
        // wickets is.
        if (DataManager.instance.playerCareer.playingRole == 0)
        {
            if (DataManager.instance.playerCareer.nationalTeamId == DataManager.instance.matchManger.playerMatch.homeTeamId)
            {
                PlayerScore_bat = DataManager.instance.matchManger.playerMatch.userPlayInfo.playerBatRun;
            }
            else
            {
                PlayerScore_bat = DataManager.instance.matchManger.playerMatch.userPlayInfo.playerBatRun;
            }

            if (PlayerScore_bat > 50)
            {
                PlayerPlayGood = true;
            }
            else
            {
                PlayerPlayGood = false;
            }
        }
        else if (DataManager.instance.playerCareer.playingRole == 1)
        {
            if (DataManager.instance.playerCareer.nationalTeamId == DataManager.instance.matchManger.playerMatch.homeTeamId)
            {
                PlayerWicket_ball = DataManager.instance.matchManger.playerMatch.userPlayInfo.playerBowlWicket;
            }
            else
            {
                PlayerWicket_ball = DataManager.instance.matchManger.playerMatch.userPlayInfo.playerBowlWicket;
            }

            if (PlayerWicket_ball > 2)
            {
                PlayerPlayGood = true;
            }
            else
            {
                PlayerPlayGood = false;
            }
        }
        else if (DataManager.instance.playerCareer.playingRole == 2)
        {
            if (DataManager.instance.playerCareer.nationalTeamId == DataManager.instance.matchManger.playerMatch.homeTeamId)
            {
                PlayerScore_bat = DataManager.instance.matchManger.playerMatch.userPlayInfo.playerBatRun;
                PlayerWicket_ball = DataManager.instance.matchManger.playerMatch.userPlayInfo.playerBowlWicket;
            }
            else
            {
                PlayerWicket_ball = DataManager.instance.matchManger.playerMatch.userPlayInfo.playerBowlWicket;
                PlayerScore_bat = DataManager.instance.matchManger.playerMatch.userPlayInfo.playerBatRun;
            }

            if (PlayerWicket_ball > 1 && PlayerScore_bat >= 50)
            {
                PlayerPlayGood = true;
            }
            else
            {
                PlayerPlayGood = false;
            }
        }


	}

	public void closeClicked()
	{

		// Only the CHAMPION story ends the career: it sets careerEnded and opens the stats scene.
		// Every other type returns to Home_WC.
		if (selectedNewsType == NewsTypes.CHAMPION) {
            DataManager.instance.careerEnded = true;            
			Application.LoadLevel("PlayerStats_WC");
		}
		else {
			Application.LoadLevel("Home_WC");
		}
	}

	public void facebook_post()
	{
		// Posts whatever body text is on screen, which is the story ShowNews wrote, and then logs
		// an analytics event.
		CCSdk.Instance.fb.PostInFB_NEWS(ContentText.GetComponent<Text>().text);
		CCAnalytics.Instance.logEvent(CC_EVENTS_STARTSCENE.STARTSCENE_BUTTON_FB_POST.ToString());
	}

	public void facebook_invite()
	{
		// Sends the displayed body text with the invite request, then logs its own analytics
		// event.
		string textmessage = ContentText.GetComponent<Text>().text;
		CCSdk.Instance.fb.AppRequestFB_NEWS(textmessage);
		CCAnalytics.Instance.logEvent(CC_EVENTS_STARTSCENE.STARTSCENE_BUTTON_FB_INVITE.ToString());
	}




}
