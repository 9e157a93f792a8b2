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
		return DM.matchManger.playerMatch = m;
	}

	[Fact]
	public void ManOfTheMatchPaysFiftyTimesTheMultiplierThenTheNews ()
	{
		var game = StartChainTests.NewCareer ();
		DM.doublerBought ();
		int money = DM.playerCareer.money;
		PlayerMatch (true, true);
		DM.calender.playerCurrentTournament.updateWeek ();   // as Standings_WC's continue does first
		game.Do ("load ManOfTheMatch_WC");
		Assert.Equal ("NewsEvent_WC", game.Scene);
		Assert.Equal ("Ravi gives a brilliant Man of the Match performance.", game.Text ("News/ContentText"));
		Assert.Equal (money + 100, (int)DM.playerCareer.money);
		Assert.Equal (2, (int)DM.calender.weekNumber);
	}

	[Fact]
	public void HomeShowsAndGrantsTheMatchGiftAndSavesIt ()
	{
		var game = StartChainTests.NewCareer ();
		DM.calender.weekNumber = 2;
		DM.playerCareer.playingNextMatch = true;
		PlayerMatch (true, false).userPlayInfo.playerBowlWicket = 3;
		int worth = 2 * DM.playerCareer.money + 25 * DM.playerHistory.skillPoints;   // 25 coins or 2 skill points
		game.Do ("load Home_WC");
		Assert.Equal ("Take 3 wickets in a match", game.Text ("Home/giftText"));
		Assert.Null (DM.matchManger.playerMatch);
		new Game (game.data).Do ("call StartScene.continueClicked");
		Assert.Equal (worth + 50, 2 * DM.playerCareer.money + 25 * DM.playerHistory.skillPoints);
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
		t.weekNumber = 36;
		t.updateWeek ();
		DM.setCarryOvers ();   // Standings_WC's continue: what goes on to the next World Cup
		int carry = DM.playerHistory.coinsCarryOver;
		game.Do ("load YearEndStatistic");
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
	}
}
