using System;

//Fielding aggregates of a player
[Serializable]
public class PlayerFieldStats
{
	public int catches;
	public int catchChances;
	public int runOuts;
	public int runOutChances;
}
