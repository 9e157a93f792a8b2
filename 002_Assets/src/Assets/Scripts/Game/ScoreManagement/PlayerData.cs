using CC;

//One player's figures in one match (ScoreManager keeps one per player of both teams)
public class PlayerData
{
	public string name;
	public bool isGamePlayer;
	public bool isBattingInningsPlayed;
	public bool isBowlingInningsPlayed;
	public bool isNotOut = true;
	public int runTaken;
	public int ballFaced;
	public int numOfFour;
	public int numOfSix;
	public int wicketTaken;
	public int runGiven;
	public int ballDone;
	public int maidenTaken;

	public PlayerData (string name)
	{
		this.name = name;
	}

	//the user's own player
	public void SetGamePlayer ()
	{
		isGamePlayer = true;
	}

	public BattingScoreCardRow GetBattingFigure ()
	{
		BattingScoreCardRow row = new BattingScoreCardRow ();
		row.name = name;
		row.run = runTaken;
		row.ball = ballFaced;
		row.isNotOut = isNotOut;
		row.isInningsPlayed = isBattingInningsPlayed;
		return row;
	}

	public BowlingScoreCardRow GetBowlingFigure ()
	{
		BowlingScoreCardRow row = new BowlingScoreCardRow ();
		row.name = name;
		row.over = ballDone / 6 + "." + ballDone % 6;
		row.run = runGiven;
		row.wicket = wicketTaken;
		return row;
	}

	//folds this match into the player's career stats; the user's own player also into his season and all-time stats
	//(and into DataManager's career player, when the squad holds a copy of it, as after a load)
	public void UpdatePlayerStat (Player player)
	{
		if (player.playerBatStats == null)
			player.playerBatStats = new PlayerBatStats ();
		if (player.playerBowlStats == null)
			player.playerBowlStats = new PlayerBowlStats ();
		fold (player.playerBatStats, player.playerBowlStats);
		DataManager dm = DataManager.instance;
		if (!isGamePlayer || dm == null)
			return;
		if (dm.playerCareer != null && dm.playerCareer != player)
			fold (dm.playerCareer.playerBatStats, dm.playerCareer.playerBowlStats);
		fold (dm.playerSeason.playerBatStats, dm.playerSeason.playerBowlStats);
		fold (dm.playerHistory.playerBatStats, dm.playerHistory.playerBowlStats);
	}

	//bowling average, strike and economy rates stay 100000 while there is nothing to divide by, as the record screens read
	void fold (PlayerBatStats bat, PlayerBowlStats bowl)
	{
		bat.matches++;
		bowl.matches++;
		if (isBattingInningsPlayed) {
			bat.innings++;
			bat.runs += runTaken;
			bat.balls += ballFaced;
			if (isNotOut)
				bat.notOuts++;
			if (runTaken >= 100)
				bat.hundreds++;
			else if (runTaken >= 50)
				bat.fifties++;
			if (bat.innings == 1 || runTaken > bat.best || (runTaken == bat.best && isNotOut)) {
				bat.best = runTaken;
				bat.bestFigure = runTaken.ToString ();
			}
			int outs = bat.innings - bat.notOuts;
			bat.average = outs > 0 ? (float)bat.runs / outs : bat.runs;
			bat.strikeRate = bat.balls > 0 ? bat.runs * 100f / bat.balls : 0;
		}
		if (isBowlingInningsPlayed) {
			bowl.innings++;
			bowl.balls += ballDone;
			bowl.runs += runGiven;
			bowl.wickets += wicketTaken;
			bowl.maidens += maidenTaken;
			if (wicketTaken >= 5)
				bowl.fiveWickets++;
			else if (wicketTaken >= 4)
				bowl.fourWickets++;
			if (bowl.innings == 1 || wicketTaken > bowl.bestWicket || (wicketTaken == bowl.bestWicket && runGiven < bowl.bestRun)) {
				bowl.bestWicket = wicketTaken;
				bowl.bestRun = runGiven;
			}
			bowl.average = bowl.wickets > 0 ? (float)bowl.runs / bowl.wickets : 100000;
			bowl.strikeRate = bowl.wickets > 0 ? (float)bowl.balls / bowl.wickets : 100000;
			bowl.economyRate = bowl.balls > 0 ? bowl.runs * 6f / bowl.balls : 100000;
		}
	}
}
