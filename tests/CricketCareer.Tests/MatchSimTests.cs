// The match (issue 7): MatchSim from the match day, commentary and scoreboard, a whole auto-simulated match.
using System.Collections;
using System.Linq;
using Xunit;

public class MatchSimTests
{
	static DataManager DM { get { return DataManager.instance; } }

	// a new career with the second team (it plays in week 1); the practice match skipped as the match-day
	// screen's "no" does, then that screen's choice of the player's match; MatchSim loaded
	internal static Game MatchDay (bool autosim = false)
	{
		var game = new Game ();
		game.Do ("call StartScene.playClicked", "call CountrySelection.ArrowRightButton", "call CountrySelection.ContinueButton",
			"input InputField Ravi", "call ButtonClickEvents.initializePlayer", "call PlayerInfo_WC.continueClicked", "call NewsShowController.closeClicked");
		if (autosim) {
			game.Do ("add ShopPremium", "call ShopPremium.buyAutoSim");
			Assert.False (DM.playerHistory.autosimPurchased);
			CCIAP.completeForTest ("cc_sim", false);
			Assert.True (DM.playerHistory.autosimPurchased);
		}
		Calender c = DM.calender;
		c.PracticePlayed = true; c.setPlayersWeeklyMatches (); c.increaseWeek (); c.setPlayerMatchType ();
		foreach (Match m in c.getPlayerMatches ())
			if (m.homeTeamId == DM.playerCareer.nationalTeamId || m.awayTeamId == DM.playerCareer.nationalTeamId)
				DM.matchManger.setPlayerMatch (m);
		DM.isPlayersMatchThisDay = true;
		game.Do ("load MatchSim");
		return game;
	}

	[Fact]
	public void AutoSimPlaysAWholeMatchToItsSavedResult ()
	{
		var game = MatchDay (true);
		var log = game.Do ("call AutoSimControl.changeMode", "call AutoSimControl.changeMode", "call page1Script.ContinueButtonAction");
		for (int i = 0; i < 20 && game.Scene == "MatchSim"; i++) log.AddRange (game.Do ("call ScoreCardButton.OnClickContinue", "call MatchSim.btnContinuePressed", "wait 30"));
		Assert.Equal ("PlayerAttributeChange_WC", game.Scene);
		Assert.Contains (log, l => l.Contains ("UserTeamWOn="));
		Match m = DM.matchManger.playerMatch;
		Assert.True (m.homeRunsScored > 0 && m.userPlayInfo != null);
	}
}
