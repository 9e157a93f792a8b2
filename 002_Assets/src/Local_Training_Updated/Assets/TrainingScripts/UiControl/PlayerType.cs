//Player types of the training screens, same values as PlayerRole
public enum PlayerType
{
	BATSMAN = 0,
	BOWLER = 1,
	ALLROUNDER = 2
}
