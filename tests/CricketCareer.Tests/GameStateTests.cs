/*
 * Checks career state held by DataManager: saving and reloading, restarting the World Cup with
 * carried coins, purchases and the doubler kept across a restart, the mood formula, group ordering
 * and knockout progression, and the week and year rollover. Most tests begin with
 * StartChainTests.NewCareer, which gives the career named "Ravi" in Bangladesh, team 2. They then
 * set fields directly and call the DataManager, calendar or tournament methods that read them. All
 * tests share the static DataManager.instance, which works only because the assembly disables
 * parallel test runs.
 */
using System.Collections;
using Xunit;

public class GameStateTests
{
	static DataManager DM { get { return DataManager.instance; } }

	[Fact]
	public void SavedGameComesBackWhole ()
	{
		StartChainTests.NewCareer ();
		DM.playerCareer.money = 123;
		DM.playerCareer.playerBatStats.runs = 77;
		DM.calender.weekNumber = 5;
		DM.playerHistory.skillPoints = 9;
		// Each changed store is saved by its own call before the reset clears the manager.
		DM.SavePlayerCareerStats (); DM.SaveCalender (); DM.SavePlayerHistoryStats ();
		DM.resetDataManager ();
		Assert.Null (DM.playerCareer);
		// Each store is loaded back from what was saved above.
		DM.LoadSquadManager (); DM.LoadCountryManager (); DM.LoadCalender (); DM.LoadPlayerCareerStats (); DM.LoadPlayerHistoryStats ();
		Assert.Equal ("Ravi", (string)DM.playerCareer.name);
		Assert.Equal (123, (int)DM.playerCareer.money);
		Assert.Equal (77, (int)DM.playerCareer.playerBatStats.runs);
		Assert.Equal (5, (int)DM.calender.weekNumber);
		Assert.Equal (9, (int)DM.playerHistory.skillPoints);
		Assert.Equal ("Bangladesh", (string)DM.countryManager.getCountry (0).getTeam (2).name);
		// the loaded squad holds the loaded player himself
		Assert.True (((System.Collections.IList)DM.squadManager.squads [2].squad).Contains ((object)DM.playerCareer));
	}

	[Fact]
	public void RestartedWorldCupKeepsThePlayerAndCarriesHisCoins ()
	{
		var game = StartChainTests.NewCareer ();
		DM.playerCareer.money = 120;
		DM.calender.weekNumber = 20;
		DM.setCarryOvers ();
		DM.playerHistory.coinsCarryOver += 75;
		DM.restartWorldCup ();
		Assert.Equal ("Ravi", (string)DM.playerCareer.name);
		// The 120 coins kept by setCarryOvers plus the 75 added make 195 in the restarted World
		// Cup.
		Assert.Equal (195, (int)DM.playerCareer.money);
		Assert.Equal (1, (int)DM.calender.weekNumber);
		Assert.True (((IList)DM.squadManager.squads [2].squad).Contains ((object)DM.playerCareer));
		game.Do ("load NewsEvent_WC");
		Assert.StartsWith ("Ravi has been selected for Bangladesh", game.Text ("News/ContentText"));
	}

	[Fact]
	public void PurchasesGrantWhatTheyNameAndTheDoublerDoublesRewardsForLife ()
	{
		var game = StartChainTests.NewCareer ();
		Assert.Equal (1, (int)DM.playerCareer.getMoneyMultiplier ());
		DM.coinPack500Bought ();
		DM.skillPoints50Bought ();
		// The 500-coin pack brings the new career's money to 550, so the career started with 50.
		Assert.Equal (550, (int)DM.playerCareer.money);
		Assert.Equal (50, (int)DM.playerHistory.skillPoints);
		DM.doublerBought ();
		DM.allrounderBought ();
		Assert.Equal (2, (int)DM.playerCareer.getMoneyMultiplier ());
		// A second Game on the same data folder starts the program again from saved data, so these
		// flags read 1 only if the purchases were saved.
		new Game (game.data);
		Assert.Equal (1, (int)DM.doubler);
		Assert.Equal (1, (int)DM.careerEnd);
	}

	[Fact]
	public void MoodFollowsEnergyAndTheRolesForm ()
	{
		StartChainTests.NewCareer ();
		var p = DM.playerCareer;
		p.energy = 100f; p.bowlingForm = 90f; p.battingForm = 0f;
		p.calculateAttitude ();
		// At this point battingForm is 0 and attitude is still 5, so the career's role reads
		// bowlingForm; energy 100 with form 90 gives 5, and energy 30 with form 20 gives 2.
		Assert.Equal (5f, (float)p.attitude);
		p.energy = 30f; p.bowlingForm = 20f;
		p.calculateAttitude ();
		Assert.Equal (2f, (float)p.attitude);
		p.playingRole = 0;
		// Role 0 reads battingForm, which is 0, and attitude drops to 1.
		p.calculateAttitude ();
		Assert.Equal (1f, (float)p.attitude);
	}

	[Fact]
	public void GroupsOrderByPointsThenNetRunRateAndTheBestFourPlayQuarterFinals ()
	{
		StartChainTests.NewCareer ();
		dynamic t = DM.calender.playerCurrentTournament;
		var country = DM.countryManager.getCountry (0);
		Assert.Equal (29, (int)t.groupEndWeek);
		Assert.Equal (36, (int)t.endWeek);
		// The fixture holds 42 group matches, 4 quarter-finals, 2 semi-finals and 1 final; Count
		// sums the matches of each week.
		Assert.Equal (42 + 4 + 2 + 1, Count (t.tournamentFixture));
		// Bangladesh (2) plays in group A: 0 1 2 3 6 8 10
		country.getTeam (2).tPoints = 6; country.getTeam (2).tNetRunRate = 0.5f;
		country.getTeam (10).tPoints = 6; country.getTeam (10).tNetRunRate = 1.2f;
		country.getTeam (1).tPoints = 8;
		country.getTeam (3).tPoints = 4;
		// Team 1 leads on 8 points; teams 10 and 2 tie on 6, and 10 goes ahead on net run rate,
		// 1.2 against 0.5; team 3 follows on 4.
		t.setTheStanding ();
		Assert.Equal (new[] { 1, 10, 2, 3 }, new[] { (int)t.g1Standings [0], (int)t.g1Standings [1], (int)t.g1Standings [2], (int)t.g1Standings [3] });
		Assert.True ((bool)t.playerTeamInGroup1);
		t.weekNumber = 29;
		// Updating at week 29, the group end week, fills the quarter-finals, with team 1, the
		// group leader, at home in the first.
		t.updateWeek ();
		dynamic qf = t.tournamentFixture [29] [0];
		Assert.Equal (1, (int)qf.homeTeamId);
		Assert.Equal ("Quarter-Final", (string)t.name);
		Assert.True ((bool)DM.squadManager.playerTeamQualifyToQF);
		// The final's home side is still -1 until the semi-finals are decided.
		Assert.Equal (-1, (int)t.tournamentFixture [35] [0].homeTeamId);
		// quarter final winners meet in the semi finals: QF1 v QF2, QF3 v QF4
		for (int d = 29; d < 33; d++) { t.tournamentFixture [d] [0].matchPlayed = true; t.tournamentFixture [d] [0].isHomeWinner = d != 30; }
		t.weekNumber = 33;
		t.updateWeek ();
		Assert.Equal ("Semi-Final", (string)t.name);
		Assert.Equal ((int)t.tournamentFixture [29] [0].homeTeamId, (int)t.tournamentFixture [33] [0].homeTeamId);
		Assert.Equal ((int)t.tournamentFixture [30] [0].awayTeamId, (int)t.tournamentFixture [33] [0].awayTeamId);
		// after the final: its winner, and the man of the series by runs + 20 a wicket
		for (int d = 33; d < 36; d++) {
			t.weekNumber = d;
			t.updateWeek ();
			t.tournamentFixture [d] [0].matchPlayed = true;
			t.tournamentFixture [d] [0].isHomeWinner = false;
		}
		// 400 runs must make the player man of the series; since the away side won the final, its
		// team is the winner named.
		DM.playerCareer.playerBatStats.runs = 400;
		t.weekNumber = 36;
		t.updateWeek ();
		Assert.Equal ("Final", (string)t.name);
		Assert.Equal ((string)country.getTeamName (t.tournamentFixture [35] [0].awayTeamId), (string)DM.otherTeamWinnerName);
		Assert.True ((bool)DM.isPlayerMOTS);
	}

	[Fact]
	public void WeekAdvancesAfterTheTeamsMatchDayAndTheWorldCupsEndBeginsYearTwo ()
	{
		StartChainTests.NewCareer ();
		var c = DM.calender;
		c.setPlayersWeeklyMatches (); c.increaseWeek ();
		// After the match day is set up, one increaseWeek reads week 1; the tournament's
		// updateWeek then lets the next one reach week 2.
		Assert.Equal (1, c.weekNumber);
		c.playerCurrentTournament.updateWeek (); c.increaseWeek ();
		Assert.Equal (2, c.weekNumber);
		// With both the calendar and the tournament at the tournament's end week, increaseWeek
		// rolls into year 2, sets both weeks back to 1 and sets showStartYear.
		c.weekNumber = c.playerCurrentTournament.weekNumber = c.playerCurrentTournament.endWeek;
		c.increaseWeek ();
		Assert.Equal (new[] { 1, 2, 1 }, new[] { c.weekNumber, c.yearNumber, c.playerCurrentTournament.weekNumber });
		Assert.True (c.showStartYear);
	}

	/// <summary>
	/// Totals the matches over a list of weeks, e.g. weeks of 6, 6 and 1 matches give 13.
	/// </summary>
	static int Count (IList weeks)
	{
		int n = 0;
		foreach (IList w in weeks) n += w.Count;
		return n;
	}
}
