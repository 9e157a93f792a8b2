using UnityEngine;
using System;
using System.Collections;

//A country: its teams, leagues and tournaments
[Serializable]
public class Country
{
	public string name;
	public int id;
	public float rating;
	public ArrayList teams = new ArrayList ();
	public ArrayList leagues = new ArrayList ();
	public ArrayList tournaments = new ArrayList ();

	public Country ()
	{
	}

	public void initializeCountry (string name, int id, float rating)
	{
		this.name = name;
		this.id = id;
		this.rating = rating;
	}

	//team ratings spread around the country's rating
	public void initalizeTeamRating ()
	{
		for (int i = 0; i < teams.Count; i++) {
			((Team)teams [i]).rating = rating + UnityEngine.Random.Range (-10.0f, 10.0f);
		}
	}

	//fixtures of every league and tournament (the country must already be in the CountryManager: matches look it up)
	public void initalizeAllGame ()
	{
		for (int i = 0; i < leagues.Count; i++) {
			((League)leagues [i]).resetLeague ();
		}
		for (int i = 0; i < tournaments.Count; i++) {
			((Tournament)tournaments [i]).resetTournament ();
		}
	}

	public Team getTeam (int teamId)
	{
		for (int i = 0; i < teams.Count; i++) {
			if (((Team)teams [i]).id == teamId)
				return (Team)teams [i];
		}
		return null;
	}

	public string getTeamName (int teamId)
	{
		Team team = getTeam (teamId);
		return team == null ? "" : team.name;
	}

	//the player's national league and tournament; the special one is a second tournament
	public League getPlayerLeague ()
	{
		return leagues.Count > 0 ? (League)leagues [0] : null;
	}

	public Tournament getPlayerTournament ()
	{
		return tournaments.Count > 0 ? (Tournament)tournaments [0] : null;
	}

	public Tournament getPlayerSpecial ()
	{
		return tournaments.Count > 1 ? (Tournament)tournaments [1] : null;
	}
}
