/*
 * Drives a Unity screen that shows either a standings table or the player's fixture list, and
 * moves the career calendar on when the player continues. Start loads the player's country, fills
 * the standings rows from the calendar's current league or tournament group, then opens the
 * fixtures or standings view depending on whether the screen was reached from home and on the
 * tournament week. Both views share the bottom bar and bottomPageNum, which the left and right
 * buttons use to switch between the two tournament groups or between group, quarter-final,
 * semi-final and final fixtures. continuePressed advances the week, saves, and picks the next
 * scene from the match-day flags, the calendar and the squad's qualification state.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections;

public class Standings_WC : MonoBehaviour {

	public GameObject leagueName;
	public GameObject backBtn;
	public GameObject continueBtn;

	private int playerTeamPosition;

	/// <summary>
	/// Number of teams last written by setTeamsData; activateAllStandings turns on exactly this
	/// many rows so that unfilled rows stay hidden.
	/// </summary>
	private int standingsRowNum;

	/// <summary>
	/// Looked up once in Start; every team name and stat shown on this screen is read through its
	/// getTeam.
	/// </summary>
	private Country country;
		
	public GameObject standingsBtn;
	public GameObject fixtureBtn;
	/// <summary>
	/// Each row needs a child "texts" holding pos, team, win, lose, points and nrr Text children.
	/// Rows are indexed by standing position, so there must be at least as many rows as teams in
	/// the largest list shown.
	/// </summary>
	public GameObject[] teamRows;

	public RateUsPanel rateUsPanel;

	//For Fixtures
	public GameObject fixturePanle;
	public GameObject standingsPanel;
	/// <summary>
	/// Each row needs a child "texts" holding day, match and winner Text children.
	/// </summary>
	public GameObject[] fixtureRows;

	public GameObject bottomBar;
	public Text bottomBarText;
	/// <summary>
	/// Current bottom-bar page. In the standings view 1 is the player's group and 2 the other
	/// group; in the fixture view 1 to 4 are group stages, quarter finals, semi finals and final.
	/// It stays -1 until a view sets it.
	/// </summary>
	int bottomPageNum = -1;


	/// <summary>
	/// Team ids in standing order. For a league this is the whole league table; for a tournament it
	/// is the group holding the player's team, and otherGroupTeams is the other group.
	/// </summary>
	private ArrayList playerGroupTeams;
	private ArrayList otherGroupTeams;

	/// <summary>
	/// Group numbers 1 or 2, passed to getGroupName to label the bottom bar.
	/// </summary>
	private int playerGroupID;
	private int otherGroupID;

    /// <summary>
    /// True while the standings panel is shown; the bottom-bar buttons read it to choose between
    /// switching groups and paging through fixture stages.
    /// </summary>
    private bool isStanding = true;

	void Start () {
		// timeScale is global and carries over between scene loads, so it is reset here to let
		// this screen run at normal speed.
		Time.timeScale = 1.0f;

        // Must be set before setStandings, because setTeamsData reads every team through it.
        country = DataManager.instance.countryManager.getCountry( DataManager.instance.playerCareer.countryId);

        // setStandings fills and shows the rows, and deactivateAllStandings then hides them all.
        // standingsClicked shows only the filled rows again, while fixtureClicked keeps them
        // hidden.
        setStandings();
        deactivateAllStandings();
        // Coming from home, the screen is a browsing view: it has a back button instead of
        // continue, opens on fixtures and offers both tab buttons. After a match, only continue is
        // offered, and the view is chosen by week.
        if (DataManager.instance.goingToStandingsFromHome)
        {
            continueBtn.SetActive(false);
            fixtureClicked();
            standingsBtn.SetActive(true);
            fixtureBtn.SetActive(true);
        }
        else
        {
            backBtn.SetActive(false);
            standingsBtn.SetActive(false);
            fixtureBtn.SetActive(false);
            // Weeks 1 to 29 are the group-stage range also used by setFixtures, so the table is
            // shown; later weeks open the knockout fixtures instead.
            if (DataManager.instance.calender.playerCurrentTournament.weekNumber >= 1 && DataManager.instance.calender.playerCurrentTournament.weekNumber < 30)
                standingsClicked();
            else
                fixtureClicked();

            // The whip sound plays only when the screen is reached after a match, not when
            // browsing from home.
            PlayListManager.getInstance().playFX(PlayListManager.SoundFXType.FX_WHIP);
        }
	}

	/// <summary>
	/// Recomputes the competition's standings through setStandings or setTheStanding before reading
	/// the lists. Then it picks which list is the player's group and draws it.
	/// </summary>
	private void setStandings(){
        if ( DataManager.instance.calender.leagueMatch){
			leagueName.GetComponent<Text>().text = 	DataManager.instance.calender.playerCurrentLeague.name;	
			DataManager.instance.calender.playerCurrentLeague.setStandings();
		}else if ( DataManager.instance.calender.tournamentMatch){
			leagueName.GetComponent<Text>().text = 	country.getTeam(DataManager.instance.playerCareer.nationalTeamId).name.ToUpper();
            DataManager.instance.calender.playerCurrentTournament.setTheStanding();
		}

		// All rows are switched on before filling; setTeamsData hides the surplus rows afterwards
		// when the list is short.
		for(int i = 0; i< teamRows.Length ; i++){
			teamRows[i].SetActive(true);
		}

        if (DataManager.instance.calender.leagueMatch)
        {
			playerGroupTeams = DataManager.instance.calender.playerCurrentLeague.standings;
		}else if ( DataManager.instance.calender.tournamentMatch){
            // The group containing the player's team becomes page 1 of the standings, and the
            // other group becomes page 2.
            if (DataManager.instance.calender.playerCurrentTournament.playerTeamInGroup1){   
                playerGroupTeams = DataManager.instance.calender.playerCurrentTournament.g1Standings;
                playerGroupID = 1;
                otherGroupTeams = DataManager.instance.calender.playerCurrentTournament.g2Standings;
                otherGroupID = 2;
            }
            else
            {
                playerGroupTeams = DataManager.instance.calender.playerCurrentTournament.g2Standings;
                playerGroupID = 2;
                otherGroupTeams = DataManager.instance.calender.playerCurrentTournament.g1Standings;
                otherGroupID = 1;
            }
		}

		setTeamsData(playerGroupTeams);
	}


	private void deactivateAllStandings(){  
		for(int i = 0; i< teamRows.Length ; i++){
			teamRows[i].SetActive(false);
		}
	}


	private void activateAllStandings(){
		for(int i = 0; i< standingsRowNum ; i++){
			teamRows[i].SetActive(true);
		}
	}


	/// <summary>
	/// Always returns to page 1, the player's group, and redraws it. The title is set again because
	/// fixtureClicked replaces it with the national team's name.
	/// </summary>
	public void standingsClicked(){
		fixturePanle.SetActive(false);
		standingsPanel.SetActive(true);
        isStanding = true;
        bottomPageNum = 1;
		setTeamsData(playerGroupTeams);
		setBottomBarStandings(playerGroupID);
		if(DataManager.instance.calender.leagueMatch){
			leagueName.GetComponent<Text>().text = 	DataManager.instance.calender.playerCurrentLeague.name;	
		}else if ( DataManager.instance.calender.tournamentMatch){
			leagueName.GetComponent<Text>().text = 	country.getTeam(DataManager.instance.playerCareer.nationalTeamId).name.ToUpper();
		}

		// Shows only the first standingsRowNum rows, which are the ones just filled.
		activateAllStandings();
		CCAnalytics.Instance.logEvent(CC_EVENTS_FIXTURE.CC_EVENTS_FIXTURE_STANDINGS.ToString());
	}


	/// <summary>
	/// Writes one row per team id in list order, with position equal to index + 1. For example, the
	/// list [7, 3, 5] fills rows 0 to 2 with positions 1, 2 and 3 and the names of teams 7, 3 and
	/// 5. League matches show the season fields (win, lose, points, netRunRate) and tournaments
	/// show the t-prefixed ones. teams.Count must not exceed teamRows.Length.
	/// </summary>
	private void setTeamsData(ArrayList teams){

		standingsRowNum = teams.Count;

		for(int i = 0; i<teams.Count;i++){
			// Entries are boxed ints; an entry of any other type makes this cast throw.
			int id = (int)teams[i];
            int num = i + 1;
			teamRows[i].transform.FindChild ("texts").gameObject.transform.FindChild ("pos").
						gameObject.GetComponent<Text>().text = num + string.Empty;

			teamRows[i].transform.FindChild ("texts").gameObject.transform.FindChild ("team").
				gameObject.GetComponent<Text>().text = country.getTeam(id).shortName.ToUpper();

			if(DataManager.instance.calender.leagueMatch){
						teamRows[i].transform.FindChild ("texts").gameObject.transform.FindChild ("win").
						gameObject.GetComponent<Text>().text = country.getTeam(id).win.ToString();

						teamRows[i].transform.FindChild ("texts").gameObject.transform.FindChild ("lose").
						gameObject.GetComponent<Text>().text = country.getTeam(id).lose.ToString();

				teamRows[i].transform.FindChild ("texts").gameObject.transform.FindChild ("points").
						gameObject.GetComponent<Text>().text = country.getTeam(id).points.ToString();
				
						// The "0.0" format rounds to one decimal, so 0.456 shows as "0.5" and
						// -1.23 as "-1.2".
						teamRows[i].transform.FindChild ("texts").gameObject.transform.FindChild ("nrr").
						gameObject.GetComponent<Text>().text = string.Format("{0:0.0}", country.getTeam(id).netRunRate );
			}
			else if(DataManager.instance.calender.tournamentMatch){
						teamRows[i].transform.FindChild ("texts").gameObject.transform.FindChild ("win").
						gameObject.GetComponent<Text>().text = country.getTeam(id).tWin.ToString();
						
						teamRows[i].transform.FindChild ("texts").gameObject.transform.FindChild ("lose").
						gameObject.GetComponent<Text>().text = country.getTeam(id).tLose.ToString();
				
						teamRows[i].transform.FindChild ("texts").gameObject.transform.FindChild ("points").
						gameObject.GetComponent<Text>().text = country.getTeam(id).tPoints.ToString();
						
						teamRows[i].transform.FindChild ("texts").gameObject.transform.FindChild ("nrr").
						gameObject.GetComponent<Text>().text = string.Format("{0:0.0}", country.getTeam(id).tNetRunRate );
			}

            // Pale yellow highlight for the player's national team. Every row's colours are set on
            // every call because rows are reused when switching groups, and a row highlighted
            // earlier must go back to white.
            Color hlColor = new Color(0.94f, 0.95f, 0.42f, 1f);

            if (DataManager.instance.playerCareer.nationalTeamId.Equals(id))
			{
				teamRows[i].transform.FindChild ("texts").gameObject.transform.FindChild ("pos").gameObject.GetComponent<Text>().color = hlColor;
				teamRows[i].transform.FindChild ("texts").gameObject.transform.FindChild ("team").gameObject.GetComponent<Text>().color = hlColor;
				teamRows[i].transform.FindChild ("texts").gameObject.transform.FindChild ("win").gameObject.GetComponent<Text>().color = hlColor;
				teamRows[i].transform.FindChild ("texts").gameObject.transform.FindChild ("lose").gameObject.GetComponent<Text>().color = hlColor;
				teamRows[i].transform.FindChild ("texts").gameObject.transform.FindChild ("points").gameObject.GetComponent<Text>().color = hlColor;
				teamRows[i].transform.FindChild ("texts").gameObject.transform.FindChild ("nrr").gameObject.GetComponent<Text>().color = hlColor;
				playerTeamPosition = i+1;
			}
			else{
				teamRows[i].transform.FindChild ("texts").gameObject.transform.FindChild ("pos").gameObject.GetComponent<Text>().color = Color.white;
				teamRows[i].transform.FindChild ("texts").gameObject.transform.FindChild ("team").gameObject.GetComponent<Text>().color = Color.white;
				teamRows[i].transform.FindChild ("texts").gameObject.transform.FindChild ("win").gameObject.GetComponent<Text>().color = Color.white;
				teamRows[i].transform.FindChild ("texts").gameObject.transform.FindChild ("lose").gameObject.GetComponent<Text>().color = Color.white;
				teamRows[i].transform.FindChild ("texts").gameObject.transform.FindChild ("points").gameObject.GetComponent<Text>().color = Color.white;
				teamRows[i].transform.FindChild ("texts").gameObject.transform.FindChild ("nrr").gameObject.GetComponent<Text>().color = Color.white;
				playerTeamPosition = i+1;
			}
		}

		// Rows past the list are hidden only when there are fewer than 6 teams. For example, with
		// 4 teams and 8 rows, rows 4 to 7 are turned off. With 6 or more teams, the rows past the
		// count keep their current active state.
		if(teams.Count < 6){
			for(int i = teams.Count; i<teamRows.Length;i++){
				teamRows[i].SetActive(false);
			}
		}
	}		


	/// <summary>
	/// The competition's week is updated before anything is saved, so the saves below store the new
	/// state.
	/// </summary>
	public void continuePressed(){	
        if (DataManager.instance.calender.tournamentMatch)
            DataManager.instance.calender.playerCurrentTournament.updateWeek();
        else if (DataManager.instance.calender.leagueMatch)
			DataManager.instance.calender.playerCurrentLeague.updateWeek();
	

        DataManager.instance.SaveOtherAttrs();
		// On a day when the player had a match, the man-of-the-match screen comes first when the
		// player earned it; otherwise achievements are checked and the calendar advances here.
		if(DataManager.instance.isPlayersMatchThisDay){
			if(DataManager.instance.matchManger.playerMatch.playerManofTheMatch){
                Application.LoadLevel("ManOfTheMatch_WC");
			}else{

				// Selects the achievement type stored at index selectedAch and checks it for
				// unlocks before the calendar moves on.
				DataManager.instance.selectedAch = 2;
				CC.Achievement ach = (CC.Achievement)DataManager.instance.achievements.listOfAchievementTypes[DataManager.instance.selectedAch];
				ach.checkForAchievementsUnlocked();
					
				bool nextPageDependsOnAch = false;
				if(nextPageDependsOnAch){
                    Application.LoadLevel("Achievement");
					}else{
                    // The calendar advance runs in order: set the weekly matches, increase the
                    // week, set the match type, apply carry-overs, then save. The branches below
                    // read weekNumber and yearChanged, so they see the week after increaseWeek.
                    DataManager.instance.achievements.checkForPageUnlock();
                    DataManager.instance.calender.setPlayersWeeklyMatches();
                    DataManager.instance.calender.increaseWeek();
	                
				   	DataManager.instance.calender.setPlayerMatchType();
                    DataManager.instance.setCarryOvers();
                    DataManager.instance.SavePlayerSeasonStats ();
                    DataManager.instance.SavePlayerCareerStats ();
                    DataManager.instance.SavePlayerHistoryStats ();
					DataManager.instance.SaveCalender();
					DataManager.instance.SaveCountryManager();
					DataManager.instance.SaveInventory();
					DataManager.instance.SaveAchievements();
		
	                    // A year change takes priority over every tournament milestone check.
	                    if (DataManager.instance.calender.yearChanged){
                            Application.LoadLevel("YearEndStatistic");
							}
                    else if (DataManager.instance.calender.playerCurrentTournament.weekNumber == DataManager.instance.calender.playerCurrentTournament.groupEndWeek + 1){
		                        if(DataManager.instance.squadManager.playerTeamQualifyToQF){
		                            DataManager.instance.newsType = NewsShowController.NewsTypes.QUARTER_FINAL;
                                    Application.LoadLevel("NewsEvent_WC");
		                            }
		                        else{
		                            DataManager.instance.squadManager.playerTeamOutOfWC = true;
		                            DataManager.instance.newsType = NewsShowController.NewsTypes.OUT_OF_WC;
                                    Application.LoadLevel("NewsEvent_WC");
									}
						}else if (DataManager.instance.calender.playerCurrentTournament.weekNumber > DataManager.instance.calender.playerCurrentTournament.groupEndWeek + 1
                             && DataManager.instance.calender.playerCurrentTournament.weekNumber <= DataManager.instance.calender.playerCurrentTournament.quarterEndWeek + 1){
							// Recomputes playerTeamQualifyToSF before reading it.
							DataManager.instance.squadManager.checkPlayerTeamQualifiedForSF();
                            if (DataManager.instance.squadManager.playerTeamQualifyToSF){
		                            DataManager.instance.newsType = NewsShowController.NewsTypes.SEMI_FINAL;
                                    Application.LoadLevel("NewsEvent_WC");
                                    }
                            else{
                                    DataManager.instance.squadManager.playerTeamOutOfWC = true;
		                            DataManager.instance.newsType = NewsShowController.NewsTypes.OUT_OF_WC;
                                    Application.LoadLevel("NewsEvent_WC");
									}
                     }else if (DataManager.instance.calender.playerCurrentTournament.weekNumber > DataManager.instance.calender.playerCurrentTournament.quarterEndWeek+1 
                              && DataManager.instance.calender.playerCurrentTournament.weekNumber <= DataManager.instance.calender.playerCurrentTournament.semiEndWeek + 1){
							// Recomputes playerTeamQualifyToF before reading it.
							DataManager.instance.squadManager.checkPlayerTeamQualifiedForF();
                            if (DataManager.instance.squadManager.playerTeamQualifyToF){
		                                DataManager.instance.newsType = NewsShowController.NewsTypes.FINAL;
                                        Application.LoadLevel("NewsEvent_WC");
										}
                             else{
                                        DataManager.instance.squadManager.playerTeamOutOfWC = true;
		                                DataManager.instance.newsType = NewsShowController.NewsTypes.OUT_OF_WC;
                                        Application.LoadLevel("NewsEvent_WC");
										}
					}else{
							DataManager.instance.newsType = NewsShowController.NewsTypes.AFTER_MATCH;
                            Application.LoadLevel("NewsEvent_WC");
						}
				}
			}
		}
		else{
			// With no player match, the same calendar advance and saves run. Only the year change
			// and the end of the group stage are checked, and every other week returns to home.
			DataManager.instance.achievements.checkForPageUnlock();
				DataManager.instance.calender.setPlayersWeeklyMatches();
				DataManager.instance.calender.increaseWeek();
				
				DataManager.instance.calender.setPlayerMatchType();
                DataManager.instance.setCarryOvers();
                DataManager.instance.SavePlayerSeasonStats ();
                DataManager.instance.SavePlayerCareerStats ();
                DataManager.instance.SavePlayerHistoryStats ();
				DataManager.instance.SaveCalender();
				DataManager.instance.SaveCountryManager();
				DataManager.instance.SaveInventory();
				DataManager.instance.SaveAchievements();

					if (DataManager.instance.calender.yearChanged){
                        Application.LoadLevel("YearEndStatistic");
						}
					else if (DataManager.instance.calender.playerCurrentTournament.weekNumber == DataManager.instance.calender.playerCurrentTournament.groupEndWeek + 1){
                        if(DataManager.instance.squadManager.playerTeamQualifyToQF){
							DataManager.instance.newsType = NewsShowController.NewsTypes.QUARTER_FINAL;
                            Application.LoadLevel("NewsEvent_WC");
							}
						else{
							DataManager.instance.squadManager.playerTeamOutOfWC = true;
							DataManager.instance.newsType = NewsShowController.NewsTypes.OUT_OF_WC;
                            Application.LoadLevel("NewsEvent_WC");
						}
					}else{
                        Application.LoadLevel("Home_WC");
					}
		}
	}	


    /// <summary>
    /// Picks the fixture page from the current week: 1 to 29 is group stage, filling every row; 30
    /// to 33 is quarter finals with 4 rows; 34 and 35 are semi finals with 2 rows; 36 or later is
    /// the final with 1 row. Each getTournamentAfterGroupMatches argument is one less than the
    /// first week of its range. A week below 1 matches no branch, so nothing is redrawn and
    /// bottomPageNum is left unchanged.
    /// </summary>
    private void setFixtures()
    {
        ArrayList fixtureRowsContent;
        if (DataManager.instance.calender.playerCurrentTournament.weekNumber >= 1 && DataManager.instance.calender.playerCurrentTournament.weekNumber < 30)
        {
            fixtureRowsContent = DataManager.instance.calender.getPlayersYearlyMatches();
            createFixture(fixtureRowsContent, fixtureRows.Length);
            setBottomBarFixture("group stages");
            bottomPageNum = 1;
        }
        else if (DataManager.instance.calender.playerCurrentTournament.weekNumber >= 30 && DataManager.instance.calender.playerCurrentTournament.weekNumber < 34)
        {
            fixtureRowsContent = DataManager.instance.calender.getTournamentAfterGroupMatches(29);
            createFixture(fixtureRowsContent, 4);
            setBottomBarFixture("quarter finals");
            bottomPageNum = 2;
        }
        else if (DataManager.instance.calender.playerCurrentTournament.weekNumber >= 34 && DataManager.instance.calender.playerCurrentTournament.weekNumber < 36)
        {
            fixtureRowsContent = DataManager.instance.calender.getTournamentAfterGroupMatches(33);
            createFixture(fixtureRowsContent, 2);
            setBottomBarFixture("semi finals");
            bottomPageNum = 3;
        }
        else if (DataManager.instance.calender.playerCurrentTournament.weekNumber >= 36)
        {
            fixtureRowsContent = DataManager.instance.calender.getTournamentAfterGroupMatches(35);
            createFixture(fixtureRowsContent, 1);
            setBottomBarFixture("final");
            bottomPageNum = 4;
        }
    }

	/// <summary>
	/// Shows all rows, fills the first rowsVisible from rows, then hides the rest. rows must hold
	/// at least rowsVisible PlayerFixtureMatch entries; for the group stage that means at least
	/// fixtureRows.Length.
	/// </summary>
	private void createFixture(ArrayList rows, int rowsVisible){
		// Becomes true once an unplayed match of the player's team has been highlighted, so at
		// most one upcoming row, the first in list order, gets the highlight.
		bool showUpcommingRed = false;
		for(int i = 0; i<fixtureRows.Length ; i++){
			fixtureRows[i].SetActive(true);
		}

		for(int i = 0; i<rowsVisible ; i++){
			GameObject fixturerow = fixtureRows[i].transform.FindChild ("texts").gameObject;

			PlayerFixtureMatch playerMatch = (PlayerFixtureMatch)rows[i];
			Match match = playerMatch.match;

			fixturerow.transform.FindChild ("day").gameObject.GetComponent<Text> ().color = Color.white;
			fixturerow.transform.FindChild ("match").gameObject.GetComponent<Text> ().color = Color.white;
			fixturerow.transform.FindChild ("winner").gameObject.GetComponent<Text> ().color = Color.white;

			fixturerow.transform.FindChild ("day").gameObject.GetComponent<Text> ().text = playerMatch.week.ToString();
			// A team id of -1 means the side is not decided yet and is shown as TBD.
			fixturerow.transform.FindChild ("match").gameObject.GetComponent<Text> ().text = 
				(match.homeTeamId == -1 ? "TBD" : country.getTeam (match.homeTeamId).shortName.ToUpper ()) + " vs " + 
					 (match.awayTeamId == -1 ? "TBD" : country.getTeam (match.awayTeamId).shortName.ToUpper ());

			// For a played match involving the player's team, the winner is shown green if the
			// player's side won and red if it lost. For a match without the player's team, the
			// winner is always green.
			if (match.matchPlayed) {
		
				if (match.awayTeamId.Equals (DataManager.instance.playerCareer.nationalTeamId)
			   	|| match.homeTeamId.Equals (DataManager.instance.playerCareer.nationalTeamId)) {
					
						if (match.isHomeWinner) {
							fixturerow.transform.FindChild ("winner").gameObject.GetComponent<Text> ().text = country.getTeam (match.homeTeamId).shortName.ToUpper ();
							if (match.homeTeamId.Equals (DataManager.instance.playerCareer.nationalTeamId)) {
								fixturerow.transform.FindChild ("winner").gameObject.GetComponent<Text> ().color = Color.green;
								
							} else {
								fixturerow.transform.FindChild ("winner").gameObject.GetComponent<Text> ().color = Color.red;

							}
						} else if (!match.isHomeWinner) {
							fixturerow.transform.FindChild ("winner").gameObject.GetComponent<Text> ().text = country.getTeam (match.awayTeamId).shortName.ToUpper ();
							if (match.awayTeamId.Equals (DataManager.instance.playerCareer.nationalTeamId)) {
								fixturerow.transform.FindChild ("winner").gameObject.GetComponent<Text> ().color = Color.green;
							} else {
								fixturerow.transform.FindChild ("winner").gameObject.GetComponent<Text> ().color = Color.red;
								
							}
						}
					 
				} else {
					if (match.isHomeWinner) {
						fixturerow.transform.FindChild ("winner").gameObject.GetComponent<Text> ().text = country.getTeam (match.homeTeamId).shortName.ToUpper ();
						fixturerow.transform.FindChild ("winner").gameObject.GetComponent<Text> ().color = Color.green;
						
					} else if (!match.isHomeWinner) {
						fixturerow.transform.FindChild ("winner").gameObject.GetComponent<Text> ().text = country.getTeam (match.awayTeamId).shortName.ToUpper ();
						fixturerow.transform.FindChild ("winner").gameObject.GetComponent<Text> ().color = Color.green;

					}
				}
			
			} else {
				// Unplayed matches show "-" in the winner column; only the first one involving the
				// player's team is tinted yellow.
				fixturerow.transform.FindChild ("winner").gameObject.GetComponent<Text> ().text = "-";
				
				if (showUpcommingRed) {
					fixturerow.transform.FindChild ("day").gameObject.GetComponent<Text> ().color = Color.white;
					fixturerow.transform.FindChild ("match").gameObject.GetComponent<Text> ().color = Color.white;
					fixturerow.transform.FindChild ("winner").gameObject.GetComponent<Text> ().color = Color.white;
				
				}
				else{
				if (match.homeTeamId.Equals(DataManager.instance.playerCareer.nationalTeamId) || match.awayTeamId.Equals(DataManager.instance.playerCareer.nationalTeamId)){
                    Color c = new Color(0.94f, 0.95f, 0.42f, 1f);
                    fixturerow.transform.FindChild("day").gameObject.GetComponent<Text>().color = c;
                    fixturerow.transform.FindChild("match").gameObject.GetComponent<Text>().color = c;
                    fixturerow.transform.FindChild("winner").gameObject.GetComponent<Text>().color = c;
					showUpcommingRed = true;
				}else{
					fixturerow.transform.FindChild ("day").gameObject.GetComponent<Text> ().color = Color.white;
					fixturerow.transform.FindChild ("match").gameObject.GetComponent<Text> ().color = Color.white;
					fixturerow.transform.FindChild ("winner").gameObject.GetComponent<Text> ().color = Color.white;
				}
				}
			}
			
		}

		for(int i = rowsVisible; i<fixtureRows.Length ; i++){
			fixtureRows[i].SetActive(false);
		}

	}


	/// <summary>
	/// Switches to the fixtures panel for the current stage, titles the screen with the national
	/// team's name, and keeps the standings rows hidden.
	/// </summary>
	public void fixtureClicked(){
		fixturePanle.SetActive(true);
		standingsPanel.SetActive(false);

		setFixtures();
        isStanding = false;
        leagueName.GetComponent<Text>().text = country.getTeam(DataManager.instance.playerCareer.nationalTeamId).name.ToUpper();

		deactivateAllStandings();
		CCAnalytics.Instance.logEvent(CC_EVENTS_FIXTURE.CC_EVENTS_FIXTURE_FIXTURE.ToString());
	}

	/// <summary>
	/// Only logs an analytics event; the post and invite handlers below call the Facebook SDK.
	/// </summary>
	public void facebookClicked(){
		CCAnalytics.Instance.logEvent(CC_EVENTS_FIXTURE.STANDINGS_BUTTON_FB.ToString());
	}
	public void facebook_post(){
		CCSdk.Instance.fb.PostInFB();
		CCAnalytics.Instance.logEvent(CC_EVENTS_FIXTURE.STANDINGS_BUTTON_FB_POST.ToString());
	}
	public void facebook_invite(){
		CCSdk.Instance.fb.AppRequestFB();
		CCAnalytics.Instance.logEvent(CC_EVENTS_FIXTURE.STANDINGS_BUTTON_FB_INVITE.ToString());
	}


	/// <summary>
	/// The Escape key, which is also the Android back button, mirrors the visible button: back when
	/// browsing from home, continue otherwise.
	/// </summary>
	void Update(){
		if(Input.GetKeyDown(KeyCode.Escape)) {
			if(DataManager.instance.goingToStandingsFromHome){
				backCLicked();
			}else{
				continuePressed();
			}
		}
	}


	public void backCLicked(){
        Application.LoadLevel("Home_WC");
	}

	/// <summary>
	/// In the standings view, this always shows page 1, the player's group. In the fixture view,
	/// the page is decremented and clamped at 1, so moving from page 3 goes to 2, the quarter
	/// finals, and pressing on page 1 redraws the group stage.
	/// </summary>
	public void bottomLeftClick(){
		bottomPageNum--;
		if(isStanding){
			bottomPageNum = 1;
			setTeamsData(playerGroupTeams);
			setBottomBarStandings(playerGroupID);
		}else if(bottomPageNum <= 1){
			bottomPageNum = 1;
			createFixture(DataManager.instance.calender.getPlayersYearlyMatches(),fixtureRows.Length);
			setBottomBarFixture("group stages");
		}else if(bottomPageNum == 2){
			bottomPageNum = 2;
            createFixture(DataManager.instance.calender.getTournamentAfterGroupMatches(29), 4);
			setBottomBarFixture("quarter finals");
		}else if(bottomPageNum == 3){
			bottomPageNum = 3;
            createFixture(DataManager.instance.calender.getTournamentAfterGroupMatches(33), 2);
			setBottomBarFixture("semi finals");
		}else if(bottomPageNum == 4){
			bottomPageNum = 4;
            createFixture(DataManager.instance.calender.getTournamentAfterGroupMatches(35), 1);
			setBottomBarFixture("final");
		}
	}

	/// <summary>
	/// In the standings view, this shows page 2, the other group, which is set only for
	/// tournaments. In the fixture view, the page is incremented and clamped at 4, so pressing on
	/// page 4 gives 5, which is clamped back to 4 and redraws the final.
	/// </summary>
	public void bottomRightClick(){
		bottomPageNum++;
		if(isStanding){
			bottomPageNum = 2;
			setTeamsData(otherGroupTeams);
			setBottomBarStandings(otherGroupID);
		}else if(bottomPageNum == 1){
			bottomPageNum = 1;
			createFixture(DataManager.instance.calender.getPlayersYearlyMatches(),fixtureRows.Length);
			setBottomBarFixture("group stages");
		}else if(bottomPageNum == 2){
			bottomPageNum = 2;
            createFixture(DataManager.instance.calender.getTournamentAfterGroupMatches(29), 4);
			setBottomBarFixture("quarter finals");
		}else if(bottomPageNum == 3){
			bottomPageNum = 3;
            createFixture(DataManager.instance.calender.getTournamentAfterGroupMatches(33), 2);
			setBottomBarFixture("semi finals");
		}else if(bottomPageNum >= 4){
			bottomPageNum = 4;
            createFixture(DataManager.instance.calender.getTournamentAfterGroupMatches(35), 1);
			setBottomBarFixture("final");
		}
	}

	/// <summary>
	/// Labels the bar with the tournament's name for group 1 or 2.
	/// </summary>
	private void setBottomBarStandings(int num){
        bottomBarText.text = DataManager.instance.calender.playerCurrentTournament.getGroupName(num);
	}

	/// <summary>
	/// Stage labels are uppercased, so "quarter finals" shows as "QUARTER FINALS".
	/// </summary>
	private void setBottomBarFixture(string str){
        bottomBarText.text = str.ToUpper();
	}



}
