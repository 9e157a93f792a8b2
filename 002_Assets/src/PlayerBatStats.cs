using System;

//Batting aggregates of a player (a career, a season or all time)
[Serializable]
public class PlayerBatStats
{
	public int matches;
	public int innings;
	public int runs;
	public int balls;
	public int notOuts;
	public int best;
	public string bestFigure = "0";
	public int fifties;
	public int hundreds;
	public float average;
	public float strikeRate;
}
