/*
 * Builds a plausible scorecard from team totals alone. It stores the totals in a ScoreManager,
 * which must already have had SetTeamIds called. It then spreads each side's runs and balls across
 * its batters using random weights. The opposing side's runs, balls and wickets are spread across
 * five bowlers, so the first team's bowling card comes from the second team's totals. Random draws
 * mean each call produces a different card.
 */
using UnityEngine;

public class ScoreManagerGenerator
{

		public void PopulateScoreManager(ScoreManager scoreManager,int firstTeamRun, int firstTeamWicket, int firstTeamBall, int secondTeamRun, int secondTeamWicket,int secondTeamBall)
		{
			scoreManager.firstTeamRun = firstTeamRun;
			scoreManager.firstTeamWicket = firstTeamWicket;
			scoreManager.firstTeamBallsPlayed = firstTeamBall;
		scoreManager.secondTeamRun = secondTeamRun;
		scoreManager.secondTeamWicket = secondTeamWicket;
		scoreManager.secondTeamBallsPlayed = secondTeamBall;
			SetFirstTeamBattingScoreCard (scoreManager,firstTeamRun,firstTeamWicket,firstTeamBall);
			SetFirstTeamBowlingScoreCard (scoreManager,secondTeamRun,secondTeamWicket,secondTeamBall);
			SetSecondTeamBattingScoreCard (scoreManager,secondTeamRun,secondTeamWicket,secondTeamBall);
			SetSecondTeamBowlingScoreCard (scoreManager,firstTeamRun,firstTeamWicket,firstTeamBall);
		}

		private void SetFirstTeamBattingScoreCard(ScoreManager scoreManager,int firstTeamRun,int firstTeamWicket,int firstTeamBall)
		{
			// Batters who appear: wickets plus two, so 4 wickets gives 6. Nine or more wickets
			// gives all 11.
			int NumOfClaimer = 0;
			if (firstTeamWicket >= 9)
			{
				NumOfClaimer = 11;
			}
			else
			{
				NumOfClaimer = firstTeamWicket + 2;
			}
			float[] runDistribution = BattingDistribution (NumOfClaimer,50,15);
			float[] ballDistribution = BattingBallDistribution (runDistribution);
			for (int x = 0; x < runDistribution.Length; x++) 
			{
				// Each share is rounded on its own, so the batters' runs and balls can differ
				// slightly from the team totals.
				int runTaken = (int)Mathf.Round (firstTeamRun * runDistribution [x]);
				int ballPlayed = (int)Mathf.Round (firstTeamBall * ballDistribution [x]);
				scoreManager.InserFirstTeamBatsmanStat (x, runTaken, ballPlayed, false);
			}
		}

		private void SetFirstTeamBowlingScoreCard(ScoreManager scoreManager,int secondTeamRun, int secondTeamWicket, int secondTeamBall)
		{

			int[] ballDistribution = GetBowlingBallDistribution (secondTeamBall);
			int[] runDistribution = GetBowlingRunDistribution (secondTeamRun);
			int[] wicketDistribution = GetBowlingWicketDistribution (secondTeamWicket);
			// Five bowlers are filled, at bowling positions 0 to 4.
			for (int x = 0; x < 5; x++) 
			{
				scoreManager.InsertFirstTeamBowlingStat (x, runDistribution [x], ballDistribution [x], wicketDistribution [x]);
			}
		}

		private void SetSecondTeamBattingScoreCard(ScoreManager scoreManager, int secondTeamRun,int secondTeamWicket,int secondTeamBall)
		{
			int NumOfClaimer = 0;
			if (secondTeamWicket >= 9)
			{
				NumOfClaimer = 11;
			}
			else
			{
				NumOfClaimer = secondTeamWicket + 2;
			}
			float[] runDistribution = BattingDistribution (NumOfClaimer,50,15);
			float[] ballDistribution = BattingBallDistribution (runDistribution);
			for (int x = 0; x < runDistribution.Length; x++) 
			{
				int runTaken = (int)Mathf.Round (secondTeamRun* runDistribution [x]);
				int ballPlayed = (int)Mathf.Round (secondTeamBall * ballDistribution [x]);
				scoreManager.InserSecondTeamBatsmanStat (x, runTaken, ballPlayed, false);
			}
		}

		private void SetSecondTeamBowlingScoreCard(ScoreManager scoreManager,int firstTeamRun, int firstTeamWicket, int firstTeamBall)
		{
			
			int[] ballDistribution = GetBowlingBallDistribution (firstTeamBall);
			int[] runDistribution = GetBowlingRunDistribution (firstTeamRun);
			int[] wicketDistribution = GetBowlingWicketDistribution (firstTeamWicket);

			for (int x = 0; x < 5; x++) 
			{
				scoreManager.InsertSecondTeamBowlingStat (x, runDistribution [x], ballDistribution [x], wicketDistribution [x]);
			}
		}

		/// <summary>
		/// Slot x draws an integer in [0, minimumDistribution + x * increaseRate). The draws are
		/// then divided by their sum and stored in reverse order, so the first batter has the
		/// widest range. For example, 3 batters with 50 and 15 use ranges of 50, 65 and 80. Draws
		/// of 10, 30 and 60 total 100 and give [0.6, 0.3, 0.1].
		/// </summary>
		public float[] BattingDistribution(int numOfClaimer,int minimumDistribution,int increaseRate)
		{
			int[] claimerDistribution = new int[numOfClaimer];
			float[] runDistributionRatio = new float[numOfClaimer];
			for(int x = 0; x < numOfClaimer; x++) 
			{
				int distribution = UnityEngine.Random.Range (0, minimumDistribution);
				claimerDistribution [x] = distribution;
				minimumDistribution += increaseRate;
			}
			int totalDistribution = 0;
			foreach (int num in claimerDistribution) 
			{
				totalDistribution += num;
			}
			int x2 = numOfClaimer - 1;
			foreach (int num in claimerDistribution) 
			{
				float distributionRatio = (float)num / (float)totalDistribution;
				runDistributionRatio [x2] = distributionRatio;
				x2--;
			}
			return runDistributionRatio;
		}

		public float[] BattingBallDistribution(float[] runDistribution)
		{
			float[] ballDistributionRas = new float[runDistribution.Length];
			int[] ballDistribtuion = new int[runDistribution.Length];
			int counter = 0;
			int totalBallDistribtuion = 0;
			foreach (float distribution in runDistribution) 
			{
				// Each batter's ball weight is their run share times 100 plus a random 25 to 49.
				// For example, a 0.6 share becomes 60 plus that base. The weights are then
				// normalized to sum to 1.
				int bDist = (int)(distribution * 100) + UnityEngine.Random.Range (25, 50);
				ballDistribtuion [counter] = bDist;
				counter++;
				totalBallDistribtuion += bDist;
			}
			counter = 0;
			foreach (int distribution in ballDistribtuion) 
			{
				float ballDisRatio = (float)distribution / (float)totalBallDistribtuion;
				ballDistributionRas [counter] = ballDisRatio;
				counter++;
			}

			return ballDistributionRas;
		}
			
		/// <summary>
		/// Deals balls in overs of six, round-robin across five bowlers, and the last over may be
		/// short. For example, 40 balls gives [12, 10, 6, 6, 6]. Zero balls gives all zeros.
		/// </summary>
		public int[] GetBowlingBallDistribution(int numOfBall)
		{
			int[] ballDistribution = new int[5];
			int balls = numOfBall;
			while (balls > 0)
			{
				for (int x = 0; x < ballDistribution.Length; x++) {
					ballDistribution [x] += Mathf.Min (6, balls);
					balls -= 6;
					if (balls <= 0) {
						break;
					}
				}
			}
			return ballDistribution;
		}

		/// <summary>
		/// Each bowler gets a random weight from 20 to 34, and their rounded share of totalRun.
		/// Because of the rounding, the sum can miss totalRun by a run or two.
		/// </summary>
		public int[] GetBowlingRunDistribution(int totalRun)
		{
			int[] temp = new int[5];
			float[] ratio = new float[5];
			int[] topRun = new int[5];
			int totalAux = 0;
			for (int x = 0; x < 5; x++) 
			{
				temp [x] = UnityEngine.Random.Range (20, 35);
				totalAux += temp [x];
			}
			for (int x = 0; x < 5; x++) 
			{
				ratio [x] = (float)temp [x] / (float)totalAux;
				topRun [x] = (int)Mathf.Round (ratio [x] * totalRun);
			}
			return topRun;
		}

		/// <summary>
		/// Splits wickets evenly and gives the remainder to one random bowler. When every bowler
		/// got at least one, one wicket moves from bowler 3 or 4 to bowler 0, 1 or 2. For example,
		/// 7 wickets start as 1 each, with 2 extra to one bowler. The total is unchanged and no
		/// count drops below zero.
		/// </summary>
		public int[] GetBowlingWicketDistribution(int totalWicket)
		{
			int[] wicketDistribution = new int[5];
			int eachPlayerWicket = totalWicket / 5;
			for (int x = 0; x < 5; x++) {
				wicketDistribution [x] = eachPlayerWicket;
			}
			if (eachPlayerWicket * 5 != totalWicket) 
			{
				int randomPosition = UnityEngine.Random.Range (0, 5);
				wicketDistribution [randomPosition] += totalWicket % 5;
			}
			if (eachPlayerWicket > 0)
			{
				int randomPosition = UnityEngine.Random.Range (0, 3);
				int randomPosition2 = UnityEngine.Random.Range (3, 5);
				wicketDistribution [randomPosition]++;
				wicketDistribution [randomPosition2]--;
			}
			return wicketDistribution;
		}

}
