//A player as the old inventory screens name roles
public class MultiversalPlayer
{
	public enum PlayingRole
	{
		BATSMAN = 0,
		BOWLER = 1,
		ALL_ROUNDER = 2
	}
}
