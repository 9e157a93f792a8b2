using System;

//A row of the player's fixture list: the match, its competition letter and its week
[Serializable]
public class PlayerFixtureMatch
{
	public Match match;
	public string competition;
	public int week;

	public PlayerFixtureMatch ()
	{
	}

	public void initialize (Match match, string competition, int week)
	{
		this.match = match;
		this.competition = competition;
		this.week = week;
	}
}
