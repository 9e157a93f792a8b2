//Playing roles as Player.playingRole holds them
public static class PlayerRole
{
	public const int BATSMAN = 0;
	public const int BOWLER = 1;
	public const int ALL_ROUNDER = 2;
}
