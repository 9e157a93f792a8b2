// The equipment shop, the inventory and the premium shops, from a new career's home screen (jobs 34-36),
// and the rules under them: role filter, equipped skill sum, matches left on an item, grant per SKU.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using ItemType = ShopDesigner.ShopItemType;

public class ShopInventoryTests
{
	static DataManager DM { get { return DataManager.instance; } }
	static WeldaRel Welda { get { return DM.weldaRel; } }

	static Game Batsman ()
	{
		var game = StartChainTests.NewCareer ();
		DM.playerCareer.playingRole = 0;
		return game;
	}

	/// <summary>
	/// Finds an item by id across every type list in the shop; First throws if no item has that id.
	/// </summary>
	static WorldCupItems Item (int id)
	{
		return ShopDesigner.getInstance ().getShopItems ().Values.SelectMany (l => l.Cast<WorldCupItems> ()).First (i => i.itemId == id);
	}

	[Fact]
	public void ShopShowsTheRolesItemsBuysEquipsAndSavesOrSaysTooFewCoins ()
	{
		var game = Batsman ();
		// Item 0 is the first bat in the batsman's list.
		game.Do ("call Home.shopClicked", "call WorldCupShop.itemClicked 0");
		Assert.Equal ("BATS", game.Text ("Shop/Header"));
		Assert.Equal ("Power +5", game.Text ("Shop/Items/ShopItem(Clone)/panel/textAttribute"));
		Assert.Equal ("POWER CLUB BAT", game.Text ("Shop/Description/textName"));
		Assert.Equal ("20", game.Text ("Shop/Description/textCoinPrice"));
		game.Do ("call ShopItemDescriptionPanel.ItemBought");
		// The 20-coin bat takes the new career's 50 coins to 30; buying it also equips it, and its
		// table entry holds 3 matches.
		Assert.Equal ("30", game.Text ("Shop/Money"));
		Assert.Equal ("SOLD", game.Text ("Shop/Description/soldImage/Text"));
		Assert.Equal (3, Welda.boughtItemTable [1000]);
		Assert.Equal (1000, Welda.equippedItemTable [ItemType.BAT]);
		// the premium bat: two skills, card effects, 160 coins: too dear
		game.Do ("call WorldCupShop.itemClicked 3");
		Assert.Equal ("LEGEND BAT", game.Text ("Shop/Description/textName"));
		Assert.Equal ("Gap Finder", game.Text ("Shop/Description/Cards/Row1/cardName"));
		Assert.Equal ("5%", game.Text ("Shop/Description/Cards/Row1/cardEffect"));
		// x5 is the number of matches this item lasts.
		Assert.Equal ("x5", game.Text ("Shop/Description/textMathcRemaining"));
		game.Do ("call ShopItemDescriptionPanel.ItemBought");
		// The purchase is refused for lack of coins: money stays at 30 and the first bat is the
		// only bought entry.
		Assert.Equal ("Not enough coins to buy this item.", game.Text ("Shop/Description/popup/Text"));
		Assert.Equal (30, DM.playerCareer.money);
		Assert.Single (Welda.boughtItemTable);
		// A new Game on the same saved data continues the career, showing that the coins and the
		// equipped bat were saved.
		new Game (game.data).Do ("call StartScene.continueClicked");
		Assert.Equal (30, DM.playerCareer.money);
		Assert.Equal (1000, Welda.equippedItemTable [ItemType.BAT]);
	}

	[Fact]
	public void InventoryEquipsAndUnequipsWithSkillPreviewHomeStripAndSave ()
	{
		var game = Batsman ();
		// Buys two bats; the second, the catch bat, is equipped in place of the first. Then the
		// inventory opens.
		game.Do ("call Home.shopClicked", "call WorldCupShop.itemClicked 0", "call ShopItemDescriptionPanel.ItemBought",
			"call WorldCupShop.itemClicked 2", "call ShopItemDescriptionPanel.ItemBought", "call ButtonClickEvents.sceneChange Inventory_WC");
		Assert.Equal ("Catch Club Bat", game.Text ("Inventory/Slots/Bat/panel/textName"));
		Assert.Equal ("5", game.Text ("Inventory/Skills/Catch/barValueText"));
		game.Do ("call WorldCupInventory.LoadItemsOfType BAT", "call ItemImageBox.BoughtPanelItemClicked");
		Assert.Equal ("AVAILABLE BATS", game.Text ("Inventory/Bought/Header"));
		Assert.Equal ("POWER CLUB BAT", game.Text ("Inventory/Description/textName"));
		Text power = GameObject.Find ("Inventory/Skills/Power/barValueText").GetComponent<Text> ();
		Text katch = GameObject.Find ("Inventory/Skills/Catch/barValueText").GetComponent<Text> ();
		// Previewing the power bat against the equipped catch bat shows the gain in green (power
		// 5) and the loss in red (catch 0).
		Assert.Equal (("5", Color.green, "0", Color.red), (power.text, power.color, katch.text, katch.color));
		game.Do ("call ShopItemDescriptionPanel.EquipButtonClicked");
		Assert.Equal (1000, Welda.equippedItemTable [ItemType.BAT]);
		Assert.Equal ("5", power.text);
		game.Do ("call ButtonClickEvents.sceneChange Home_WC");
		// The home strip shows the equipped bat's 3 matches left.
		Assert.Equal ("3", game.Text ("Home/Items/Bat/activePanel/matchRemaining"));
		// Unequipping the bat brings power back to 0.
		game.Do ("call ButtonClickEvents.sceneChange Inventory_WC", "call WorldCupInventory.LoadItemsOfType BAT",
			"call ItemImageBox.BoughtPanelItemClicked", "call ShopItemDescriptionPanel.UnEquipButtonClicked");
		Assert.Equal ("0", game.Text ("Inventory/Skills/Power/barValueText"));
		game.Do ("call WorldCupInventory.LoadItemsOfType BAT", "call WorldCupInventory.LoadItemsOfType HELMET");
		Assert.Equal ("NO HELMET TO EQUIP", game.Text ("Inventory/Bought/noItem/Text"));
		// After reloading, no bat is equipped (-1), and both bought bats are still held.
		new Game (game.data).Do ("call StartScene.continueClicked");
		Assert.Null (game.Text ("Home/Items/Bat/activePanel/matchRemaining"));
		Assert.Equal (-1, Welda.equippedItemTable [ItemType.BAT]);
		Assert.Equal (2, Welda.boughtItemTable.Count);
	}

	[Fact]
	public void PremiumShopGoesToTheStoreWhichDoesNotPay ()
	{
		var game = StartChainTests.NewCareer ();
		// Opens the special-offers panel and picks the coin doubler.
		game.Do ("call Home.shopClicked", "call WorldCupShop.premiumShopClicked", "call ShopPremium_WC.activateSpecialHolder",
			"call ShopPremium_WC.itemClicked Premium/Specials/CoinDoubler");
		Assert.Equal ("COIN DOUBLER  $2.99", game.Text ("Premium/Specials/CoinDoubler"));
		Assert.Equal ("$2.99", game.Text ("Premium/Description/Price"));
		// The store reports the purchase unpaid, so no doubler is granted and no bought label
		// appears.
		Assert.Contains ("[store] cc.wc2015.coindoubler not paid", game.Do ("call ShopPremium_WC.buyClicked", "call ShopPremium_WC.popupYes"));
		Assert.Equal (0, DM.doubler);
		Assert.Null (game.Text ("Premium/Specials/CoinDoubler/Image/Text"));
		game.Do ("load ShopPremium", "call ShopPremium.rightClicked");
		Assert.Equal ("500 COINS  $0.99", game.Text ("ShopPremium/coinPack/Text"));
		// The coin pack is not paid either, so money stays at the new career's 50.
		Assert.Contains ("[store] cc_coins_50 not paid", game.Do ("call ShopPremium.buyCoinPack"));
		Assert.Equal (50, DM.playerCareer.money);
	}

	[Fact]
	public void ItemsFollowThePlayersRole ()
	{
		StartChainTests.NewCareer ();
		string[][] seen = new string[3][];
		// Collects the names of the bats listed for each role.
		for (int role = 0; role < 3; role++) {
			DM.playerCareer.playingRole = role;
			seen [role] = ShopDesigner.getInstance ().getIdsOfItemOfType (ItemType.BAT).Cast<int> ().Select (id => Item (id).itemName).ToArray ();
		}
		// Roles 0 and 1 see 9 items each and role 2 sees 14; the catch and throw bats appear for
		// both roles 0 and 1.
		Assert.Equal (new[] { 9, 9, 14 }, seen.Select (s => s.Length));
		Assert.Contains ("Legend Bat", seen [0]);
		Assert.DoesNotContain ("Swing Club Bat", seen [0]);
		Assert.Contains ("Legend Kit Bag", seen [1]);
		Assert.DoesNotContain ("Power Pro Bat", seen [1]);
		Assert.True (new[] { "Catch Club Bat", "Throw Pro Bat" }.All (n => seen [0].Contains (n) && seen [1].Contains (n)));
	}

	[Fact]
	public void EquippedItemsSumTheirSkillsAndCardChances ()
	{
		StartChainTests.NewCareer ();
		// equipItem puts each item in its type's slot. calculateSkillWeldaRel then sums the
		// equipped skills and card chances, and the getters are read only after that call.
		foreach (int id in new[] { 8015, 8002, 4000, 5004 })
			Welda.equipItem (Item (id));
		Welda.calculateSkillWeldaRel ();
		Assert.Equal (new float[] { 10, 10, 10, 10, 8, 0 }, new[] { Welda.getPowerSkill (), Welda.getTimingSkill (), Welda.getAccuracySkill (),
			Welda.getSwingSkill (), Welda.getCatchSkill (), Welda.getThrowSkill () });
		Assert.Equal (5f, Welda.getActiveCardEffectsBat () [Cards.ActiveCards.GAP_FINDER_BATTING]);
		Assert.Equal (5f, Welda.getActiveCardEffectsBowl () [Cards.ActiveCards.SWING_BOOST_BOWLING]);
		// Clearing the bat slot and recalculating drops both power and the gap-finder chance to 0,
		// so both came from the bat.
		Welda.equippedItemTable [ItemType.BAT] = -1;
		Welda.calculateSkillWeldaRel ();
		Assert.Equal (0f, Welda.getPowerSkill ());
		Assert.Equal (0f, Welda.getActiveCardEffectsBat () [Cards.ActiveCards.GAP_FINDER_BATTING]);
	}

	[Fact]
	public void AnEquippedItemLastsItsMatchesThenGoes ()
	{
		StartChainTests.NewCareer ();
		// Items 1000 and 8002 last 3 and 5 matches.
		Assert.Equal ((3, 5), (Item (1000).matchCount, Item (8002).matchCount));
		Welda.buyItem (1000, 3);
		Welda.buyItem (1001, 3);
		Welda.equipItem (Item (1000));
		// Each consumption takes one match off the equipped item only: 1000 goes from 3 to 2 to 1,
		// while the unequipped 1001 stays at 3.
		Welda.ConsumeItemForSingleMatch ();
		Welda.ConsumeItemForSingleMatch ();
		Assert.Equal ((1, 3), (Welda.boughtItemTable [1000], Welda.boughtItemTable [1001]));
		// The last match removes 1000 from the bought table and empties the bat slot.
		Welda.ConsumeItemForSingleMatch ();
		Assert.False (Welda.boughtItemTable.ContainsKey (1000));
		Assert.Equal (-1, Welda.equippedItemTable [ItemType.BAT]);
	}

	[Fact]
	public void EachPaidSkuGrantsWhatItSays ()
	{
		var game = StartChainTests.NewCareer ();
		DM.playerCareer.playingRole = 0;
		game.Do ("load ShopPremium_WC");
		int money = DM.playerCareer.money, cards = DM.inventory.cards.getActiveCardCount (Cards.ActiveCards.SWING_BOOST_BOWLING);
		// money += coins moves the expected total on before each comparison, so each coin SKU is
		// checked against the running sum.
		foreach (var (sku, coins) in new[] { ("coin100", 500), ("coin200", 1100), ("coin300", 1800), ("coin1000", 6500), ("coin15000", 15000) }) {
			CCIAP.completeForTest ("cc.wc2015." + sku, true);
			Assert.Equal (money += coins, DM.playerCareer.money);
		}
		// These six grant items, cards and flags but no coins, as the unchanged money below shows.
		foreach (string sku in new[] { "coindoubler", "allrounder", "removeads", "cardshark", "specialpack", "gambit" })
			CCIAP.completeForTest ("cc.wc2015." + sku, sku == "cardshark" || sku == "specialpack" || sku == "gambit");
		Assert.Equal ((1, 1, true), (DM.doubler, DM.careerEnd, DM.playerHistory.removeAds));
		Assert.Equal (money, DM.playerCareer.money);
		Assert.Equal (cards + 1, DM.inventory.cards.getActiveCardCount (Cards.ActiveCards.SWING_BOOST_BOWLING));
		// The bundles put exactly these ten items in the bought table, each with 3 matches.
		Assert.Equal (new[] { 1000, 2001, 3000, 5001, 4000, 6001, 8001, 8015, 8029, 8035 }, Welda.boughtItemTable.Keys);
		Assert.All (Welda.boughtItemTable.Values, n => Assert.Equal (3, n));
		game.Do ("call ShopPremium_WC.activateSpecialHolder");
		// The doubler now shows as bought.
		Assert.Equal ("BOUGHT", game.Text ("Premium/Specials/CoinDoubler/Image/Text"));
		game.Do ("load ShopPremium");
		int sp = DM.playerHistory.skillPoints;
		CCIAP.completeForTest ("cc_skill_points_20", true);
		CCIAP.completeForTest ("cc_skill_boost", false);
		// The two coin-free SKUs add 50 skill points and set the skill boost.
		Assert.Equal ((sp + 50, true), ((int)DM.playerHistory.skillPoints, DM.playerHistory.skillBoost));
	}
}
