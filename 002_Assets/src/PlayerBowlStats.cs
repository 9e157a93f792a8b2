using System;

//Bowling aggregates of a player; the best figure is bestWicket/bestRun
[Serializable]
public class PlayerBowlStats
{
	public int matches;
	public int innings;
	public int balls;
	public int runs;
	public int wickets;
	public int maidens;
	public int fourWickets;
	public int fiveWickets;
	public int bestWicket;
	public int bestRun;
	public float average = 100000;
	public float economyRate = 100000;
	public float strikeRate = 100000;
}
