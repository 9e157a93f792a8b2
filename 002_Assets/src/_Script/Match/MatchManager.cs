/*
 * Serializable holder for the player's Match and the other Matches; both stay null until their
 * setters are called.
 */
using UnityEngine;
using UnityEngine;

[System.Serializable]
public class MatchManager
{
	public Match playerMatch;
	public Match[] otherMatches;
	public MatchManager()
	{
		playerMatch = null;
		otherMatches = null;
	}

	public void setPlayerMatch(Match playerMatch)
	{
		this.playerMatch = playerMatch;
	}


	public void setOtherMatches(Match[] otherMatches)
	{
		this.otherMatches = otherMatches;
	}
}
