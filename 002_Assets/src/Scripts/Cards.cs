/*
 * Keeps the card catalogue and the player's card inventory for two card families: tournament-level
 * active cards and match-level cards. The constructor fills price, description and name tables for
 * every enum value, NONE included at price 0, so each lookup method finds every defined card.
 * Buying raises a per-card count and subtracts the price from
 * DataManager.instance.playerCareer.money. Adding raises the count without charging. Consuming
 * lowers it, but never below zero. The role filters and the definition lists read these same
 * tables for display.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

[System.Serializable]
public class Cards {

	//tournament level cards
	public enum ActiveCards{NONE, NOTOUT_BATTING, GAP_FINDER_BATTING, CONTACT_BOOST_BATTING,
		PERFECT_ACCURACY_METER_BOWLING, SWING_BOOST_BOWLING, NO_BOUNDARIES_BOWLING};
	/// <summary>
	/// Owned count per active card. A key appears only after the first buy or add, and consuming
	/// leaves the key in place at zero rather than removing it.
	/// </summary>
	public Dictionary<ActiveCards, int> activeCardsPurchased;

	//match level cards
	public enum MatchCards{NONE, CV_BOOST_BATTING, POWER_BOOST_BATTING, CONTACT_BALL_SPEED_BATTING , 
		GREEN_INCREASE_BOWLING, RED_DECREASE_BOWLING, CV_BOOST_BOWLING, ALL_TURN_PLAY};
	/// <summary>
	/// Owned count per match card, kept the same way as activeCardsPurchased.
	/// </summary>
	public Dictionary<MatchCards, int> matchCardsPurchased;
	public Dictionary<MatchCards, int> matchCardsPrice;
	public Dictionary<MatchCards, string> matchCardsDescription;
	public Dictionary<MatchCards, string> matchCardsName;

	//price and description dictionary
	public Dictionary<ActiveCards, int> activeCardsPrice;
	public Dictionary<ActiveCards, string> activeCardsDescription;
	public Dictionary<ActiveCards, string> activeCardsName;

	/// <summary>
	/// Every table must exist before the Init methods run, because they only call Add on them.
	/// Calling any Init method a second time on the same object throws ArgumentException from
	/// Dictionary.Add, since each key is already present.
	/// </summary>
	public Cards(){
		activeCardsPurchased = new Dictionary<ActiveCards, int> ();
		matchCardsPurchased = new Dictionary<MatchCards, int> ();

		activeCardsPrice = new Dictionary<ActiveCards, int> ();
		activeCardsDescription = new Dictionary<ActiveCards, string> ();
		activeCardsName = new Dictionary<ActiveCards, string> ();

		matchCardsPrice = new Dictionary<MatchCards, int> ();
		matchCardsDescription = new Dictionary<MatchCards, string> ();
		matchCardsName = new Dictionary<MatchCards, string> ();

		InitActiveCards ();
		InitMatchCards ();
		InitAllTurnPlayCard ();
	}

	/// <summary>
	/// Registers ALL_TURN_PLAY, the one match card not set up in InitMatchCards. Without it, price,
	/// name and description lookups for that card would throw KeyNotFoundException.
	/// </summary>
	public void InitAllTurnPlayCard(){
		matchCardsPrice.Add (MatchCards.ALL_TURN_PLAY, 40);
		matchCardsDescription.Add (MatchCards.ALL_TURN_PLAY, "Lets you play every ball in a match");
		matchCardsName.Add (MatchCards.ALL_TURN_PLAY, "Every Baller");
	}


	public void InitMatchCards(){
		matchCardsPrice.Add (MatchCards.CV_BOOST_BATTING, 25);
		matchCardsDescription.Add (MatchCards.CV_BOOST_BATTING, "Provides a boost to your batting abilities for the match");
		matchCardsName.Add (MatchCards.CV_BOOST_BATTING, "Effective Batsman");

		matchCardsPrice.Add (MatchCards.POWER_BOOST_BATTING, 25);
		matchCardsDescription.Add (MatchCards.POWER_BOOST_BATTING, "Allows you to play more powerful shots during the match");
		matchCardsName.Add (MatchCards.POWER_BOOST_BATTING, "Power+");

		matchCardsPrice.Add (MatchCards.CONTACT_BALL_SPEED_BATTING, 25);
		matchCardsDescription.Add (MatchCards.CONTACT_BALL_SPEED_BATTING, "Increases the contact ability of all your shots for the match");
		matchCardsName.Add (MatchCards.CONTACT_BALL_SPEED_BATTING, "Contact+");

		matchCardsPrice.Add (MatchCards.GREEN_INCREASE_BOWLING, 25);
		matchCardsDescription.Add (MatchCards.GREEN_INCREASE_BOWLING, "Increases your chances of taking wickets in the match");
		matchCardsName.Add (MatchCards.GREEN_INCREASE_BOWLING, "Wicket Taking");

		matchCardsPrice.Add (MatchCards.RED_DECREASE_BOWLING, 25);
		matchCardsDescription.Add (MatchCards.RED_DECREASE_BOWLING, "Reduces your chances of getting hit for a boundary during the match");
		matchCardsName.Add (MatchCards.RED_DECREASE_BOWLING, "Boundary Wall");

		matchCardsPrice.Add (MatchCards.CV_BOOST_BOWLING, 25);
		matchCardsDescription.Add (MatchCards.CV_BOOST_BOWLING, "Increases the overall ability of your bowler for the match");
		matchCardsName.Add (MatchCards.CV_BOOST_BOWLING, "Effective Bowler");

		// NONE gets price 0 and a single-space name and description. Code that passes NONE
		// therefore reads blank text and costs nothing, for example Card.buy with both of its
		// fields left at NONE.
		matchCardsPrice.Add (MatchCards.NONE, 0);
		matchCardsDescription.Add (MatchCards.NONE, " ");
		matchCardsName.Add (MatchCards.NONE, " ");
	}

	public void InitActiveCards(){

		activeCardsPrice.Add (ActiveCards.NOTOUT_BATTING, 10);
		activeCardsDescription.Add (ActiveCards.NOTOUT_BATTING, "Prevents you from getting out on the next delivery");
		activeCardsName.Add (ActiveCards.NOTOUT_BATTING, "Invincibility");

		activeCardsPrice.Add (ActiveCards.GAP_FINDER_BATTING, 10);
		activeCardsDescription.Add (ActiveCards.GAP_FINDER_BATTING, "Ensures you face the largest possible gap in the color");
		activeCardsName.Add (ActiveCards.GAP_FINDER_BATTING, "Gap Finder");

		activeCardsPrice.Add (ActiveCards.CONTACT_BOOST_BATTING, 10);
		activeCardsDescription.Add (ActiveCards.CONTACT_BOOST_BATTING, "Allows you to hit an almost perfect shot");
		activeCardsName.Add (ActiveCards.CONTACT_BOOST_BATTING, "Shot+");

		activeCardsPrice.Add (ActiveCards.PERFECT_ACCURACY_METER_BOWLING, 10);
		activeCardsDescription.Add (ActiveCards.PERFECT_ACCURACY_METER_BOWLING, "Sets your bowling meter accuracy to maximum for the delivery");
		activeCardsName.Add (ActiveCards.PERFECT_ACCURACY_METER_BOWLING, "Accuracy+");

		activeCardsPrice.Add (ActiveCards.SWING_BOOST_BOWLING, 10);
		activeCardsDescription.Add (ActiveCards.SWING_BOOST_BOWLING, "Allows you to bowl the ball with maximum possible swing ");
		activeCardsName.Add (ActiveCards.SWING_BOOST_BOWLING, "Swing+");

		activeCardsPrice.Add (ActiveCards.NO_BOUNDARIES_BOWLING, 10);
		activeCardsDescription.Add (ActiveCards.NO_BOUNDARIES_BOWLING, "Allows you to bowl a very efficient delivery with a high probability of taking a wicket");
		activeCardsName.Add (ActiveCards.NO_BOUNDARIES_BOWLING, "Prevent and Attack");

		// Same blank, zero-price entry for ActiveCards.NONE.
		activeCardsPrice.Add (ActiveCards.NONE, 0);
		activeCardsDescription.Add (ActiveCards.NONE, " ");
		activeCardsName.Add (ActiveCards.NONE, " ");

	}

	/// <summary>
	/// Adds one card and charges its listed price once. For example, a first purchase of
	/// NOTOUT_BATTING with 50 money leaves 40 money and a count of 1. The price comes from
	/// getActiveCardPrice, so the card must be present in activeCardsPrice.
	/// </summary>
	public void buyActiveCard(ActiveCards activeCard){
		if (activeCardsPurchased.ContainsKey (activeCard)) {
			activeCardsPurchased [activeCard]++;
			DataManager.instance.playerCareer.money = DataManager.instance.playerCareer.money - getActiveCardPrice (activeCard);
		} else {
			activeCardsPurchased.Add (activeCard, 1);
			DataManager.instance.playerCareer.money = DataManager.instance.playerCareer.money - getActiveCardPrice (activeCard);
		}
	}

	/// <summary>
	/// Match-card counterpart of buyActiveCard: one card for one price, e.g. POWER_BOOST_BATTING
	/// takes 25 from the player's money.
	/// </summary>
	public void buyMatchCard(MatchCards matchCard){
		if (matchCardsPurchased.ContainsKey (matchCard)) {
			matchCardsPurchased [matchCard]++;
			DataManager.instance.playerCareer.money = DataManager.instance.playerCareer.money - getMatchCardPrice (matchCard);
		} else {
			matchCardsPurchased.Add (matchCard, 1);
			DataManager.instance.playerCareer.money = DataManager.instance.playerCareer.money - getMatchCardPrice (matchCard);
		}
	}

	/// <summary>
	/// Grants cards without touching money. The amount is added as given, so a negative amount
	/// lowers the count and can take it below zero, unlike consumeActiveCard.
	/// </summary>
	public void addActiveCard(ActiveCards activeCard,int amount){
		if (activeCardsPurchased.ContainsKey (activeCard)) {
			activeCardsPurchased [activeCard]+=amount;
		} else {
			activeCardsPurchased.Add (activeCard, amount);
		}
	}

	public void addMatchCard(MatchCards matchCard,int amount){
		if (matchCardsPurchased.ContainsKey (matchCard)) {
			matchCardsPurchased [matchCard]+=amount;
		} else {
			matchCardsPurchased.Add (matchCard, amount);
		}
	}

	/// <summary>
	/// Charges price times amount in one step: 3 GAP_FINDER_BATTING cards cost 10 * 3 = 30 and
	/// raise the count by 3.
	/// </summary>
	public void buyMultipleActiveCard(ActiveCards activeCard, int amount){
		if (activeCardsPurchased.ContainsKey (activeCard)) {
			activeCardsPurchased [activeCard] += amount;
			DataManager.instance.playerCareer.money = DataManager.instance.playerCareer.money - getActiveCardPrice (activeCard)*amount;
		} else {
			activeCardsPurchased.Add (activeCard, amount);
			DataManager.instance.playerCareer.money = DataManager.instance.playerCareer.money - getActiveCardPrice (activeCard)*amount;
		}
	}

	/// <summary>
	/// Same as buyMultipleActiveCard but for match cards, e.g. 2 CV_BOOST_BOWLING cost 25 * 2 = 50.
	/// </summary>
	public void buyMultipleMatchCard(MatchCards matchCard, int amount){
		if (matchCardsPurchased.ContainsKey (matchCard)) {
			matchCardsPurchased [matchCard] += amount;
			DataManager.instance.playerCareer.money = DataManager.instance.playerCareer.money - getMatchCardPrice (matchCard)*amount;
		} else {
			matchCardsPurchased.Add (matchCard, amount);
			DataManager.instance.playerCareer.money = DataManager.instance.playerCareer.money - getMatchCardPrice (matchCard)*amount;
		} 
	}

	/// <summary>
	/// Uses up one card. Mathf.Max holds the count at 0 when none are left, and a card never bought
	/// or added is ignored, so no key is created.
	/// </summary>
	public void consumeActiveCard(ActiveCards activeCard){
		if (activeCardsPurchased.ContainsKey (activeCard)) {
			activeCardsPurchased [activeCard] = Mathf.Max(0, activeCardsPurchased [activeCard]-1);
		}
	}

	/// <summary>
	/// Match-card counterpart of consumeActiveCard, with the same floor at zero.
	/// </summary>
	public void consumeMatchCard(MatchCards matchCard){
		if (matchCardsPurchased.ContainsKey (matchCard)) {
			matchCardsPurchased [matchCard]=Mathf.Max(0,matchCardsPurchased [matchCard]-1);
		}
	}

	/// <summary>
	/// Returns 0 for a card with no entry, so callers need not check ContainsKey themselves.
	/// </summary>
	public int getActiveCardCount(ActiveCards activeCard){
		if (activeCardsPurchased.ContainsKey (activeCard) == false || activeCardsPurchased [activeCard] == 0) {
			return 0;
		} else {
			return activeCardsPurchased [activeCard];
		}
	}

	public int getMatchCardCount(MatchCards matchCard){
		if (matchCardsPurchased.ContainsKey (matchCard) == false || matchCardsPurchased [matchCard] == 0) {
			return 0;
		} else {
			return matchCardsPurchased [matchCard];
		}
	}

	/// <summary>
	/// Reads the catalogue directly and throws KeyNotFoundException for a value the constructor did
	/// not register. Every current ActiveCards value is registered.
	/// </summary>
	public int getActiveCardPrice(ActiveCards activeCard){
		return activeCardsPrice [activeCard];
	}

	/// <summary>
	/// Role 0 yields the three batting cards and role 1 the three bowling cards. Any other value,
	/// negatives included, yields all six. NONE is never returned.
	/// </summary>
	public List<ActiveCards> getActiveCardTypesByRole(int role){

		List<ActiveCards> activeCards = new List<ActiveCards> ();

		//batsman
		if (role == 0) {
			activeCards.Add (ActiveCards.CONTACT_BOOST_BATTING);
			activeCards.Add (ActiveCards.GAP_FINDER_BATTING);
			activeCards.Add (ActiveCards.NOTOUT_BATTING);
		} else if (role == 1) {
			activeCards.Add (ActiveCards.PERFECT_ACCURACY_METER_BOWLING);
			activeCards.Add (ActiveCards.SWING_BOOST_BOWLING);
			activeCards.Add (ActiveCards.NO_BOUNDARIES_BOWLING);
		} else {
			activeCards.Add (ActiveCards.CONTACT_BOOST_BATTING);
			activeCards.Add (ActiveCards.GAP_FINDER_BATTING);
			activeCards.Add (ActiveCards.NOTOUT_BATTING);

			activeCards.Add (ActiveCards.PERFECT_ACCURACY_METER_BOWLING);
			activeCards.Add (ActiveCards.SWING_BOOST_BOWLING);
			activeCards.Add (ActiveCards.NO_BOUNDARIES_BOWLING);
		}

		return activeCards;

	}

	/// <summary>
	/// Same role split for match cards. Role 0 gives ALL_TURN_PLAY plus three batting cards, and
	/// role 1 gives ALL_TURN_PLAY plus three bowling cards. Any other role gives all seven non-NONE
	/// cards, with ALL_TURN_PLAY listed once.
	/// </summary>
	public List<MatchCards> getMatchCardTypesByRole(int role){
		List<MatchCards> matchCards = new List<MatchCards> ();

		//batsman
		if (role == 0) {

			matchCards.Add (MatchCards.ALL_TURN_PLAY);
			matchCards.Add (MatchCards.CONTACT_BALL_SPEED_BATTING);
			matchCards.Add (MatchCards.CV_BOOST_BATTING);
			matchCards.Add (MatchCards.POWER_BOOST_BATTING);

		} else if (role == 1) {

			matchCards.Add (MatchCards.RED_DECREASE_BOWLING);
			matchCards.Add (MatchCards.ALL_TURN_PLAY);
			matchCards.Add (MatchCards.CV_BOOST_BOWLING);
			matchCards.Add (MatchCards.GREEN_INCREASE_BOWLING);

		} else {
			matchCards.Add (MatchCards.ALL_TURN_PLAY);
			matchCards.Add (MatchCards.CONTACT_BALL_SPEED_BATTING);
			matchCards.Add (MatchCards.CV_BOOST_BATTING);
			matchCards.Add (MatchCards.POWER_BOOST_BATTING);

			matchCards.Add (MatchCards.RED_DECREASE_BOWLING);
			matchCards.Add (MatchCards.CV_BOOST_BOWLING);
			matchCards.Add (MatchCards.GREEN_INCREASE_BOWLING);
		}

		return matchCards;
	}

	public string getActiveCardDescription(ActiveCards activeCard){
		return activeCardsDescription [activeCard];
	}

	public string getActiveCardName(ActiveCards activeCard){
		return activeCardsName [activeCard];
	}

	//match cards
	public int getMatchCardPrice(MatchCards matchcard){
		return matchCardsPrice [matchcard];

	}

	public string getMatchCardDescription(MatchCards matchCard){
		return matchCardsDescription [matchCard];
	}

	public string getMatchCardName(MatchCards matchCard){
		return matchCardsName [matchCard];
	}

	//Get all the active cards defined in the game
	public ArrayList getActiveCardDefinations(){
		ArrayList cards=new ArrayList();
		// Walks the keys of the name table, so NONE is included as an entry with a blank name and
		// price 0. Each entry copies the name, description and price, plus the player's current
		// count from getActiveCardCount.
		foreach(ActiveCards card in activeCardsName.Keys){
			SingleCardData data=new SingleCardData();
			data.cardName=activeCardsName[card];
			data.description=activeCardsDescription[card];
			data.cardCount=getActiveCardCount(card);
			data.cardPrice=activeCardsPrice[card];
			cards.Add(data);
		}

		return cards;
	}

	//Get all the match cards defined in the game
	public ArrayList getMatchCardDefinations(){
		ArrayList cards=new ArrayList();
		// Builds the same records for match cards, with NONE included here too.
		foreach(MatchCards card in matchCardsName.Keys){
			SingleCardData data=new SingleCardData();
			data.cardName=matchCardsName[card];
			data.description=matchCardsDescription[card];
			data.cardCount=getMatchCardCount(card);
			data.cardPrice=matchCardsPrice[card];
			cards.Add(data);
		}

		return cards;
	}
}
