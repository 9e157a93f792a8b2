// The match: MatchSim from the match day, commentary and scoreboard, a whole auto-simulated match.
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
			"input InputField Ravi", "call ButtonClickEvents.initializePlayer", "call PlayerInfo_WC.continueClicked", "call QualitySettingsController.continueClicked", "call NewsShowController.closeClicked");
		if (autosim) {
			game.Do ("add ShopPremium", "call ShopPremium.buyAutoSim");
			// buyAutoSim alone doesn't set the flag; only the completed store purchase does.
			Assert.False (DM.playerHistory.autosimPurchased);
			CCIAP.completeForTest ("cc_sim", false);
			Assert.True (DM.playerHistory.autosimPurchased);
		}
		Calender c = DM.calender;
		// PracticePlayed skips the practice match; the match taken below is the one involving the
		// player's national team.
		c.PracticePlayed = true; c.setPlayersWeeklyMatches (); c.increaseWeek (); c.setPlayerMatchType ();
		foreach (Match m in c.getPlayerMatches ())
			if (m.homeTeamId == DM.playerCareer.nationalTeamId || m.awayTeamId == DM.playerCareer.nationalTeamId)
				DM.matchManger.setPlayerMatch (m);
		DM.isPlayersMatchThisDay = true;
		game.Do ("load MatchSim");
		return game;
	}

	// the real way in: a bat bought in the shop (3 matches), auto-sim bought, the practice match skipped on the
	// match-day screen, the day's matches simulated, then MatchSim; auto-sim at full speed plays the whole match
	[Fact]
	public void AutoSimPlaysAWholeMatchToItsSavedResult ()
	{
		var game = new Game ();
		game.Do ("call StartScene.playClicked", "call CountrySelection.ArrowRightButton", "call CountrySelection.ContinueButton",
			"input InputField Ravi", "call ButtonClickEvents.initializePlayer", "call PlayerInfo_WC.continueClicked", "call QualitySettingsController.continueClicked", "call NewsShowController.closeClicked",
			"call Home.shopClicked", "call WorldCupShop.ItemHeaderSelect BAT", "call WorldCupShop.itemClicked 0", "call ShopItemDescriptionPanel.ItemBought",
			"call ButtonClickEvents.sceneChange Home_WC", "add ShopPremium", "call ShopPremium.buyAutoSim");
		CCIAP.completeForTest ("cc_sim", false);
		// The bat's remaining matches before play. This match uses one, which the last assert
		// checks.
		int itemId = DM.weldaRel.equippedItemTable [ShopDesigner.ShopItemType.BAT], left = DM.weldaRel.boughtItemTable [itemId];
		game.Do ("call Home.playButtonClicked", "call AllWeekMatchDisplay_WC.noClicked", "call Home.playButtonClicked",
			"call AllWeekMatchDisplay_WC.startOfContinueClicked", "call AllWeekMatchDisplay_WC.continueClicked");
		Assert.Equal ("MatchSim", game.Scene);
		var log = game.Do ("call AutoSimControl.changeMode", "call AutoSimControl.changeMode", "call page1Script.ContinueButtonAction");
		// Bounded to 20 rounds, so a stuck match fails on the scene assert instead of looping for
		// ever.
		for (int i = 0; i < 20 && game.Scene == "MatchSim"; i++) log.AddRange (game.Do ("show", "call ScoreCardButton.OnClickContinue", "call MatchSim.btnContinuePressed", "wait 30"));
		Assert.Equal ("PlayerAttributeChange_WC", game.Scene);
		Match m = DM.matchManger.playerMatch;
		Country c = DM.countryManager.getCountry (DM.playerCareer.countryId);
		Team winner = c.getTeam (m.isHomeWinner ? m.homeTeamId : m.awayTeamId), loser = c.getTeam (m.isHomeWinner ? m.awayTeamId : m.homeTeamId);
		Assert.True (m.homeRunsScored > 0 && m.awayRunsScored > 0 && m.userPlayInfo != null);
		Assert.Contains (log, l => l.Contains (winner.name + " win the match!"));
		Assert.Contains (log, l => l.StartsWith ("ScoreCard(Clone)/Batting/totalRunText: Total:"));
		// A win is worth 2 points.
		Assert.True (winner.tWin == 1 && winner.tPoints == 2 && loser.tLose == 1);
		// the first innings ends on its overs or ten wickets; the chase also ends once the target is passed
		float[] first = m.homeBatFirst ? new[] { m.homeRunsScored, m.homeOversPlayed, m.HomeRunsWicketsFallen } : new[] { m.awayRunsScored, m.awayOversPlayed, m.awayWicketsFallen };
		float[] chase = m.homeBatFirst ? new[] { m.awayRunsScored, m.awayOversPlayed, m.awayWicketsFallen } : new[] { m.homeRunsScored, m.homeOversPlayed, m.HomeRunsWicketsFallen };
		Assert.True (first [1] == m.totalBallsToSim || first [2] == 10);
		Assert.True (chase [1] == m.totalBallsToSim || chase [2] == 10 || chase [0] > first [0]);
		// On equal runs the home side wins only if it lost no fewer wickets.
		Assert.Equal (m.isHomeWinner, m.homeRunsScored > m.awayRunsScored || (m.homeRunsScored == m.awayRunsScored && m.HomeRunsWicketsFallen >= m.awayWicketsFallen));
		// net run rate: runs per over scored less runs per over conceded, the same to both sides
		Team home = c.getTeam (m.homeTeamId);
		// oversPlayed is compared with totalBallsToSim above, so it counts balls; × 6 turns runs
		// per ball into runs per over.
		Assert.Equal (6f * (m.homeRunsScored / m.homeOversPlayed - m.awayRunsScored / m.awayOversPlayed), home.tNetRunRate, 3);
		Assert.Equal (-home.tNetRunRate, c.getTeam (m.awayTeamId).tNetRunRate, 3);
		Assert.Equal (1, DM.playerCareer.playerBatStats.matches);
		Assert.Equal (left - 1, DM.weldaRel.boughtItemTable [itemId]);
	}

	// the captain's objective shows before the player's first batting turn; once met (his runs set in the match's own
	// figures) the innings end pays its reward; his first run unlocks an achievement whose card pops up in the match
	[Fact]
	public void ObjectiveMetPaysAndAnAchievementPopsUp ()
	{
		UnityEngine.Random.InitState (3);	// he bats first and opens: the objective comes before his first ball
		var game = MatchDay ();
		game.Do ("call page1Script.ContinueButtonAction");
		MatchSim ms = MatchSim.Instance;
		Objective o = ms.obj.GetComponent<Objective> ();
		Assert.StartsWith ("I want you to score at least", game.Text ("Canvases/Objective/text"));
		int money = DM.playerCareer.money;
		// 40 is above any new player's objective, which is at most 35.
		ms.userPlayInfo.playerBatRun = 40;
		ms.totalBallsToSim = ms.getBowlingScore ().bowlBall + 3;	// the innings ends (and the objective is checked) 3 balls on
		// Stops once the objective succeeds, after at most 10 rounds.
		for (int i = 0; i < 10 && !o.successful; i++) game.Do ("call MatchSim.btnContinuePressed", "wait 10");
		Assert.Equal (money + o.theReward, DM.playerCareer.money);
		Assert.True (o.successful);
		Assert.Equal (1, DM.objectiveCompleteVal);
		// The first achievement of the first type is the one his first run unlocks.
		var ach = (AnAchievement) ((CC.Achievement) DM.achievements.listOfAchievementTypes [0]).getTheCurrentListOfAchievements () [0];
		Assert.True (ach.unlocked);
		Assert.Equal (ach.name, game.Text ("Canvases/Achievements/Ach0/text"));
	}
}
