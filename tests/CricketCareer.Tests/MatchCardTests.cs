// Match cards and active cards: the pre-match card selection and the in-match card drawer.
using Xunit;

public class MatchCardTests
{
	static DataManager DM { get { return DataManager.instance; } }
	static Cards C { get { return DM.inventory.cards; } }

	// a new career with the second team (it plays on day 1), the practice skipped by the match-day screen's "no",
	// then the day's matches: MatchSim for the player's match, which waits at the card selection
	static Game MatchDay ()
	{
		var game = new Game ();
		game.Do ("call StartScene.playClicked", "call CountrySelection.ArrowRightButton", "call CountrySelection.ContinueButton",
			"input InputField Ravi", "call ButtonClickEvents.initializePlayer", "call PlayerInfo_WC.continueClicked", "call QualitySettingsController.continueClicked",
			"call NewsShowController.closeClicked", "call Home.playButtonClicked", "call AllWeekMatchDisplay_WC.noClicked",
			"call Home.playButtonClicked", "call AllWeekMatchDisplay_WC.startOfContinueClicked",
			"call AllWeekMatchDisplay_WC.continueClicked", "call AllWeekMatchDisplay_WC.continueClicked");
		Assert.Equal ("MatchSim", game.Scene);
		// A new career starts with 50 coins.
		Assert.Equal ("50", game.Text ("MatchPreUIPanel/Coins"));
		return game;
	}

	[Fact]
	public void PreMatchCardIsBoughtEquippedAndConsumedAtMatchStart ()
	{
		var game = MatchDay ();
		game.Do ("call MatchCadSelection.MatchCardSelectButton1Action");
		Assert.Equal ("EFFECTIVE BATSMAN", game.Text ("MatchPreUIPanel/Description/Panel/Header"));
		Assert.Equal ("Provides a boost to your batting abilities for the match", game.Text ("MatchPreUIPanel/Description/Panel/Text"));
		game.Do ("call page1Script.BuyButtonAction", "call page1Script.PopUpOkButton");
		// EFFECTIVE BATSMAN costs 25: 50 - 25 = 25 left.
		Assert.Equal ("25", game.Text ("MatchPreUIPanel/Coins"));
		Assert.Equal ("1", game.Text ("MatchPreUIPanel/MatchCadSelection/Card0/Count/Text"));
		Assert.Equal (Cards.MatchCards.CV_BOOST_BATTING, page1Script.Instance.GetSelectedMatchCard ());
		game.Do ("call page1Script.UnEquipButton");
		Assert.Equal (Cards.MatchCards.NONE, page1Script.Instance.GetSelectedMatchCard ());
		// ContinueButtonAction uses up the equipped card. The count drops to 0, MatchSim keeps the
		// card, and the pre-match panel with its coin text goes away.
		game.Do ("call page1Script.EquipButton", "call page1Script.ContinueButtonAction");
		Assert.Null (game.Text ("MatchPreUIPanel/Coins"));
		Assert.Equal (0, C.getMatchCardCount (Cards.MatchCards.CV_BOOST_BATTING));
		Assert.Equal (Cards.MatchCards.CV_BOOST_BATTING, MatchSim.Instance.cardMatchCard);
	}

	[Fact]
	public void CardCostsItsPriceAndNeedsTheCoins ()
	{
		var game = MatchDay ();
		game.Do ("call MatchCadSelection.MatchCardSelectButton7Action", "call page1Script.BuyButtonAction", "call page1Script.PopUpOkButton");
		Assert.Equal (50 - C.getMatchCardPrice (Cards.MatchCards.ALL_TURN_PLAY), DM.playerCareer.money);
		// 10 coins left: no confirmation (whose OK button buys), the notification instead
		game.Do ("call page1Script.BuyButtonAction");
		// The confirmation panel stays shut, so its OK button can't make a purchase.
		Assert.False (page1Script.Instance.BuyConfirmationPanel.activeSelf);
		Assert.Equal ("Not Enough Coin !", NotificationBarCenter.getInstance ().notificationText.text);
		// The first card cost 40 (50 - 40 = 10). Coins and the card count are unchanged by the
		// refused second purchase.
		Assert.Equal (10, DM.playerCareer.money);
		Assert.Equal (1, C.getMatchCardCount (Cards.MatchCards.ALL_TURN_PLAY));
	}

	[Fact]
	public void DrawerBuysAndEquipsAnActiveCardUsedAtTheUsersTurn ()
	{
		UnityEngine.Random.InitState (2);	// a toss and balls where the player's first turn is his batting
		var game = MatchDay ();
		game.Do ("call page1Script.ContinueButtonAction", "call MatchSim.ButtonCard");
		Assert.True (MatchSim.Instance.checkUserBatting ());
		Cards.ActiveCards card = Cards.ActiveCards.NOTOUT_BATTING;
		game.Do ("call ActiveCardSelection.ActiveCardSelectButton1Action", "call MatchSim.BuyButton", "call MatchSim.PopUpOkButton");
		Assert.Equal (C.getActiveCardName (card).ToUpper (), game.Text ("CardDrawer/ActiveCardPanel/Description/Header"));
		// The active card costs 10: 50 - 10 = 40.
		Assert.Equal ("40", game.Text ("CardDrawer/ActiveCardPanel/Coins"));
		Assert.Equal ("1", game.Text ("CardDrawer/ActiveCardPanel/Cards/Panel/Batting/ActiveCardSelection/Card0/Count/Text"));
		Assert.Equal (card, page1Script.Instance.GetSelectedActiveCard ());
		game.Do ("call MatchSim.ButtonShopCard");
		Assert.Equal ("Shot+", game.Text ("ShopCardCanvas/Panel/nameTexts0"));
		game.Do ("call MatchSim.ButtonContinue");
		// The continue button arms the equipped card for the user's next turn.
		Assert.True (MatchSim.Instance.activeCardUse);
		// the user's turn: the flow takes the equipped card after its continue button and uses it up with the turn
		// (its minigames end untouched: a missed ball), then ConsumeActiveCard
		Assert.Contains ("[analytics] CONSUME_CARD Active Card Name=" + C.getActiveCardName (card), game.Do ("call MatchSim.btnContinuePressed", "wait 30"));
		// After use, MatchSim keeps the card, the count is 0 and the selection is cleared.
		Assert.Equal (card, MatchSim.Instance.cardActiveCard);
		Assert.Equal (0, C.getActiveCardCount (card));
		Assert.Equal (Cards.ActiveCards.NONE, page1Script.Instance.GetSelectedActiveCard ());
	}
}
