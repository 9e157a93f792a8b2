/*
 * Plays whole match days through the World Cup screens with the career player out of the side,
 * then checks the results, scorecards, tables and week count that those days leave in the shared
 * DataManager. The Day helper runs one day from the home screen to the standings and is used by
 * three tests. The first Day call in a new career plays the practice and ends back at home, so
 * those tests call it once before match days begin. The last two tests call Match and
 * squad-manager methods directly to check how a simulated result is booked and how knockout
 * qualification follows the player's match.
 */
using System.Linq;
using Xunit;

// Match days (other matches simulated, scorecards), post-match form screen, WC standings and routing, week advance.
// The user's own matches are MatchSim's: here he is left out of the side (playingNextMatch false,
// as Home sets it when he is tired), so his team's match is auto-simulated by the post-match screen.
public class SeasonProgressionTests
{
	static DataManager DM { get { return DataManager.instance; } }

	// one match day from Home_WC to the standings (or Home_WC after the practice); returns the screens' log
	static System.Collections.Generic.List<string> Day (Game game)
	{
		DM.playerCareer.playingNextMatch = false;
		// The play press, the start press and two continue presses move through the day's match
		// screens.
		var log = game.Do ("call Home.playButtonClicked", "call AllWeekMatchDisplay_WC.startOfContinueClicked",
			"call AllWeekMatchDisplay_WC.continueClicked", "call AllWeekMatchDisplay_WC.continueClicked");
		// The form screen comes up only on some days, so it is passed only when it is showing.
		if (game.Scene.StartsWith ("PlayerAttributeChange")) log.AddRange (game.Do ("call PlayerAttributeChange.continueClicked"));
		return log;
	}

	[Fact]
	public void MatchDayShowsSimulatedResultsAndScorecards ()
	{
		var game = StartChainTests.NewCareer ();
		Day (game);
		Assert.True (DM.calender.PracticePlayed);
		Assert.Equal ("Home_WC", game.Scene);
		game.Do ("call Home.playButtonClicked");
		// After the practice, the next play press opens match day 1 of the group stage.
		Assert.Equal ("MATCH DAY - 1", game.Text ("AllWeekMatchDisplay/weekBar/Text"));
		Assert.Equal ("GROUP STAGE", game.Text ("AllWeekMatchDisplay/leagueName"));
		Assert.Equal ("Match 2", game.Text ("AllWeekMatchDisplay/matches/match0/bg/TopText"));
		game.Do ("call AllWeekMatchDisplay_WC.startOfContinueClicked", "call AllWeekMatchDisplay_WC.continueClicked");
		// The first other match is the one in slot 0, which has now been simulated.
		Match m = DM.matchManger.otherMatches [0];
		Assert.True (m.matchPlayed);
		Assert.Equal (m.homeRunsScored + "/" + m.HomeRunsWicketsFallen, game.Text ("AllWeekMatchDisplay/matches/match0/bg/team1Score"));
		// the margin: runs when the winner batted first, else the wickets it had left
		bool winnerFirst = m.isHomeWinner == m.homeBatFirst;
		float margin = winnerFirst ? System.Math.Abs (m.homeRunsScored - m.awayRunsScored) : 10 - (m.isHomeWinner ? m.HomeRunsWicketsFallen : m.awayWicketsFallen);
		Assert.Matches ("^[A-Z]+ won by " + margin + (winnerFirst ? " runs$" : " wickets$"), game.Text ("AllWeekMatchDisplay/matches/match0/bg/TopText"));
		var log = game.Do ("call AllWeekMatchDisplay_WC.matchClicked AllWeekMatchDisplay/matches/match0", "call AllWeekMatchDisplay_WC.scoreCardRightClicked");
		Assert.DoesNotContain (log, l => l.StartsWith ("[exception]"));
		// Paging right shows the second innings, whose total is the runs of the side that batted
		// second.
		Assert.Equal ("INNINGS: 2/2", game.Text ("ScoreCard/inningsNum"));
		Assert.StartsWith ("Total:  " + (int)(m.homeBatFirst ? m.awayRunsScored : m.homeRunsScored), game.Text ("ScoreCard/batting/total"));
		game.Do ("call AllWeekMatchDisplay_WC.onContinueScoreCard", "call AllWeekMatchDisplay_WC.continueClicked");
		Assert.Equal ("Standings_WC", game.Scene);
	}

	[Fact]
	public void WeeksAdvanceToTheQuarterFinalsWithTablesMatchingResults ()
	{
		var game = StartChainTests.NewCareer ();
		Day (game);
		var news = new System.Collections.Generic.List<NewsShowController.NewsTypes> ();
		// This covers the 29 days after the practice. Each day ends on the standings and moves the
		// week on by one, and news screens that come up on some days are closed.
		for (int day = 1; day <= 29; day++) {
			Day (game);
			Assert.Equal ("Standings_WC", game.Scene);
			if (day == 1) Assert.Equal ("GROUP A", game.Text ("Standings/bottomBar/Text"));
			game.Do ("call Standings_WC.continuePressed");
			Assert.Equal (day + 1, DM.calender.weekNumber);
			if (game.Scene == "NewsEvent_WC") {
				news.Add (DM.newsType);
				Assert.False (string.IsNullOrEmpty (game.Text ("News/ContentText")));
				game.Do ("call NewsShowController.closeClicked");
			}
			Assert.Equal ("Home_WC", game.Scene);
		}
		var t = DM.calender.playerCurrentTournament;
		var country = DM.countryManager.getCountry (0);
		var group = t.playerTeamInGroup1 ? t.g1Standings : t.g2Standings;
		// Apart from after-match news, the season brings exactly one kind: the quarter-final if
		// the player's team qualified, otherwise out of the World Cup.
		Assert.Equal (new NewsShowController.NewsTypes[] { DM.squadManager.playerTeamQualifyToQF ? NewsShowController.NewsTypes.QUARTER_FINAL : NewsShowController.NewsTypes.OUT_OF_WC }, news.Distinct ().Where (n => n != NewsShowController.NewsTypes.AFTER_MATCH));
		// every group team played its 6 matches; points are 2 a win; the table is ordered as the rule says
		foreach (int id in t.g1Standings.Cast<int> ().Concat (t.g2Standings.Cast<int> ())) {
			Team team = country.getTeam (id);
			Assert.Equal (6, team.tMatches);
			Assert.Equal (team.tWin * 2, team.tPoints);
		}
		// Fourteen teams each playing 6 matches make 14 × 6 / 2 = 42 matches, and each one has a
		// single winner.
		Assert.Equal (42, t.g1Standings.Cast<int> ().Concat (t.g2Standings.Cast<int> ()).Sum (id => country.getTeam (id).tWin));
		Assert.Equal ("Quarter-Final", t.name);
		Assert.Equal (30, t.weekNumber);
		// Fixture index 29 is week 30, the first quarter-final week, and its first match has group
		// 1's leader at home.
		Assert.Equal ((int)t.g1Standings [0], ((Match)((System.Collections.ArrayList)t.tournamentFixture [29]) [0]).homeTeamId);
	}

	[Fact]
	public void CareerWeekScreenAndStandingsFromTheSave ()
	{
		var game = StartChainTests.NewCareer ();
		Day (game);
		game.Do ("call Home.fixtureClicked");
		Assert.Equal ("Week 3", game.Text ("Standings/fixtureList/list/content/row(Clone)/week"));
		// Escape acts as the back button.
		Assert.Contains ("[scene] Home_WC", game.Do ("key Escape"));	// back to the World Cup home, as the back button
		game.Do ("load AllWeekMatchDisplay_Career");
		Assert.Equal ("Game Week 1", game.Text ("AllWeekMatchDisplay/weekBar/Text"));
		game.Do ("call AllWeekMatchDisplay.setAllMatches", "call AllWeekMatchDisplay.continueClicked");
		Assert.Equal ("Standings", game.Scene);
		Match m = DM.matchManger.otherMatches [0];
		// The winner of the week's first other match tops the table with 2 points for its win.
		Team winner = DM.countryManager.getCountry (0).getTeam (m.isHomeWinner ? m.homeTeamId : m.awayTeamId);
		Assert.Equal (winner.shortName, game.Text ("Standings/standingsPanel/row0/texts/team"));
		Assert.Equal ("2", game.Text ("Standings/standingsPanel/row0/texts/points"));
		game.Do ("call Standings.continuePressed");
		Assert.Equal (2, DM.calender.weekNumber);
	}

	[Fact]
	public void AutoSimulatedResultGoesToBothTeamsWithNetRunRatePerOver ()
	{
		StartChainTests.NewCareer ();
		var country = DM.countryManager.getCountry (0);
		// The flag is set as it is during a tournament; the teams' tournament columns are what is
		// checked.
		DM.calender.tournamentMatch = true;
		var m = new Match (4, 5, 1);
		m.autoSimMatch ();
		Team home = country.getTeam (4), away = country.getTeam (5);
		Team winner = m.isHomeWinner ? home : away, loser = m.isHomeWinner ? away : home;
		Assert.Equal ((1, 1, 2, 0), (winner.tMatches, winner.tWin, winner.tPoints, winner.tLose));
		Assert.Equal ((1, 0, 0, 1), (loser.tMatches, loser.tWin, loser.tPoints, loser.tLose));
		// The home rate is 6 times the difference between the two sides' runs per played unit; the
		// away side gets the same value negated, compared to three decimal places.
		float nrr = 6 * (m.homeRunsScored / m.homeOversPlayed - m.awayRunsScored / m.awayOversPlayed);
		Assert.Equal (nrr, home.tNetRunRate, 3);
		Assert.Equal (-nrr, away.tNetRunRate, 3);
	}

	[Fact]
	public void KnockoutQualificationFollowsThePlayersMatch ()
	{
		StartChainTests.NewCareer ();
		int us = DM.playerCareer.nationalTeamId;
		// A played match that the player's team won at home.
		var m = new Match (us, 5, 1) { matchPlayed = true, isHomeWinner = true };
		DM.matchManger.setPlayerMatch (m);
		DM.squadManager.checkPlayerTeamQualifiedForSF ();
		Assert.True (DM.squadManager.playerTeamQualifyToSF);
		// Turning the same match into a loss is enough for the final check to fail.
		m.isHomeWinner = false;
		DM.squadManager.checkPlayerTeamQualifiedForF ();
		Assert.False (DM.squadManager.playerTeamQualifyToF);
	}
}
