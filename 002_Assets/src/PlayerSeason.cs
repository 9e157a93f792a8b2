using System;

//The career player's stats of the current season
[Serializable]
public class PlayerSeason
{
	public PlayerBatStats playerBatStats = new PlayerBatStats ();
	public PlayerBowlStats playerBowlStats = new PlayerBowlStats ();
	public PlayerFieldStats playerFieldStats = new PlayerFieldStats ();
	public int mom;
}
