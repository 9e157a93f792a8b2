/*
 * Logs a warning when the player is man of the match; DataManager's playerMatch must already be
 * set.
 */
using UnityEngine;
using System.Xml.Serialization;

public class NewsEvent {

	public NewsEvent()
	{

	}

	public void checkForNewsEvent()
	{
		if (DataManager.instance.matchManger.playerMatch.playerManofTheMatch) {
			Debug.LogWarning ("NEWS : Player is man of the match!!");
		}
	}
}
