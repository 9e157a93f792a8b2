//A batsman's line of a scorecard: name, runs (balls), not out, did bat
public class BattingScoreCardRow
{
	public string name;
	public int run;
	public int ball;
	public bool isNotOut;
	public bool isInningsPlayed;
}
