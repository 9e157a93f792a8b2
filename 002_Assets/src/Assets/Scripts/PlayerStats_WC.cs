/*
 * Drives a player statistics screen with two views. The stats view fills one set of batting,
 * bowling and fielding panels from playerSeason, playerCareer or playerHistory on DataManager. The
 * records view pages through ten rankings of players. Start sets which buttons show from
 * careerEnded, saves the panels' starting positions, opens the stats view and loads playerCareer.
 * The stats fills write text into child objects looked up by name with FindChild. The records
 * pages write into an eleven-entry row list whose last entry is the player's own rank. recordCount
 * is the page index shared by LeftButton, RightButton and ShowRecord.
 */
using UnityEngine;
using System;
using System.Collections;
using UnityEngine.UI;
using CC;

public class PlayerStats_WC : MonoBehaviour {
	
	/// <summary>
	/// Holder whose child Text receives the player's name in upper case.
	/// </summary>
	public GameObject playerName;
	/// <summary>
	/// Parent of children named M, Inn, No, Runs and Best; each fill method finds them by these
	/// exact names, so renaming a child in the scene breaks the lookup.
	/// </summary>
	public GameObject battingStats1;
	/// <summary>
	/// Parent of children named 50, 100, Ave and SR for the second row of batting figures.
	/// </summary>
	public GameObject battingStats2;
	/// <summary>
	/// Parent of children named M, Inn, Balls, Runs, Best and Wkts for the first row of bowling
	/// figures.
	/// </summary>
	public GameObject bowlingStats1;
	/// <summary>
	/// Parent of children named 4w, Ave, SR and Econ for the second row of bowling figures.
	/// </summary>
	public GameObject bowlingStats2;
	/// <summary>
	/// Parent of children Rc and RO, which receive summed fielding chances and summed dismissals.
	/// </summary>
	public GameObject fieldingStats;
	public GameObject seasonButton;
	public GameObject careerButton;
	public GameObject historyButton;
	public GameObject backButton;
	public GameObject continueButton;
	/// <summary>
	/// Receives the man of the match count, prefixed with a label and upper-cased.
	/// </summary>
	public Text textMom;
	public GameObject recordButton;
	public GameObject statButton;
	public GameObject panel_record;
	public GameObject panel_Stat;

	/// <summary>
	/// Current records page, kept in the range 1 to 10 by LeftButton and RightButton, and read by
	/// ShowRecord to pick the page.
	/// </summary>
	private int recordCount;
	public Text recordTitleText;
	public Text currentPageText;
	public Text Header_Text_Record;

	/// <summary>
	/// Rows of the records table. Indices 0 to 9 are the top ten, and index 10 is the player's own
	/// row, so the array needs at least eleven entries.
	/// </summary>
	public RecordUpdateWC[] RecordElementsList;
	/// <summary>
	/// Extra row shown only when the player's rank falls outside the top ten, so the own-rank row
	/// stands apart from the list.
	/// </summary>
	public GameObject row11;
	/// <summary>
	/// Its position is the target the fielding panel moves to when one of the other panels is
	/// hidden. The object itself is also switched off for all-rounders and back on by
	/// showAllPanels.
	/// </summary>
	public GameObject fieldingDataTempPos;

	public GameObject battingPanel;
	public GameObject bowlingPanel;
	public GameObject fieldingPanel;

	/// <summary>
	/// Positions saved in Start before showPanelAccordingToRole can move the panels, so
	/// showAllPanels can put them back.
	/// </summary>
	private Vector3 fieldingInitPos;
	private Vector3 bowlingInitPos;

	/// <summary>
	/// Runs only when playerCareer exists; otherwise the buttons and panels keep their scene state,
	/// but the ad roll and the recordCount reset still happen.
	/// </summary>
	void Start () {

		if( DataManager.instance.playerCareer != null ) {

			fieldingInitPos = new Vector3(0,0,0);
			bowlingInitPos = new Vector3(0,0,0);

			// Must run before careerClicked below, because that call may move these panels and the
			// saved positions would then be wrong.
			fieldingInitPos = fieldingPanel.transform.position;
			bowlingInitPos = bowlingPanel.transform.position;

			// While the career is running, the player can go back and switch to other views; once
			// it has ended, only Continue is offered.
			if( !DataManager.instance.careerEnded ){

				backButton.SetActive(true);
				historyButton.SetActive(true);
				careerButton.SetActive(true);
				seasonButton.SetActive(false);
				continueButton.SetActive(false);
				
				playerName.GetComponentInChildren<Text>().text = DataManager.instance.playerCareer.name.ToUpper();

			} else {

				backButton.SetActive(false);
				historyButton.SetActive(false);
				careerButton.SetActive(false);
				seasonButton.SetActive(false);
				continueButton.SetActive(true);

				playerName.GetComponentInChildren<Text>().text = DataManager.instance.playerCareer.name.ToUpper();
			}

			// Opens the stats view first, then fills it from playerCareer, which also lays out the
			// panels for the player's role.
			StatButtonClicked();
			careerClicked();
		}

		// Random.Range with integer bounds returns 0 to 99, so values 0 to 49 pass and the ad
		// shows about half the time, unless ads were removed.
		if( !DataManager.instance.playerHistory.removeAds && UnityEngine.Random.Range(0,100) < 50 ){
			CCAd.Instance.showBigAd();
		}
		
		// Start always opens the records at the first page, Runs.
		recordCount = 1;
	}

	public void leaderBoardClicked() {
		CCLeaderBoard.Instance.showLeaderBoard();
	}

	/// <summary>
	/// Switches to the stats view. The Records button is offered only while the career is running,
	/// and the Stats button stays hidden because this view is already open.
	/// </summary>
	public void StatButtonClicked(){

		if( !DataManager.instance.careerEnded ){
			recordButton.SetActive(true);
			statButton.SetActive(false);
		}else{
			recordButton.SetActive(false);
			statButton.SetActive(false);
		}
		

		panel_Stat.SetActive(true);
		panel_record.SetActive(false);


		CCAnalytics.Instance.logEventWithParams(CC_EVENTS.RPG_WC.ToString(), new System.Collections.Generic.Dictionary<string, string>(){
			{"Stat Page", "StatButtonClicked"}
		});
	}

	/// <summary>
	/// The records view opens only after week 1, but the analytics event is logged even when the
	/// click changes nothing.
	/// </summary>
	public void RecordButtonClicked(){

		if(DataManager.instance.calender.weekNumber > 1){
			recordButton.SetActive(false);
			statButton.SetActive(true);
		
			panel_Stat.SetActive(false);
			panel_record.SetActive(true);
			
			// ShowRecord picks the page from recordCount, so this shows whichever page was last
			// viewed, or page 1 after Start.
			ShowRecord(recordCount);
		}

		CCAnalytics.Instance.logEventWithParams(CC_EVENTS.RPG_WC.ToString(), new System.Collections.Generic.Dictionary<string, string>(){
			{"Stat Page", "RecordButtonClicked"}
		});
	}

	/// <summary>
	/// Forwards to the squad manager. The loops below compare the result with count+1, so a value
	/// from 1 to 10 marks a top-ten row.
	/// </summary>
	public Int32 CheckPlayerPosition(ArrayList playerList){
		Int32 pos = DataManager.instance.squadManager.PlayerPosition(playerList);
		return pos;
	}

	/// <summary>
	/// Shows row 11 when the rank is 0 or above 10, that is, when no top-ten row was marked. For
	/// example, pos 14 shows it and pos 3 hides it.
	/// </summary>
	public void Row11Set(ArrayList playerList){
		Int32 pos = DataManager.instance.squadManager.PlayerPosition(playerList);
		if(pos > 10 || pos == 0){
			row11.SetActive(true);
		}
		else{
			row11.SetActive(false);
		}
	}

	public void Record_SetHeader(string text_record){
		Header_Text_Record.text = text_record;
	}


	/// <summary>
	/// Lists the top ten by runs and highlights the row whose rank equals pos. The list must hold
	/// at least ten players, since entries 0 to 9 are read without a count check.
	/// </summary>
	public void ShowRecord_HighestScorrer(){
		ArrayList playerList = DataManager.instance.squadManager.GetHighestScorrer();
		
		Int32 pos = CheckPlayerPosition(playerList);
		
		Row11Set(playerList);
		Record_SetHeader("Runs");
	
		
		for (int count = 0; count < 10; count++) {
			if(pos == count+1){
				RecordElementsList[count].FontColorChange();
			}
			else{
				RecordElementsList[count].FontColorReset();
			}
			// Each row gets name, value and a rank label such as "3.". The rank comes from the
			// loop index, not from the player.
			RecordElementsList[count].PopulateRow( ((Player)playerList[count]).name.ToString(),((Player)playerList[count]).playerBatStats.runs.ToString(),(count+1).ToString()+"." );
		}
		
		// Batting pages fill the own-rank row unless the player is a bowler. This page also
		// requires pos above 0 before reading entry pos-1; otherwise the row shows the name with
		// N/A.
		if(DataManager.instance.playerCareer.playingRole != PlayerRole.BOWLER && pos > 0){
			RecordElementsList[10].PopulateRow( ((Player)playerList[pos-1]).name.ToString(),((Player)playerList[pos-1]).playerBatStats.runs.ToString(),pos.ToString()+"." );
		}
		else{
			RecordElementsList[10].PopulateRow( DataManager.instance.playerCareer.name,"N/A","N/A." );
		}
		
		
	}


	/// <summary>
	/// Same layout as the Runs page, using hundreds as the value.
	/// </summary>
	public void ShowRecord_Most100InTournament(){
		ArrayList playerList = DataManager.instance.squadManager.GetMost100();
		
		Int32 pos = CheckPlayerPosition(playerList);
		
		Row11Set(playerList);
		Record_SetHeader("100");

		
		for (int count = 0; count < 10; count++) {
			if(pos == count+1){
				RecordElementsList[count].FontColorChange();
			}
			else{
				RecordElementsList[count].FontColorReset();
			}
			
			RecordElementsList[count].PopulateRow( ((Player)playerList[count]).name.ToString(),((Player)playerList[count]).playerBatStats.hundreds.ToString(),(count+1).ToString()+"." );
		}
		
		// Unlike the Runs page, only the role is checked here before entry pos-1 is read.
		if(DataManager.instance.playerCareer.playingRole != PlayerRole.BOWLER){
			RecordElementsList[10].PopulateRow( ((Player)playerList[pos-1]).name.ToString(),((Player)playerList[pos-1]).playerBatStats.hundreds.ToString(),pos.ToString()+"." );
		}
		else{
			RecordElementsList[10].PopulateRow( DataManager.instance.playerCareer.name,"N/A","N/A." );
		}
		
		
	}


	/// <summary>
	/// Same layout as the Runs page, using fifties as the value.
	/// </summary>
	public void ShowRecord_Most50InTournament(){
		ArrayList playerList = DataManager.instance.squadManager.GetMost50();
		
		Int32 pos = CheckPlayerPosition(playerList);
		
		Row11Set(playerList);
		Record_SetHeader("50");
		
		
		for (int count = 0; count < 10; count++) {
			if(pos == count+1){
				RecordElementsList[count].FontColorChange();
			}
			else{
				RecordElementsList[count].FontColorReset();
			}
			
			RecordElementsList[count].PopulateRow( ((Player)playerList[count]).name.ToString(),((Player)playerList[count]).playerBatStats.fifties.ToString(),(count+1).ToString()+"." );
		}
		
		if(DataManager.instance.playerCareer.playingRole != PlayerRole.BOWLER){
			RecordElementsList[10].PopulateRow( ((Player)playerList[pos-1]).name.ToString(),((Player)playerList[pos-1]).playerBatStats.fifties.ToString(),pos.ToString()+"." );
		}
		else{
			RecordElementsList[10].PopulateRow( DataManager.instance.playerCareer.name,"N/A","N/A." );
		}
		
	}

	/// <summary>
	/// Batting average page; values are printed with two decimals through F2, for example 37.456
	/// becomes "37.46".
	/// </summary>
	public void ShowRecord_HighestBattingAvg(){
		ArrayList playerList = DataManager.instance.squadManager.GetHighestBattingAvg();
		
		Int32 pos = CheckPlayerPosition(playerList);
		
		Row11Set(playerList);
		Record_SetHeader("Avg.");
		
		
		for (int count = 0; count < 10; count++) {
			if(pos == count+1){
				RecordElementsList[count].FontColorChange();
			}
			else{
				RecordElementsList[count].FontColorReset();
			}
			
			RecordElementsList[count].PopulateRow( ((Player)playerList[count]).name.ToString(),((Player)playerList[count]).playerBatStats.average.ToString("F2"),(count+1).ToString()+"." );
		}
		
		if(DataManager.instance.playerCareer.playingRole != PlayerRole.BOWLER){
			RecordElementsList[10].PopulateRow( ((Player)playerList[pos-1]).name.ToString(),((Player)playerList[pos-1]).playerBatStats.average.ToString("F2"),pos.ToString()+"." );
		}
		else{
			RecordElementsList[10].PopulateRow( DataManager.instance.playerCareer.name,"N/A","N/A." );
		}
		
	}


	/// <summary>
	/// Batting strike-rate page, printed with two decimals like the average page.
	/// </summary>
	public void ShowRecord_HighestBattingSR(){
		ArrayList playerList = DataManager.instance.squadManager.GetHighestBattingSR();
		
		Int32 pos = CheckPlayerPosition(playerList);
		
		Row11Set(playerList);
		Record_SetHeader("S/R");
		
		
		for (int count = 0; count < 10; count++) {
			if(pos == count+1){
				RecordElementsList[count].FontColorChange();
			}
			else{
				RecordElementsList[count].FontColorReset();
			}
			
			RecordElementsList[count].PopulateRow( ((Player)playerList[count]).name.ToString(),((Player)playerList[count]).playerBatStats.strikeRate.ToString("F2"),(count+1).ToString()+"." );
		}
		
		if(DataManager.instance.playerCareer.playingRole != PlayerRole.BOWLER){
			RecordElementsList[10].PopulateRow( ((Player)playerList[pos-1]).name.ToString(),((Player)playerList[pos-1]).playerBatStats.strikeRate.ToString("F2"),pos.ToString()+"." );
		}
		else{
			RecordElementsList[10].PopulateRow( DataManager.instance.playerCareer.name,"N/A","N/A." );
		}
		
	}

	/// <summary>
	/// Top-score page; bestFigure is written as it comes, through ToString.
	/// </summary>
	public void ShowRecord_BestBattingFigure(){
		ArrayList playerList = DataManager.instance.squadManager.GetBestBattingFigure();
		
		Int32 pos = CheckPlayerPosition(playerList);
		
		Row11Set(playerList);
		Record_SetHeader("Figure");
		
		
		for (int count = 0; count < 10; count++) {

			if(pos == count+1){
				RecordElementsList[count].FontColorChange();
			}
			else{
				RecordElementsList[count].FontColorReset();
			}
			
			RecordElementsList[count].PopulateRow( ((Player)playerList[count]).name.ToString(),((Player)playerList[count]).playerBatStats.bestFigure.ToString(),(count+1).ToString()+"." );
		}
		
		if(DataManager.instance.playerCareer.playingRole != PlayerRole.BOWLER){
			RecordElementsList[10].PopulateRow( ((Player)playerList[pos-1]).name.ToString(),((Player)playerList[pos-1]).playerBatStats.bestFigure.ToString(),pos.ToString()+"." );
		}
		else{
			RecordElementsList[10].PopulateRow( DataManager.instance.playerCareer.name,"N/A","N/A." );
		}
		
	}

	/// <summary>
	/// Bowling pages fill the own-rank row unless the player is a batsman, the reverse of the
	/// batting pages.
	/// </summary>
	public void ShowRecord_MostWicket(){
		ArrayList playerList = DataManager.instance.squadManager.GetMostWicket();
		
		Int32 pos = CheckPlayerPosition(playerList);
		
		Row11Set(playerList);
		Record_SetHeader("Wicket");
		
		
		for (int count = 0; count < 10; count++) {
			if(pos == count+1){
				RecordElementsList[count].FontColorChange();
			}
			else{
				RecordElementsList[count].FontColorReset();
			}
			
			RecordElementsList[count].PopulateRow( ((Player)playerList[count]).name.ToString(),((Player)playerList[count]).playerBowlStats.wickets.ToString(),(count+1).ToString()+"." );
		}
		
		if(DataManager.instance.playerCareer.playingRole != PlayerRole.BATSMAN){
			RecordElementsList[10].PopulateRow( ((Player)playerList[pos-1]).name.ToString(),((Player)playerList[pos-1]).playerBowlStats.wickets.ToString(),pos.ToString()+"." );
		}
		else{
			RecordElementsList[10].PopulateRow( DataManager.instance.playerCareer.name,"N/A","N/A." );
		}		
		
	}

	/// <summary>
	/// Bowling average page. Unlike the batting pages, it handles an empty list by filling every
	/// row with N/A.
	/// </summary>
	public void ShowRecord_BestBowlingAvg(){
		ArrayList playerList = DataManager.instance.squadManager.GetBestBowlingAvg();
		
		Int32 pos = CheckPlayerPosition(playerList);
		Row11Set(playerList);
		Record_SetHeader("Avg.");

		Debug.Log("temp count="+playerList.Count);
		// With no players ranked, the ten rows keep their numbering but show N/A, and the own row
		// shows only the player's name.
		if(playerList.Count == 0){
			for (int count = 0; count < 10; count++) {				
				RecordElementsList[count].PopulateRow( "N/A","N/A", (count+1).ToString()+"." );
			}
			RecordElementsList[10].PopulateRow(DataManager.instance.playerCareer.name.ToString(),"N/A","N/A.");
		}
		else{
			for (int count = 0; count < 10; count++) {
				if(pos == count+1){
					RecordElementsList[count].FontColorChange();
				}
				else{
					RecordElementsList[count].FontColorReset();
				}
				
				RecordElementsList[count].PopulateRow( ((Player)playerList[count]).name.ToString(),((Player)playerList[count]).playerBowlStats.average.ToString("F2"),(count+1).ToString()+"." );
			}
			
			// The own row reads entry pos-1 only when the role allows it and pos is at least 1.
			if(DataManager.instance.playerCareer.playingRole != PlayerRole.BATSMAN && pos > 0){
				RecordElementsList[10].PopulateRow( ((Player)playerList[pos-1]).name.ToString(),((Player)playerList[pos-1]).playerBowlStats.average.ToString("F2"),pos.ToString()+"." );
			}
			else{
				RecordElementsList[10].PopulateRow( DataManager.instance.playerCareer.name,"N/A","N/A." );
			}
		}
	}

	/// <summary>
	/// Bowling strike-rate page, with the same empty-list handling and pos guard as the bowling
	/// average page.
	/// </summary>
	public void ShowRecord_BestBowlingSR(){
		ArrayList playerList = DataManager.instance.squadManager.GetBestBowlingSR();
		
		Int32 pos = CheckPlayerPosition(playerList);
		Row11Set(playerList);
		Record_SetHeader("S/R");
		
		if(playerList.Count == 0){
			for (int count = 0; count < 10; count++) {				
				RecordElementsList[count].PopulateRow( "N/A","N/A", (count+1).ToString()+"." );
			}
			RecordElementsList[10].PopulateRow(DataManager.instance.playerCareer.name.ToString(),"N/A","N/A.");
		}
		else{
			for (int count = 0; count < 10; count++) {
				if(pos == count+1){
					RecordElementsList[count].FontColorChange();
				}
				else{
					RecordElementsList[count].FontColorReset();
				}
				
				RecordElementsList[count].PopulateRow( ((Player)playerList[count]).name.ToString(),((Player)playerList[count]).playerBowlStats.strikeRate.ToString("F2"),(count+1).ToString()+"." );
			}
			
			if(DataManager.instance.playerCareer.playingRole != PlayerRole.BATSMAN && pos > 0){
				RecordElementsList[10].PopulateRow( ((Player)playerList[pos-1]).name.ToString(),((Player)playerList[pos-1]).playerBowlStats.strikeRate.ToString("F2"),pos.ToString()+"." );
			}
			else{
				RecordElementsList[10].PopulateRow( DataManager.instance.playerCareer.name,"N/A","N/A." );
			}
		}
	}
	
	/// <summary>
	/// Economy page, built the same way as the bowling strike-rate page, using economyRate.
	/// </summary>
	public void ShowRecord_BestBowlingEconomy(){
		ArrayList playerList = DataManager.instance.squadManager.GetBestBowlingEconomy();
		
		Int32 pos = CheckPlayerPosition(playerList);
		Row11Set(playerList);
		Record_SetHeader("Economy");
		
		if(playerList.Count == 0){
			for (int count = 0; count < 10; count++) {				
				RecordElementsList[count].PopulateRow( "N/A","N/A", (count+1).ToString()+"." );
			}
			RecordElementsList[10].PopulateRow(DataManager.instance.playerCareer.name.ToString(),"N/A","N/A.");
		}
		else{
			for (int count = 0; count < 10; count++) {
				if(pos == count+1){
					RecordElementsList[count].FontColorChange();
				}
				else{
					RecordElementsList[count].FontColorReset();
				}
				
				RecordElementsList[count].PopulateRow( ((Player)playerList[count]).name.ToString(),((Player)playerList[count]).playerBowlStats.economyRate.ToString("F2"),(count+1).ToString()+"." );
			}
			
			if(DataManager.instance.playerCareer.playingRole != PlayerRole.BATSMAN && pos > 0){
				RecordElementsList[10].PopulateRow( ((Player)playerList[pos-1]).name.ToString(),((Player)playerList[pos-1]).playerBowlStats.economyRate.ToString("F2"),pos.ToString()+"." );
			}
			else{
				RecordElementsList[10].PopulateRow( DataManager.instance.playerCareer.name,"N/A","N/A." );
			}
		}	
	}
	
	/// <summary>
	/// Best-figures page; each value joins wickets and runs, for example 4 and 23 give "4/23".
	/// </summary>
	public void ShowRecord_BestBowlingFigure(){
		ArrayList playerList = DataManager.instance.squadManager.GetBestBowlingFigure();
		
		Int32 pos = CheckPlayerPosition(playerList);
		Row11Set(playerList);
		Record_SetHeader("W/R");
		
		if(playerList.Count == 0){
			for (int count = 0; count < 10; count++) {				
				RecordElementsList[count].PopulateRow( "N/A","N/A", (count+1).ToString()+"." );
			}
			RecordElementsList[10].PopulateRow(DataManager.instance.playerCareer.name.ToString(),"N/A","N/A.");
		}
		else{
			for (int count = 0; count < 10; count++) {
				if(pos == count+1){
					RecordElementsList[count].FontColorChange();
				}
				else{
					RecordElementsList[count].FontColorReset();
				}
				
				RecordElementsList[count].PopulateRow( ((Player)playerList[count]).name.ToString(),((Player)playerList[count]).playerBowlStats.bestWicket.ToString()+"/"+((Player)playerList[count]).playerBowlStats.bestRun.ToString(),(count+1).ToString()+"." );
			}
			
			// Here only the role is checked before entry pos-1 is read; the other bowling pages
			// also check pos.
			if(DataManager.instance.playerCareer.playingRole != PlayerRole.BATSMAN){
				RecordElementsList[10].PopulateRow( ((Player)playerList[pos-1]).name.ToString(),((Player)playerList[pos-1]).playerBowlStats.bestWicket.ToString()+"/"+((Player)playerList[pos-1]).playerBowlStats.bestRun.ToString(),pos.ToString()+"." );
			}
			else{
				RecordElementsList[10].PopulateRow( DataManager.instance.playerCareer.name,"N/A","N/A." );
			}
		}	
	}

//============================
// Season Stats
//============================

	public void seasonClicked() {
		// Loads playerSeason and fills the stats panels from it. It does not call showAllPanels or
		// showPanelAccordingToRole, so the panel layout left by the previous view stays.
		DataManager.instance.LoadPlayerSeasonStats();
		setAllYearly();
		CCAnalytics.Instance.logEvent(CC_EVENTS_STAT.CC_EVENTS_SEASON.ToString());
	}
	
	private void setAllYearly() {
		// Each call finds a named child and writes the value into that child's Text.
		setIntValues(battingStats1.transform.FindChild("M").gameObject,DataManager.instance.playerSeason.playerBatStats.matches);
		setIntValues(battingStats1.transform.FindChild("Inn").gameObject,DataManager.instance.playerSeason.playerBatStats.innings);
		setIntValues(battingStats1.transform.FindChild("No").gameObject,DataManager.instance.playerSeason.playerBatStats.notOuts);
		setIntValues(battingStats1.transform.FindChild("Runs").gameObject,DataManager.instance.playerSeason.playerBatStats.runs);
		setBatBestValuesYearly(battingStats1.transform.FindChild("Best").gameObject,DataManager.instance.playerSeason.playerBatStats.bestFigure);
		setIntValues(battingStats2.transform.FindChild("50").gameObject,DataManager.instance.playerSeason.playerBatStats.fifties);
		setIntValues(battingStats2.transform.FindChild("100").gameObject,DataManager.instance.playerSeason.playerBatStats.hundreds);
		setFloatValues(battingStats2.transform.FindChild("Ave").gameObject,DataManager.instance.playerSeason.playerBatStats.average);
		setFloatValues(battingStats2.transform.FindChild("SR").gameObject,DataManager.instance.playerSeason.playerBatStats.strikeRate);
		
		setIntValues(bowlingStats1.transform.FindChild("M").gameObject,DataManager.instance.playerSeason.playerBowlStats.matches);
		setIntValues(bowlingStats1.transform.FindChild("Inn").gameObject,DataManager.instance.playerSeason.playerBowlStats.innings);
		setIntValues(bowlingStats1.transform.FindChild("Balls").gameObject,DataManager.instance.playerSeason.playerBowlStats.balls);
		setIntValues(bowlingStats1.transform.FindChild("Runs").gameObject,DataManager.instance.playerSeason.playerBowlStats.runs);
		setBowlBestValuesYearly(bowlingStats1.transform.FindChild("Best").gameObject,DataManager.instance.playerSeason.playerBowlStats.bestWicket,DataManager.instance.playerSeason.playerBowlStats.bestRun);
		setIntValues(bowlingStats1.transform.FindChild("Wkts").gameObject,DataManager.instance.playerSeason.playerBowlStats.wickets);
		setIntValues(bowlingStats2.transform.FindChild("4w").gameObject,DataManager.instance.playerSeason.playerBowlStats.fourWickets);
		setFloatValues(bowlingStats2.transform.FindChild("Ave").gameObject,DataManager.instance.playerSeason.playerBowlStats.average);
		setFloatValues(bowlingStats2.transform.FindChild("SR").gameObject,DataManager.instance.playerSeason.playerBowlStats.strikeRate);
		setFloatValues(bowlingStats2.transform.FindChild("Econ").gameObject,DataManager.instance.playerSeason.playerBowlStats.economyRate);
		
		// Fielding totals add the two kinds of chance together and the two kinds of success
		// together. For example, 3 run-out chances and 5 catch chances give 8.
		int rc = DataManager.instance.playerSeason.playerFieldStats.runOutChances+DataManager.instance.playerSeason.playerFieldStats.catchChances;
		int ro = DataManager.instance.playerSeason.playerFieldStats.runOuts+DataManager.instance.playerSeason.playerFieldStats.catches;
		setIntValues(fieldingStats.transform.FindChild("Rc").gameObject,rc);
		setIntValues(fieldingStats.transform.FindChild("RO").gameObject,ro);
		
		textMom.text = ("Man of the match: "+DataManager.instance.playerSeason.mom).ToUpper();
	}
	
	
	/// <summary>
	/// Ignores whether val1 and val2 are zero. It shows "-/-" only when playerSeason has no bowling
	/// innings, so a player who never bowled does not show "0/0".
	/// </summary>
	private void setBowlBestValuesYearly(GameObject obj,int val1,int val2) {
		string val = null;
		if(DataManager.instance.playerSeason.playerBowlStats.innings == 0) {
			val = "-/-";
			obj.GetComponentInChildren<Text>().text = val;
		}
		else {
			val = val1+"/"+val2;
			obj.GetComponentInChildren<Text>().text = val;
		}
	}
	
	/// <summary>
	/// Shows "-" when playerSeason has no batting innings; otherwise it writes bestFigure as it is.
	/// </summary>
	private void setBatBestValuesYearly(GameObject obj,string val1) {
		string val = null;
		if(DataManager.instance.playerSeason.playerBatStats.innings == 0) {
			val = "-";
			obj.GetComponentInChildren<Text>().text = val;
		}
		else {
			val = val1;
			obj.GetComponentInChildren<Text>().text = val;
		}
	}
	
//============================
// Career Stats
//============================

	public void careerClicked() {
		// Loads playerCareer and fills the panels from it through setAllSeason. This path resets
		// the layout and then arranges it for the player's role.
		DataManager.instance.LoadPlayerCareerStats();
		setAllSeason();
		CCAnalytics.Instance.logEvent(CC_EVENTS_STAT.CC_EVENTS_CAREER.ToString());
	}
	
	/// <summary>
	/// Lays out the panels by role. A batsman loses the bowling panel and fielding moves up. A
	/// bowler's bowling panel takes the batting slot, batting is hidden, and fielding moves up. An
	/// all-rounder keeps both and only hides the placeholder object. Any other role changes
	/// nothing.
	/// </summary>
	private void showPanelAccordingToRole(){
		
		if(DataManager.instance.playerCareer.playingRole == PlayerRole.BATSMAN)
		{
			bowlingPanel.SetActive(false);
			fieldingPanel.transform.position = fieldingDataTempPos.transform.position;
		}
		else if(DataManager.instance.playerCareer.playingRole == PlayerRole.BOWLER)
		{

			bowlingPanel.transform.position = battingPanel.transform.position;
			fieldingPanel.transform.position = fieldingDataTempPos.transform.position;
			battingPanel.SetActive(false);
		}
		else if(DataManager.instance.playerCareer.playingRole == PlayerRole.ALL_ROUNDER)
		{
			fieldingDataTempPos.SetActive(false);
		}
	}
	
	/// <summary>
	/// Reads from playerCareer. It restores all panels first, so a layout left by an earlier role
	/// change does not stack up before showPanelAccordingToRole runs at the end.
	/// </summary>
	private void setAllSeason() {
		showAllPanels();
		setIntValues(battingStats1.transform.FindChild("M").gameObject,DataManager.instance.playerCareer.playerBatStats.matches);
		setIntValues(battingStats1.transform.FindChild("Inn").gameObject,DataManager.instance.playerCareer.playerBatStats.innings);
		setIntValues(battingStats1.transform.FindChild("No").gameObject,DataManager.instance.playerCareer.playerBatStats.notOuts);
		setIntValues(battingStats1.transform.FindChild("Runs").gameObject,DataManager.instance.playerCareer.playerBatStats.runs);
		setBatBestValuesSeason(battingStats1.transform.FindChild("Best").gameObject,DataManager.instance.playerCareer.playerBatStats.bestFigure);
		setIntValues(battingStats2.transform.FindChild("50").gameObject,DataManager.instance.playerCareer.playerBatStats.fifties);
		setIntValues(battingStats2.transform.FindChild("100").gameObject,DataManager.instance.playerCareer.playerBatStats.hundreds);
		setFloatValues(battingStats2.transform.FindChild("Ave").gameObject,DataManager.instance.playerCareer.playerBatStats.average);
		setFloatValues(battingStats2.transform.FindChild("SR").gameObject,DataManager.instance.playerCareer.playerBatStats.strikeRate);
			
		setIntValues(bowlingStats1.transform.FindChild("M").gameObject,DataManager.instance.playerCareer.playerBowlStats.matches);
		setIntValues(bowlingStats1.transform.FindChild("Inn").gameObject,DataManager.instance.playerCareer.playerBowlStats.innings);
		setIntValues(bowlingStats1.transform.FindChild("Balls").gameObject,DataManager.instance.playerCareer.playerBowlStats.balls);
		setIntValues(bowlingStats1.transform.FindChild("Runs").gameObject,DataManager.instance.playerCareer.playerBowlStats.runs);
		setBowlBestValuesSeason(bowlingStats1.transform.FindChild("Best").gameObject,DataManager.instance.playerCareer.playerBowlStats.bestWicket,DataManager.instance.playerCareer.playerBowlStats.bestRun);
		setIntValues(bowlingStats1.transform.FindChild("Wkts").gameObject,DataManager.instance.playerCareer.playerBowlStats.wickets);
		setIntValues(bowlingStats2.transform.FindChild("4w").gameObject,DataManager.instance.playerCareer.playerBowlStats.fourWickets);
		setFloatValues(bowlingStats2.transform.FindChild("Ave").gameObject,DataManager.instance.playerCareer.playerBowlStats.average);
		setFloatValues(bowlingStats2.transform.FindChild("SR").gameObject,DataManager.instance.playerCareer.playerBowlStats.strikeRate);
		setFloatValues(bowlingStats2.transform.FindChild("Econ").gameObject,DataManager.instance.playerCareer.playerBowlStats.economyRate);
		
		int rc = DataManager.instance.playerCareer.playerFieldStats.runOutChances+DataManager.instance.playerCareer.playerFieldStats.catchChances;
		int ro = DataManager.instance.playerCareer.playerFieldStats.runOuts+DataManager.instance.playerCareer.playerFieldStats.catches;
		setIntValues(fieldingStats.transform.FindChild("Rc").gameObject,rc);
		setIntValues(fieldingStats.transform.FindChild("RO").gameObject,ro);

		textMom.text = ("Man of the match: "+DataManager.instance.playerCareer.mom).ToUpper();
		// Must come after showAllPanels, which at the start of this method undoes the moves and
		// hiding done here.
		showPanelAccordingToRole();
	}
	
	/// <summary>
	/// Same rule as the yearly version, but the zero-innings test reads playerCareer.
	/// </summary>
	private void setBowlBestValuesSeason(GameObject obj,int val1,int val2) {
		string val = null;
		if(DataManager.instance.playerCareer.playerBowlStats.innings == 0) {
			val = "-/-";
			obj.GetComponentInChildren<Text>().text = val;
		}
		else {
			val = val1+"/"+val2;
			obj.GetComponentInChildren<Text>().text = val;
		}
	}
	
	/// <summary>
	/// Shows "-" when playerCareer has no batting innings; otherwise it writes bestFigure.
	/// </summary>
	private void setBatBestValuesSeason(GameObject obj,string val1) {
		string val = null;
		if(DataManager.instance.playerCareer.playerBatStats.innings == 0) {
			val = "-";
			obj.GetComponentInChildren<Text>().text = val;
		}
		else {
			val = val1;
			obj.GetComponentInChildren<Text>().text = val;
		}
	}
	
//============================
// History Stats
//============================

	public void historyClicked() {
		// Loads playerHistory and fills the panels through setAllCareer, with every panel shown
		// whatever the player's role.
		DataManager.instance.LoadPlayerHistoryStats();
		setAllCareer();
		CCAnalytics.Instance.logEvent(CC_EVENTS_STAT.CC_EVENTS_HISTORY.ToString());
	}
	
	/// <summary>
	/// Reactivates the batting and bowling panels and the placeholder, and moves bowling and
	/// fielding back to the positions saved in Start.
	/// </summary>
	private void showAllPanels()
	{
		battingPanel.SetActive(true);
		bowlingPanel.SetActive(true);
		bowlingPanel.transform.position = bowlingInitPos;
		fieldingPanel.transform.position = fieldingInitPos;
		fieldingDataTempPos.SetActive(true);
	}
	
	/// <summary>
	/// Reads from playerHistory. It shows all panels and never applies the role layout.
	/// </summary>
	private void setAllCareer() {
		showAllPanels();
		
		setIntValues(battingStats1.transform.FindChild("M").gameObject,DataManager.instance.playerHistory.playerBatStats.matches);
		setIntValues(battingStats1.transform.FindChild("Inn").gameObject,DataManager.instance.playerHistory.playerBatStats.innings);
		setIntValues(battingStats1.transform.FindChild("No").gameObject,DataManager.instance.playerHistory.playerBatStats.notOuts);
		setIntValues(battingStats1.transform.FindChild("Runs").gameObject,DataManager.instance.playerHistory.playerBatStats.runs);
		setBatBestValuesCareer(battingStats1.transform.FindChild("Best").gameObject,DataManager.instance.playerHistory.playerBatStats.bestFigure);
		setIntValues(battingStats2.transform.FindChild("50").gameObject,DataManager.instance.playerHistory.playerBatStats.fifties);
		setIntValues(battingStats2.transform.FindChild("100").gameObject,DataManager.instance.playerHistory.playerBatStats.hundreds);
		setFloatValues(battingStats2.transform.FindChild("Ave").gameObject,DataManager.instance.playerHistory.playerBatStats.average);
		setFloatValues(battingStats2.transform.FindChild("SR").gameObject,DataManager.instance.playerHistory.playerBatStats.strikeRate);
		
		setIntValues(bowlingStats1.transform.FindChild("M").gameObject,DataManager.instance.playerHistory.playerBowlStats.matches);
		setIntValues(bowlingStats1.transform.FindChild("Inn").gameObject,DataManager.instance.playerHistory.playerBowlStats.innings);
		setIntValues(bowlingStats1.transform.FindChild("Balls").gameObject,DataManager.instance.playerHistory.playerBowlStats.balls);
		setIntValues(bowlingStats1.transform.FindChild("Runs").gameObject,DataManager.instance.playerHistory.playerBowlStats.runs);
		setBowlBestValuesCareer(bowlingStats1.transform.FindChild("Best").gameObject,DataManager.instance.playerHistory.playerBowlStats.bestWicket,DataManager.instance.playerHistory.playerBowlStats.bestRun);
		setIntValues(bowlingStats1.transform.FindChild("Wkts").gameObject,DataManager.instance.playerHistory.playerBowlStats.wickets);
		setIntValues(bowlingStats2.transform.FindChild("4w").gameObject,DataManager.instance.playerHistory.playerBowlStats.fourWickets);
		setFloatValues(bowlingStats2.transform.FindChild("Ave").gameObject,DataManager.instance.playerHistory.playerBowlStats.average);
		setFloatValues(bowlingStats2.transform.FindChild("SR").gameObject,DataManager.instance.playerHistory.playerBowlStats.strikeRate);
		setFloatValues(bowlingStats2.transform.FindChild("Econ").gameObject,DataManager.instance.playerHistory.playerBowlStats.economyRate);
		
		int rc = DataManager.instance.playerHistory.playerFieldStats.runOutChances+DataManager.instance.playerHistory.playerFieldStats.catchChances;
		int ro = DataManager.instance.playerHistory.playerFieldStats.runOuts+DataManager.instance.playerHistory.playerFieldStats.catches;
		setIntValues(fieldingStats.transform.FindChild("Rc").gameObject,rc);
		setIntValues(fieldingStats.transform.FindChild("RO").gameObject,ro);
		
		textMom.text = ("Man of the match: "+DataManager.instance.playerHistory.mom).ToUpper();
	}
	
	/// <summary>
	/// Same rule as the other bowling best-value helpers, with the zero-innings test reading
	/// playerHistory.
	/// </summary>
	private void setBowlBestValuesCareer(GameObject obj,int val1,int val2) {
		string val = null;
		if(DataManager.instance.playerHistory.playerBowlStats.innings == 0) {
			val = "-/-";
			obj.GetComponentInChildren<Text>().text = val;
		}
		else {
			val = val1+"/"+val2;
			obj.GetComponentInChildren<Text>().text = val;
		}
	}
	
	/// <summary>
	/// Shows "-" when playerHistory has no batting innings.
	/// </summary>
	private void setBatBestValuesCareer(GameObject obj,string val1) {
		string val = null;
		if(DataManager.instance.playerHistory.playerBatStats.innings == 0) {
			val = "-";
			obj.GetComponentInChildren<Text>().text = val;
		}
		else {
			val = val1;
			obj.GetComponentInChildren<Text>().text = val;
		}
	}
	
	/// <summary>
	/// Writes the value into the first Text found on the object or its children.
	/// </summary>
	private void setIntValues(GameObject obj,int val) {
		obj.GetComponentInChildren<Text>().text = val.ToString();		
	}
	
	private void setFloatValues(GameObject obj,float val) {
		// Treats exactly 100000 as "no value" and shows "-". Other values are rounded to one
		// decimal, for example 24.36 becomes "24.4", unlike the two decimals used on the records
		// pages.
		obj.GetComponentInChildren<Text>().text = val == 100000f ? "-": string.Format ("{0:0.0}", val);
	}
	
	/// <summary>
	/// Returns to the home scene while the career runs, or to the end scene once it has ended;
	/// Update also calls this when Escape is pressed.
	/// </summary>
	public void backClicked() {
		if(!DataManager.instance.careerEnded) {
			Application.LoadLevel("Home_WC");
		}
		else {
			Application.LoadLevel("End_WC");
		}
	}

	//Records//
	public void ShowRecord(Int32 recordNo){

		// Switches on the recordCount field rather than recordNo. Every caller in this class
		// passes recordCount, so the two match. Values outside 1 to 10 change nothing.
		switch (recordCount) {
		case 1:
			recordTitleText.text = ("Runs").ToUpper();
			ShowRecord_HighestScorrer();
			break;

		case 2:
			recordTitleText.text = ("Batting Averages").ToUpper();
			ShowRecord_HighestBattingAvg();
			break;
		
		case 3:
			recordTitleText.text = ("Batting S/R").ToUpper();
			ShowRecord_HighestBattingSR();
			break;

		case 4:
			recordTitleText.text = ("Centuries").ToUpper();
			ShowRecord_Most100InTournament();
			break;

		case 5:
			recordTitleText.text = ("Top Scores").ToUpper();
			ShowRecord_BestBattingFigure();
			break;

		case 6:
			recordTitleText.text = ("Wickets").ToUpper();
			ShowRecord_MostWicket();
			break;

		case 7:
			recordTitleText.text = ("Bowling Averages").ToUpper();
			ShowRecord_BestBowlingAvg();
			break;
		
		case 8:
			recordTitleText.text = ("Bowling S/R").ToUpper();
			ShowRecord_BestBowlingSR();
			break;

		case 9:
			recordTitleText.text = ("Economy Rates").ToUpper();
			ShowRecord_BestBowlingEconomy();
			break;

		case 10:
			recordTitleText.text = ("Bowling Figures").ToUpper();
			ShowRecord_BestBowlingFigure();
			break;

		default:
			break;
		}

	}

	/// <summary>
	/// Moves back one page and wraps around, so from page 1 the count drops to 0 and is set to 10.
	/// </summary>
	public void LeftButton(){
		recordCount--;
		if(recordCount < 1){
			recordCount = 10;
		}
		
		// The page label is updated before the page is drawn, and it shows the number, not the
		// title.
		currentPageText.text = recordCount.ToString();
		ShowRecord(recordCount);
	}

	/// <summary>
	/// Moves forward one page and wraps around, so from page 10 the count reaches 11 and is set
	/// back to 1.
	/// </summary>
	public void RightButton(){
		recordCount++;
		if(recordCount > 10){
			recordCount = 1;
		}
		currentPageText.text = recordCount.ToString();
		ShowRecord(recordCount);
	}
	
	void Update () {
		// Unity reports the Android back button as Escape, so the device back key follows the same
		// route as the Back button.
		if(Input.GetKeyDown(KeyCode.Escape)) {
			backClicked();
		}
	}
}
