// Progression screens: achievements, stats and records, squad, skills and training, timed gifts,
// summer, social buttons; and their rules.
using System.Linq;
using CC;
using Xunit;

public class ProgressionTests
{
	/// <summary>
	/// Shorthand for the single shared DataManager that every test below reads and edits directly.
	/// </summary>
	static DataManager DM { get { return DataManager.instance; } }

	// the career player (a bowler) after two matches: 30 off 20 (out) and 50* off 40; 2/30 in 4 overs and 1/20 in 3
	static Game Played ()
	{
		var game = StartChainTests.NewCareer ();
		// Each row holds runs, balls faced, a not-out flag (1 means not out), balls bowled, runs
		// given and wickets. Together the two rows make 80 runs for 1 dismissal off 60 balls, and
		// 50 runs for 3 wickets in 42 balls.
		int[][] m = { new[] { 30, 20, 0, 24, 30, 2 }, new[] { 50, 40, 1, 18, 20, 1 } };
		foreach (int[] f in m) {
			var pd = new PlayerData ("Ravi") { isBattingInningsPlayed = true, runTaken = f [0], ballFaced = f [1], isNotOut = f [2] == 1,
				isBowlingInningsPlayed = true, ballDone = f [3], runGiven = f [4], wicketTaken = f [5] };
			// Both rows are added to the same DM.playerCareer, so the stats screens see the two
			// matches summed.
			pd.SetGamePlayer ();
			pd.UpdatePlayerStat (DM.playerCareer);
		}
		// All three stat sets are saved after both rows, so the career tab, the history tab and
		// the record screens below each include the two matches.
		DM.SavePlayerCareerStats ();
		DM.SavePlayerSeasonStats ();
		DM.SavePlayerHistoryStats ();
		return game;
	}

	[Fact]
	public void AchievementsCountPagesAndAMatchUnlockPaysForTheCompletedPage ()
	{
		var game = StartChainTests.NewCareer ();
		// A new career has unlocked nothing, so the special counter reads 0 of 27.
		game.Do ("call Home.achClicked");
		Assert.Equal ("0/27", game.Text ("AchHome/Special/Completed"));
		// Opening type 2 and paging right reaches page 2 of 3, which stays locked while page 1 is
		// incomplete.
		game.Do ("call AchUpper.clicked 2", "call AchScreen.rightClicked");
		Assert.Equal ("2/3", game.Text ("Achievement/Bottom/Page"));
		Assert.Equal ("Unlock all the achievements of page 1 to unlock this page", game.Text ("Achievement/Lock/Text"));
		// a bowler's first match unlocks "Special 1" (not the batsman's "Special 2"); the rest of page 1 is done already
		DM.playerCareer.playerBowlStats.matches = 1;
		DM.matchManger.playerMatch = new Match (0, 1, 2);
		DM.matchManger.playerMatch.userPlayInfo = new MatchSim.UserPlayInfo ();
		var ach = (Achievement)DM.achievements.listOfAchievementTypes [2];
		ach.currPage = 1;
		ach.checkForAchievementsUnlocked ();
		// The first two unlock flags read 1 then 0: the first entry is newly unlocked and the
		// second is not.
		Assert.Equal (new[] { 1, 0 }, ach.newUnlockedAchievements.Take (2));
		// Indexes 1 to 8 are set by hand, so with entry 0 nine entries are unlocked, and the
		// payout asserted below is nine times the money multiplier.
		for (int i = 1; i < 9; i++) ((AnAchievement)ach.achievementList [i]).unlocked = true;
		int money = DM.playerCareer.money;
		// Raising achUnlocked before the scene loads is what makes the Achievement screen show the
		// new unlock; the six-second wait lets the cards play and the reward be paid.
		DM.achUnlocked = true;
		game.Do ("load Achievement", "wait 6");
		Assert.Equal ("Special 1 unlocked", game.Text ("Achievement/Cards/1"));
		Assert.Equal (money + 9 * DM.playerCareer.getMoneyMultiplier (), DM.playerCareer.money);
		// Completing page 1 moves this type on to page 2.
		Assert.Equal (2, ach.page);
		game.Do ("call AchScreen.backClicked");
		Assert.Equal ("Home_WC", game.Scene);
		// Reloading the achievements from the save still gives page 2, so the page number was
		// written out.
		DM.LoadAchievements ();
		Assert.Equal (2, ((Achievement)DM.achievements.listOfAchievementTypes [2]).page);
	}

	[Fact]
	public void StatsShowAveragesAndStrikeRatesAndTheRecordsRankThePlayer ()
	{
		var game = Played ();
		game.Do ("call Home.statsClicked");
		Assert.Equal ("PlayerStats", game.Scene);
		// career tab, a bowler's: 50 runs for 3 wickets in 42 balls
		Assert.Equal (new[] { "16.7", "14.0", "7.1" }, new[] { "Ave", "SR", "Econ" }.Select (s => game.Text ("PlayerStats/Stat/Bowling/2/" + s)));
		// Bowling row 2 above: average 50/3 = 16.7, strike rate 42/3 = 14.0, economy 50 runs in 7
		// overs = 7.1. The career tab has no batting row 2 for a bowler, so this lookup finds
		// nothing.
		Assert.Null (game.Text ("PlayerStats/Stat/Batting/2/Ave"));
		game.Do ("call PlayerStats_WC.historyClicked");
		// The history tab does show batting: 80 runs for one dismissal is 80.0, 80 runs off 60
		// balls is 133.3 per hundred balls, and the best score is the unbeaten 50.
		Assert.Equal ("80.0", game.Text ("PlayerStats/Stat/Batting/2/Ave"));
		Assert.Equal ("133.3", game.Text ("PlayerStats/Stat/Batting/2/SR"));
		Assert.Equal ("50", game.Text ("PlayerStats/Stat/Batting/1/Best"));
		// records (after week 1), page 6 = wickets: someone with 5 ranks above the player's 3
		var other = (Player)DM.squadManager.GetAllPlayer ().Cast<Player> ().First (p => p.name != "Ravi");
		other.playerBowlStats.wickets = 5;
		// Week 2 is set so the record screens rank players as they do after week 1.
		DM.calender.weekNumber = 2;
		// From the first records page, five presses left land on the wickets page.
		game.Do ("call PlayerStats_WC.RecordButtonClicked", "call PlayerStats_WC.LeftButton", "call PlayerStats_WC.LeftButton",
			"call PlayerStats_WC.LeftButton", "call PlayerStats_WC.LeftButton", "call PlayerStats_WC.LeftButton");
		Assert.Equal ("WICKETS", game.Text ("PlayerStats/Records/Title"));
		Assert.Equal (new[] { other.name, "5", "1." }, new[] { "Name", "Record", "Pos" }.Select (s => game.Text ("PlayerStats/Records/Row1/" + s)));
		Assert.Equal (new[] { "Ravi", "3", "2." }, new[] { "Name", "Record", "Pos" }.Select (s => game.Text ("PlayerStats/Records/Row2/" + s)));
		// Row 11 stays empty here because the player is already at row 2; in the next test he has
		// no rank and does appear in row 11.
		Assert.Null (game.Text ("PlayerStats/Records/Row11/Name"));
		game.Do ("call PlayerStats_WC.backClicked");
		Assert.Equal ("Home_WC", game.Scene);
	}

	// after week 1, a bowler who has not bowled yet while ten others have: no rank of his own in the bowling averages
	[Fact]
	public void BowlingRecordsListABowlerWhoHasNotBowledWithoutARank ()
	{
		var game = StartChainTests.NewCareer ();
		// Ten other players get one bowling innings each, filling the ten ranked rows while the
		// career player has none.
		foreach (Player p in DM.squadManager.GetAllPlayer ().Cast<Player> ().Where (p => p.name != "Ravi").Take (10))
			p.playerBowlStats.innings = 1;
		DM.calender.weekNumber = 2;
		// From the first records page, four presses left reach the bowling averages.
		game.Do ("call Home.statsClicked", "call PlayerStats_WC.RecordButtonClicked", "call PlayerStats_WC.LeftButton", "call PlayerStats_WC.LeftButton",
			"call PlayerStats_WC.LeftButton", "call PlayerStats_WC.LeftButton");
		Assert.Equal ("BOWLING AVERAGES", game.Text ("PlayerStats/Records/Title"));
		// The player is listed below the ten, in row 11, with N/A as both his figure and his
		// position.
		Assert.Equal (new[] { "Ravi", "N/A", "N/A." }, new[] { "Name", "Record", "Pos" }.Select (s => game.Text ("PlayerStats/Records/Row11/" + s)));
	}

	[Fact]
	public void RecordScreensSetThePlayerAgainstTheRecordsAndSquadsShowBothElevens ()
	{
		var game = Played ();
		game.Do ("load Records_WC");
		// The columns are the record holder, the record figure and the player's own figure; his 3
		// wickets come from Played.
		Assert.Equal (new[] { "Glenn McGrath", "26", "3" }, Enumerable.Range (0, 3).Select (i => game.Text ("Records/Tournament/Ball/totalWicket/" + i)));
		// The player's column for best average: 50 runs / 3 wickets = 16.67, shown to two
		// decimals.
		Assert.Equal ("16.67", game.Text ("Records/Tournament/Ball/bestAvg/2"));
		Assert.Equal ("7/15", game.Text ("Records/AllTime/Ball/bestBowlingFig/1"));
		// The player's best batting figure is the unbeaten 50 from Played.
		Assert.Equal ("50", game.Text ("Records/AllTime/Bat/bestBattingFig/2"));
		game.Do ("call RecordSectionSelectionUIController.BackFromRecordScene", "load Squad_WC");
		// Team 2 is the country's team 2, and the career player is among its eleven names; Team 1
		// fills slot 10 as well, so both sides list eleven.
		Assert.Equal (DM.countryManager.getCountry (0).getTeamName (2), game.Text ("Squad/Team2/Name"));
		Assert.Contains ("Ravi", Enumerable.Range (0, 11).Select (i => game.Text ("Squad/Team2/" + i)));
		Assert.NotNull (game.Text ("Squad/Team1/10"));
	}

	[Fact]
	public void TrainingCostsThirtyEnergyRaisesTheSkillUpToTheCapAndSkillPointsAreSpent ()
	{
		var game = StartChainTests.NewCareer ();
		game.Do ("call Home.skillClicked", "call GroupChoice.update_group_number");
		Assert.Equal ("fp 1 / 60", game.Text ("Training/Details/Score"));
		float acc = DM.playerCareer.accuracySkill;
		game.Do ("load Skills", "call Skills.incTheAccuracy");
		// One session costs 30, so the new career's energy drops to 70.
		Assert.Equal (70, DM.playerCareer.energy);
		// The gain varies from 1 to 3 points, so only the range is checked.
		Assert.InRange (DM.playerCareer.accuracySkill - acc, 1, 3);
		Assert.Equal (string.Format ("{0:0}%", DM.playerCareer.getAccuracySkill ()), game.Text ("Skills/Bowling/Accuracy/txtValue"));
		// From 99.5 any gain would pass 100, so the skill is clamped at 100.
		DM.playerCareer.accuracySkill = 99.5f;
		game.Do ("call Skills.incTheAccuracy");
		Assert.Equal (100f, DM.playerCareer.accuracySkill);
		// The skill is already 100, and the energy stays at the 40 left after the clamped session,
		// so a capped skill is not trained and costs nothing.
		game.Do ("call Skills.incTheAccuracy");
		Assert.Equal (40, DM.playerCareer.energy);
		// The first swing session takes 40 to 10; the second is refused, because 10 is under the
		// 30 needed, and the popup appears.
		game.Do ("call Skills.incTheSwing", "call Skills.incTheSwing");
		Assert.Equal (10, DM.playerCareer.energy);
		Assert.Equal ("Not enough energy: you need 30% energy to train. Rest or play a match.", game.Text ("Skills/popUp/Text"));
		// skill points: plus stops at what is there, minus takes back, spending raises the skill without energy
		DM.playerHistory.skillPoints = 3;
		float swing = DM.playerCareer.swingSkill;
		// okClicked closes the popup, and the swing press comes before the bonus panel opens. With
		// 3 points, three plus presses reach 3, the fourth is ignored, and minus brings the count
		// to 2, leaving 1 available.
		game.Do ("call Skills.okClicked", "call Skills.incTheSwing", "call Skills.skillBonusBtnClicked",
			"call Skills.plusClicked", "call Skills.plusClicked", "call Skills.plusClicked", "call Skills.plusClicked", "call Skills.minusClicked");
		Assert.Equal ("2", game.Text ("Skills/SPUI/Panel2/Points"));
		Assert.Equal ("SP: 1", game.Text ("Skills/SPUI/Panel2/Available"));
		game.Do ("call Skills.skillBonusIncBtnClicked");
		// Spending the 2 points adds exactly 2 to swing, leaves SP 1 and uses no energy.
		Assert.Equal (swing + 2, DM.playerCareer.swingSkill);
		Assert.Equal ("SP: 1", game.Text ("Skills/SP"));
		Assert.Equal (10, DM.playerCareer.energy);
	}

	[Fact]
	public void TimedGiftBecomesAvailableWaitKeepsItCollectPaysAndSaves ()
	{
		var game = StartChainTests.NewCareer ();
		var timer = DM.GetComponent<TimerHandler> ();
		// Stopping the coroutines and resetting the timer starts the gift countdown afresh, so the
		// 130-second wait is counted from zero.
		timer.StopAllCoroutines ();
		timer.resetTimer ();
		game.Do ("wait 130");
		Assert.Equal ("GIFT AVAILABLE", game.Text ("Home/TimedGift/Available/Text"));
		Assert.Equal ("+20", game.Text ("Home/TimedGift/amountText"));
		int money = DM.playerCareer.money;
		game.Do ("call TimedGift.giftClicked");
		// The confirmation offers +10 and +20 together; the next steps show what each button does.
		Assert.Equal (new[] { "+10", "+20" }, new[] { "giftName", "collectName" }.Select (s => game.Text ("Home/TimedGift/Confirmation/" + s)));
		// Waiting closes the confirmation and pays nothing.
		game.Do ("call TimedGift.confirmationWaitClicked");
		Assert.Null (game.Text ("Home/TimedGift/Confirmation/giftName"));
		Assert.Equal (money, DM.playerCareer.money);
		game.Do ("call TimedGift.giftClicked", "call TimedGift.confirmationCollectClicked");
		// Collecting pays the +10, and reloading the career from the save keeps it.
		Assert.Equal (money + 10, DM.playerCareer.money);
		DM.LoadPlayerCareerStats ();
		Assert.Equal (money + 10, DM.playerCareer.money);
		// After collecting, the home strip shows +10.
		Assert.Equal ("+10", game.Text ("Home/TimedGift/amountText"));
	}

	[Fact]
	public void TimedGiftLevelsGoCoinsTwentyFiftyThenTwoMatchItemsThenTimeUp ()
	{
		StartChainTests.NewCareer ();
		var timer = DM.GetComponent<TimerHandler> ();
		timer.StopAllCoroutines ();
		// Each updateTargetTime call from level 1's time moves one level on, setting the next gift
		// and target time. Coroutines are stopped after each call so that no countdown runs
		// between the checks.
		timer.targetTime = timer.level1Time;
		string[] amounts = { "+20", "+50", "x2", "x2" };
		float[] next = { 5, 8, 15, 30 };
		for (int i = 0; i < 4; i++) {
			timer.updateTargetTime ();
			timer.StopAllCoroutines ();
			Assert.Equal (amounts [i], timer.selectedGiftAmount);
			Assert.Equal (next [i], timer.targetTime);
		}
		// A fifth call, past the four levels, marks the timer as up.
		timer.updateTargetTime ();
		Assert.True (timer.timeUp);
		// the item gifts: two matches of the drawn normal / premium item
		foreach (bool premium in new[] { false, true }) {
			string name = DM.weldaRel.getTemporaryItemName (premium);
			Assert.False (string.IsNullOrEmpty (name));
			// Summing every value counts the matches held across all items, so the +2 holds
			// whether the drawn item was new or already owned.
			int had = DM.weldaRel.boughtItemTable.Values.Sum ();
			DM.weldaRel.ConfirmGifting (premium);
			Assert.Equal (had + 2, DM.weldaRel.boughtItemTable.Values.Sum ());
		}
	}

	[Fact]
	public void SummerEventsAddUpAndTheReportPaysThem ()
	{
		var game = StartChainTests.NewCareer ();
		int money = DM.playerCareer.money;
		// Only the sum of accuracy and swing is compared, before and after the summer.
		float skill = DM.playerCareer.accuracySkill + DM.playerCareer.swingSkill;
		game.Do ("load summer_activity", "call ActivityButton.ButtonClicked");
		Assert.Equal ("Family Vacation", game.Text ("Activities/Popup/Heading"));
		// The six-second wait lets all five events be posted before they are read.
		game.Do ("call ActivitySelected.ToActivityProgression", "wait 6");
		var c = new Commentary ();
		var lines = Enumerable.Range (0, 5).Select (i => game.Text ("Run/Events/" + i)).ToList ();
		// sum keeps the event lines found in one commentary list and adds up the number amountIn
		// reads from each.
		System.Func<string[], int> sum = list => lines.Where (list.Contains).Sum (RunSummerActivity.amountIn);
		var rtd = RunTimeData.instance;
		// Each of the four run-time totals equals the sum of its own list's lines, so every shown
		// event was booked in the matching total.
		Assert.Equal (new[] { sum (c.coin_gain_commentary), sum (c.coin_loss_commentary), sum (c.skill_gain_commentary), sum (c.skill_loss_commentary) },
			new[] { rtd.coin_gained, rtd.coin_lossed, rtd.skill_gained, rtd.skill_lossed });
		Assert.Equal (5, lines.Distinct ().Count ());
		game.Do ("call RunSummerActivity.continueClicked", "wait 3");
		Assert.Equal ("-" + rtd.coin_lossed, game.Text ("Report/Money/Lost"));
		// The report pays the net change: coins gained minus lost, and skill gained minus lost;
		// reloading shows the coins were saved.
		Assert.Equal (money + rtd.coin_gained - rtd.coin_lossed, DM.playerCareer.money);
		Assert.Equal (skill + rtd.skill_gained - rtd.skill_lossed, DM.playerCareer.accuracySkill + DM.playerCareer.swingSkill);
		DM.LoadPlayerCareerStats ();
		Assert.Equal (money + rtd.coin_gained - rtd.coin_lossed, DM.playerCareer.money);
		// amountIn takes the amount from the cost phrase and not the age earlier in the line: 3,
		// not 12.
		Assert.Equal (3, RunSummerActivity.amountIn ("Turned out to be a 12 year old chicken drumstick. Cost 3 coins."));
		game.Do ("call SummerEndReport.continueClicked");
		Assert.Equal ("Home", game.Scene);
	}

	[Fact]
	public void SocialButtonsReachTheirStandInsAndGiveNoReward ()
	{
		// A bare Game with no career is enough for the start screen's share buttons, which only
		// log that nothing was shared.
		var game = new Game ();
		var log = game.Do ("call StartScene.facebook_post", "call StartScene.facebook_invite");
		Assert.Contains ("[facebook] post not shared (no Facebook)", log);
		Assert.Contains ("[facebook] invite not shared (no Facebook)", log);
		game = StartChainTests.NewCareer ();
		int money = DM.playerCareer.money;
		// None of the three home buttons changes the coins: two only log, and the feedback button
		// opens a mail link.
		log = game.Do ("call Home.LeaderboardClicked", "call Home.onButtonAdRewardClicked", "call Home.mailToPGS");
		Assert.Contains ("[leaderboard] shown (no Google Play)", log);
		Assert.Contains ("[ad] no rewarded video to show", log);
		Assert.Contains (log, l => l.StartsWith ("[open url] mailto:feedback"));
		Assert.Equal (money, DM.playerCareer.money);
	}
}
