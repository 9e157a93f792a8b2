using UnityEngine;

//A gift: coins, skill points or active cards, "+reward" of it. It is granted when it is made; the home or
//man-of-the-match screen that shows it then saves the player.
public class Gift
{
	public string name;
	public int reward;
	public bool coin;
	public bool sp;
	public bool card;
	public Cards.ActiveCards cardName;

	//per-match rewards by GIFT_RANK_DETAILS: coins (times the money multiplier) or skill points
	public static readonly int[] RANK_COINS = { 25, 50, 75, 100 };
	public static readonly int[] RANK_SKILL_POINTS = { 2, 4, 6, 10 };

	//a per-match gift of the rank's coins or skill points
	public void initalizePM(string name, int giftRankId, bool coin, bool sp)
	{
		this.name = name;
		this.coin = coin;
		this.sp = sp;
		reward = coin ? RANK_COINS[giftRankId] * DataManager.instance.playerCareer.getMoneyMultiplier() : RANK_SKILL_POINTS[giftRankId];
		grant();
	}

	public void initalizeCoins(string name, int coins)
	{
		this.name = name;
		coin = true;
		reward = coins * DataManager.instance.playerCareer.getMoneyMultiplier();
		grant();
	}

	public void initalizeCard(string name, Cards.ActiveCards cardName, int count)
	{
		this.name = name;
		card = true;
		this.cardName = cardName;
		reward = count;
		grant();
	}

	void grant()
	{
		if (coin)
			DataManager.instance.playerCareer.increaseMoney(reward);
		else if (sp)
			DataManager.instance.playerHistory.skillPoints += reward;
		else if (card)
		{
			DataManager.instance.inventory.cards.addActiveCard(cardName, reward);
			DataManager.instance.SaveInventory();
		}
	}

	//an active card of the player's role, drawn at random
	public static Cards.ActiveCards randomCard()
	{
		System.Collections.Generic.List<Cards.ActiveCards> cards = DataManager.instance.inventory.cards.getActiveCardTypesByRole(DataManager.instance.playerCareer.playingRole);
		return cards[Random.Range(0, cards.Count)];
	}
}
