//Playing roles, same values as PlayerRole
public enum PLAYING_ROLES
{
	BATSMEN = 0,
	BOWLER = 1,
	ALL_ROUNDER = 2
}
