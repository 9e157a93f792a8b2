// Rules of gifts and shop prices, through the game's own classes (reached by name: they build with DataManager).
using System;
using System.Collections;
using System.Reflection;
using Xunit;

public class ShopGiftTests
{
	static dynamic DM { get { return ChainFact.DM; } }
	static Type T (string name) { return Type.GetType (name + ", CricketCareer"); }
	static ArrayList Gifts (string type, string method) { return (ArrayList)T (type).GetMethod (method).Invoke (null, null); }

	[ChainFact]
	public void PerMatchGiftsFollowThePerformanceAndSplitSkillPointsAndCoins ()
	{
		StartChainTests.NewCareer ();
		DM.matchManger.playerMatch = (dynamic)Activator.CreateInstance (T ("Match"), 0, 1, 2);
		dynamic info = Activator.CreateInstance (T ("MatchSim+UserPlayInfo"));
		DM.matchManger.playerMatch.userPlayInfo = info;
		DM.playerCareer.playingRole = 0;
		info.playerBatRun = 30;
		Assert.Empty (Gifts ("PerMatchGifts", "getPerMatchGifts"));
		info.playerBatRun = 104;
		info.playerBowlWicket = 4;
		dynamic gift = Gifts ("PerMatchGifts", "getPerMatchGifts") [0];
		Assert.Equal ("Score century in a match", (string)gift.name);
		DM.playerCareer.playingRole = 2;
		Assert.Equal (2, Gifts ("PerMatchGifts", "getPerMatchGifts").Count);
		// bowler, 3 wickets: a gold gift, skill points two times in three, else coins; granted at once
		DM.playerCareer.playingRole = 1;
		info.playerBowlWicket = 3;
		int money = DM.playerCareer.money, sp = DM.playerHistory.skillPoints, sps = 0;
		for (int i = 0; i < 600; i++) {
			gift = Gifts ("PerMatchGifts", "getPerMatchGifts") [0];
			Assert.Equal ("Take 3 wickets in a match", (string)gift.name);
			Assert.True (gift.sp != gift.coin);
			Assert.Equal (gift.sp ? 2 : 25, (int)gift.reward);
			if (gift.sp) sps++;
		}
		Assert.InRange (sps, 340, 450);
		Assert.Equal (sp + 2 * sps, (int)DM.playerHistory.skillPoints);
		Assert.Equal (money + 25 * (600 - sps), (int)DM.playerCareer.money);
	}

	[ChainFact]
	public void CareerGiftsComeOncePerMilestoneOfMatches ()
	{
		StartChainTests.NewCareer ();
		DM.playerCareer.playingRole = 0;
		DM.playerCareer.playerBatStats.matches = 12;
		dynamic first = Gifts ("CareerGifts", "getCareerGifts") [0], second = Gifts ("CareerGifts", "getCareerGifts") [0];
		Assert.Empty (Gifts ("CareerGifts", "getCareerGifts"));
		Assert.Equal ("Play 5 matches", (string)first.name);
		Assert.Equal ("Play 10 matches", (string)second.name);
		Assert.True (first.card && second.card);
		Assert.Equal (2, (int)second.reward);
		Assert.EndsWith ("_BATTING", second.cardName.ToString ());
		Assert.True (DM.inventory.cards.getActiveCardCount (second.cardName) >= 2);
	}

	[ChainFact]
	public void ItemPriceGrowsWithTheEnhancement ()
	{
		MethodInfo price = T ("ShopDesigner").GetMethod ("CalculatePriceOfItem", BindingFlags.NonPublic | BindingFlags.Instance);
		object shop = Activator.CreateInstance (T ("ShopDesigner"));
		Func<int, bool, int, float> cost = (power, hybrid, cards) => {
			dynamic item = Activator.CreateInstance (T ("WorldCupItems"));
			item.power = power;
			item.hybridItem = hybrid;
			if (cards > 0) item.itemCardEffects = (dynamic)Array.CreateInstance (T ("WorldCupItems+ItemCardEffect"), cards);
			return (float)price.Invoke (shop, new object[] { item });
		};
		Assert.Equal (40f, cost (10, false, 0));     // under 25: 4 a point
		Assert.Equal (260f, cost (40, false, 0));    // under 50: 6 a point, +20 over 30
		Assert.Equal (600f, cost (70, false, 0));    // 8 a point, +40 over 60
		Assert.Equal (60f + 20f, cost (10, true, 1)); // hybrid x1.5, +20 a card effect
		Assert.Equal (40f + 90f, cost (10, false, 3)); // three card effects: +30 more
	}
}
