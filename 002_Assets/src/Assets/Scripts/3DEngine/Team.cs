/*
 * Holds one team's identity, rating and standings counters. League fields and tournament fields (t
 * prefix) are kept and reset apart. The constructor derives the short name and four jersey
 * resource paths from the name and logo path.
 */
using System;

//A team with its rating, resources and standings counters (league and tournament)
[Serializable]
public class Team
{
	public int id;
	public int leagueId;
	public string name;
	public string shortName;
	public string logoPath;
	public string batsmanJersey;
	public string bowlerJersey;
	public string fielderJersey;
	public string wicketKeeperJersey;
	public float rating;
	public float tRating;

	//league
	public int matches;
	public int win;
	public int lose;
	public int points;
	public float netRunRate;

	//tournament
	public int tMatches;
	public int tWin;
	public int tLose;
	public int tPoints;
	public float tNetRunRate;

	public Team (string name, int id, int leagueId, string logoPath)
	{
		this.name = name;
		this.id = id;
		this.leagueId = leagueId;
		this.logoPath = logoPath;
		rating = 50.0f;
		tRating = 50.0f;
		shortName = makeShortName (name);
		// The jersey base drops the logo path's first folder, so "Logos/India" gives
		// "Jerseys/India" before the role suffix. With no slash, IndexOf gives -1 and the whole
		// path is kept.
		string jersey = "Jerseys/" + logoPath.Substring (logoPath.IndexOf ('/') + 1);
		batsmanJersey = jersey + "_batsman";
		bowlerJersey = jersey + "_bowler";
		fielderJersey = jersey + "_fielder";
		wicketKeeperJersey = jersey + "_keeper";
	}

	//"NewZealand" -> "NZ", "East Land" -> "EL", "UAE" -> "UAE", "India" -> "IND"
	static string makeShortName (string name)
	{
		string capitals = "";
		foreach (char c in name)
			if (char.IsUpper (c))
				capitals += c;
		// Two or more capitals form the short name; one or none falls back to the first three
		// letters upper-cased.
		if (capitals.Length > 1)
			return capitals;
		return name.Length > 3 ? name.Substring (0, 3).ToUpper () : name.ToUpper ();
	}

	public void resetLeagueStats ()
	{
		matches = win = lose = points = 0;
		netRunRate = 0;
	}

	public void resetTournamentStats ()
	{
		tMatches = tWin = tLose = tPoints = 0;
		tNetRunRate = 0;
	}
}
