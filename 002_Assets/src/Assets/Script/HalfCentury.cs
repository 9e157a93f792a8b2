//Commentary line: a batsman reaches fifty
public class HalfCentury : MatchSim.Commentry
{
	string batsman;
	int runs, balls;

	public HalfCentury (string batsmanName, int runs, int balls)
	{
		batsman = batsmanName;
		this.runs = runs;
		this.balls = balls;
	}

	public override string TextCommentry ()
	{
		// Runs and balls are printed as given: 52 off 38 reads "Fifty for X, 52 off 38 balls".
		return "Fifty for " + batsman + ", " + runs + " off " + balls + " balls";
	}
}
