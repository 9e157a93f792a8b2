// Man of the match, per-match and man-of-the-match gifts, and the World Cup finale.
using System.Linq;
using Xunit;

public class AwardsFinaleTests
{
	static DataManager DM { get { return DataManager.instance; } }

	// the player's match of this week, as the match-day screen sets it
	static Match PlayerMatch (bool homeWins, bool mom, Match m = null)
	{
		m = m ?? new Match (0, 0, 2);
		m.homeTeamId = DM.playerCareer.nationalTeamId;
		m.awayTeamId = 1;
		m.matchPlayed = true;
		m.isHomeWinner = homeWins;
		m.playerManofTheMatch = mom;
		m.userPlayInfo = new MatchSim.UserPlayInfo ();
		// Returns the same match, so a test can keep changing it after it is set.
		return DM.matchManger.playerMatch = m;
	}

	// a whole week from Home_WC through the player's own auto-simulated match; the auto-sim seldom makes him the
	// star, so his real match's record is credited with 60 runs and the award before the standings read it
	[Fact]
	public void WeekThroughARealMatchPaysTheManOfTheMatchAndTheGift ()
	{
		var game = new Game ();
		game.Do ("call StartScene.playClicked", "call CountrySelection.ArrowRightButton", "call CountrySelection.ContinueButton", "input InputField Ravi",
			"call ButtonClickEvents.initializePlayer", "call PlayerInfo_WC.continueClicked", "call QualitySettingsController.continueClicked", "call NewsShowController.closeClicked", "add ShopPremium", "call ShopPremium.buyAutoSim");
		// A non-consumable stays recorded as purchased, so the auto-sim bought just above counts
		// as paid. Without this, the stub store answers "not paid".
		CCIAP.completeForTest ("cc_sim", false);
		DM.doublerBought ();
		game.Do ("call Home.playButtonClicked", "call AllWeekMatchDisplay_WC.noClicked", "call Home.playButtonClicked", "call AllWeekMatchDisplay_WC.startOfContinueClicked",
			"call AllWeekMatchDisplay_WC.continueClicked", "call AllWeekMatchDisplay_WC.continueClicked", "call AutoSimControl.changeMode", "call AutoSimControl.changeMode", "call page1Script.ContinueButtonAction");
		// The 20-round bound stops the test if the match never leaves MatchSim.
		for (int i = 0; i < 20 && game.Scene == "MatchSim"; i++) game.Do ("call ScoreCardButton.OnClickContinue", "call MatchSim.btnContinuePressed", "wait 30");
		Match m = DM.matchManger.playerMatch;
		Assert.Equal ("PlayerAttributeChange_WC", game.Scene);
		Assert.Equal ("FORM AFTER THE MATCH", game.Text ("PlayerAttributeChange/title"));
		// "0.#" drops a zero decimal: 2 shows as "+2", -0.5 as "-0.5", and 0 as "0" with no sign.
		Assert.Equal ((m.formIncreasedBat > 0 ? "+" : "") + m.formIncreasedBat.ToString ("0.#"), game.Text ("PlayerAttributeChange/battingChange"));
		Assert.True (m.matchPlayed && m.userPlayInfo.playerDidBat);
		// Set before continuing, because the standings and the news read the record on the next
		// screen.
		m.userPlayInfo.playerBatRun = 60;
		m.playerManofTheMatch = true;
		game.Do ("call PlayerAttributeChange.continueClicked");
		// the result once in the table, the winner first
		Team us = DM.countryManager.getCountry (0).getTeam (DM.playerCareer.nationalTeamId);
		// One match played, with 2 points for a win and 0 for a loss. We won when the home result
		// matches whether we are home.
		Assert.Equal ((1, m.isHomeWinner == (m.homeTeamId == us.id) ? 2 : 0), (us.tMatches, us.tPoints));
		Assert.Equal (m.isHomeWinner ? "AUS" : "SL", game.Text ("Standings/standingsPanel/row0/texts/team"));
		int money = DM.playerCareer.money, worth = money + 25 * DM.playerHistory.skillPoints;   // the gift: 25 x 2 coins or 2 skill points
		game.Do ("call Standings_WC.continuePressed");
		Assert.Equal ("NewsEvent_WC", game.Scene);
		Assert.Equal ("Ravi gives a brilliant Man of the Match performance.", game.Text ("News/ContentText"));
		Assert.Equal (money + 100, (int)DM.playerCareer.money);
		game.Do ("call NewsShowController.closeClicked");
		Assert.Equal ("Home_WC", game.Scene);
		Assert.Equal ("Score half-century in a match", game.Text ("Home/giftText"));
		// Once the week is done, the player's match is cleared.
		Assert.Null (DM.matchManger.playerMatch);
		// A fresh game from the saved data checks that the payouts were stored, not just held in
		// memory.
		new Game (game.data).Do ("call StartScene.continueClicked");
		// 100 for man of the match, plus 50 for the gift. A skill point counts as 25 coins, so
		// either form of the gift adds up the same.
		Assert.Equal (worth + 100 + 50, DM.playerCareer.money + 25 * DM.playerHistory.skillPoints);
		Assert.Equal (2, (int)DM.calender.weekNumber);
	}

	[Fact]
	public void CareerManOfTheMatchGivesACardAndFiftyCoins ()
	{
		var game = StartChainTests.NewCareer ();
		var cards = DM.inventory.cards.getActiveCardTypesByRole (DM.playerCareer.playingRole);
		PlayerMatch (true, true);
		int count = cards.Sum (c => DM.inventory.cards.getActiveCardCount (c)), money = DM.playerCareer.money;
		game.Do ("load MOM");
		Assert.Equal ("NewsEvent_WC", game.Scene);
		Assert.Equal (count + 1, cards.Sum (c => DM.inventory.cards.getActiveCardCount (c)));
		Assert.Equal (money + 50, (int)DM.playerCareer.money);
	}

	[Fact]
	public void FinalePaysByPlaceAndEndsInANewWorldCup ()
	{
		var game = StartChainTests.NewCareer ();
		dynamic t = DM.calender.playerCurrentTournament;
		// Fixture round 35 holds the final.
		Match final = t.tournamentFixture [35] [0];
		// lost the final, nothing else: runner-up's 300
		int money = DM.playerCareer.money;
		PlayerMatch (false, false, final);
		game.Do ("load YearEndStatistic");
		Assert.Equal (money + 300, (int)DM.playerCareer.money);
		// won it, man of the match and of the series (most runs, as the tournament's end finds): 50 + 200 + 400
		money = DM.playerCareer.money;
		PlayerMatch (true, true, final);
		DM.playerCareer.playerBatStats.runs = 900;
		// Moving to week 36 and updating lets the tournament's end run, which names the man of the
		// series from the 900 runs.
		t.weekNumber = 36;
		t.updateWeek ();
		DM.setCarryOvers ();   // Standings_WC's continue: what goes on to the next World Cup
		int carry = DM.playerHistory.coinsCarryOver;
		game.Do ("load YearEndStatistic");
		// 650 = 50 for man of the match + 200 + 400.
		Assert.Equal (money + 650, (int)DM.playerCareer.money);
		Assert.Equal ("NewsEvent_WC", game.Scene);
		game.Do ("call NewsShowController.closeClicked");
		Assert.Equal ("PlayerStats_WC", game.Scene);
		game.Do ("call PlayerStats_WC.backClicked", "call End_WC.restartClicked");
		Assert.Equal (carry + 75, (int)DM.playerCareer.money);
		Assert.StartsWith ("Ravi has been selected for Bangladesh", game.Text ("News/ContentText"));
		game.Do ("load End_WC", "call End_WC.newGameCLicked");
		Assert.Equal ("CountrySelection_WC", game.Scene);
		Assert.Equal (carry + 75 + 50, (int)DM.playerHistory.coinsCarryOver);
		// the final's standings go on to the year's end by the game's own continue
		game = StartChainTests.NewCareer ();
		t = DM.calender.playerCurrentTournament;
		PlayerMatch (false, false, t.tournamentFixture [35] [0]);
		// Calendar and tournament both sit at the last week, on the player's match day, so
		// continue leads to the year's end.
		DM.calender.weekNumber = t.weekNumber = t.endWeek;
		DM.isPlayersMatchThisDay = true;
		// Do returns the lines printed, including the scene shown.
		Assert.Contains ("[scene] YearEndStatistic", game.Do ("load Standings_WC", "call Standings_WC.continuePressed"));
	}
}
