//Commentary line: a batsman reaches a hundred
public class Century : MatchSim.Commentry
{
	string batsman;
	int runs, balls;

	public Century (string batsmanName, int runs, int balls)
	{
		batsman = batsmanName;
		this.runs = runs;
		this.balls = balls;
	}

	public override string TextCommentry ()
	{
		return "Century for " + batsman + "! " + runs + " off " + balls + " balls";
	}
}
