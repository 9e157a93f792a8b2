/*
 * Runs the screen that shows league or tournament standings and the player's fixture list, either
 * after a match or when opened from home. Start reads shared state from the DataManager singleton.
 * The calendar's leagueMatch and tournamentMatch flags choose which competition is shown, and
 * goingToStandingsFromHome chooses between a fixture view with a back button and a standings view
 * with continue and Facebook panels. setStandings fills the table rows through setTeamsData and,
 * in the competition's final week after a match, plays the end-of-competition banner with the
 * winner's name. continuePressed advances the competition and calendar weeks, handles
 * man-of-the-match and achievement detours, saves all data and loads the next scene; Escape maps
 * to back or continue.
 */
using UnityEngine;
using System.Collections;

using UnityEngine.UI;

public class Standings : MonoBehaviour
{

    /// <summary>
    /// Shows the competition name in standings view, but fixtureClicked overwrites it with the
    /// player's national team name, so standingsClicked writes the competition name back.
    /// </summary>
    public GameObject leagueName;

    public GameObject backBtn;
    public GameObject continueBtn;

    public GameObject standingsBtn;
    public GameObject fixtureBtn;

    public GameObject standingsHeader;
    public GameObject fixtureHeader;


    public GameObject fixtureList;

    /// <summary>
    /// End-of-competition panel; its Image sprite is swapped between the league and tournament
    /// backgrounds before its Animator sequence runs.
    /// </summary>
    public GameObject endOf;
    public GameObject winnerNameText;
    public GameObject banner;
    public GameObject startOfBtn;

    /// <summary>
    /// One row per table position; row i is indexed directly by standings position, so this array
    /// must hold at least as many rows as the standings list. Each row needs a child "texts"
    /// containing pos, team, played, win, lose, points and nrr Text objects, found by name.
    /// </summary>
    public GameObject[] teamRows;

    public GameObject leagueEndResult;
    public GameObject bannerGlow;

    /// <summary>
    /// 1-based table position of the player's national team, set in setStandings on the final week
    /// and again in setTeamsData.
    /// </summary>
    int playerTeamPosition;

    Country country;


    public RateUsPanel rateUsPanel;


    public GameObject FbPanel;
    public GameObject faceBookBtn;

    /// <summary>
    /// Number of entries in the current standings list, set by setTeamsData; activateAllStandings
    /// reactivates only this many rows so surplus rows stay hidden.
    /// </summary>
    private int standingsRowNum;

    void Start()
    {
        // WaitForSeconds in the banner coroutines uses scaled time, so a timeScale left at 0 by an
        // earlier scene would stall them.
        Time.timeScale = 1.0f;

        bannerGlow.SetActive(false);
        startOfBtn.SetActive(false);
        leagueEndResult.SetActive(false);
        FbPanel.SetActive(false);
        faceBookBtn.SetActive(false);



        // Must be resolved before setStandings, which looks up every team name through this
        // country.
        country = DataManager.instance.countryManager.getCountry(DataManager.instance.playerCareer.countryId);

        // setStandings activates and fills every row, then deactivateAllStandings hides them; the
        // chosen view below either reveals the filled rows (standingsClicked) or keeps them hidden
        // (fixtureClicked).
        setStandings();

        deactivateAllStandings();

        // Opened from home: fixtures first, back button kept, both tabs available. After a match:
        // continue only, no tabs, standings shown together with the Facebook panel.
        if (DataManager.instance.goingToStandingsFromHome)
        {
            continueBtn.SetActive(false);
            setFixtures();
            fixtureClicked();

            standingsBtn.SetActive(true);
            fixtureBtn.SetActive(true);
        }
        else
        {
            rateUsPanel.checkForDisplay(continueBtn);

            backBtn.SetActive(false);

            standingsBtn.SetActive(false);
            fixtureBtn.SetActive(false);

            standingsClicked();
			FbPanel.SetActive (true);
			faceBookBtn.SetActive(true);
			faceBookBtn.GetComponent<Animator>().SetTrigger("stay");
            PlayListManager.getInstance().playFX(PlayListManager.SoundFXType.FX_WHIP);
        }
    }

    void setStandings()
    {
        // League takes precedence when both calendar flags are set.
        if (DataManager.instance.calender.leagueMatch)
        {
            leagueName.GetComponent<Text>().text = DataManager.instance.calender.playerCurrentLeague.name;
            // The league's standings are recomputed here before index 0 is read as the winner and
            // before setTeamsData reads them.
            DataManager.instance.calender.playerCurrentLeague.setStandings();

            // The end-of banner plays only in the final week and only when arriving after a match,
            // not when browsing from home.
            if (DataManager.instance.calender.playerCurrentLeague.weekNumber == (DataManager.instance.calender.playerCurrentLeague.endWeek) && (!DataManager.instance.goingToStandingsFromHome))
            {
                // IndexOf gives -1 when the team is absent, which makes this 0; a team at index 2
                // gets position 3.
                playerTeamPosition = (DataManager.instance.calender.playerCurrentLeague.standings.IndexOf(DataManager.instance.playerCareer.nationalTeamId)) + 1;
                winnerNameText.GetComponent<Text>().text = country.getTeam((int)DataManager.instance.calender.playerCurrentLeague.standings[0]).name;

                endOf.GetComponent<Image>().sprite = Resources.Load<Sprite>("Common/leauge_bg");

                StartCoroutine(showEndOf());
            }
        }
        else if (DataManager.instance.calender.tournamentMatch)
        {
            leagueName.GetComponent<Text>().text = DataManager.instance.calender.playerCurrentTournament.name;
            DataManager.instance.calender.playerCurrentTournament.setTheStanding();

            if ((DataManager.instance.calender.playerCurrentTournament.weekNumber == DataManager.instance.calender.playerCurrentTournament.endWeek) && (!DataManager.instance.goingToStandingsFromHome))
            {
                // The last round of tournamentFixture is taken as the final, and its first Match
                // decides the winner through isHomeWinner.
                ArrayList lastFixtureList = (ArrayList)DataManager.instance.calender.playerCurrentTournament.tournamentFixture[DataManager.instance.calender.playerCurrentTournament.tournamentFixture.Count - 1];
                Match tournamentWinnerMatch = (Match)lastFixtureList[0];
                if (tournamentWinnerMatch.isHomeWinner)
                {
                    winnerNameText.GetComponent<Text>().text = country.getTeam(tournamentWinnerMatch.homeTeamId).name;
                }
                else
                {
                    winnerNameText.GetComponent<Text>().text = country.getTeam(tournamentWinnerMatch.awayTeamId).name;
                }

                endOf.GetComponent<Image>().sprite = Resources.Load<Sprite>("Common/tournament_bg");

                StartCoroutine(showEndOf());
            }
        }

        //if teamRows were not activated before then activate
        for (int i = 0; i < teamRows.Length; i++)
        {
            teamRows[i].SetActive(true);
        }

        setTeamsData();
    }

    /// <summary>
    /// Plays the banner entrance: panel "active", 0.1 s, "stay", 0.1 s, banner "active", then the
    /// glow after another 0.5 s, about 0.7 s in total.
    /// </summary>
    IEnumerator showEndOf()
    {
        endOf.GetComponent<Animator>().SetTrigger("active");
        yield return new WaitForSeconds(0.1f);
        endOf.GetComponent<Animator>().SetTrigger("stay");

        yield return new WaitForSeconds(.1f);
        banner.GetComponent<Animator>().SetTrigger("active");
        yield return new WaitForSeconds(.5f);
        bannerGlow.SetActive(true);
    }

    public void endOfContinueClicked()
    {
        StartCoroutine(moveEndOf());
    }


    /// <summary>
    /// Turns the glow off first, then gives the banner's "deactive" animation 0.2 s before the
    /// whole panel is disabled.
    /// </summary>
    IEnumerator moveEndOf()
    {
        bannerGlow.SetActive(false);
        banner.GetComponent<Animator>().SetTrigger("deactive");
        yield return new WaitForSeconds(.2f);
        endOf.SetActive(false);
    }

    private void deactivateAllStandings()
    {
        for (int i = 0; i < teamRows.Length; i++)
        {
            teamRows[i].SetActive(false);
        }

    }

    /// <summary>
    /// With 6 standings entries and 8 rows, only rows 0 to 5 are shown.
    /// </summary>
    void activateAllStandings()
    {
        for (int i = 0; i < standingsRowNum; i++)
        {
            teamRows[i].SetActive(true);
        }
    }

    /// <summary>
    /// Switches to the table tab, restoring the competition name that fixtureClicked replaced and
    /// logging the tab change.
    /// </summary>
    public void standingsClicked()
    {
        fixtureHeader.SetActive(false);
        fixtureList.SetActive(false);

        standingsHeader.SetActive(true);
        if (DataManager.instance.calender.leagueMatch)
        {
            leagueName.GetComponent<Text>().text = DataManager.instance.calender.playerCurrentLeague.name;
        }
        else if (DataManager.instance.calender.tournamentMatch)
        {
            leagueName.GetComponent<Text>().text = DataManager.instance.calender.playerCurrentTournament.name;
        }

        activateAllStandings();

        CCAnalytics.Instance.logEvent(CC_EVENTS_FIXTURE.CC_EVENTS_FIXTURE_STANDINGS.ToString());


    }

    /// <summary>
    /// Picks the league standings or, in a tournament, the standings of the group holding the
    /// player's team, then writes each team's position, short name and stats into the row at the
    /// same index. League rows use season counters, tournament rows the t-prefixed counters.
    /// </summary>
    void setTeamsData()
    {

        ArrayList standings = null;
        if (DataManager.instance.calender.leagueMatch)
        {
            standings = DataManager.instance.calender.playerCurrentLeague.standings;
        }
        else if (DataManager.instance.calender.tournamentMatch)
        {
            if (DataManager.instance.calender.playerCurrentTournament.playerTeamInGroup1)
            {
                standings = DataManager.instance.calender.playerCurrentTournament.g1Standings;
            }
            else
            {
                standings = DataManager.instance.calender.playerCurrentTournament.g2Standings;
            }
        }


        // Recorded so activateAllStandings later reactivates exactly these rows.
        standingsRowNum = standings.Count;
        for (int i = 0; i < standings.Count; i++)
        {
            int teamId = (int)standings[i];
            int teamPos = i + 1;
            teamRows[i].transform.FindChild("texts").gameObject.transform.FindChild("pos").gameObject.GetComponent<Text>().text = teamPos + "";
            teamRows[i].transform.FindChild("texts").gameObject.transform.FindChild("team").gameObject.GetComponent<Text>().text = country.getTeam(teamId).shortName.ToUpper();

            if (DataManager.instance.calender.leagueMatch)
            {
                teamRows[i].transform.FindChild("texts").gameObject.transform.FindChild("played").gameObject.GetComponent<Text>().text = country.getTeam(teamId).matches.ToString();
                teamRows[i].transform.FindChild("texts").gameObject.transform.FindChild("win").gameObject.GetComponent<Text>().text = country.getTeam(teamId).win.ToString();
                teamRows[i].transform.FindChild("texts").gameObject.transform.FindChild("lose").gameObject.GetComponent<Text>().text = country.getTeam(teamId).lose.ToString();
                teamRows[i].transform.FindChild("texts").gameObject.transform.FindChild("points").gameObject.GetComponent<Text>().text = country.getTeam(teamId).points.ToString();
                // Net run rate is shown with one decimal, so 1.26 becomes "1.3".
                string nrr = string.Format("{0:0.0}", country.getTeam(teamId).netRunRate);
                teamRows[i].transform.FindChild("texts").gameObject.transform.FindChild("nrr").gameObject.GetComponent<Text>().text = nrr;
            }
            else if (DataManager.instance.calender.tournamentMatch)
            {
                teamRows[i].transform.FindChild("texts").gameObject.transform.FindChild("played").gameObject.GetComponent<Text>().text = country.getTeam(teamId).tMatches.ToString();
                teamRows[i].transform.FindChild("texts").gameObject.transform.FindChild("win").gameObject.GetComponent<Text>().text = country.getTeam(teamId).tWin.ToString();
                teamRows[i].transform.FindChild("texts").gameObject.transform.FindChild("lose").gameObject.GetComponent<Text>().text = country.getTeam(teamId).tLose.ToString();
                teamRows[i].transform.FindChild("texts").gameObject.transform.FindChild("points").gameObject.GetComponent<Text>().text = country.getTeam(teamId).tPoints.ToString();
                string nrr2 = string.Format("{0:0.0}", country.getTeam(teamId).tNetRunRate);
                teamRows[i].transform.FindChild("texts").gameObject.transform.FindChild("nrr").gameObject.GetComponent<Text>().text = nrr2;
            }

            Color highlightColor = new Color(0.94f, 0.95f, 0.42f, 1.0f);


            // The player's row is recolored in every column and its 1-based position recorded;
            // other rows are not recolored here.
            if (DataManager.instance.playerCareer.nationalTeamId.Equals(teamId))
            {
                teamRows[i].transform.FindChild("texts").gameObject.transform.FindChild("pos").gameObject.GetComponent<Text>().color = highlightColor;
                teamRows[i].transform.FindChild("texts").gameObject.transform.FindChild("team").gameObject.GetComponent<Text>().color = highlightColor;
                teamRows[i].transform.FindChild("texts").gameObject.transform.FindChild("played").gameObject.GetComponent<Text>().color = highlightColor;
                teamRows[i].transform.FindChild("texts").gameObject.transform.FindChild("win").gameObject.GetComponent<Text>().color = highlightColor;
                teamRows[i].transform.FindChild("texts").gameObject.transform.FindChild("lose").gameObject.GetComponent<Text>().color = highlightColor;
                teamRows[i].transform.FindChild("texts").gameObject.transform.FindChild("points").gameObject.GetComponent<Text>().color = highlightColor;
                teamRows[i].transform.FindChild("texts").gameObject.transform.FindChild("nrr").gameObject.GetComponent<Text>().color = highlightColor;
                playerTeamPosition = i + 1;
            }
        }

        // Hides rows beyond the list length; with 5 teams, rows 5 and up are disabled. With 7 or
        // more teams nothing is hidden here.
        if (standings.Count < 7)
        {
            for (int i = standings.Count; i < teamRows.Length; i++)
            {
                teamRows[i].SetActive(false);
            }
        }

    }

    /// <summary>
    /// Advances the current competition's week first, then routes on the player's last match: a
    /// man-of-the-match award shows that event, newly unlocked achievements load the Achievement
    /// scene, and otherwise the calendar moves on and data is saved.
    /// </summary>
    public void continuePressed()
    {
		
        if (DataManager.instance.calender.tournamentMatch)
        {

            DataManager.instance.calender.playerCurrentTournament.updateWeek();
        }
        else if (DataManager.instance.calender.leagueMatch)
        {
            DataManager.instance.calender.playerCurrentLeague.updateWeek();
        }

        if (DataManager.instance.matchManger.playerMatch != null)
        {
            if (DataManager.instance.matchManger.playerMatch.playerManofTheMatch)
            {
                // This branch only shows the event; the calendar is not advanced and nothing is
                // saved here.
                DataManager.instance.eventManager.showMOMEvent();
            }
            else
            {
                bool gotoAchFlag = false;
                //check for CAREER SPECIAL ACH
                DataManager.instance.selectedAch = 2;
                // The achievement type at index selectedAch is checked for new unlocks;
                // selectedAch is stored on DataManager before the Achievement scene may load.
                CC.Achievement currentAchievement = (CC.Achievement)DataManager.instance.achievements.listOfAchievementTypes[DataManager.instance.selectedAch];
                currentAchievement.checkForAchievementsUnlocked();
                if (currentAchievement.newUnlockedAchievements != null)
                {
                    for (int i = 0; i < currentAchievement.newUnlockedAchievements.Length; i++)
                    {
                        // Any single entry marked UNLOCKED is enough to divert to the Achievement
                        // scene and set the shared achUnlocked flag.
                        if (currentAchievement.newUnlockedAchievements[i] == (int)CC.ACH_UnlockStatus.UNLOCKED)
                        {
                            gotoAchFlag = true;
                            DataManager.instance.achUnlocked = true;
                        }
                    }
                }

                if (gotoAchFlag)
                {
                    Application.LoadLevel("Achievement");
                }
                else
                {
                    DataManager.instance.achievements.checkForPageUnlock();
                    DataManager.instance.calender.setPlayersWeeklyMatches();
                    DataManager.instance.calender.increaseWeek();
                    //weekly matches are needed because set player match method takes them to check what kind of match it is
                    DataManager.instance.calender.setPlayerMatchType();
                    DataManager.instance.setCarryOvers();

                    // Saving runs after every calendar and carry-over change, so the stored data
                    // reflects the new week.
                    DataManager.instance.SavePlayerSeasonStats();
                    DataManager.instance.SavePlayerCareerStats();
                    DataManager.instance.SavePlayerHistoryStats();
                    DataManager.instance.SaveCalender();
                    DataManager.instance.SaveCountryManager();
                    DataManager.instance.SaveInventory();
                    DataManager.instance.SaveAchievements();
                    // A year change wins over the World Cup check, so the year-end screen is shown
                    // even during a World Cup.
                    if (DataManager.instance.calender.yearChanged == true)
                    {
                        Application.LoadLevel("YearEndStatistic");
                    }
                    else if (DataManager.instance.isWorldCup)
                    {
                        Application.LoadLevel("Home_WC");
                    }

                        else{

                        Application.LoadLevel("Home");
                    }

                }
            }
        }
        else
        {
            // Without a player match there is no man-of-the-match or achievement detour; the
            // calendar advances, data is saved and the next scene loads directly.
            DataManager.instance.achievements.checkForPageUnlock();
            DataManager.instance.calender.setPlayersWeeklyMatches();
            DataManager.instance.calender.increaseWeek();
            //weekly matches are needed because set player match method takes them to check what kind of match it is
            DataManager.instance.calender.setPlayerMatchType();


            DataManager.instance.setCarryOvers();


            DataManager.instance.SavePlayerSeasonStats();
            DataManager.instance.SavePlayerCareerStats();
            DataManager.instance.SavePlayerHistoryStats();
            DataManager.instance.SaveCalender();
            DataManager.instance.SaveCountryManager();
            DataManager.instance.SaveInventory();
            DataManager.instance.SaveAchievements();
            if (DataManager.instance.calender.yearChanged == true)
            {
                Application.LoadLevel("YearEndStatistic");
            }
            else if (DataManager.instance.isWorldCup)
            {
                Application.LoadLevel("Home_WC");
            }
            else
            {
                Application.LoadLevel("Home");
            }
        }
    }

    void setFixtures()
    {

        // This local shadows the fixtureList field, which is why the next line reaches the field
        // through this.
        ArrayList fixtureList = DataManager.instance.calender.getPlayersYearlyMatches();
        this.fixtureList.GetComponentInChildren<ScrollableList>().createFixtures(fixtureList, 1);
    }
    public void fixtureClicked()
    {
        fixtureHeader.SetActive(true);
        fixtureList.SetActive(true);

        standingsHeader.SetActive(false);

        leagueName.GetComponent<Text>().text = country.getTeam(DataManager.instance.playerCareer.nationalTeamId).name;

        
            // Weeks before 11 scroll the list to the top (1), later weeks to the bottom (0); week
            // 4 opens at the top.
            if ((DataManager.instance.calender.weekNumber) < 11)
            {
                fixtureList.GetComponent<ScrollRect>().verticalNormalizedPosition = 1;
            }
            else
            {
                fixtureList.GetComponent<ScrollRect>().verticalNormalizedPosition = 0;
            }
     

        // The table rows sit outside fixtureList, so they must be hidden separately in fixture
        // view.
        deactivateAllStandings();

        CCAnalytics.Instance.logEvent(CC_EVENTS_FIXTURE.CC_EVENTS_FIXTURE_FIXTURE.ToString());
    }

    public void facebookClicked()
    {
        // Fires the panel's "Fb" animation trigger and logs the button press.
        FbPanel.GetComponent<Animator>().SetTrigger("Fb");
		CCAnalytics.Instance.logEvent (CC_EVENTS_FIXTURE.STANDINGS_BUTTON_FB.ToString ());
    }

  
    public void facebook_post()
    {
        CCSdk.Instance.fb.PostInFB();
        CCAnalytics.Instance.logEvent(CC_EVENTS_FIXTURE.STANDINGS_BUTTON_FB_POST.ToString());
    }
    public void facebook_invite()
    {
        CCSdk.Instance.fb.AppRequestFB();
        CCAnalytics.Instance.logEvent(CC_EVENTS_FIXTURE.STANDINGS_BUTTON_FB_INVITE.ToString());
    }

    /// <summary>
    /// Escape does what the visible button does: back when opened from home, continue after a
    /// match.
    /// </summary>
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (DataManager.instance.goingToStandingsFromHome)
            {
                backCLicked();
            }
            else
            {
                continuePressed();
            }
        }
    }

    /// <summary>
    /// Returns to the World Cup home scene or the normal home scene without advancing or saving
    /// anything.
    /// </summary>
    public void backCLicked()
    {

        if (DataManager.instance.isWorldCup)
        {
            Application.LoadLevel("Home_WC");
        }
        else
        {
            Application.LoadLevel("Home");
        }
    }

}
