/*
 * Simulates and scores cricket play: team innings totals, batting, bowling and fielding figures
 * for the user's player, end-of-innings commentary text, and a test harness that plays many
 * simulated innings and draws histograms of the results. Each ball outcome travels as one integer
 * code: -1 is a wicket, -2 a no-ball, -3 a wide, and any other value is runs. The same code goes
 * to a batting recorder and a bowling recorder, so each side keeps its own totals. The shared
 * ballScore, noBall and wideBall fields carry the current ball between simSingleBall and its
 * caller, so the flags must be cleared before each ball. At match end, player form is worked out
 * from the totals and written back into the career data held by DataManager.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class MatchSim : MonoBehaviour
{
    #region Innings Score
	/// <summary>
	/// Running totals for one team in one innings. The bat fields count what the team scored while
	/// batting, the bowl fields what it delivered while bowling, and the per-over counters hold the
	/// current and previous over.
	/// </summary>
	public class TeamScore
	{
        public int teamID;
		public int batRun;
		public int batWicket;
		public int bowlBall;
		public int bat4;
		public int bat6;
		public int bowl4;
		public int bowl6;
		public int bowlNo;
		public int bowlWide;
		public bool batFirst;
		public int runCurrentOver;
		public int runLastOver;
		public int wicketCurrentOver;
		public int wicketLastOver;
		

        public TeamScore( int id)
        {
            teamID = id;
        }
        /// <summary>
        /// Called at each over boundary. It moves this over's runs and wickets into the last-over
        /// fields and zeroes the current ones, so 9 runs and 1 wicket become runLastOver 9 and
        /// wicketLastOver 1.
        /// </summary>
        public void recordOverEnd()
		{
			runLastOver = runCurrentOver;
			runCurrentOver = 0;
			wicketLastOver = wicketCurrentOver;
			wicketCurrentOver = 0;
		}
		/// <summary>
		/// On a no-ball the score has already been raised by one in simSingleBall, so a four
		/// arrives as 5 and a six as 7. That is why 5 and 7 count as boundaries here, and why a
		/// negative no-ball score adds nothing.
		/// </summary>
		public void recordScoreBat( int score, bool noBall, bool wideBall)
		{
			if( noBall)
			{
				if( score >= 0)
				{
					batRun += score;
					runCurrentOver += score;
					if( score == 5)
					{
						bat4++;
					}
					if( score == 7)
					{
						bat6++;
					}
				}
			}
			else
			{
				// A wicket adds no runs to the total.
				if( score == -1)
				{
					batWicket++;
					wicketCurrentOver++;
				}
				else
				{
					// A wide adds exactly one run whatever the score code, which is -3 for a wide.
					if( wideBall)
					{
						batRun++;
						runCurrentOver++;
					}
					else
					{
						batRun += score;
						runCurrentOver += score;
						if( score == 4)
						{
							bat4++;
						}
						if( score == 6)
						{
							bat6++;
						}
					}
				}
			}
		}
		/// <summary>
		/// Only legal deliveries advance bowlBall, so overs are counted from it. No-balls and wides
		/// are tallied separately, and runs are not tracked on this side.
		/// </summary>
		public void recordScoreBowl( int score, bool noBall, bool wideBall)
		{
			if( !noBall && !wideBall)
			{
				bowlBall++;
			}

			if( noBall)
			{
				bowlNo++;
			}

			if( wideBall)
			{
				bowlWide++;
			}
		}
	}
	#endregion
	
	public class BowlingSpell
	{
		public int bowlerID1;
		public int bowlerID2;
		public BowlingSpell( int id1, int id2)
		{
			bowlerID1 = id1;
			bowlerID2 = id2;
		}
	}
	
    #region Commentry

	/// <summary>
	/// Picks one commentary entry at random from those whose Condition holds. Random.Range with
	/// integer bounds excludes the maximum, so with three eligible entries the index is 0, 1 or 2
	/// with equal chance. The pick is stored in lastCommentry before its text list is returned.
	/// When nothing qualifies, null is returned and lastCommentry keeps its previous value.
	/// </summary>
	private string[] fetchCommentList( ArrayList listCommentry)
	{
		ArrayList arlist = new ArrayList();
		
		foreach (Commentry com in listCommentry)
		{
			if( com.Condition() == true)
			{
				arlist.Add( com);
			}
		}
		
		if( arlist.Count > 0)
		{
			Commentry com = (Commentry) arlist[ UnityEngine.Random.Range( 0, arlist.Count)];
			lastCommentry = com;
			return com.TextCommentryList();
		}
		return null;
	}

    public class CommentryInningsEnd : Commentry
    {
        public override bool Condition()
        {
            return true;
        }
        public override string TextCommentry()
        {
            // After the first innings (inningsNo 0) the message depends on the run rate and quotes
            // batRun + 1 as the target, so 160 runs gives 161. The bands are above 8, above 7 and
            // below 6.5; a rate from 6.5 to 7 inclusive falls to the last branch.
            if (MatchSim.instance.inningsNo == 0)
            {
                if (MatchSim.instance.getRunRate() > 8f)
                {
                    return "Fantastic display of batting so far. The target is " + (MatchSim.instance.getBattingScore().batRun + 1) + " runs";
                }
                else if (MatchSim.instance.getRunRate() > 7f)
                {
                    return "Great match so far. The target is " + (MatchSim.instance.getBattingScore().batRun + 1) + " runs";
                }
                else if (MatchSim.instance.getRunRate() < 6.5f)
                {
                    return "Good display of bowling so far. They require " + (MatchSim.instance.getBattingScore().batRun + 1) + " runs needed to win";
                }
                else 
                {
                    return "Low-scoring match here. They need " + (MatchSim.instance.getBattingScore().batRun + 1) + " runs to win this";
                }
            }
            else 
            {
                // After the second innings one of four closing lines is picked from a roll of 0 to
                // 99. Rolls 0–14 and 15–29 each have a 15 percent chance, 30–64 and 65–99 each 35
                // percent, and the last two name the team in winnerID.
                int index = UnityEngine.Random.Range( 0, 100);
                string text;
                if (index < 15)
                {
                    text = "Well it's been a fantastic match! Thank you for coming!";
                }
                else if (index < 30)
                {
                    text = "Good match! The crowd got their money's worth!";
                }
                else if (index < 65)
                {
                    text = "Enjoyable days cricket! Well done to " + MatchSim.instance.getTeamName(MatchSim.instance.winnerID);
                }
                else 
                {
                    text = "Thanks for being here with us and witnessing " + MatchSim.instance.getTeamName(MatchSim.instance.winnerID) + " win!";
                }
                return text;
            }

        }
    }
    public partial class CommentryByOver: Commentry
    {
        int currentSeg = -1;
        /// <summary>
        /// True only when the segment from getCurrentOverSeg is non-zero and differs from
        /// currentSeg. Since currentSeg starts at -1 and this method does not change it, the first
        /// non-zero segment always qualifies.
        /// </summary>
        public override bool Condition()
        {
            int seg = getCurrentOverSeg();
            if( seg == 0) return false;
            return seg != currentSeg;
        }
    }
    #endregion
#region player info
    /// <summary>
    /// Per-match figures for the user's player. Both form values start at 50 and are compared with
    /// the career form at match end.
    /// </summary>
    [Serializable]
    public class UserPlayInfo
    {
        public bool isManOfTheMatch;
        public int userPlayedLastBallBat;
        public int userPlayedLastBallBowl;
        public bool playerDidBat;
        public bool playerDidBowl;
		public int playerBatOrder = 2;
		public int playerBowlOrder = 3;
        public int playerBatRun;
        public int playerBatBall;
        public int playerBat4;
        public int playerBat6;
        public int playerBatDot;
        public int battingForm = 50;
        public int playerBowlWicket;
        public int playerBowlRun;
        public int playerBowlBall;
        public int playerBowlM;
        public int playerBowl4;
        public int playerBowl6;
        public int playerBowlDot;
        public int bowlingForm = 50;
        public int playerFieldingRunOut;
        public int playerFieldingChances;
        public int playerFieldingCatchTaken;
        public int playerFieldingCatchChances;

        public bool playerBatNotOut = true;
        bool hattrickChance;
        public int consecutiveWickets;
        public int hattrick;

        public int runThisOver;
        public int WicketThisOver;
        public int oneWicketMaiden;
        public int twoWicketMaiden;
        public int threeWicketMaiden;
        bool maiden;


       

        public int getBattingBoundaries()
        {
            return playerBat4 + playerBat6;
        }
        public int getBowlingBoundaries()
        {
            return playerBowl4 + playerBowl6;
        }
        /// <summary>
        /// Runs per 100 balls faced, or 0 before any ball is faced; 45 runs off 30 balls gives 150.
        /// </summary>
        public float getBattingStrikeRate()
        {
            if (playerBatBall == 0)
            {
                return 0;
            }
            return (((float)playerBatRun / (float)playerBatBall) * 100f);
        }
        /// <summary>
        /// Runs conceded per six legal balls; 30 runs off 24 balls gives 7.5. With no balls bowled
        /// it returns 0 instead of dividing by zero.
        /// </summary>
        public float getBowlingEconomy()
        {
            if (playerBowlBall == 0)
            {
                return 0;
            }
            return (6 * (float)playerBowlRun / (float)playerBowlBall);
        }
        public void recordScoreBat(int score)
        {
            // A dismissal still counts as a ball faced and marks the player out. Any other score
            // adds its runs and a ball, and 0 is also counted as a dot.
            if (score == -1)
            {
                playerBatBall++;
                playerBatNotOut = false;
            }
            else
            {
                playerBatRun += score;
                playerBatBall++;
                if (score == 4)
                {
                    playerBat4++;
                }
                else if (score == 6)
                {
                    playerBat6++;
                }
                else if (score == 0)
                {
                    playerBatDot++;
                }
            }
        }

        //score -1 for wicket
        public void recordScoreBowl(int score, bool noBall, bool wideBall)
        {
            // A legal delivery counts as a ball bowled and records either a wicket or runs. A
            // wicket arms the hat-trick check and any runs disarm it.
            if (!noBall && !wideBall)
            {
                if (score == -1)
                {
                    playerBowlWicket++;
                    playerBowlBall++;
                    WicketThisOver ++;
                    hattrickChance = true;
                }
                else
                {
                    playerBowlRun += score;
                    runThisOver += score;
                    playerBowlBall++;
                    if (score == 4)
                    {
                        playerBowl4++;
                    }
                    else if (score == 6)
                    {
                        playerBowl6++;
                    }
                    else if (score == 0)
                    {
                        playerBowlDot++;
                    }
                    hattrickChance = false;
                }
            }
            else
            {
                // A no-ball or wide adds no ball bowled. A wide always charges one run and skips
                // the boundary and dot checks. A no-ball charges the given score and still counts
                // 4, 6 or 0. Both break a hat-trick run.
                if (wideBall)
                {
                    score = 1;
                }

                else if (score == 4)
                {
                    playerBowl4++;
                }
                else if (score == 6)
                {
                    playerBowl6++;
                }
                else if (score == 0)
                {
                    playerBowlDot++;
                }

                playerBowlRun += score;
                runThisOver += score;
                hattrickChance = false;
            }

            // Every path above sets hattrickChance, so consecutiveWickets counts unbroken wicket
            // balls. Three in a row add one hattrick and restart the count at zero, so a sixth
            // straight wicket makes a second hat-trick.
            if (hattrickChance)
            {
                consecutiveWickets++;
                if (consecutiveWickets == 3)
                {
                    hattrick++;
                    consecutiveWickets = 0;
                }
            }
            else
            {
                consecutiveWickets = 0;
            }
        }
        /// <summary>
        /// Any run charged in the over, extras included, rules out a maiden. A maiden with 1, 2, or
        /// 3 or more wickets adds to the matching wicket-maiden count. The per-over counters are
        /// then zeroed for the next over.
        /// </summary>
        public void recordBowlingOverEnd()
        {
            if (runThisOver == 0)
            {
                playerBowlM++;
                maiden = true;
            }
            else
            {
                maiden = false;
            }

            if (maiden == true && WicketThisOver == 1)
            {
                oneWicketMaiden++;
            }
            if (maiden == true && WicketThisOver == 2)
            {
                twoWicketMaiden++;
            }
            if (maiden == true && WicketThisOver >= 3 )
            {
                threeWicketMaiden++;
            }
            runThisOver = 0;
            WicketThisOver = 0;
        }

        //score -1 for runout
        public void recordScoreFielding(int score)
        {
            // Each call is one run-out chance, and -1 also records it as taken.
            if (score == -1)
            {
                playerFieldingRunOut++;
                playerFieldingChances++;
            }
            else
            {
                playerFieldingChances++;
            }
            
        }
        public void recordScoreCatch(int score)
        {
            // Same pattern for catches: each call is one chance, and -1 marks it held.
            if (score == -1)
            {
                playerFieldingCatchTaken++;
                playerFieldingCatchChances++;
            }
            else
            {
                playerFieldingCatchChances++;
            }
            
        }

        public void updateBattingFormMatchEnd()
        {
            float rate = 0;
            // Form changes only if the player faced at least one ball; otherwise nothing is
            // written.
            if (playerBatBall <= 0)
            {
               
            }
            else
            {
                // Getting out cheaply costs form: out for 0 gives -2.5, for 1 to 10 gives -1.5,
                // and for 11 to 15 gives -1. Not-out innings skip this penalty.
                if (playerBatNotOut == false)
                {
                    if (playerBatRun == 0)
                    {
                        rate -= 2.5f;
                    }
                    else if (playerBatRun <= 10)
                    {
                        rate -= 1.5f;
                    }
                    else if (playerBatRun <= 15)
                    {
                        rate -= 1;
                    }
                }
                
                // Runs add a bonus, from +4 at 100 or more down to +0.5 at 15. Out for exactly 15
                // nets -1 + 0.5 = -0.5.
                if (playerBatRun >= 100)
                {
                    rate += 4;
                }
                else if (playerBatRun >= 80)
                {
                    rate += 3.5f;
                }
                else if (playerBatRun >= 60)
                {
                    rate += 3;
                }
                else if (playerBatRun >= 50)
                {
                    rate += 2.5f;
                }
                else if (playerBatRun >= 40)
                {
                    rate += 2;
                }
                else if (playerBatRun >= 30)
                {
                    rate += 1.5f;
                }
                else if (playerBatRun >= 20)
                {
                    rate += 1;
                }
                else if (playerBatRun >= 15)

                {
                    rate += 0.5f;
                }

                // The strike-rate bonus applies only from 15 runs up. For example, 45 off 30 balls
                // is a strike rate of 150, worth +0.75.
                if (playerBatRun >= 15)
                {
                    float strikeRate = (((float)playerBatRun / (float)playerBatBall) * 100f);
                    if (strikeRate >= 180)
                    {
                        rate += 1f;

                    }
                    else if (strikeRate >= 150)
                    {
                        rate += 0.75f;

                    }
                    else if (strikeRate >= 120)
                    {
                        rate += 0.5f;
                    }
                }


                // Fielding bands: 25 or less costs 0.5, up to 50 adds nothing, up to 75 adds 0.5,
                // and up to 100 adds 1.
                if (getFieldingSuccessRate() <= 25)
                {
                    rate -= 0.5f;
                }
                else if (getFieldingSuccessRate() <= 50)
                {
                    rate += 0;
                }
                else if (getFieldingSuccessRate() <= 75)
                {
                    rate += 0.5f;
                }
                else if (getFieldingSuccessRate() <= 100)
                {
                    rate += 1;
                }

                
				
				// The gap between this match's battingForm and the career form adds a tenth of its
				// size, so 50 against 40 adds 1. Worked example: out for 45 off 30 balls with
				// fielding at 62.5 gives 2 + 0.75 + 0.5 = 3.25, plus 1 makes 4.25, which is inside
				// the -10 to 10 clamp.
				float difference = (battingForm - DataManager.instance.playerCareer.battingForm) * 0.1f;
				float final = difference + rate;
				rate = final;
				Utility.boundValueMinMax(ref rate, -10, 10);
                
                // The man-of-the-match point is added after the clamp, so the final change can
                // range from -9 to 11.
                if (isManOfTheMatch)
                {
                    rate ++;
                }

                // The change is stored on the match record and added to career form, which is then
                // held between 0 and 100.
                DataManager.instance.matchManger.playerMatch.formIncreasedBat = rate;
                DataManager.instance.playerCareer.battingForm += rate;
                Utility.boundValueMinMax(ref DataManager.instance.playerCareer.battingForm, 0, 100);

            }
        }

        /// <summary>
        /// Combines run-out and catch success as a percentage. With both kinds of chance each ratio
        /// weighs half: 1 run-out from 2 chances and 3 catches from 4 give 25 + 37.5 = 62.5.
        /// </summary>
        public float getFieldingSuccessRate()
        {
            //only the kind of chance that came counts; with none at all (0/0) no band below matches and the form stays
            if (playerFieldingChances == 0)
                return ((float)playerFieldingCatchTaken / (float)playerFieldingCatchChances) * 100f;
            if (playerFieldingCatchChances == 0)
                return ((float)playerFieldingRunOut / (float)playerFieldingChances) * 100f;
            return (((float)playerFieldingRunOut / (float)playerFieldingChances) * 50f + ((float)playerFieldingCatchTaken / (float)playerFieldingCatchChances) * 50f);
        }

        public void updateBowlingFormMatchEnd()
        {
            float rate = 0;
            // Form changes only if at least one legal ball was bowled.
            if (playerBowlBall <= 0)
            {
                
            }
            else
            {
                // No wickets costs 2; otherwise each wicket adds 1.
                if (playerBowlWicket == 0)
                {
                    rate -= 2;
                }
                else
                {
                    rate += playerBowlWicket * 1;
                }

                // Runs per six legal balls picks a band, from +3 at 1 or less down to -3 above 12.
                // For example, 30 runs off 24 balls is 7.5, worth -0.5, so 3 wickets there give
                // 2.5 before fielding.
                float runsPerOver = 6 * ((float)playerBowlRun / (float)playerBowlBall);

                if (runsPerOver <= 1)
                {
                    rate += 3;
                }
                else if (runsPerOver <= 2)
                {
                    rate += 2.5f;
                }
                else if (runsPerOver <= 3)
                {
                    rate += 2;
                }
                else if (runsPerOver <= 4)
                {
                    rate += 1.5f;
                }
                else if (runsPerOver <= 5)
                {
                    rate += 1;
                }
                else if (runsPerOver <= 6)
                {
                    rate += 0.5f;
                }
                else if (runsPerOver <= 7)
                {
                    rate += 0;
                }
                else if (runsPerOver <= 8)
                {
                    rate -= 0.5f;
                }
                else if (runsPerOver <= 10)
                {
                    rate -= 1;
                }
                else if (runsPerOver <= 12)
                {
                    rate -= 2;
                }
                else
                {
                    rate -= 3;
                }




                if (getFieldingSuccessRate() <= 25)
                {
                    rate -= 0.5f;
                }
                else if (getFieldingSuccessRate() <= 50)
                {
                    rate += 0;
                }
                else if (getFieldingSuccessRate() <= 75)
                {
                    rate += 0.5f;
                }
                else if (getFieldingSuccessRate() <= 100)
                {
                    rate += 1;
                }


				// The same career-gap, clamp, man-of-the-match and write-back steps as for
				// batting, applied to bowlingForm.
				float difference = (bowlingForm - DataManager.instance.playerCareer.bowlingForm) * 0.1f;
				float final = difference + rate;
				rate = final;
				Utility.boundValueMinMax(ref rate, -10, 10);
                
                if (isManOfTheMatch)
                {
                    rate ++;
                }

                DataManager.instance.matchManger.playerMatch.formIncreasedBowl = rate;
                DataManager.instance.playerCareer.bowlingForm += rate;
                Utility.boundValueMinMax(ref DataManager.instance.playerCareer.bowlingForm, 0, 100);
            }
        }
    }
    #endregion

#region performance test methods
    public void startPerforamanceTest()
    {
        // Wraps flowPerformance in a Routine bound to this component and starts it straight away.
        Routine r = new Routine( this);
        r.Flow = flowPerformance(r);
        r.startRoutine();
    }

    public int simSingleBall(Dictionary<int, float> density)
    {
        // Draws one outcome from the density table. A -2 marks a no-ball and draws again, adding
        // one to the result: a 4 becomes 5, a wicket becomes 0, and a -3 becomes -2, which loops
        // once more. A -3 on the first draw is a wide. The flags are only set here, never cleared.
        ballScore = Utility.chooseFromDensity(density);
        while (ballScore == -2)
        {
            noBall = true;
            ballScore = Utility.chooseFromDensity(density) + 1;
        }
        if (ballScore == -3)
        {
            wideBall = true;
        }

        return ballScore;
    }

    /// <summary>
    /// Plays many simulated innings and draws two histograms, one of innings totals and one of the
    /// final rating gap. All the work runs before the single yield.
    /// </summary>
    public IEnumerator flowPerformance( Routine r)
    {
        clearSliders();
        listScoreRanges.Clear();
        listRatingRanges.Clear();

        int numTurn = 100;
        int currentTurn = 0;

        try
        {
            // A blank or non-numeric turn count leaves the default of 100.
            numTurn = Int32.Parse(inputTurn.text);
        }
        catch
        {
        }

        // Nine run buckets of width 50: 50–99, 100–149, and so on up to 450–499.
        for( var i = 1; i < 10; i++)
        {
            listScoreRanges.Add( new ScoreRange( i * 50 , (i+1) * 50 - 1));
        }
		int totalRange = 200;
		int rangeDiv = 20;
        // Ten rating-gap buckets of width 20 covering -100 to 99: -100 to -81, -80 to -61, and so
        // on up to 80 to 99.
        for (var i = 0; i < totalRange / rangeDiv; i++)
        {
            listRatingRanges.Add(new ScoreRange((i * rangeDiv ) - 100, ((i + 1) * rangeDiv) - 100 - 1));
        }

        // The post-increment test runs the body for currentTurn 0 through numTurn, which is
        // numTurn + 1 innings.
        while (currentTurn++ <= numTurn)
        {
            float rating1 = 60;
            float rating2 = 60;

			float delR = rating1 - rating2;

            // delR is recomputed only when both fields parse; otherwise it stays at the default
            // gap of 0.
            try
            {
                rating1 = Int32.Parse(inputRating1.text);
                rating2 = Int32.Parse(inputRating2.text);
                delR = rating1 - rating2;
            }
            catch
            {

            }

            initDensity( ref densityTest, delR);

            // Team 0 bats and team 1 bowls in every test innings.
            InningsScore si = new InningsScore();
            si.batScore = new TeamScore(0);
            si.bowlScore = new TeamScore(1);

            int numBall = 300;
            int curBall = 0;
            // Runs up to 301 balls, because curBall is tested before it increments, or until ten
            // wickets fall. Extras count toward this limit.
            while (curBall++ <= numBall && si.batScore.batWicket < 10)
            {
                // The flags are cleared first because simSingleBall only ever sets them.
                wideBall = false;
                noBall = false;

                int ballScore = simSingleBall(densityTest);
                si.batScore.recordScoreBat(ballScore, noBall, wideBall);
                si.bowlScore.recordScoreBowl(ballScore, noBall, wideBall);

                //Calculate the change
                if (ballScore >= -1)
                {
                    
                    // Wides (-3) skip this update. Each other ball moves the batting rating: six
                    // +2, four +1, two +0.5, single +0.15, dot -0.25, wicket -3.5. Values such as
                    // 3, or 5 from a no-ball, leave it unchanged. The rating is then clamped to
                    // 0–100 and the density rebuilt from the new gap, so later balls follow the
                    // batter's form.
                    if (ballScore == 6)
                    {
                        rating1 += 2.0F;
                    }
                    else if (ballScore == 4)
                    {
                        rating1 += 1.0F;
                    }
                    else if (ballScore == -1)
                    {
                        rating1 -= 3.5F;
                    }
                    else if (ballScore == 2)
                    {
                        rating1 += 0.5F;
                    }
                    else if (ballScore == 1)
                    {
                        rating1 += 0.15F;
                    }
                    else if (ballScore == 0)
                    {
                        rating1 -= 0.25F;
                    }
                    rating1 = Mathf.Min(100, rating1);
                    rating1 = Mathf.Max(0, rating1);

                    delR = rating1 - rating2;
                    initDensity(ref densityTest, delR);
                }
            }
            
            // Each run range is handed the innings total, and each rating range the gap left after
            // the last ball.
            foreach (ScoreRange sr in listScoreRanges)
            {
                sr.recordScore(si.batScore.batRun);
            }
            foreach (ScoreRange sr in listRatingRanges)
            {
                sr.recordScore(delR);
            }

            listInnings.Add(si);
        }

        // The run histogram starts at x 10 and y of screen height minus 200; the rating histogram
        // starts at x 10, y 400.
        presentScoreRanges(numTurn, listScoreRanges, 10, Screen.height - 200);

        presentScoreRanges(numTurn, listRatingRanges, 10, 800 - 400);

        yield return 0;
    }

    /// <summary>
    /// Creates one slider per range in successive slots and returns how many it made.
    /// </summary>
    private int presentScoreRanges( int numTurn, List<ScoreRange> listRanges, int x, int y)
    {
        int count = 0;
        foreach (ScoreRange sr in listRanges)
        {
            Slider slider = createSlider( x, y, count++, sr, numTurn);
            
        }
        return count;
    }
    /// <summary>
    /// Destroys the sliders from an earlier run and empties the list, so repeated tests do not
    /// stack bars.
    /// </summary>
    private void clearSliders()
    {
        foreach (Slider sl in sliders)
        {
            GameObject.Destroy(sl.gameObject);
        }
        sliders.Clear();
    }

    public Slider createSlider(
         float originX, float originY
        , int count
        , ScoreRange sr
        , int numTurn)
    {
        // Bars are 45 units apart, so from x 10 the first three sit at 10, 55 and 100.
        float posX = originX + count * 45;

        Slider slider = (Slider)Instantiate(sliderPrefab, new Vector3(posX, originY, 0), Quaternion.identity);
        // The bar fill and labels show the range's tally as a share of numTurn; 25 hits over 100
        // turns shows 0.25 and "25%".
        slider.value = (float) sr.tally / numTurn;
        slider.transform.FindChild("TextRange").GetComponent<Text>().text = sr.minScore + "," + sr.maxScore ;
        slider.transform.FindChild("TextTally").GetComponent<Text>().text = ((float)sr.tally / numTurn * 100) + "%";

        slider.gameObject.SetActive(true);
        slider.transform.parent = canvasPerforamance.transform;
        // Kept in sliders so clearSliders can remove it on the next run.
        sliders.Add(slider);
        return slider;
    }
#endregion

    internal bool checkUserTeamBatting()
    {
        // True when the team recorded as batting is the user's team.
        return currentBatting == userTeamID;
    }

    public IEnumerator showEventType( string eventType)
    {
            // Shows the event text for one second and then hides it. The wait only takes effect
            // when this runs as a coroutine.
            textEventType.text = eventType;
            textEventType.gameObject.SetActive(true);
            yield return new WaitForSeconds(1);
            textEventType.gameObject.SetActive(false);
    }
}
