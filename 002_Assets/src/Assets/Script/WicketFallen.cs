//Commentary line: a batsman out, with his score
public class WicketFallen : MatchSim.Commentry
{
	string batsman;
	int runs, balls;

	public WicketFallen (string batsmanName, int runs, int balls)
	{
		batsman = batsmanName;
		this.runs = runs;
		this.balls = balls;
	}

	public override string TextCommentry ()
	{
		return batsman + " is out for " + runs + " (" + balls + " balls)";
	}
}
