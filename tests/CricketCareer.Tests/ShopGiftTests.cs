// Rules of gifts and shop prices.
using System;
using System.Collections;
using System.Reflection;
using Xunit;

public class ShopGiftTests
{
	static DataManager DM { get { return DataManager.instance; } }

	[Fact]
	public void PerMatchGiftsFollowThePerformanceAndSplitSkillPointsAndCoins ()
	{
		StartChainTests.NewCareer ();
		DM.matchManger.playerMatch = new Match (0, 1, 2);
		var info = new MatchSim.UserPlayInfo ();
		DM.matchManger.playerMatch.userPlayInfo = info;
		DM.playerCareer.playingRole = 0;
		info.playerBatRun = 30;
		// Role 0 with 30 runs and no wickets earns no gift.
		Assert.Empty (PerMatchGifts.getPerMatchGifts ());
		info.playerBatRun = 104;
		info.playerBowlWicket = 4;
		// With 104 runs and 4 wickets, role 0's first gift is the century; role 2 earns two gifts
		// from the same figures.
		dynamic gift = PerMatchGifts.getPerMatchGifts () [0];
		Assert.Equal ("Score century in a match", (string)gift.name);
		DM.playerCareer.playingRole = 2;
		Assert.Equal (2, PerMatchGifts.getPerMatchGifts ().Count);
		// bowler, 3 wickets: a gold gift, skill points two times in three, else coins; granted at once
		DM.playerCareer.playingRole = 1;
		info.playerBowlWicket = 3;
		int money = DM.playerCareer.money, sp = DM.playerHistory.skillPoints, sps = 0;
		// Every call grants its gift at once, so 600 draws add up. Each skill-point draw adds 2
		// points and each other draw pays 25 coins; for example, 400 skill-point draws give 800
		// points and 200 × 25 = 5000 coins.
		for (int i = 0; i < 600; i++) {
			gift = PerMatchGifts.getPerMatchGifts () [0];
			Assert.Equal ("Take 3 wickets in a match", (string)gift.name);
			Assert.True (gift.sp != gift.coin);
			Assert.Equal (gift.sp ? 2 : 25, (int)gift.reward);
			if (gift.sp) sps++;
		}
		// Two in three of 600 is 400; the range allows for chance.
		Assert.InRange (sps, 340, 450);
		Assert.Equal (sp + 2 * sps, (int)DM.playerHistory.skillPoints);
		Assert.Equal (money + 25 * (600 - sps), (int)DM.playerCareer.money);
	}

	[Fact]
	public void CareerGiftsComeOncePerMilestoneOfMatches ()
	{
		StartChainTests.NewCareer ();
		DM.playerCareer.playingRole = 0;
		DM.playerCareer.playerBatStats.matches = 12;
		// At 12 matches both the 5- and 10-match milestones are due. Each call hands out the next
		// one, and a third call finds none left.
		dynamic first = CareerGifts.getCareerGifts () [0], second = CareerGifts.getCareerGifts () [0];
		Assert.Empty (CareerGifts.getCareerGifts ());
		Assert.Equal ("Play 5 matches", (string)first.name);
		Assert.Equal ("Play 10 matches", (string)second.name);
		Assert.True (first.card && second.card);
		Assert.Equal (2, (int)second.reward);
		Assert.EndsWith ("_BATTING", second.cardName.ToString ());
		Assert.True (DM.inventory.cards.getActiveCardCount (second.cardName) >= 2);
	}

	[Fact]
	public void ItemPriceGrowsWithTheEnhancement ()
	{
		MethodInfo price = typeof (ShopDesigner).GetMethod ("CalculatePriceOfItem", BindingFlags.NonPublic | BindingFlags.Instance);
		object shop = new ShopDesigner ();
		// Builds a fresh item on each call. Only the length of the card-effect array is set, and
		// with no cards the array is not set at all.
		Func<int, bool, int, float> cost = (power, hybrid, cards) => {
			var item = new WorldCupItems ();
			item.power = power;
			item.hybridItem = hybrid;
			if (cards > 0) item.itemCardEffects = new WorldCupItems.ItemCardEffect[cards];
			return (float)price.Invoke (shop, new object[] { item });
		};
		Assert.Equal (40f, cost (10, false, 0));     // under 25: 4 a point
		Assert.Equal (260f, cost (40, false, 0));    // under 50: 6 a point, +20 over 30
		Assert.Equal (600f, cost (70, false, 0));    // 8 a point, +40 over 60
		Assert.Equal (60f + 20f, cost (10, true, 1)); // hybrid x1.5, +20 a card effect
		Assert.Equal (40f + 90f, cost (10, false, 3)); // three card effects: +30 more
	}
}
