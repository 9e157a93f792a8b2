/*
 * Builds the text commentary lines for a simulated cricket match, as nested classes of MatchSim.
 * Each commentary type derives from Commentry and reads live match state through the static
 * MatchSim.instance: innings number, the batting and bowling team indexes, team scores, the
 * current ball's score, the minigame type and the recent-ball tallies. Condition reports whether a
 * line fits the current moment, and TextCommentry or TextCommentryList produces the words. Several
 * lines are picked with UnityEngine.Random, so the same state can give different text. ScoreRange
 * is a small inclusive-range counter, and InningsScore pairs a batting and a bowling TeamScore.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public partial class MatchSim : MonoBehaviour
{
	/// <summary>
	/// Base for every commentary line. Subclasses must supply TextCommentry, and they may override
	/// Condition to say when the line applies, or TextCommentryList to return several lines at
	/// once.
	/// </summary>
	public abstract class Commentry
	{
		public abstract string TextCommentry();

		/// <summary>
		/// Unless a subclass overrides it, a line applies in every match state.
		/// </summary>
		public virtual bool Condition()
		{
			return true;
		}

		/// <summary>
		/// Returns null unless overridden. Only CommentryInningsStart and CommentryByOver override
		/// it here, each returning an array.
		/// </summary>
		public virtual string[] TextCommentryList()
		{
			return null;
		}
	}

	/// <summary>
	/// Groups the batting-side and bowling-side TeamScore for one innings. Both fields start as
	/// null.
	/// </summary>
	public class InningsScore
	{
		public MatchSim.TeamScore batScore;

		public MatchSim.TeamScore bowlScore;
	}

	public enum TutorialType
	{
		Batting,
		Bowling,
		Runout,
		Catch
	}

	/// <summary>
	/// Counts how many recorded scores fall inside an inclusive minimum-to-maximum band.
	/// </summary>
	public class ScoreRange
	{
		public int minScore;

		public int maxScore;

		/// <summary>
		/// Starts at zero and only grows; nothing in this class resets it.
		/// </summary>
		public int tally;

		public ScoreRange(int min, int max)
		{
			this.minScore = min;
			this.maxScore = max;
		}

		/// <summary>
		/// Both bounds are inclusive, so with a range of 50 to 99, scores of 50 and 99 are counted
		/// and 100 is not.
		/// </summary>
		public void recordScore(int score)
		{
			if (score >= this.minScore && score <= this.maxScore)
			{
				this.tally++;
			}
		}

		/// <summary>
		/// Compares against the bounds cast to float, so with a range of 10 to 11, a score of 10.5
		/// is counted and 11.01 is not.
		/// </summary>
		public void recordScore(float score)
		{
			if (score >= (float)this.minScore && score <= (float)this.maxScore)
			{
				this.tally++;
			}
		}
	}

	/// <summary>
	/// Opening lines for an innings. Condition is always true, and TextCommentry returns null, so
	/// the text comes only from TextCommentryList.
	/// </summary>
	public class CommentryInningsStart : MatchSim.Commentry
	{
		public override bool Condition()
		{
			return true;
		}

		public override string TextCommentry()
		{
			return null;
		}

		/// <summary>
		/// In the first innings this returns two lines, a greeting chosen by the World Cup match
		/// type and then a line naming both teams. In any later innings it returns one line giving
		/// the chase target.
		/// </summary>
		public override string[] TextCommentryList()
		{
			string[] array;
			if (MatchSim.instance.inningsNo == 0)
			{
				array = new string[2];
				// The roll is between 0 and 99, because the upper bound of Random.Range with ints
				// is exclusive. Each branch rolls again before it chooses.
				int roll = UnityEngine.Random.Range(0, 100);
				float choices = 4f;
				int choice = 1;
				WC_MATCH_TYPE matchType = WCFunc.getMatchType();
				if (matchType == WC_MATCH_TYPE.GROUP)
				{
					array[0] = "Welcome fans to this World Cup group match";
					roll = UnityEngine.Random.Range(0, 100);
					choices = 2f;
					choice = 1;
					// The threshold is 100 / choices times choice, and choice is incremented after
					// it is read. With choices at 2, the first test is roll < 50, so rolls 0 to 49
					// (half of them) pick this line.
					if (roll < (int)((double)(100f / choices) * choice++))
					{
						array[1] = MatchSim.instance.getTeamName(0) + " is playing " + MatchSim.instance.getTeamName(1) + " today for that all important win";
					}
					else
					{
						array[1] = "Today's match is between " + MatchSim.instance.getTeamName(0) + " and " + MatchSim.instance.getTeamName(1);
					}
				}
				else if (matchType == WC_MATCH_TYPE.QUARTER)
				{
					array[0] = "Welcome to this World Cup quarter-final match";
					roll = UnityEngine.Random.Range(0, 100);
					choices = 2f;
					choice = 1;
					if (roll < (int)((double)(100f / choices) * choice++))
					{
						array[1] = MatchSim.instance.getTeamName(0) + " and " + MatchSim.instance.getTeamName(1) + " will battle it out here today";
					}
					else if (roll < (int)((double)(100f / choices) * choice++))
					{
						array[1] = "Both " + MatchSim.instance.getTeamName(0) + " and " + MatchSim.instance.getTeamName(1) + " desperately want to win today";
					}
					else if (roll < (int)((double)(100f / choices) * choice++))
					{
						array[1] = "This match will decide who proceeds in the tournament";
					}
					else
					{
						array[1] = "After this game, either " + MatchSim.instance.getTeamName(0) + " or " + MatchSim.instance.getTeamName(1) + " will be going home";
					}
				}
				else if (matchType == WC_MATCH_TYPE.SEMI)
				{
					array[0] = " Welcome to this World Cup semi-final match";
					roll = UnityEngine.Random.Range(0, 100);
					choices = 2f;
					choice = 1;
					if (roll < (int)((double)(100f / choices) * choice++))
					{
						array[1] = MatchSim.instance.getTeamName(0) + " and " + MatchSim.instance.getTeamName(1) + " are playing for a spot in the finals";
					}
					else
					{
						array[1] = "The winner here will get to go to the World Cup Finals";
					}
				}
				else
				{
					array[0] = "Welcome to the 2015 World Cup Finals";
					choices = 2f;
					choice = 1;
					if (roll < (int)((double)(100f / choices) * choice++))
					{
						array[1] = MatchSim.instance.getTeamName(0) + " and " + MatchSim.instance.getTeamName(1) + " are playing today for the ultimate prize in cricket";
					}
					else
					{
						array[1] = " This match will decide who will be crowned World Champions";
					}
				}
			}
			else
			{
				// Any innings after the first: a three-way split on one roll, where 0–32 and 33–65
				// phrase the target and 66–99 phrase the total to defend.
				string item;
				int roll = UnityEngine.Random.Range(0, 100);
				if (roll < 33)
				{
					// The target is the bowling side's batRun plus one. For example, a
					// first-innings total of 250 gives "need 251 runs".
					item = string.Concat(new object[]
					{
						"Welcome back. ",
						MatchSim.instance.getTeamName(MatchSim.instance.currentBatting),
						" need ",
						MatchSim.instance.getBowlingScore().batRun + 1,
						" runs to win the game"
					});
				}
				else if (roll < 66)
				{
					item = string.Concat(new object[]
					{
						"Welcome back! ",
						MatchSim.instance.getTeamName(MatchSim.instance.currentBatting),
						" now have to chase ",
						MatchSim.instance.getBowlingScore().batRun + 1,
						" runs. "
					});
				}
				else
				{
					// Unlike the two lines above, this one quotes the total itself, not the total
					// plus one. With 250 it reads "defend 250 runs".
					item = string.Concat(new object[]
					{
						"We are anticipating a close match. ",
						MatchSim.instance.getTeamName(MatchSim.instance.currentBowling),
						" needs to defend ",
						MatchSim.instance.getBowlingScore().batRun,
						" runs"
					});
				}
				array = new string[]
				{
					item
				};
			}
			return array;
		}

		/// <summary>
		/// Gives the index of the current five-over block. For example, 47 balls bowled is 47 / 6 =
		/// 7 overs, and 7 / 5 = 1.
		/// </summary>
		public int getCurrentOverSeg()
		{
			return MatchSim.instance.getBowlingScore().bowlBall / 6 / 5;
		}

		/// <summary>
		/// Maps completed overs to commentary stages: 0–4 gives 0, 5–9 gives 1, 10–19 gives 2,
		/// 20–34 gives 3, 35–44 gives 4, and anything else gives 5. For example, 130 balls is 21
		/// overs, which is stage 3.
		/// </summary>
		public int getCommentrySeg()
		{
			int overs = MatchSim.instance.getBowlingScore().bowlBall / 6;
			if (overs >= 0 && overs < 5)
			{
				return 0;
			}
			if (overs >= 5 && overs < 10)
			{
				return 1;
			}
			if (overs >= 10 && overs < 20)
			{
				return 2;
			}
			if (overs >= 20 && overs < 35)
			{
				return 3;
			}
			if (overs >= 35 && overs < 45)
			{
				return 4;
			}
			return 5;
		}
	}

	public partial class CommentryByOver : MatchSim.Commentry
	{
		/// <summary>
		/// Picks one line from the innings number and the over stage. Within each stage the if/else
		/// chain is tested top to bottom and the first match wins, so reordering the branches
		/// changes which text appears when several conditions hold at once.
		/// </summary>
		public override string TextCommentry()
		{
			int commentrySeg = this.getCommentrySeg();
			// text starts as the stage number as a string. If no branch below assigns it, for
			// example when a calendar flag is unset, that digit, such as "3", is what gets
			// returned.
			string text = string.Empty + commentrySeg;
			if (MatchSim.instance.inningsNo == 0)
			{
				if (commentrySeg == 0)
				{
					// At this stage the text depends on DataManager's calendar flags. They are
					// tested in the order league, tournament, special, so the first flag that is
					// set decides the line.
					if (DataManager.instance.calender.leagueMatch)
					{
						int roll = UnityEngine.Random.Range(0, 100);
						if (roll < 33)
						{
							text = "Thank you for joining us for todays game";
						}
						else if (roll < 66)
						{
							text = "We are expecting a great day's cricket here today";
						}
						else
						{
							text = "Welcome to the game, Cricket fans";
						}
					}
					else if (DataManager.instance.calender.tournamentMatch)
					{
						int roll = UnityEngine.Random.Range(0, 100);
						if (roll < 50)
						{
							text = "Welcome to this important knock-out game";
						}
						else
						{
							text = "This match will decide who proceeds in the tournament";
						}
					}
					else if (DataManager.instance.calender.specialMatch)
					{
						text = "Welcome to the final match of this hard fought tournament";
					}
				}
				else if (commentrySeg == 1)
				{
					// Stage 1 of the first innings weighs wickets lost against the run rate. Each
					// line that matches is a coin flip against the plain score summary.
					if (MatchSim.instance.getBattingScore().batWicket < 1 && MatchSim.instance.getRunRate() > 5f)
					{
						int roll = UnityEngine.Random.Range(0, 100);
						float choices = 2f;
						int choice = 1;
						if (roll < (int)((double)(100f / choices) * choice++))
						{
							text = "Team " + MatchSim.instance.getTeamName(MatchSim.instance.currentBatting) + " is off to a decent start here";
						}
						else
						{
							text = getCurrentScoreString();
						}
					}
					else if (MatchSim.instance.getBattingScore().batWicket < 1 && MatchSim.instance.getRunRate() > 6.5)
					{
						int roll = UnityEngine.Random.Range(0, 100);
						float choices = 2f;
						int choice = 1;
						if (roll < (int)((double)(100f / choices) * choice++))
						{
							text = "Team " + MatchSim.instance.getTeamName(MatchSim.instance.currentBatting) + " is off to a great start here";
						}
						else
						{
							text = getCurrentScoreString();
						}
					}
					else if (MatchSim.instance.getBattingScore().batWicket < 3 && MatchSim.instance.getRunRate() < 5f)
					{
						int roll = UnityEngine.Random.Range(0, 100);
						float choices = 2f;
						int choice = 1;
						if (roll < (int)((double)(100f / choices) * choice++))
						{
							text = "Good start by " + MatchSim.instance.getTeamName(MatchSim.instance.currentBowling);
						}
						else
						{
							text = getCurrentScoreString();
						}
					}
					else if (MatchSim.instance.getBattingScore().batWicket > 1 && MatchSim.instance.getRunRate() < 6f)
					{
						int roll = UnityEngine.Random.Range(0, 100);
						float choices = 2f;
						int choice = 1;
						if (roll < (int)((double)(100f / choices) * choice++))
						{
							text = MatchSim.instance.getTeamName(MatchSim.instance.currentBowling) + " is using the new ball well";
						}
						else
						{
							text = getCurrentScoreString();
						}
					}
					else
					{
						text = getCurrentScoreString();
					}
				}
				else if (commentrySeg == 2)
				{
					// Stage 2: for example, with 1 wicket down and a run rate of 11, the second
					// test, a rate above 6.0, matches before the record-score line is reached.
					if (MatchSim.instance.getBattingScore().batWicket < 1 && MatchSim.instance.getRunRate() > 7.0)
					{
						text = "The bowlers look dejected after this start by " + MatchSim.instance.getTeamName(MatchSim.instance.currentBatting);
					}
					else if (MatchSim.instance.getBattingScore().batWicket == 1 && MatchSim.instance.getRunRate() > 6.0)
					{
						text = "Good start by " + MatchSim.instance.getTeamName(MatchSim.instance.currentBatting) + " despite losing that wicket";
					}
					else if (MatchSim.instance.getBattingScore().batWicket < 2 && MatchSim.instance.getRunRate() > 10.0)
					{
						text = MatchSim.instance.getTeamName(MatchSim.instance.currentBatting) + " might just set a new scoring record here";
					}
					else if (MatchSim.instance.getBattingScore().batWicket > 2)
					{
						text = MatchSim.instance.getTeamName(MatchSim.instance.currentBatting) + " cannot afford to lose any more wickets at this stage";
					}
					else if (MatchSim.instance.getBattingScore().batWicket < 3 && MatchSim.instance.getRunRate() > 7.5)
					{
						text = "The fans look excited. This should be a high scoring match";
					}
					else if (MatchSim.instance.getRunRate() < 4.5)
					{
						text = "The bowlers are performing admirably in keeping this run rate down";
					}
					else
					{
						text = getCurrentScoreString();
					}
				}
				else if (commentrySeg == 3)
				{
					if (MatchSim.instance.getBattingScore().batWicket < 5 && MatchSim.instance.getRunRate() > 8.5)
					{
						text = MatchSim.instance.getTeamName(MatchSim.instance.currentBatting) + " should post a big total.";
					}
					else if (MatchSim.instance.getBattingScore().batWicket > 6 && MatchSim.instance.getRunRate() < 7f)
					{
						text = MatchSim.instance.getTeamName(MatchSim.instance.currentBowling) + " are on a mission here";
					}
					else if (MatchSim.instance.getBattingScore().batWicket > 3 && MatchSim.instance.getRunRate() < 7f)
					{
						text = MatchSim.instance.getTeamName(MatchSim.instance.currentBatting) + " needs to get their act together and quickly";
					}
					else if (MatchSim.instance.getBattingScore().batWicket < 2 && MatchSim.instance.getRunRate() > 5.5)
					{
						text = MatchSim.instance.getTeamName(MatchSim.instance.currentBatting) + " are playing very well";
					}
					else if (MatchSim.instance.getBattingScore().batWicket > 1 && MatchSim.instance.getRunRate() < 4f)
					{
						text = "Tight and terrific effort by " + MatchSim.instance.getTeamName(MatchSim.instance.currentBowling) + " till now";
					}
					else if (MatchSim.instance.getBattingScore().batWicket < 1 && MatchSim.instance.getRunRate() < 5f)
					{
						text = "Great batting partnership by the openers";
					}
					else if (MatchSim.instance.getRunRate() > 7.5)
					{
						text = "The bowlers are not having a good day in these conditions";
					}
					else
					{
						// This fallback reads runs and wickets straight from teamScores at the
						// batting index, in the form "runs/wickets".
						text = string.Concat(new object[]
						{
							"Interesting match till now. The score is ",
							MatchSim.instance.teamScores[MatchSim.instance.currentBatting].batRun,
							"/",
							MatchSim.instance.teamScores[MatchSim.instance.currentBatting].batWicket
						});
					}
				}
				else if (commentrySeg == 4)
				{
					// Stage 4: with 3 wickets down and a run rate of 6.5, the fourth test matches.
					// A rate of 6.5 is not below 5, and wickets are under 5 with a rate above 6,
					// giving "work cut out".
					if (MatchSim.instance.getBattingScore().batWicket > 5 && MatchSim.instance.getRunRate() < 7f)
					{
						text = "Good bowling effort so far";
					}
					else if (MatchSim.instance.getBattingScore().batWicket < 2 && MatchSim.instance.getRunRate() > 7f)
					{
						text = "Fantastic batting by " + MatchSim.instance.getTeamName(MatchSim.instance.currentBatting);
					}
					else if (MatchSim.instance.getBattingScore().batWicket < 4 && MatchSim.instance.getRunRate() < 5f)
					{
						text = MatchSim.instance.getTeamName(MatchSim.instance.currentBatting) + " need to be more aggressive ";
					}
					else if (MatchSim.instance.getBattingScore().batWicket < 5 && MatchSim.instance.getRunRate() > 6f)
					{
						text = "The bowling team have their work cut out here";
					}
					else if (MatchSim.instance.getBattingScore().batWicket < 5 && MatchSim.instance.getRunRate() > 7.0)
					{
						text = MatchSim.instance.getTeamName(MatchSim.instance.currentBatting) + " should score at least 350 here ";
					}
					else if (MatchSim.instance.getRunRate() > 8f)
					{
						text = MatchSim.instance.getTeamName(MatchSim.instance.currentBatting) + " is eyeing a big score here";
					}
					else if (MatchSim.instance.getRunRate() < 6f)
					{
						text = "Good bowling so far by " + MatchSim.instance.getTeamName(MatchSim.instance.currentBowling);
					}
					else
					{
						int roll = UnityEngine.Random.Range(0, 100);
						if (roll < 50)
						{
							text = "Exciting match so far.";
						}
						else
						{
							text = string.Concat(new string[]
							{
								"Both ",
								MatchSim.instance.getTeamName(MatchSim.instance.currentBatting),
								" and ",
								MatchSim.instance.getTeamName(MatchSim.instance.currentBowling),
								" want this win"
							});
						}
					}
				}
				else if (commentrySeg == 5)
				{
					// Stage 5: more than 9 wickets down is checked before any run rate, so the
					// last-wicket line wins whatever the rate is.
					if (MatchSim.instance.getBattingScore().batWicket > 9)
					{
						text = "Last wicket remaining. This should be over soon";
					}
					else if (MatchSim.instance.getRunRate() > 8f)
					{
						text = "Amazing innings by " + MatchSim.instance.getTeamName(MatchSim.instance.currentBatting) + ". A fantastic display";
					}
					else if (MatchSim.instance.getRunRate() > 8f)
					{
						text = "400 on the cards here for " + MatchSim.instance.getTeamName(MatchSim.instance.currentBatting);
					}
					else if (MatchSim.instance.getRunRate() <= 5.5)
					{
						text = "The bowling team have restricted scoring opportunities well";
					}
					else if (MatchSim.instance.getRunRate() > 5.5)
					{
						text = MatchSim.instance.getTeamName(MatchSim.instance.currentBatting) + " look set to post a competitive score";
					}
					else if (MatchSim.instance.getBattingScore().batWicket > 7 && MatchSim.instance.getRunRate() < 6f)
					{
						text = "Good bowling today " + MatchSim.instance.getTeamName(MatchSim.instance.currentBowling);
					}
					else
					{
						int roll = UnityEngine.Random.Range(0, 100);
						if (roll < 50)
						{
							text = "Only a few overs left. Expect things to heat up here";
						}
						else
						{
							text = "Great World Cup match so far.";
						}
					}
				}
			}
			else if (MatchSim.instance.inningsNo == 1)
			{
				// In the second innings, most stages compare getRunRate against getRequiredRunRate
				// to judge which side is ahead.
				if (commentrySeg == 0)
				{
					int roll = UnityEngine.Random.Range(0, 100);
					if (roll < 33)
					{
						// As in CommentryInningsStart, the target shown is the bowling side's
						// batRun plus one.
						text = "Welcome back to the game. The target is " + (MatchSim.instance.getBowlingScore().batRun + 1) + " runs";
					}
					else if (roll < 66)
					{
						text = "Welcome back! The batting team now has to score " + (MatchSim.instance.getBowlingScore().batRun + 1) + " runs to win the game";
					}
					else
					{
						text = "We are anticipating a close match. The bowling team needs to defend " + MatchSim.instance.getBowlingScore().batRun + " runs";
					}
				}
				else if (commentrySeg == 1)
				{
					if (MatchSim.instance.getBattingScore().batWicket < 2 && MatchSim.instance.getRunRate() > MatchSim.instance.getRequiredRunRate())
					{
						text = MatchSim.instance.getTeamName(MatchSim.instance.currentBatting) + " are off to a good start! Let's see if they can keep this up!";
					}
					else if (MatchSim.instance.getBattingScore().batWicket > 1 && MatchSim.instance.getRunRate() < MatchSim.instance.getRequiredRunRate())
					{
						text = MatchSim.instance.getTeamName(MatchSim.instance.currentBowling) + " seem to have the upper hand early on";
					}
					else
					{
						int roll = UnityEngine.Random.Range(0, 100);
						if (roll < 50)
						{
							text = "Exciting start to the 2nd innings";
						}
						else
						{
							text = "The crowd looks refreshed and anticipating an exciting chase.";
						}
					}
				}
				else if (commentrySeg == 2)
				{
					if (MatchSim.instance.getBattingScore().batWicket > 4)
					{
						text = MatchSim.instance.getTeamName(MatchSim.instance.currentBatting) + " cannot afford to lose any more wickets.";
					}
					else if (MatchSim.instance.getBattingScore().batWicket < 3 && MatchSim.instance.getRunRate() > MatchSim.instance.getRequiredRunRate())
					{
						text = MatchSim.instance.getTeamName(MatchSim.instance.currentBatting) + " seem to be on a roll now!";
					}
					else if (MatchSim.instance.getBattingScore().batWicket < 2)
					{
						text = MatchSim.instance.getTeamName(MatchSim.instance.currentBowling) + " need to start taking a few wickets if they want to win this.";
					}
					else if (MatchSim.instance.getRunRate() < MatchSim.instance.getRequiredRunRate())
					{
						text = MatchSim.instance.getTeamName(MatchSim.instance.currentBowling) + " are keeping the runrate in check!";
					}
					else
					{
						int roll = UnityEngine.Random.Range(0, 100);
						if (roll < 50)
						{
							text = string.Concat(new string[]
							{
								"Both ",
								MatchSim.instance.getTeamName(MatchSim.instance.currentBatting),
								"and ",
								MatchSim.instance.getTeamName(MatchSim.instance.currentBowling),
								" need to win this."
							});
						}
						else
						{
							text = "Thousands of people are packed in to watch " + MatchSim.instance.getTeamName(MatchSim.instance.currentBatting) + " play";
						}
					}
				}
				else if (commentrySeg == 3)
				{
					if (MatchSim.instance.getBattingScore().batWicket < 4 && MatchSim.instance.getRunRate() > MatchSim.instance.getRequiredRunRate())
					{
						text = "Midway through the 2nd innings. The batting team is looking good for the win!";
					}
					else if (MatchSim.instance.getBattingScore().batWicket > 3 && MatchSim.instance.getRunRate() < MatchSim.instance.getRequiredRunRate())
					{
						text = "Half way through. The bowling team is in charge!";
					}
					else if (MatchSim.instance.getRunRate() > MatchSim.instance.getRequiredRunRate())
					{
						text = "The batting team has a slight edge halfway through the innings.";
					}
					else if (MatchSim.instance.getRunRate() < MatchSim.instance.getRequiredRunRate())
					{
						text = "Half way through the 2nd innings . The bowling team has the edge.";
					}
					else
					{
						text = "Half way through the innings and its hard to tell which side has the upper hand";
					}
				}
				else if (commentrySeg == 4)
				{
					// For example, with 3 wickets down, a run rate of 7.0 and a required rate of
					// 5.5, the gap of 1.5 is over 1, so the easy-win line is chosen. With a gap of
					// 0.8 and fewer than 7 wickets, the "anyones game" test matches instead.
					if (MatchSim.instance.getBattingScore().batWicket < 7 && MatchSim.instance.getRunRate() - MatchSim.instance.getRequiredRunRate() > 1f)
					{
						text = "From here on out, should be an easy win for the batting team";
					}
					else if (MatchSim.instance.getBattingScore().batWicket >= 7)
					{
						text = "The bowling team should be able to wrap this up quickly";
					}
					else if (Mathf.Abs(MatchSim.instance.getRunRate() - MatchSim.instance.getRequiredRunRate()) <= 1f)
					{
						text = "It's still anyones game!";
					}
					else if (MatchSim.instance.getRunRate() < MatchSim.instance.getRequiredRunRate())
					{
						text = "The batsman need to get a move on if they want to win this";
					}
					else
					{
						int roll = UnityEngine.Random.Range(0, 100);
						if (roll < 50)
						{
							text = "Even match so far. The last few overs should sort that out";
						}
						else
						{
							text = "An enjoyable days cricket so far. The crowd looks pleased";
						}
					}
				}
				else if (commentrySeg == 5)
				{
					// Final stage of the chase. Wickets split at 7, and the sign of the gap
					// between run rate and required rate picks the line.
					if (MatchSim.instance.getBattingScore().batWicket < 8 && MatchSim.instance.getRunRate() > MatchSim.instance.getRequiredRunRate())
					{
						text = "The batting team should have the win in the bag!";
					}
					else if (MatchSim.instance.getBattingScore().batWicket > 7 && MatchSim.instance.getRunRate() < MatchSim.instance.getRequiredRunRate())
					{
						text = "The bowling team should be closing this out soon";
					}
					else if (MatchSim.instance.getBattingScore().batWicket > 7 && MatchSim.instance.getRunRate() > MatchSim.instance.getRequiredRunRate())
					{
						text = "The batsman still might win this if they can hold on to their wickets!";
					}
					else if (MatchSim.instance.getRunRate() < MatchSim.instance.getRequiredRunRate())
					{
						text = "The bowlers deserve all the praise if they can restrict them from here on out.";
					}
					else
					{
						text = "The crowd is excited to see how this match turns out!";
					}
				}
			}
			// Stores the current five-over block index in currentSeg after the text is chosen.
			this.currentSeg = this.getCurrentOverSeg();
			return text;
		}

		/// <summary>
		/// Builds the line "After the first N overs the score is R/W". The overs come from the
		/// bowling team's bowlBall divided by 6, rounded down, while runs and wickets come from the
		/// batting team's entry in teamScores.
		/// </summary>
		private static string getCurrentScoreString()
		{
			return string.Concat(new object[]
			{
				"After the first ",
				MatchSim.instance.teamScores[MatchSim.instance.currentBowling].bowlBall / 6,
				" overs the score is ",
				MatchSim.instance.teamScores[MatchSim.instance.currentBatting].batRun,
				"/",
				MatchSim.instance.teamScores[MatchSim.instance.currentBatting].batWicket
			});
		}

		/// <summary>
		/// Wraps the single line from TextCommentry in a one-element array, so callers can treat it
		/// like the multi-line starts.
		/// </summary>
		public override string[] TextCommentryList()
		{
			string item = this.TextCommentry();
			return new string[]
			{
				item
			};
		}

		/// <summary>
		/// Same five-over block index as in CommentryInningsStart. For example, 62 balls is 10
		/// overs, which is block 2.
		/// </summary>
		public int getCurrentOverSeg()
		{
			return MatchSim.instance.getBowlingScore().bowlBall / 6 / 5;
		}

		/// <summary>
		/// Completed overs map as 5–9 to 1, 10–19 to 2, 20–34 to 3, 35–44 to 4, and every other
		/// value to 5.
		/// </summary>
		public int getCommentrySeg()
		{
			int overs = MatchSim.instance.getBowlingScore().bowlBall / 6;
			if (overs >= 5 && overs < 10)
			{
				return 1;
			}
			if (overs >= 10 && overs < 20)
			{
				return 2;
			}
			if (overs >= 20 && overs < 35)
			{
				return 3;
			}
			if (overs >= 35 && overs < 45)
			{
				return 4;
			}
			return 5;
		}
	}

	/// <summary>
	/// Shows the batting side's current run rate with two decimals.
	/// </summary>
	public class CommentryTeamRR : MatchSim.Commentry
	{
		public override bool Condition()
		{
			// Returns false while this same object was the last line shown, so the rate is not
			// posted twice in a row.
			return !object.ReferenceEquals(MatchSim.instance.lastCommentry, this);
		}

		public override string TextCommentry()
		{
			// Runs per ball times 6 gives runs per over. For example, 120 runs off 90 balls is 120
			// / 90 × 6 = 8.00, shown as "RR: 8.00".
			return "RR: " + string.Format("{0:0.00}", (float)MatchSim.instance.getBattingScore().batRun / (float)MatchSim.instance.getBowlingScore().bowlBall * 6f);
		}
	}

	/// <summary>
	/// Required run rate, offered only from the second innings on, and never twice in a row.
	/// </summary>
	public class CommentryTeamRRR : MatchSim.Commentry
	{
		public override bool Condition()
		{
			return MatchSim.instance.inningsNo > 0 && !object.ReferenceEquals(MatchSim.instance.lastCommentry, this);
		}

		public override string TextCommentry()
		{
			// Runs still needed divided by balls left, times 6. For example, a target of 251 with
			// 120 scored and 120 of 300 balls left gives 131 / 120 × 6, shown as "RRR: 6.55".
			return "RRR: " + string.Format("{0:0.00}", (float)(MatchSim.instance.getBowlingScore().batRun + 1 - MatchSim.instance.getBattingScore().batRun) / ((float)MatchSim.instance.totalBallsToSim - (float)MatchSim.instance.getBowlingScore().bowlBall) * 6f);
		}
	}

	/// <summary>
	/// Same gating as the required-rate line: second innings or later, and not straight after
	/// itself.
	/// </summary>
	public class CommentryTeamRRun : MatchSim.Commentry
	{
		public override bool Condition()
		{
			return MatchSim.instance.inningsNo > 0 && !object.ReferenceEquals(MatchSim.instance.lastCommentry, this);
		}

		public override string TextCommentry()
		{
			// Runs needed and balls left, using the same target and totalBallsToSim as the
			// required-rate line. For example, "131 of 120 needed".
			return string.Format("{0} of {1} needed", MatchSim.instance.getBowlingScore().batRun + 1 - MatchSim.instance.getBattingScore().batRun, (float)MatchSim.instance.totalBallsToSim - (float)MatchSim.instance.getBowlingScore().bowlBall);
		}
	}

	/// <summary>
	/// Sums up the balls tallied in dictScore since the last summary.
	/// </summary>
	public class CommentryScoreCount : MatchSim.Commentry
	{
		public override bool Condition()
		{
			// Needs more than six tallied balls, so at least part of a second over, before a
			// summary is offered.
			return MatchSim.instance.dictScoreBallCount > 6;
		}

		public override string TextCommentry()
		{
			string text;
			// On a roll below 40, about 40% of the time, and only if key -1 holds a count, the
			// line reports wickets. Otherwise it reports runs.
			if ((float)UnityEngine.Random.Range(0, 100) < 40f && MatchSim.instance.dictScore.ContainsKey(-1))
			{
				text = MatchSim.instance.dictScore[-1] + " wickets";
			}
			else
			{
				int runs = 0;
				// Each positive key is runs per ball and its value is how many balls gave that
				// score. So {1: 3, 4: 2, 0: 1} gives 3 + 8 = 11 runs, and key -1 and key 0 add
				// nothing.
				foreach (int score in MatchSim.instance.dictScore.Keys)
				{
					if (score > 0)
					{
						runs += score * MatchSim.instance.dictScore[score];
					}
				}
				text = runs + " runs";
			}
			// Integer division, so 11 tallied balls reads "in last 1 over".
			text = text + " in last " + MatchSim.instance.dictScoreBallCount / 6 + " over";
			// clearScore is called only after the counts have been read into the text.
			MatchSim.instance.clearScore();
			return text;
		}
	}

	/// <summary>
	/// Each test rolls again on its own, so the chances are 20% for "Wicket!", 0.8 × 0.4 = 32% for
	/// "Catch!", 0.48 × 0.6 = 28.8% for "Caught out!" and 19.2% for the last line.
	/// </summary>
	public class CommentryWicket : MatchSim.Commentry
	{
		public override string TextCommentry()
		{
			if (UnityEngine.Random.Range(0, 100) < 20)
			{
				return "Wicket!";
			}
			if (UnityEngine.Random.Range(0, 100) < 40)
			{
				return "Catch!";
			}
			if (UnityEngine.Random.Range(0, 100) < 60)
			{
				return "Caught out!";
			}
			return "Fall of wicket!";
		}
	}

	/// <summary>
	/// Applies once the batting side has lost at least one wicket.
	/// </summary>
	public class CommentryWicket2 : MatchSim.Commentry
	{
		public override bool Condition()
		{
			return MatchSim.instance.getBattingScore().batWicket > 0;
		}

		public override string TextCommentry()
		{
			// Wickets 1–2, 3–6 and 7–8 each get their own phrase, and 9 or more gives the
			// crumbling line.
			if (MatchSim.instance.getBattingScore().batWicket < 3)
			{
				return "Another wicket!";
			}
			if (MatchSim.instance.getBattingScore().batWicket < 7)
			{
				return "Oh! What a Wicket!";
			}
			if (MatchSim.instance.getBattingScore().batWicket < 9)
			{
				return "And he's gone!";
			}
			return "Their innings is crumbling, thats another Wicket!";
		}
	}

	/// <summary>
	/// Reaction after a batting placement minigame. In these ballScore branches, -1 stands for a
	/// wicket and 4 or 6 for a boundary.
	/// </summary>
	public class CommentryUserPlacementAfterMG : MatchSim.Commentry
	{
		public override bool Condition()
		{
			return MatchSim.instance.minigameType == Minigame.MinigameType.Placement;
		}

		public override string TextCommentry()
		{
			if (MatchSim.instance.ballScore == 6)
			{
				return "What a six! Stunning shot!";
			}
			if (MatchSim.instance.ballScore == 4)
			{
				return "Classic drive. Four runs";
			}
			// Tested after 6 and 4. Any score not matched by these branches, such as 1, 2 or 3,
			// falls through to the running line.
			if (MatchSim.instance.ballScore == -1)
			{
				return "Ohh.. and he's gone!";
			}
			if (MatchSim.instance.ballScore == 0)
			{
				return "Should have done better with that";
			}
			return "Good running between the wickets";
		}
	}

	/// <summary>
	/// Lead-in for a batting placement minigame, using the ball's ballScore as a hint.
	/// </summary>
	public class CommentryUserPlacementBeforeMG : MatchSim.Commentry
	{
		public override bool Condition()
		{
			return MatchSim.instance.minigameType == Minigame.MinigameType.Placement;
		}

		public override string TextCommentry()
		{
			string[] array = new string[]
			{
				"Watch it! The bowler looks angry",
				"Beautiful delivery! Be careful.",
				"Great ball, choose your shot carefully."
			};
			// Because the ballScore tests come first, a no-ball or wide flag is only reported when
			// ballScore is not 6, 4 or -1.
			if (MatchSim.instance.ballScore == 6)
			{
				return "A weak delivery, boundary chance!";
			}
			if (MatchSim.instance.ballScore == 4)
			{
				return "Bad delivery. Should be dispatched to the boundary!";
			}
			if (MatchSim.instance.ballScore == -1)
			{
				// The index comes from Random.Range with an exclusive upper bound, so it is always
				// 0 to 2 and stays inside the three-line array.
				return array[UnityEngine.Random.Range(0, array.Length)];
			}
			if (MatchSim.instance.noBall)
			{
				return "No Ball!";
			}
			if (MatchSim.instance.wideBall)
			{
				return "Wide Ball!";
			}
			if (MatchSim.instance.ballScore == 0)
			{
				return "Watch out!";
			}
			return "Decent delivery, watchout!";
		}
	}

	/// <summary>
	/// Reaction after a hit-marker minigame. Here -1 is cheered as a wicket.
	/// </summary>
	public class CommentryUserHitMarkerAfterMG : MatchSim.Commentry
	{
		public override bool Condition()
		{
			return MatchSim.instance.minigameType == Minigame.MinigameType.HitMarker;
		}

		public override string TextCommentry()
		{
			if (MatchSim.instance.ballScore == 6)
			{
				return "That went miles!";
			}
			if (MatchSim.instance.ballScore == 4)
			{
				return "Focus! You can do better.";
			}
			if (MatchSim.instance.ballScore == -1)
			{
				return "Wicket! Yeah!";
			}
			if (MatchSim.instance.ballScore == 0)
			{
				return "Good ball!";
			}
			return "Concentrate";
		}
	}

	/// <summary>
	/// Lead-in for a hit-marker minigame. It mirrors the batting lead-in but has no no-ball or wide
	/// lines.
	/// </summary>
	public class CommentryUserHitMarkerBeforeMG : MatchSim.Commentry
	{
		public override bool Condition()
		{
			return MatchSim.instance.minigameType == Minigame.MinigameType.HitMarker;
		}

		public override string TextCommentry()
		{
			string[] array = new string[]
			{
				"Line and length is the key!",
				"C'mon, Get Him!",
				"The batsman looks nervous"
			};
			if (MatchSim.instance.ballScore == 6)
			{
				return "Be careful! He's eyeing the boundary.";
			}
			if (MatchSim.instance.ballScore == 4)
			{
				return "The batsman is playing well";
			}
			if (MatchSim.instance.ballScore == -1)
			{
				return array[UnityEngine.Random.Range(0, array.Length)];
			}
			if (MatchSim.instance.ballScore == 0)
			{
				return "Come on! Get him!";
			}
			return "It's all about risk and reward";
		}
	}

	/// <summary>
	/// Reaction after a catch or throw minigame. A ballScore of -1 counts as a successful dismissal
	/// and is credited to the career player's name.
	/// </summary>
	public class CommentryUserFieldingAfterMG : MatchSim.Commentry
	{
		public override bool Condition()
		{
			return MatchSim.instance.minigameType == Minigame.MinigameType.Catch || MatchSim.instance.minigameType == Minigame.MinigameType.Throw;
		}

		public override string TextCommentry()
		{
			if (MatchSim.instance.ballScore == -1)
			{
				if (MatchSim.instance.minigameType == Minigame.MinigameType.Catch)
				{
					if (UnityEngine.Random.Range(0, 100) < 50)
					{
						return string.Format("Great catch by {0}. The batsman mistimed the shot and it went directly to the fielder. ", DataManager.instance.playerCareer.name);
					}
					return string.Format("Nice catch. {0} won't get too many easy chances like that one again. ", DataManager.instance.playerCareer.name);
				}
				else
				{
					if (MatchSim.instance.minigameType != Minigame.MinigameType.Throw)
					{
						return "Oh Yeah! Now that was an excellent effort";
					}
					if (UnityEngine.Random.Range(0, 100) < 50)
					{
						return string.Format("Fantastic throw by {0}. The batsman were struggling and he made sure they had no chance.", DataManager.instance.playerCareer.name);
					}
					return string.Format("Wonderful throw for the runout. {0} is showing signs of becoming a star fielder for {1}", DataManager.instance.playerCareer.name, MatchSim.instance.getTeamName(MatchSim.instance.currentBowling));
				}
			}
			else
			{
				// When the dismissal did not come off, a roll of 90–99 (10%) gives the generic
				// "tough luck" line before the catch or throw lines are considered.
				if (UnityEngine.Random.Range(0, 100) >= 90)
				{
					return string.Format("Tough luck. Good effort by {0} despite the outcome.", DataManager.instance.playerCareer.name);
				}
				if (MatchSim.instance.minigameType == Minigame.MinigameType.Catch)
				{
					if (UnityEngine.Random.Range(0, 100) < 50)
					{
						return string.Format("And he's...Dropped it!! Wasn't expecting that from {0}", DataManager.instance.playerCareer.name);
					}
					return string.Format("Tough luck with that one. The sun was right in his eyes. ", DataManager.instance.playerCareer.name);
				}
				else
				{
					if (MatchSim.instance.minigameType != Minigame.MinigameType.Throw)
					{
						return string.Format("Tough luck. Good effort by {0} despite the outcome.", DataManager.instance.playerCareer.name);
					}
					if (UnityEngine.Random.Range(0, 100) < 50)
					{
						return "Ooh! Almost had him with that throw. ";
					}
					return string.Format("Oh! {0} could've done better with that throw. Missed a great opportunity there.", DataManager.instance.playerCareer.name);
				}
			}
		}
	}

	/// <summary>
	/// Lead-in for a throw minigame only.
	/// </summary>
	public class CommentryUserFieldingBeforeMG : MatchSim.Commentry
	{
		public override bool Condition()
		{
			return MatchSim.instance.minigameType == Minigame.MinigameType.Throw;
		}

		public override string TextCommentry()
		{
			return "Chance to get him out! Try to hit the stumps!";
		}
	}

	/// <summary>
	/// Lead-in for a catch minigame only.
	/// </summary>
	public class CommentryUserFieldingBeforeMG2 : MatchSim.Commentry
	{
		public override bool Condition()
		{
			return MatchSim.instance.minigameType == Minigame.MinigameType.Catch;
		}

		public override string TextCommentry()
		{
			return "Chance to get him out! Don't drop it!";
		}
	}

	/// <summary>
	/// Extra line for a six, offered on some balls at random.
	/// </summary>
	public class CommentrySix : MatchSim.Commentry
	{
		public override bool Condition()
		{
			// Range(0, 100) gives 0–99, so only 51–99 pass, which is 49 of 100 rolls.
			return UnityEngine.Random.Range(0, 100) > 50;
		}

		public override string TextCommentry()
		{
			// With the batting total under 15 runs, the first phrase is used. From 15 runs on, the
			// second one is.
			if (MatchSim.instance.getBattingScore().batRun < 15)
			{
				return "What a Six! Powerfully hit";
			}
			return "Six! The bowler looks distraught";
		}
	}
}
