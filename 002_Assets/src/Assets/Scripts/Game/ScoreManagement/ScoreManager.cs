/*
 * Keeps per-player match statistics for two teams of eleven. SetTeamIds must run first: it loads
 * both teams' batting and bowling orders from DataManager and builds one PlayerData per batting
 * slot. Per-ball calls (UpdateScoreCard, UpdateScoreCardWN, the innings-start and maiden calls) or
 * the bulk Insert methods fill that data. Getters turn it into scorecard rows, ranked lists and
 * milestone lists, and SavePlayerData writes it back to the Player objects.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using CC;

public class ScoreManager {

	public int firstTeamId;
	public int secondTeamId;
	/// <summary>
	/// Indexed by batting position. Entry i of each team's PlayerData array is built from entry i
	/// of its batting order.
	/// </summary>
	private Player[] ftBattingOrder, stBattingOrder;
	/// <summary>
	/// Each maps a bowling position to an index in the same team's PlayerData array. For example,
	/// secondTeamData[stBowlingOrder[2]] is the third bowler's record.
	/// </summary>
	private int[] ftBowlingOrder, stBowlingOrder;
	private PlayerData[] firstTeamData ;
	private PlayerData[] secondTeamData;
	private ArrayList ftBattingScoreCard,ftBowlingScoreCard;
	private ArrayList stBattingScoreCard,stBowlingScoreCard;
	private List<PlayerData> listCenturianFirstTeam = new List<PlayerData>();
	private List<PlayerData> listCenturianSecondTeam = new List<PlayerData>();
	private List<PlayerData> listHalfCenturyFirstTeam = new List<PlayerData>();
	private List<PlayerData> listHalfCenturySecondTeam = new List<PlayerData>();
	public int firstTeamRun,firstTeamWicket,secondTeamRun,secondTeamWicket,firstTeamBallsPlayed,secondTeamBallsPlayed;

	public ScoreManager()
	{
		ftBattingScoreCard = new ArrayList ();
		ftBowlingScoreCard = new ArrayList ();
		stBattingScoreCard = new ArrayList ();
		stBowlingScoreCard = new ArrayList ();
		firstTeamRun = firstTeamWicket = secondTeamRun = secondTeamWicket = 0;
	}
	public void SetTeamIds(int teamIdOne,int teamIdTwo)
	{
		firstTeamId = teamIdOne;
		secondTeamId = teamIdTwo;
		// Every member that touches player data indexes the arrays built here, so this call has to
		// come before any of them.
		ftBattingOrder = DataManager.instance.squadManager.GetBattingOrder (firstTeamId);
		ftBowlingOrder = DataManager.instance.squadManager.GetBowlingOrder (firstTeamId);
		stBattingOrder = DataManager.instance.squadManager.GetBattingOrder (secondTeamId);
		stBowlingOrder = DataManager.instance.squadManager.GetBowlingOrder (secondTeamId);
		firstTeamData = new PlayerData[11];
		// Reads eleven entries from each batting order, so each order must hold at least eleven
		// players.
		for (int i =0; i < 11; i++)
		{
			PlayerData playerData = new PlayerData(ftBattingOrder[i].name);
			firstTeamData[i] = playerData;
		}
		secondTeamData = new PlayerData[11];
		for(int i = 0; i < 11; i++)
		{
			PlayerData playerData = new PlayerData (stBattingOrder[i].name);
			secondTeamData[i] = playerData;
		}
	}

	/// <summary>
	/// Sorts ascending by runs scored. SortedPlayerData reverses the result to put the top scorer
	/// first.
	/// </summary>
	public class SortByBattingFigure : System.Collections.IComparer
	{
		int IComparer.Compare( Object x, Object y )  
		{
			PlayerData playerX = (PlayerData) x;
			PlayerData playerY = (PlayerData) y;
			if (playerX.runTaken < playerY.runTaken)
				return -1;
			if (playerX.runTaken > playerY.runTaken)
				return 1;
			return 0;
		}
	}

	/// <summary>
	/// Sorts ascending by wickets, and on equal wickets more runs conceded ranks lower. So 3/20
	/// ranks above 3/35, and both rank above 2/10.
	/// </summary>
	public class SortByBowlingFigure : System.Collections.IComparer
	{
		int IComparer.Compare( Object x, Object y )  
		{
			PlayerData playerX = (PlayerData) x;
			PlayerData playerY = (PlayerData) y;
			int wicketX = playerX.wicketTaken;
			int runGivenX = playerX.runGiven;

			int wicketY = playerY.wicketTaken;
			int runGivenY = playerY.runGiven;

			if (wicketX < wicketY || ( wicketX == wicketY && runGivenX > runGivenY) )
				return -1;
			if (wicketX > wicketY || (wicketX == wicketY && runGivenX < runGivenY) )
				return 1;
			return 0;
		}
	}


	/// <summary>
	/// The player is addressed by batting position. A teamId matching neither team does nothing.
	/// </summary>
	public void SetGamePlayer(int teamId,int playerBattingPosition)
	{
		if (teamId == firstTeamId)
		{
			firstTeamData[playerBattingPosition].SetGamePlayer();
		}
		else if(teamId == secondTeamId)
		{
			secondTeamData[playerBattingPosition].SetGamePlayer();
		}
	}

	/// <summary>
	/// Records one delivery. outcome -1 is a dismissal, and any other value is runs added to the
	/// batter, the team total and the bowler. The batting and bowling ids must be the two teams in
	/// opposite roles, or nothing is recorded.
	/// </summary>
	public void UpdateScoreCard(int battingTeamId,int playerBattingPosition,int bowlingTeamId,int playerBowlingPosition, int outcome, bool runout)
	{
		if (battingTeamId == firstTeamId && bowlingTeamId == secondTeamId) 
		{
			// A dismissal adds no runs. On a run out the batter gets no ball faced and the bowler
			// gets no wicket, but the bowler's ball still counts.
			if (outcome == -1) 
			{
				firstTeamWicket ++;
				firstTeamData[playerBattingPosition].isNotOut = false;
				if(!runout)
					firstTeamData[playerBattingPosition].ballFaced++;
				if(!runout)
					secondTeamData[stBowlingOrder[playerBowlingPosition]].wicketTaken += 1;
				secondTeamData[stBowlingOrder[playerBowlingPosition]].ballDone ++;
			} 
			else 
			{
				// 4 and 6 also raise the boundary counters. Every other outcome only adds runs.
				if(outcome == 4)
					firstTeamData[playerBattingPosition].numOfFour ++;
				else if (outcome == 6)
					firstTeamData[playerBattingPosition].numOfSix ++;
				firstTeamData[playerBattingPosition].ballFaced ++;
				firstTeamData[playerBattingPosition].runTaken += outcome;
				firstTeamRun += outcome;
				secondTeamData[stBowlingOrder[playerBowlingPosition]].ballDone ++;
				secondTeamData[stBowlingOrder[playerBowlingPosition]].runGiven += outcome;
			}
		} 
		else if (battingTeamId == secondTeamId && bowlingTeamId == firstTeamId) 
		{
			if (outcome == -1) 
			{
				secondTeamWicket ++;
				secondTeamData[playerBattingPosition].isNotOut = false;
				if(!runout)
					secondTeamData[playerBattingPosition].ballFaced++;
				if(!runout)
					firstTeamData[ftBowlingOrder[playerBowlingPosition]].wicketTaken += 1;
				firstTeamData[ftBowlingOrder[playerBowlingPosition]].ballDone ++;
			} 
			else 
			{
				if(outcome == 4)
					secondTeamData[playerBattingPosition].numOfFour ++;
				else if (outcome == 6)
					secondTeamData[playerBattingPosition].numOfSix ++;
				secondTeamData[playerBattingPosition].ballFaced ++;
				secondTeamData[playerBattingPosition].runTaken += outcome;
				secondTeamRun += outcome;
				firstTeamData[ftBowlingOrder[playerBowlingPosition]].ballDone ++;
				firstTeamData[ftBowlingOrder[playerBowlingPosition]].runGiven += outcome;
			}
		}

	}

	/// <summary>
	/// Records a delivery that adds one run to the team total before the outcome and counts no ball
	/// for batter or bowler. For example, outcome 4 adds 5 to the team total but 4 to the batter
	/// and to the bowler's runs conceded. A dismissal here always credits the bowler.
	/// </summary>
	public void UpdateScoreCardWN(int battingTeamId,int playerBattingPosition,int bowlingTeamId,int playerBowlingPosition, int outcome)
	{
		if (battingTeamId == firstTeamId && bowlingTeamId == secondTeamId) 
		{
			firstTeamRun ++;
			if (outcome == -1) 
			{
				firstTeamWicket ++;
				firstTeamData[playerBattingPosition].isNotOut = false;
				secondTeamData[stBowlingOrder[playerBowlingPosition]].wicketTaken += 1;
			} 
			else 
			{
				if(outcome == 4)
					firstTeamData[playerBattingPosition].numOfFour ++;
				else if (outcome == 6)
					firstTeamData[playerBattingPosition].numOfSix ++;
				firstTeamData[playerBattingPosition].runTaken += outcome;
				firstTeamRun += outcome;
				secondTeamData[stBowlingOrder[playerBowlingPosition]].runGiven += outcome;
			}
		} 
		else if (battingTeamId == secondTeamId && bowlingTeamId == firstTeamId) 
		{
			secondTeamRun ++;
			if (outcome == -1) 
			{
				secondTeamWicket ++;
				secondTeamData[playerBattingPosition].isNotOut = false;
				firstTeamData[ftBowlingOrder[playerBowlingPosition]].wicketTaken += 1;
			} 
			else 
			{
				if(outcome == 4)
					secondTeamData[playerBattingPosition].numOfFour ++;
				else if (outcome == 6)
					secondTeamData[playerBattingPosition].numOfSix ++;
				secondTeamData[playerBattingPosition].runTaken += outcome;
				secondTeamRun += outcome;
				firstTeamData[ftBowlingOrder[playerBowlingPosition]].runGiven += outcome;
			}
		}
	}

	/// <summary>
	/// Marks a player by batting position as having batted.
	/// </summary>
	public void BattingInningsStarted(int teamId,int playerBattingPosition)
	{
		if (firstTeamId == teamId) 
		{
			firstTeamData [playerBattingPosition].isBattingInningsPlayed = true;
		} 
		else if (secondTeamId == teamId) 
		{
			secondTeamData [playerBattingPosition].isBattingInningsPlayed = true;
		}
	}

	/// <summary>
	/// Goes through the bowling order. The GetXBowlingScoreCard methods list only the players
	/// flagged here or by the Insert bowling methods.
	/// </summary>
	public void BowlingInningsStarted(int teamId,int playerBowlingPosition)
	{
		if (firstTeamId == teamId) 
		{
			firstTeamData[ftBowlingOrder [playerBowlingPosition]].isBowlingInningsPlayed = true;
		} 
		else if (secondTeamId == teamId) 
		{
			secondTeamData[stBowlingOrder [playerBowlingPosition]].isBowlingInningsPlayed = true;
		}
	}
	/// <summary>
	/// The bowler is looked up through the bowling order, as in UpdateScoreCard.
	/// </summary>
	public void MaidenTaken(int teamId,int playerBowlingPosition)
	{
		if (firstTeamId == teamId) 
		{
			firstTeamData[ftBowlingOrder [playerBowlingPosition]].maidenTaken ++;
		} 
		else if (secondTeamId == teamId) 
		{
			secondTeamData[stBowlingOrder [playerBowlingPosition]].maidenTaken ++;
		}
	}
	/// <summary>
	/// The same ArrayList is cleared and refilled on each call, so a list returned earlier changes
	/// with the next call. Rows come in batting order, one per player.
	/// </summary>
	public ArrayList GetFirstTeamBattingScoreCard()
	{
		ftBattingScoreCard.Clear ();
		foreach (PlayerData p in firstTeamData)
		{
			ftBattingScoreCard.Add (p.GetBattingFigure ());
		}
		return ftBattingScoreCard;
	}

	/// <summary>
	/// Lists only players marked as having bowled, in batting-order sequence.
	/// </summary>
	public ArrayList GetFirstTeamBowlingScoreCard()
	{
		ftBowlingScoreCard.Clear ();
		foreach (PlayerData p in firstTeamData)
		{
			if (p.isBowlingInningsPlayed) 
			{
				ftBowlingScoreCard.Add (p.GetBowlingFigure ());
			}
		}
		return ftBowlingScoreCard;
	}

	public ArrayList GetSecondTeamBattingScoreCard()
	{
		stBattingScoreCard.Clear ();
		foreach (PlayerData p in secondTeamData)
		{
			stBattingScoreCard.Add (p.GetBattingFigure ());
		}
		return stBattingScoreCard;
	}

	public ArrayList GetSecondTeamBowlingScoreCard()
	{
		stBowlingScoreCard.Clear ();
		foreach (PlayerData p in secondTeamData)
		{
			if (p.isBowlingInningsPlayed) 
			{
				stBowlingScoreCard.Add (p.GetBowlingFigure ());
			}
		}
		return stBowlingScoreCard;
	}

	/// <summary>
	/// Pairs each PlayerData with the Player at the same batting position, which is the one it was
	/// built from.
	/// </summary>
	public void SavePlayerData()
	{
		for (int x = 0; x < 11; x++) 
		{
			firstTeamData [x].UpdatePlayerStat (ftBattingOrder [x]);
			secondTeamData [x].UpdatePlayerStat (stBattingOrder [x]);
		}
	}

	/// <summary>
	/// Overwrites the batter's figures rather than adding to them and marks the innings as played.
	/// This lets ScoreManagerGenerator fill a whole card in one step.
	/// </summary>
	public void InserFirstTeamBatsmanStat(int batsmanPosition, int run, int ball, bool isNotOut)
	{
		firstTeamData [batsmanPosition].isBattingInningsPlayed = true;
		firstTeamData [batsmanPosition].runTaken = run;
		firstTeamData [batsmanPosition].ballFaced = ball;
		firstTeamData [batsmanPosition].isNotOut = isNotOut;
	}
	/// <summary>
	/// bowlingPosition goes through the bowling order to reach the bowler's slot. The values
	/// replace the existing ones.
	/// </summary>
	public void InsertFirstTeamBowlingStat(int bowlingPosition, int run, int ball, int wicket)
	{
		firstTeamData[ftBowlingOrder [bowlingPosition]].isBowlingInningsPlayed = true;
		firstTeamData [ftBowlingOrder[bowlingPosition]].runGiven = run;
		firstTeamData [ftBowlingOrder[bowlingPosition]].ballDone = ball;
		firstTeamData [ftBowlingOrder [bowlingPosition]].wicketTaken = wicket;
	}
	public void InserSecondTeamBatsmanStat(int batsmanPosition, int run, int ball, bool isNotOut)
	{
		secondTeamData [batsmanPosition].isBattingInningsPlayed = true;
		secondTeamData [batsmanPosition].runTaken = run;
		secondTeamData [batsmanPosition].ballFaced = ball;
		secondTeamData [batsmanPosition].isNotOut = isNotOut;
	}
	public void InsertSecondTeamBowlingStat(int bowlingPosition, int run, int ball, int wicket)
	{
		secondTeamData [stBowlingOrder[bowlingPosition]].isBowlingInningsPlayed = true;
		secondTeamData [stBowlingOrder[bowlingPosition]].runGiven = run;
		secondTeamData [stBowlingOrder[bowlingPosition]].ballDone = ball;
		secondTeamData [stBowlingOrder[bowlingPosition]].wicketTaken = wicket;
	}

	/// <summary>
	/// Returns null when teamId matches neither team.
	/// </summary>
	public BattingScoreCardRow GetBattingFigure(int teamId, int PlayerBatPosition)
	{
		if (teamId == firstTeamId) 
		{
			return firstTeamData [PlayerBatPosition].GetBattingFigure ();
		}
		else if (teamId == secondTeamId) 
		{
			return secondTeamData [PlayerBatPosition].GetBattingFigure ();
		}

		return null;
	}

	/// <summary>
	/// Returns null when teamId matches neither team. Otherwise it maps through the bowling order.
	/// </summary>
	public BowlingScoreCardRow GetBolwingFigure(int teamId, int playerBowlingPosition)
	{
		if (teamId == firstTeamId) 
		{
			return firstTeamData [ftBowlingOrder [playerBowlingPosition]].GetBowlingFigure ();
		}
		else if (teamId == secondTeamId) 
		{
			return secondTeamData [stBowlingOrder [playerBowlingPosition]].GetBowlingFigure ();
		}

		return null;
	}

	/// <summary>
	/// team is 1 or 2, not a team id. Any other team yields an empty list. selection 1 ranks by
	/// runs and 2 by bowling figures. Any other selection returns null.
	/// </summary>
	public ArrayList SortedPlayerData(int team, int selection)
	{
		ArrayList playerDataList = new ArrayList ();
		if (team == 1) 
		{
			foreach (PlayerData p in firstTeamData) 
			{
				playerDataList.Add (p);
			}
		} 
		else if (team == 2) 
		{
			foreach (PlayerData p in secondTeamData) 
			{
				playerDataList.Add (p);
			}
		} 
		if (selection == 1) 
		{
			SortByBattingFigure s = new SortByBattingFigure ();
			playerDataList.Sort (s);
			// The comparers sort ascending, so reversing puts the best player first.
			playerDataList.Reverse ();
			return playerDataList;
		}
		else if(selection == 2)
		{
			SortByBowlingFigure s = new SortByBowlingFigure ();
			playerDataList.Sort (s);
			playerDataList.Reverse ();
			return playerDataList;
		}
		return null;
	}

	/// <summary>
	/// The combined score counts each wicket as 22 runs. For example, 56 runs and 2 wickets gives
	/// 100 and qualifies. The backing list is cleared and refilled on every get.
	/// </summary>
	public List<PlayerData> ListCenturianFirstTeam
	{
		get{
			listCenturianFirstTeam.Clear ();
			foreach (PlayerData playerData in firstTeamData) 
			{
				int score = playerData.runTaken + (playerData.wicketTaken * 22);
				if (score >= 100) 
				{
					listCenturianFirstTeam.Add (playerData);
				}
			}
			return listCenturianFirstTeam;
		}
	}

	public List<PlayerData> ListCenturianSecondTeam
	{
		get{
			listCenturianSecondTeam.Clear ();
			foreach (PlayerData playerData in secondTeamData) 
			{
				int score = playerData.runTaken + (playerData.wicketTaken * 22);
				if (score >= 100) 
				{
					listCenturianSecondTeam.Add (playerData);
				}
			}
			return listCenturianSecondTeam;
		}
	}

	/// <summary>
	/// The threshold of 50 has no upper bound, so players who reach 100 are listed here too.
	/// </summary>
	public List<PlayerData> ListHalfCenturyFirstTeam
	{
		get{
			listHalfCenturyFirstTeam.Clear ();
			foreach (PlayerData playerData in firstTeamData) 
			{
				int score = playerData.runTaken + (playerData.wicketTaken * 22);
				if (score >= 50) 
				{
					listHalfCenturyFirstTeam.Add (playerData);
				}
			}
			return listHalfCenturyFirstTeam;
		}
	}

	public List<PlayerData> ListHalfCenturySecondTeam
	{
		get{
			listHalfCenturySecondTeam.Clear ();
			foreach (PlayerData playerData in secondTeamData) 
			{
				int score = playerData.runTaken + (playerData.wicketTaken * 22);
				if (score >= 50) 
				{
					listHalfCenturySecondTeam.Add (playerData);
				}
			}
			return listHalfCenturySecondTeam;
		}
	}

	/// <summary>
	/// Returns true when the flagged player's combined score (runs plus 22 per wicket) equals the
	/// highest score on either team, so a tie counts. The seeds -11 and -10 differ, so with no
	/// flagged player the result is false. If several players are flagged, the last one checked is
	/// used.
	/// </summary>
	public bool isManOfTheMatch()
	{
		int gamePlayerScore = -11;
		int highestScore = -10;
		foreach (PlayerData playerData in firstTeamData) 
		{
			int score = playerData.runTaken + (playerData.wicketTaken * 22);
			if (score > highestScore) 
			{
				highestScore = score;
			}
			if (playerData.isGamePlayer) 
			{
				gamePlayerScore = score;
			}
		}
		foreach (PlayerData playerData in secondTeamData) 
		{
			int score = playerData.runTaken + (playerData.wicketTaken * 22);
			if (score > highestScore) 
			{
				highestScore = score;
			}
			if (playerData.isGamePlayer) 
			{
				gamePlayerScore = score;
			}
		}
		if (gamePlayerScore == highestScore) 
		{
			return true;
		}
		return false;
	}
}
