using UnityEngine;
using System.Collections;
using System;

[Serializable]
public class Calender {

	public int weekNumber;
	public int yearNumber;
	public int lastWeek=14;
	public int maxYearNumber;
	//Arraylist of 'Match'
	public ArrayList allCalenderMatches;

	public Calender(){
		weekNumber = 1;
		yearNumber = 1;
		practicePlayed = false;
		yearChanged = false;
		maxYearNumber = 3;
		showStartYear = true;
	}

	public bool leagueMatch;
	public bool tournamentMatch;
	public bool specialMatch;
	private bool practicePlayed;
	public bool yearChanged;
	public bool showStartYear;


	//League of Tournament (one league/tournament) that player plays at current time
	//Can be null. If player not in any league/tournament
	public League playerCurrentLeague;
	public Tournament playerCurrentTournament;
	public Tournament playerCurrentSpecial;

	//Practice Match for this week
	public Match practiceMatch;

	public bool PracticePlayed {
		get {
			return this.practicePlayed;
		}
		set {
			this.practicePlayed = value;
		}
	}

	/// <summary>
	/// All three fields are cleared first, so a competition id of -1 leaves that field null instead
	/// of keeping an earlier competition.
	/// </summary>
	public void setPlayersWeeklyMatches(){

		Country playerCountry = DataManager.instance.countryManager.getCountry (DataManager.instance.playerCareer.countryId);

		playerCurrentLeague = null;
		playerCurrentTournament = null;
		playerCurrentSpecial = null;

		if (DataManager.instance.playerCareer.nationalLeagueOrTournamentId != -1) {
			playerCurrentLeague=playerCountry.getPlayerLeague();
			playerCurrentTournament=playerCountry.getPlayerTournament();
		}

		if (DataManager.instance.playerCareer.specialLeagueOrTournamentId != -1) {
			playerCurrentSpecial = playerCountry.getPlayerSpecial ();
		}
	}

	/// <summary>
	/// Sets at most one of the two flags, and the league wins when both are due the same week. Both
	/// stay false until practice is played, because practice comes first each week.
	/// </summary>
	public void setPlayerMatchType(){

		//reinit
		leagueMatch = false;
		tournamentMatch = false;

		if (playerCurrentLeague != null && playerCurrentLeague.weekNumber == weekNumber) {
			leagueMatch = true;
			tournamentMatch = false;
		}

		if (playerCurrentTournament != null && leagueMatch==false && playerCurrentTournament.weekNumber == weekNumber) {
			leagueMatch = false;
			tournamentMatch = true;
		}

		//incase of practice, trying to click the disabled button
		//as all fixtures m nt be visible
		if (PracticePlayed == false) {
			leagueMatch = false;
			tournamentMatch = false;
		}

	}

	/// <summary>
	/// Returns only the practice match until practice is played, then the due league or tournament
	/// round. Returns null when practice is played and nothing is due.
	/// </summary>
	public ArrayList getPlayerMatches(){
		ArrayList matches = null;

		if (PracticePlayed == false) {
			matches = new ArrayList ();
			matches.Add (practiceMatch);
		}

		//only for league players
		//bcz all fixture matches already played (non player) at start of week
		if (playerCurrentLeague != null && PracticePlayed==true && playerCurrentLeague.weekNumber == weekNumber) {
			matches = (ArrayList)playerCurrentLeague.fixture [weekNumber - playerCurrentLeague.startWeek];
		}

		//tournament matches
		//player can play only one competition at a time
		if (playerCurrentTournament != null && matches == null && PracticePlayed==true) {
			if (playerCurrentTournament.weekNumber == weekNumber) {
				matches = (ArrayList)playerCurrentTournament.tournamentFixture [weekNumber - playerCurrentTournament.startWeek];
			}
		}

		return matches;
	}

	/// <summary>
	/// The week advances only when no league or tournament match of the player is due; otherwise it
	/// stays so that match can still be played.
	/// </summary>
	public void increaseWeek(){
		bool playerCompetitionPlayed = false;
		if (playerCurrentLeague != null && playerCurrentLeague.weekNumber == weekNumber) {
			playerCompetitionPlayed = true;
		}
		if (playerCurrentTournament != null && playerCompetitionPlayed==false && playerCurrentTournament.weekNumber == weekNumber) {
			playerCompetitionPlayed = true;
		}

		if (playerCompetitionPlayed == false)
		{
			weekNumber=weekNumber+1;
			// The year ends after the tournament's endWeek when there is a tournament, otherwise
			// after lastWeek. With lastWeek 14, week 14 becomes 15, so week resets to 1 and the
			// year goes up.
			if (weekNumber > (playerCurrentTournament != null ? playerCurrentTournament.endWeek : lastWeek)) {
				yearChanged=true;
				weekNumber = 1;
				increaseYear ();
				resetAllPlayersGameWeeks ();
				showStartYear = true;
			}
		}
		else if (playerCurrentTournament != null && weekNumber == playerCurrentTournament.endWeek && DataManager.instance.isWorldCup){
			yearChanged=true;
			weekNumber = 1;
			increaseYear ();
			resetAllPlayersGameWeeks ();
			showStartYear = true;
		}
	}

	//Reset only current leagues of player
	//bcz non player has national league or tourn
	//this is same for player bcz he hasn t played any match till now
	private void resetAllPlayersGameWeeks(){
		Country playerCountry = DataManager.instance.countryManager.getCountry (DataManager.instance.playerCareer.countryId);

		if (DataManager.instance.playerCareer.nationalLeagueOrTournamentId != -1) {

			playerCurrentLeague = playerCountry.getPlayerLeague ();
			if (playerCurrentLeague != null) {
				playerCurrentLeague.resetLeague ();
			}

			playerCurrentTournament = playerCountry.getPlayerTournament ();
			if (playerCurrentTournament != null) {
				playerCurrentTournament.resetTournament ();
			}
		}

		if(DataManager.instance.playerCareer.specialLeagueOrTournamentId!=-1){
			playerCurrentSpecial = playerCountry.getPlayerSpecial ();

			if (playerCurrentSpecial != null) {
				playerCurrentSpecial.resetTournament ();
			}
		}

	}

	//Get next match of the player in his current league
	public Match getPlayersNextMatch(){

		//return practice match first as practice match is played first
		if (PracticePlayed == false) {
			return practiceMatch;
		}

		ArrayList matches = null;

		if (playerCurrentLeague != null && playerCurrentLeague.weekNumber == weekNumber) {
			matches = (ArrayList)playerCurrentLeague.fixture [weekNumber - playerCurrentLeague.startWeek];
		}

		//chk for player next tournament week
		//player can play a match in only one competition in every week
		if (playerCurrentTournament != null && matches == null)
			if (playerCurrentTournament.weekNumber == weekNumber) {
				matches = (ArrayList)playerCurrentTournament.tournamentFixture [weekNumber - playerCurrentTournament.startWeek];
			}

		Match m = null;
		//get the players match
		for (int i = 0; i < matches.Count; i++) {
			m = (Match)matches [i];

			if (m.homeTeamId.Equals (DataManager.instance.playerCareer.nationalTeamId)) {
				return m;
			} else if (m.awayTeamId.Equals (DataManager.instance.playerCareer.nationalTeamId)) {
				return m;
			}
		}
		return null;
	}

	//Get all the matches of the player in his league in the year
	private ArrayList getPlayersYearlyLeagueMatches(){
		// Flattens rounds in fixture order; empty when there is no league.
		ArrayList matches = null;
		ArrayList playerMatches = new ArrayList ();

		if (playerCurrentLeague != null) {
			for (int i = 0; i < playerCurrentLeague.fixture.Count; i++) {
				matches = (ArrayList)playerCurrentLeague.fixture [i];

				Match m = null;
				for (int j = 0; j < matches.Count; j++) {
					m = (Match)matches [j];

					if (m.homeTeamId.Equals (DataManager.instance.playerCareer.nationalTeamId)) {
						playerMatches.Add (m);
					} else if (m.awayTeamId.Equals (DataManager.instance.playerCareer.nationalTeamId)) {
						playerMatches.Add (m);
					}
				}
			}
		}
		return playerMatches;
	}

	//Get all the matches of the player in his current tournament in the year
	private ArrayList getPlayersYearlyTournamentMatches(){
		ArrayList matches = null;
		ArrayList playerMatches = new ArrayList ();

		if (playerCurrentTournament != null) {
			for (int i = 0; i < playerCurrentTournament.tournamentFixture.Count; i++) {
				matches = (ArrayList)playerCurrentTournament.tournamentFixture [i];

				Match m = null;
				for (int j = 0; j < matches.Count; j++) {
					m = (Match)matches [j];

					if (m.homeTeamId.Equals (DataManager.instance.playerCareer.nationalTeamId)) {
						playerMatches.Add (m);
					} else if (m.awayTeamId.Equals (DataManager.instance.playerCareer.nationalTeamId)) {
						playerMatches.Add (m);
					}
				}
			}
		}
		return playerMatches;
	}

	//Get the fixture week index of each match of the player in his current tournament in the year
	private ArrayList getPlayersYearlyTournamentMatchesDayNumber(){
		// Adds the round index once per player match, so entries line up one to one with
		// getPlayersYearlyTournamentMatches.
		ArrayList matches = null;
		ArrayList playerMatches = new ArrayList ();

		if (playerCurrentTournament != null) {
			for (int i = 0; i < playerCurrentTournament.tournamentFixture.Count; i++) {
				matches = (ArrayList)playerCurrentTournament.tournamentFixture [i];

				Match m = null;
				for (int j = 0; j < matches.Count; j++) {
					m = (Match)matches [j];

					if (m.homeTeamId.Equals (DataManager.instance.playerCareer.nationalTeamId)) {
						playerMatches.Add (i);
					} else if (m.awayTeamId.Equals (DataManager.instance.playerCareer.nationalTeamId)) {
						playerMatches.Add (i);
					}
				}
			}
		}
		return playerMatches;
	}

	public void increaseYear(){
		yearNumber++;
	}

	internal ArrayList getPlayersYearlyMatches ()
	{
		ArrayList allMatches = new ArrayList ();
		PlayerFixtureMatch fixtureMatch;

		ArrayList leagueMatches;
		ArrayList tourMatches;
		ArrayList tourWeeks = new ArrayList();

		// In World Cup mode league matches are left out.
		if (DataManager.instance.isWorldCup) {
			leagueMatches = new ArrayList();
			tourMatches = getPlayersYearlyTournamentMatches();
			tourWeeks = getPlayersYearlyTournamentMatchesDayNumber();
		}else{
			leagueMatches = getPlayersYearlyLeagueMatches();
			tourMatches = getPlayersYearlyTournamentMatches();
			tourWeeks = getPlayersYearlyTournamentMatchesDayNumber();
		}

		int totalMatches = leagueMatches.Count + tourMatches.Count;

		int week = 1;
		int leagueCount = 0;
		int tourCount = 0;

		// Each pass is one calendar week from week 1 and adds at most one league and one
		// tournament match, each only inside that competition's start and end weeks.
		for (int i = 0; i < totalMatches; i++) {
			if (playerCurrentLeague != null && 
				week >= playerCurrentLeague.startWeek 
				&& week <= playerCurrentLeague.endWeek 
				&& leagueCount < leagueMatches.Count) {
				//league match

				fixtureMatch = new PlayerFixtureMatch ();
				// The label is the upper-cased first letter of the competition name, so the name
				// must be non-empty. League matches show the calendar week.
				fixtureMatch.initialize ((Match)leagueMatches [leagueCount], playerCurrentLeague.name.Substring(0,1).ToUpper(), week);
				allMatches.Add (fixtureMatch);
				leagueCount++;
			} 
			if(playerCurrentTournament != null && 
				week >= playerCurrentTournament.startWeek 
				&& week <= playerCurrentTournament.endWeek 
				&& tourCount < tourMatches.Count) {

				fixtureMatch = new PlayerFixtureMatch ();
				// Tournament matches show round index plus one, e.g. round 0 shows as week 1.
				fixtureMatch.initialize ((Match)tourMatches [tourCount], playerCurrentTournament.name.Substring(0,1).ToUpper(), (int)tourWeeks[tourCount]+1);
				allMatches.Add (fixtureMatch);
				tourCount++;
			} 
			week++;
		}

		return allMatches;
	}

	/// <summary>
	/// Lists every match of the current tournament from round index week on, not only the player's,
	/// each shown with round index plus one.
	/// </summary>
	internal ArrayList getTournamentAfterGroupMatches (int week)
	{
		ArrayList allMatches = new ArrayList ();
		PlayerFixtureMatch fixtureMatch;

		ArrayList tourMatches = new ArrayList ();
		ArrayList tourWeeks = new ArrayList ();

		tourMatches = getPlayersYearlyTournamentAfterGroupMatches(week);
		tourWeeks = getPlayersYearlyTournamentAfterGroupMatchesDayNumber(week);

		int totalMatches = tourMatches.Count;

		int currentWeek = 1;
		int tourCount = 0;

		for (int i = 0; i < totalMatches; i++) {
			if (playerCurrentTournament != null &&
				currentWeek >= playerCurrentTournament.startWeek
				&& currentWeek <= playerCurrentTournament.endWeek
				&& tourCount < tourMatches.Count) {

				fixtureMatch = new PlayerFixtureMatch ();
				fixtureMatch.initialize ((Match)tourMatches [tourCount], playerCurrentTournament.name.Substring(0,1).ToUpper(), (int)tourWeeks[tourCount]+1);
				allMatches.Add (fixtureMatch);
				tourCount++;
			}
			currentWeek++;
		}

		return allMatches;
	}

	//Get all the matches of the current tournament from the given fixture week on
	private ArrayList getPlayersYearlyTournamentAfterGroupMatches(int week){
		// A week at or past the number of rounds gives an empty list.
		ArrayList matches = null;
		ArrayList playerMatches = new ArrayList ();

		if (playerCurrentTournament != null) {
			for (int i = week; i < playerCurrentTournament.tournamentFixture.Count; i++) {
				matches = (ArrayList)playerCurrentTournament.tournamentFixture [i];

				Match m = null;
				for (int j = 0; j < matches.Count; j++) {
					m = (Match)matches [j];
					playerMatches.Add (m);
				}
			}
		}
		return playerMatches;
	}

	//Get the fixture week index of each match of the current tournament from the given fixture week on
	private ArrayList getPlayersYearlyTournamentAfterGroupMatchesDayNumber(int week){
		ArrayList matches = null;
		ArrayList playerMatches = new ArrayList ();

		if (playerCurrentTournament != null) {
			for (int i = week; i < playerCurrentTournament.tournamentFixture.Count; i++) {
				matches = (ArrayList)playerCurrentTournament.tournamentFixture [i];

				Match m = null;
				for (int j = 0; j < matches.Count; j++) {
					m = (Match)matches [j];
					playerMatches.Add (i);
				}
			}
		}
		return playerMatches;
	}
}
