//A bowler's line of a scorecard: name, overs ("3.2"), runs given, wickets
public class BowlingScoreCardRow
{
	public string name;
	public string over;
	public int run;
	public int wicket;
}
