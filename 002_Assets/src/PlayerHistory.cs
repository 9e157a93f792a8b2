using System;

//The career player's all-time stats, purchases and counters
[Serializable]
public class PlayerHistory
{
	public PlayerBatStats playerBatStats = new PlayerBatStats ();
	public PlayerBowlStats playerBowlStats = new PlayerBowlStats ();
	public PlayerFieldStats playerFieldStats = new PlayerFieldStats ();
	public int mom;
	public int skillPoints;
	public int coinsCarryOver;
	public bool practicePlayed;
	public bool autosimPurchased;
	public bool removeAds;
	public bool skillBoost;
	//tutorial counters of the minigames
	public int countBatting;
	public int countBowling;
	public int countCatch;
	public int countThrow;
}
