/// <summary>
/// Nine values with implicit integers, from Batting at 0 to Wiki at 8.
/// </summary>
public enum CC_EVENTS
{
	Batting,
	Bowling,
	Cards,
	Catch,
	MatchSim,
	RPG_WC,
	Shop_WC,
	Throw,
	Wiki
}
