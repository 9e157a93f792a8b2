using UnityEngine;

// The Google Play leaderboards: the player's career runs and wickets. The leaderboard service is outside
// the game; the scores it gets are the game's own (DataManager), so this wrapper lives in the game.
// Here there is no Google Play: a posted score is accepted and printed, showing the board prints a line.
public class CCLeaderBoard
{
	private static readonly CCLeaderBoard instance = new CCLeaderBoard ();

	public static CCLeaderBoard Instance
	{
		get { return instance; }
	}

	public void postScores()
	{
		reportScore ("career runs", DataManager.instance.playerHistory.playerBatStats.runs);
		reportScore ("career wickets", DataManager.instance.playerHistory.playerBowlStats.wickets);
	}

	public void showLeaderBoard()
	{
		Debug.Log ("[leaderboard] shown (no Google Play)");
	}

	void reportScore(string board, long score)
	{
		Debug.Log ("[leaderboard] " + board + ": " + score + " posted");
	}
}
