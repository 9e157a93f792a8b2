using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class MatchSim : MonoBehaviour
{
    /// <summary>
    /// Sets up all per-match state before play. It picks tutorial mode, loads the match and the two
    /// teams from DataManager, sizes the auto-sim ball caps, derives the user's form and resets the
    /// UI. It ends by building the probability tables that simBall draws from. The rating fields
    /// must be set before getTeamDifference and initDensity read them.
    /// </summary>
    private void initMatch()
    {
		// Until the practice match has been played, the match runs in tutorial mode with
		// isBattingGod set as well; both flags clear together once practice is done.
		if (!DataManager.instance.calender.PracticePlayed)
		{
			isTutorialOn = true;
            isBattingGod = true;
		}
		else
		{
			isTutorialOn = false;
            isBattingGod = false;
		}

        // In tutorial mode the auto-sim control is hidden, and setSimSpeed also pins the speed for
        // the same flag.
        if (isTutorialOn && AutoSimControl.Instance != null)
        {
            AutoSimControl.Instance.gameObject.SetActive(false);
        }

		scoreManager = new ScoreManager();
        DataManager.instance.objectiveCompleteVal = 0;
        country = DataManager.instance.countryManager.getCountry(DataManager.instance.playerCareer.countryId);

        Ball.Instance.gameObject.SetActive(false);
        aMatch = DataManager.instance.matchManger.playerMatch;
        totalBallsToSim = aMatch.totalBallsToSim;

        // T20 starts both caps at 5, then replaces the batting cap with a value built from
        // placement and contact skill weighted half each; every other match type caps both at 3.
        if (aMatch.matchType == Match.MatchType.T20)
        {
            this.maxBallAutoSimBat = 5;
            this.maxBallAutoSimBowl = 5;

            float w = (DataManager.instance.playerCareer.getPlacementSkill() * 0.50f) + (DataManager.instance.playerCareer.getContactSkill() * 0.50f);

            // The weighted skill w is passed to Utility.range with the bounds 0–100 and 3–8, and
            // the result is truncated to an int.
            this.maxBallAutoSimBat = (int)Utility.range(0f, 100f, 3f, 8f, w);

        }
        else
        {
            this.maxBallAutoSimBat = 3;
            this.maxBallAutoSimBowl = 3;
        }

        scoreManager.SetTeamIds(aMatch.homeTeamId, aMatch.awayTeamId);

        nameTeam1 = country.getTeam(aMatch.homeTeamId).shortName;
        nameTeam2 = country.getTeam(aMatch.awayTeamId).shortName;

        nameTeam1Full = country.getTeam(aMatch.homeTeamId).name;
        nameTeam2Full = country.getTeam(aMatch.awayTeamId).name;

        textSliderTeam1.text = nameTeam1;
        textSliderTeam2.text = nameTeam2;

        // League matches use each team's rating and tournament matches use tRating; if neither
        // calendar flag is set, both rating fields keep whatever they held before.
        if (DataManager.instance.calender.leagueMatch)
        {
            this.team1Rating = (int)country.getTeam(aMatch.homeTeamId).rating;
            this.team2Rating = (int)country.getTeam(aMatch.awayTeamId).rating;
        }
        else if (DataManager.instance.calender.tournamentMatch)
        {
            this.team1Rating = (int)country.getTeam(aMatch.homeTeamId).tRating;
            this.team2Rating = (int)country.getTeam(aMatch.awayTeamId).tRating;
        }

        // userTeamID is 0 when the player's national team is the home side and 1 otherwise,
        // matching the teamScores index used throughout.
        userTeamID = DataManager.instance.playerCareer.nationalTeamId == aMatch.homeTeamId ? 0 : 1;
        userPlayInfo = new UserPlayInfo();

        // Form is pulled halfway toward 50. For example, a battingForm of 80 gives factor (50 -
        // 80) / 2 = -15, so userPlayInfo.battingForm is 65; a form of 20 gives factor 15 and a
        // result of 35.
        float factor = (50f - DataManager.instance.playerCareer.battingForm) / 2f;
        userPlayInfo.battingForm = (int)(DataManager.instance.playerCareer.battingForm + factor);
        factor = (50f - DataManager.instance.playerCareer.bowlingForm) / 2f;
        userPlayInfo.bowlingForm = (int)(DataManager.instance.playerCareer.bowlingForm + factor);

        DataManager.instance.matchManger.playerMatch.userPlayInfo = userPlayInfo;

        // The user's own team name is tinted green, on whichever side it plays.
        if (aMatch.homeTeamId.Equals(DataManager.instance.playerCareer.nationalTeamId))
        {
            textTeam1Name.GetComponent<Text>().color = Color.green;
        }
        else
        {
            textTeam2Name.GetComponent<Text>().color = Color.green;
        }

        userPlayInfo.playerBatOrder = DataManager.instance.squadManager.squads[DataManager.instance.playerCareer.nationalTeamId].playerBattingPos;
        userPlayInfo.playerBowlOrder = DataManager.instance.squadManager.squads[DataManager.instance.playerCareer.nationalTeamId].playerBowlingPos;

        scoreManager.SetGamePlayer(DataManager.instance.playerCareer.nationalTeamId, userPlayInfo.playerBatOrder);

        textPlayerName.text = DataManager.instance.playerCareer.name;

        lastScore = 0;
        btnContinue.gameObject.SetActive(false);
        setSimSpeed(false);
        updateFormText();
        inningsNo = 0;
        resetAllTexts();
        clearBallTexts();

        // Index 0 is the home team and index 1 the away team, matching the team IDs passed to
        // ScoreManager above.
        teamScores = new TeamScore[2];
        teamScores[0] = new TeamScore(0);

        teamScores[1] = new TeamScore(1);


        int easyLimit, hardLimit;
        // Random.Range with int arguments excludes its upper bound, so hardLimit + 1 lets
        // numMatches land anywhere from easyLimit to hardLimit inclusive.
        WCFunc.getMatchHardness(getTeamDifference(userTeamID), out easyLimit, out hardLimit);
        numMatches = UnityEngine.Random.Range(easyLimit, hardLimit + 1);

        // Each AI batting table is seeded from its own side's rating lead; with ratings 80 and 72,
        // team 1 is seeded with +8 and team 2 with -8.
        initDensity(ref densityBatting1, this.team1Rating - this.team2Rating);
        initDensity(ref densityBatting2, this.team2Rating - this.team1Rating);
        // The user's tables are seeded from the form values derived above rather than from team
        // ratings.
        initDensityUserBatting(ref densityUserBatting, userPlayInfo.battingForm);
        initDensityUserBowling(ref densityUserBowling, userPlayInfo.bowlingForm);
    }


    /// <summary>
    /// Records the current tournament stage in the user's stats, then picks stadium lighting for
    /// it.
    /// </summary>
    private void updateStadiumMode()
    {

        WC_MATCH_TYPE matchType = WCFunc.getMatchType();
        DataManager.instance.wc_user_stats.increaseCountMatchType(matchType);


        // Group games are played in day mode, quarter-finals and semi-finals at sunset, and the
        // final or any other stage at night.
        switch (matchType)
        {
            case WC_MATCH_TYPE.GROUP:
                stadiumChanger.setStadiumMode(StadiumChanger.StadiumMode.DAY);
                break;
            case WC_MATCH_TYPE.QUARTER:
                stadiumChanger.setStadiumMode(StadiumChanger.StadiumMode.SUNSET);
                break;
            case WC_MATCH_TYPE.SEMI:
                stadiumChanger.setStadiumMode(StadiumChanger.StadiumMode.SUNSET);
                break;
            case WC_MATCH_TYPE.FINAL:
                stadiumChanger.setStadiumMode(StadiumChanger.StadiumMode.NIGHT);
                break;
            default:
                stadiumChanger.setStadiumMode(StadiumChanger.StadiumMode.NIGHT);
                break;
        }


    }
    /// <summary>
    /// Writes the user's match record back to the stored match, closes the timed analytics event
    /// that matches the mode, and loads the attribute-change scene.
    /// </summary>
    public void finishMatch()
    {
        DataManager.instance.matchManger.playerMatch.userPlayInfo = userPlayInfo;
        if (!isTutorialOn)
            CCAnalytics.Instance.logTimedEventEnd(CC_EVENTS_MATCH.MATCH.ToString());
        else
            CCAnalytics.Instance.logTimedEventEnd(CC_EVENTS_MATCH.TUTORIAL_MATCH.ToString());

		Application.LoadLevel("PlayerAttributeChange_WC");
    }

    /// <summary>
    /// Copies the final team scores into the stored match, decides the winner, and applies the net
    /// run rate change to both teams.
    /// </summary>
    private void updateMatchData()
    {
        DataManager.instance.matchManger.playerMatch.homeRunsScored = teamScores[0].batRun;
        // A team's overs played are taken from the balls the other team bowled, since those are
        // the balls it faced.
        DataManager.instance.matchManger.playerMatch.homeOversPlayed = teamScores[1].bowlBall;
        DataManager.instance.matchManger.playerMatch.HomeRunsWicketsFallen = teamScores[0].batWicket;

        DataManager.instance.matchManger.playerMatch.awayRunsScored = teamScores[1].batRun;
        DataManager.instance.matchManger.playerMatch.awayOversPlayed = teamScores[0].bowlBall;
        DataManager.instance.matchManger.playerMatch.awayWicketsFallen = teamScores[1].batWicket;

        // The home side bats first when it won the toss and chose to bat (tossWinner 0, batOrBowl
        // true), or when the away side won and chose to bowl.
        if ((tossWinner == 0 && batOrBowl) || (tossWinner == 1 && !batOrBowl))
        {
            DataManager.instance.matchManger.playerMatch.homeBatFirst = true;
        }
        else
        {
            DataManager.instance.matchManger.playerMatch.homeBatFirst = false;
        }

        if (teamScores[0].batRun > teamScores[1].batRun)
        {
            DataManager.instance.matchManger.playerMatch.isHomeWinner = true;
            winnerID = 0;
        }
        else if (teamScores[0].batRun == teamScores[1].batRun)
        {
            // On equal runs, home is recorded as the winner when its wickets fallen are greater
            // than or equal to the away team's; only fewer home wickets gives the match to away.
            if (teamScores[0].batWicket >= teamScores[1].batWicket)
            {
                DataManager.instance.matchManger.playerMatch.isHomeWinner = true;
                winnerID = 0;
            }
            else
            {
                DataManager.instance.matchManger.playerMatch.isHomeWinner = false;
                winnerID = 1;
            }
        }
        else
        {
            DataManager.instance.matchManger.playerMatch.isHomeWinner = false;
            winnerID = 1;
        }

        // The change is six times the gap between runs per ball faced. For example, home 160 off
        // 120 balls and away 150 off 120 balls gives 6 * (1.333 - 1.25) = 0.5, which is added to
        // home and subtracted from away.
        float calRunRate = 6f * (((teamScores[0].batRun * 1f) / teamScores[1].bowlBall) - ((teamScores[1].batRun * 1f) / teamScores[0].bowlBall));
        if (DataManager.instance.calender.leagueMatch)
        {
            country.getTeam(DataManager.instance.matchManger.playerMatch.homeTeamId).netRunRate += calRunRate;
            country.getTeam(DataManager.instance.matchManger.playerMatch.awayTeamId).netRunRate -= calRunRate;
        }
        else if (DataManager.instance.calender.tournamentMatch)
        {
            country.getTeam(DataManager.instance.matchManger.playerMatch.homeTeamId).tNetRunRate += calRunRate;
            country.getTeam(DataManager.instance.matchManger.playerMatch.awayTeamId).tNetRunRate -= calRunRate;
        }

        DataManager.instance.matchManger.playerMatch.setMatchResult();
        DataManager.instance.matchManger.playerMatch.matchPlayed = true;

        // The man-of-the-match flag comes from ScoreManager, not from decideManOfTheMatch, and is
        // stored both on the match and on userPlayInfo before the player data is saved.
        bool manOfTheMatch = scoreManager.isManOfTheMatch();
        DataManager.instance.matchManger.playerMatch.playerManofTheMatch = manOfTheMatch;
        userPlayInfo.isManOfTheMatch = manOfTheMatch;
        scoreManager.SavePlayerData();
    }

    /// <summary>
    /// Only a winning user team can qualify. runRatio is the player's share of the team's runs;
    /// wktratio is wickets plus 0.3 per catch or run-out, divided by the opponents' wickets fallen.
    /// Each playingRole value compares its own measure with its own threshold.
    /// </summary>
    private bool decideManOfTheMatch()
    {
        if (winnerID == userTeamID)
        {
            int total = teamScores[userTeamID].batRun;  //runsScored as a batsman
            int total2 = (int)teamScores[1 - userTeamID].batWicket;
            // The zero check means a player with no runs gets a ratio of 0 without dividing by the
            // team total; 45 of 150 gives 0.3.
            float runRatio = userPlayInfo.playerBatRun == 0 ? 0 : (float)userPlayInfo.playerBatRun / total;
            float calpoints = (float)userPlayInfo.playerBowlWicket + (userPlayInfo.playerFieldingCatchTaken + userPlayInfo.playerFieldingRunOut) * 0.3f;
            float wktratio = calpoints == 0 ? 0 : calpoints / total2;

            // Role 2 needs the two ratios combined above 0.5. For example, 0.3 from runs plus 2
            // wickets and 1 catch against 9 fallen (2.3 / 9 ≈ 0.26) gives 0.56, which qualifies.
            if (DataManager.instance.playerCareer.playingRole == 2)
            {
                if (runRatio + wktratio > 0.5)
                {
                    userPlayInfo.isManOfTheMatch = true;
                    return true;
                }
            }
            else if (DataManager.instance.playerCareer.playingRole == 0)
            {
                if (runRatio > 0.4)
                {
                    userPlayInfo.isManOfTheMatch = true;
                    return true;
                }
            }
            else if (DataManager.instance.playerCareer.playingRole == 1)
            {
                if (wktratio > 0.4)
                {
                    userPlayInfo.isManOfTheMatch = true;
                    return true;
                }
            }
        }
        return false;
    }
    /// <summary>
    /// Blanks the team summary, target and the player's batting, bowling and fielding fields so
    /// nothing from a previous match stays visible.
    /// </summary>
    private void resetAllTexts()
    {
        textTeam1Bat.text = string.Empty;
        textTeam2Bat.text = string.Empty;
        textTeam1Bowl.text = string.Empty;
        textTeam2Bowl.text = string.Empty;
        textTarget.text = string.Empty;

        textPlayerBatRun.text = string.Empty;
        textPlayerBatBall.text = string.Empty;
        textPlayerBat4.text = string.Empty;
        textPlayerBat6.text = string.Empty;
        textPlayerBatSR.text = string.Empty;

        textPlayerBowlR.text = string.Empty;
        textPlayerBowlM.text = string.Empty;
        textPlayerBowlW.text = string.Empty;
        textPlayerBowlOV.text = string.Empty;
        textPlayerBowlE.text = string.Empty;

        textPlayerFieldingC.text = string.Empty;
        textPlayerFieldingW.text = string.Empty;
        textPlayerFieldingCC.text = string.Empty;
        textPlayerFieldingCW.text = string.Empty;
    }

    /// <summary>
    /// Empties each per-ball marker in the current over strip.
    /// </summary>
    private void clearBallTexts()
    {
        foreach (Text t in this.ballTexts)
        {
            t.text = string.Empty;
        }

    }
    /// <summary>
    /// Sets the flag that showScoreCard polls each frame to close the card.
    /// </summary>
    public void onContinueScoreCard()
    {
        isContinueScoreCard = true;
    }
    /// <summary>
    /// Creates a scorecard canvas for the innings, fills it from ScoreManager, and then waits for
    /// the player before tearing it down and calling eventCommon.trigger().
    /// </summary>
    public System.Collections.IEnumerator showScoreCard()
    {
        GameObject scoreCardInstance = Instantiate(this.canvasScoreCardPrefab) as GameObject;
        this.canvasScoreCard = scoreCardInstance.GetComponent<Canvas>();
        this.canvasScoreCard.gameObject.SetActive(true);

        // While the first team is batting, the card pairs the first team's batting card with the
        // second team's bowling card; otherwise the pairing is reversed.
        if (currentBatting == 0)
        {

            this.displayBattingScoreCard.setTeamInfo(country.getTeam(getBattingTeamID()).logoPath, country.getTeam(getBattingTeamID()).name);
            this.displayBattingScoreCard.setTotalRun(getBattingScore().batRun, getBattingScore().batWicket, getOver(getBowlingScore().bowlBall));
            this.displayBattingScoreCard.battingScoreCards = scoreManager.GetFirstTeamBattingScoreCard();

            this.displayBowlingScoreCard.setTeamInfo(country.getTeam(getBowlingTeamID()).logoPath, country.getTeam(getBowlingTeamID()).name);
            this.displayBowlingScoreCard.bowlingScoreCards = scoreManager.GetSecondTeamBowlingScoreCard();
        }
        else
        {
            this.displayBattingScoreCard.setTeamInfo(country.getTeam(getBattingTeamID()).logoPath, country.getTeam(getBattingTeamID()).name);
            this.displayBattingScoreCard.setTotalRun(getBattingScore().batRun, getBattingScore().batWicket, getOver(getBowlingScore().bowlBall));
            this.displayBattingScoreCard.battingScoreCards = scoreManager.GetSecondTeamBattingScoreCard();

            this.displayBowlingScoreCard.setTeamInfo(country.getTeam(getBowlingTeamID()).logoPath, country.getTeam(getBowlingTeamID()).name);
            this.displayBowlingScoreCard.bowlingScoreCards = scoreManager.GetFirstTeamBowlingScoreCard();
        }

        // The flag is cleared only after the card is shown, so a press made before this point
        // cannot close the new card at once.
        this.isContinueScoreCard = false;

        while (!isContinueScoreCard)
        {
            yield return new WaitForEndOfFrame();
        }

        this.canvasScoreCard.gameObject.SetActive(false);
        Destroy(scoreCardInstance);

        this.eventCommon.trigger();
    }
    /// <summary>
    /// Turns a ball count into an overs string: 15 balls gives "2.3" and 12 balls gives "2.0". The
    /// cast applies to numberOfBalls before the division.
    /// </summary>
    private string getOver(float numberOfBalls)
    {
        int overs = (int)numberOfBalls / 6;
        int balls = 0;
        if (numberOfBalls % 6 != 0)
        {
            balls = ((int)numberOfBalls) - (6 * overs);
        }
        return overs + "." + balls;
    }
    /// <summary>
    /// Shows the continue button at the end of an innings and waits for btnContinuePressed. When
    /// halfTime is set, the button's Animator gets the "halfTime" bool, which is cleared again
    /// before the button hides.
    /// </summary>
    public System.Collections.IEnumerator waitForContinueInningsEnd()
    {
        this.btnContinue.gameObject.SetActive(true);
        
        if (halfTime)
        {
            this.btnContinue.GetComponent<Animator>().SetBool("halfTime",true);
        }

        isContinue = false;
        while (!isContinue)
        {
            yield return new WaitForEndOfFrame();
        }
        this.btnContinue.GetComponent<Animator>().SetBool("halfTime",false);
        this.btnContinue.gameObject.SetActive(false);


        this.eventCommon.trigger();
    }

    /// <summary>
    /// Same wait as at the end of an innings, without the half-time animation; used after an
    /// objective ends.
    /// </summary>
    public System.Collections.IEnumerator waitForContinueObjectiveEnd()
    {
        this.btnContinue.gameObject.SetActive(true);
        isContinue = false;
        while (!isContinue)
        {
            yield return new WaitForEndOfFrame();
        }
        this.btnContinue.gameObject.SetActive(false);
        this.eventCommon.trigger();
    }
    /// <summary>
    /// Plays the minigame start sound and waits for Continue. The drawer card is touched only when
    /// the user's role takes part in this phase and the tutorial is off.
    /// </summary>
    public System.Collections.IEnumerator waitForContinue()
    {
        AudioManagerTest.getInstance().playMinigameStartSound();
        this.btnContinue.gameObject.SetActive(true);
        // Role 2 takes part in both phases, role 0 only while the user's team bats, and role 1
        // only while it bowls.
        if (DataManager.instance.playerCareer.playingRole == 2 || (DataManager.instance.playerCareer.playingRole == 0 && checkUserTeamBatting()) || (DataManager.instance.playerCareer.playingRole == 1 && !checkUserTeamBatting()))
        {
            if (!isTutorialOn)
            {
                // The first qualifying call only clears firstTImeDrawer. Later calls stop the
                // Animator on the drawer card's third child and set its Image back to opaque
                // white.
                if (firstTImeDrawer)
                {
                    firstTImeDrawer = false;
                }
                else
                {
                    drawerCardM.transform.GetChild(2).GetComponent<Animator>().enabled = false;
                    drawerCardM.transform.GetChild(2).GetComponent<Image>().color = new Color(1, 1, 1, 1);
                }
            }
        }

        isContinue = false;
        while (!isContinue)
        {
            yield return new WaitForEndOfFrame();
        }

        this.btnContinue.gameObject.SetActive(false);

        if (!isTutorialOn)
        {
            Drawer.gameObject.SetActive(false);
        }

        this.eventCommon.trigger();
    }

    /// <summary>
    /// Sets the flag that waitForContinue, waitForContinueInningsEnd and
    /// waitForContinueObjectiveEnd poll each frame.
    /// </summary>
    public void btnContinuePressed()
    {
        isContinue = true;
    }

    /// <summary>
    /// Picks one delivery's outcome into ballScore after a one-frame wait, then signals
    /// eventCommon. The table depends on who is at the crease: the user's batting table, the user's
    /// bowling table, or the AI table of the side currently batting.
    /// </summary>
    IEnumerator simBall()
    {
        yield return 0;
        this.noBall = false;
        this.wideBall = false;

        if (checkUserBatting())
        {
            // A draw of -2 marks a no-ball. The outcome is drawn again and one is added, so a
            // redraw of 4 leaves ballScore 5 with noBall true. The loop repeats only when the
            // redraw is -3, because -3 + 1 gives -2 again.
            this.ballScore = Utility.chooseFromDensity(densityUserBatting);
            while (this.ballScore == -2)
            {
                this.noBall = true;
                this.ballScore = Utility.chooseFromDensity(densityUserBatting) + 1;
            }
            // -3 marks a wide; ballScore keeps -3, and recordScore later rewrites it.
            if (ballScore == -3)
            {
                wideBall = true;
            }
        }
        else if (checkUserBowling())
        {
            this.ballScore = Utility.chooseFromDensity(densityUserBowling);
            while (this.ballScore == -2)
            {
                this.noBall = true;
                this.ballScore = Utility.chooseFromDensity(densityUserBatting) + 1;
            }
            if (ballScore == -3)
            {
                wideBall = true;
            }
        }
        else
        {
            this.ballScore = Utility.chooseFromDensity(getDensityBatting());
            while (this.ballScore == -2)
            {
                this.noBall = true;
                this.ballScore = Utility.chooseFromDensity(densityUserBatting) + 1;
            }
            if (ballScore == -3)
            {
                wideBall = true;
            }
        }

        this.eventCommon.trigger();
    }

    /// <summary>
    /// Returns the AI batting table of the side at the crease: densityBatting1 while currentBatting
    /// is 0, otherwise densityBatting2.
    /// </summary>
    private Dictionary<int, float> getDensityBatting()
    {
        if (this.currentBatting == 0)
        {
            return this.densityBatting1;
        }
        else
        {
            return this.densityBatting2;
        }
    }

    /// <summary>
    /// Returns the given team's rating minus the other team's. With ratings 80 and 72, team 0 gets
    /// 8 and team 1 gets -8; the sign is what the density and slider code rely on.
    /// </summary>
    private float getTeamDifference(int teamID)
    {
        if (teamID == 0)
        {
            return this.team1Rating - this.team2Rating;
        }
        else
        {
            return this.team2Rating - this.team1Rating;
        }
    }

    /// <summary>
    /// Applies ballScore to both team totals, the scorecard, commentary and user stats. It then
    /// shifts the batting side's rating by the outcome and reseeds that side's AI table, so
    /// momentum carries into later deliveries.
    /// </summary>
    private void recordScore(int score)
    {
        // The bowling side is recorded before the batting side, and both receive the noBall and
        // wideBall flags set by simBall.
        getBowlingScore().recordScoreBowl(score, this.noBall, this.wideBall);
        getBattingScore().recordScoreBat(score, this.noBall, this.wideBall);

        if (!noBall && !wideBall)
        {
            // A legal delivery updates the scorecard. On a run-out the dismissed batsman is at the
            // non-striker's end, so that ID is passed with the run-out flag.
            if (!this.isRunOut)    // If there is runOut, Then Striker EndId is not same as batsman who is out. So Change striker EndId.
                scoreManager.UpdateScoreCard(getBattingTeamID(), this.strikeEndID, getBowlingTeamID(), this.bowlerID, score, false);
            else
                scoreManager.UpdateScoreCard(getBattingTeamID(), this.nonStrikeEndID, getBowlingTeamID(), this.bowlerID, score, true);

            // A wicket adds a commentary line built from the striker's current name, runs and
            // balls.
            if (score == -1)
            {
                string batsmanName = Instance.scoreManager.GetBattingFigure(Instance.getBattingTeamID(), this.strikeEndID).name;
                int run = Instance.scoreManager.GetBattingFigure(Instance.getBattingTeamID(), this.strikeEndID).run;
                int ball = Instance.scoreManager.GetBattingFigure(Instance.getBattingTeamID(), this.strikeEndID).ball;
                commentaryController.AddCommentary(new WicketFallen(batsmanName, run, ball));

            }
        }
        else
        {
            // Extras are normalised before the scorecard update. A wide becomes 0, and a no-ball
            // loses the one simBall added, so a stored 5 is passed on as 4.
            if (wideBall)
            {
                score = 0;
            }
            else
            {
                score--;
            }
            this.scoreManager.UpdateScoreCardWN(getBattingTeamID(), this.strikeEndID, getBowlingTeamID(), this.bowlerID, score);
        }

        Dictionary<int, float> densityAI = getDensityBatting();

        // Rating changes by outcome: a wicket is -3.5, a dot -0.25, a one +0.15, a two +0.5, a
        // four +1 and a six +2; any other value leaves the ratings as they are. Because wides were
        // rewritten to 0 above, a wide also takes the dot-ball change here.
        if (score == -1)
        {
            if (getBattingScore().teamID == 0)
            {
                team1Rating -= 3.5f;
            }
            else
            {
                team2Rating -= 3.5f;
            }
            initDensity(ref densityAI, getTeamDifference(getBattingScore().teamID));
        }
        else if (score == 0)
        {
            if (getBattingScore().teamID == 0)
            {
                team1Rating -= 0.25f;
            }
            else
            {
                team2Rating -= 0.25f;
            }
            initDensity(ref densityAI, getTeamDifference(getBattingScore().teamID));
        }
        else if (score == 6)
        {
            if (getBattingScore().teamID == 0)
            {
                team1Rating += 2.0f;
            }
            else
            {
                team2Rating += 2.0f;
            }
            initDensity(ref densityAI, getTeamDifference(getBattingScore().teamID));
        }
        else if (score == 4)
        {
            if (getBattingScore().teamID == 0)
            {
                team1Rating += 1f;
            }
            else
            {
                team2Rating += 1f;
            }
            initDensity(ref densityAI, getTeamDifference(getBattingScore().teamID));
        }
        else if (score == 1)
        {
            if (getBattingScore().teamID == 0)
            {
                team1Rating += 0.15f;
            }
            else
            {
                team2Rating += 0.15f;
            }
            initDensity(ref densityAI, getTeamDifference(getBattingScore().teamID));
        }
        else if (score == 2)
        {
            if (getBattingScore().teamID == 0)
            {
                team1Rating += 0.5f;
            }
            else
            {
                team2Rating += 0.5f;
            }
            initDensity(ref densityAI, getTeamDifference(getBattingScore().teamID));
        }

        // While the user bats, a wide is not added to the user's own batting record. The bowling
        // record always receives the score together with both extra flags.
        if (checkUserBatting())
        {
            if (!wideBall)
            {
                this.userPlayInfo.recordScoreBat(score);
            }
            updatePlayerText(true);
            updateFormText();
        }
        else if (checkUserBowling())
        {
            this.userPlayInfo.recordScoreBowl(score, noBall, wideBall);
            updatePlayerText(false);
            updateFormText();
        }

        updateUI(score);
        updateTeamRatingUI();
    }

    /// <summary>
    /// Redraws both teams' figures and the ball marker for the delivery just recorded.
    /// textTeam1Name is set to the full name of the side at the crease.
    /// </summary>
    private void updateUI(int score)
    {
        this.textTeam1Name.text = getTeamName(currentBatting);

        // The batting side shows runs/wickets and the fielding side shows overs as overs.balls; a
        // bowlBall of 27 shows "4.3".
        if (currentBatting == 0)
        {
            this.textTeam1Bat.text = getScore(0).batRun + "/" + getScore(0).batWicket;
        }
        else
        {
            this.textTeam1Bowl.text = (getScore(0).bowlBall / 6) + "." + (getScore(0).bowlBall % 6);
        }

        if (currentBatting == 1)
        {
            this.textTeam2Bat.text = getScore(1).batRun + "/" + getScore(1).batWicket;
        }
        else
        {
            this.textTeam2Bowl.text = (getScore(1).bowlBall / 6) + "." + (getScore(1).bowlBall % 6);
        }

        // The marker slot is the delivery's position in the over: a bowlBall of 7 gives slot 0 and
        // 12 gives slot 5. A count of 0 would give -1, which is clamped to 0.
        int ballCountIndex = (getBowlingScore().bowlBall - 1) % 6;
        if (ballCountIndex < 0)
        {
            ballCountIndex = 0;
        }

        // A no-ball shows its runs added to lastScore in gray, and lastScore keeps growing, so
        // repeated no-balls in one slot show a running total.
        if (noBall)
        {
            ballTexts[ballCountIndex].text = score + lastScore + (string.Empty);
            ballTexts[ballCountIndex].color = Color.gray;
            lastScore += score;
        }
        else if (wideBall)
        {
            // The wide marker shows the normalised score, which is 0, followed by "wd".
            ballTexts[ballCountIndex].text = score + "wd";
            ballTexts[ballCountIndex].color = Color.gray;
            lastScore++;

        }
        else
        {
            if (score == -1)
            {
                ballTexts[ballCountIndex].text = "W";
                ballTexts[ballCountIndex].color = Color.red;

                // The board gets the dismissed striker's ID and the higher of the two ends' IDs
                // plus one, capped at 10.
                AutoSimScoreDisplayBoard.Instance.FallenWicket(strikeEndID, Mathf.Min(10, Mathf.Max(strikeEndID, nonStrikeEndID) + 1));
            }
            else
            {
                if (score == 4)
                    ballTexts[ballCountIndex].color = Color.yellow;
                else if (score == 6)
                    ballTexts[ballCountIndex].color = Color.green;
                else
                    ballTexts[ballCountIndex].color = Color.white;

                ballTexts[ballCountIndex].text = score + (string.Empty);
            }
            // A legal delivery resets lastScore to its own value, so extras that follow start
            // counting from it.
            lastScore = score;
        }

        AutoSimScoreDisplayBoard.Instance.UpdateScoreBoard();
    }

    /// <summary>
    /// Both sliders come from the same home-minus-away gap, with the away slider given the negated
    /// value so the bars move in opposite directions. The gap and the bounds -50 to 50 and 0 to 1
    /// are passed to Utility.range.
    /// </summary>
    private void updateTeamRatingUI()
    {
        float diff = getTeamDifference(0);

        sliderTeam1.value = Utility.range(-50f, 50f, 0f, 1f, diff);
        sliderTeam2.value = Utility.range(-50f, 50f, 0f, 1f, -diff);
    }

    /// <summary>
    /// Outside the tutorial, true steps currentSpeed through the wagonTimeScales indices, wrapping
    /// to 0 after the last one, and false resets it to 0. The tutorial always uses index 1.
    /// </summary>
    public void setSimSpeed(bool switchToNext)
    {
        if (!this.isTutorialOn)
        {
            if (switchToNext)
            {
                currentSpeed++;
                if (currentSpeed == wagonTimeScales.Length)
                {
                    currentSpeed = 0;
                }
            }
            else
            {
                currentSpeed = 0;
            }
        }
        else
        {
            currentSpeed = 1;
        }

        float timeOffset = 1f;

        if (!DataManager.instance.playerHistory.autosimPurchased)
        {
            timeOffset = 1.3f;
        }

        // Both the engine time scale and RoutineWagon's scale end at 1, whatever currentSpeed
        // holds.
        Time.timeScale = 1f;
        RoutineWagon.Instance.timeScale = 1f;
    }

    /// <summary>
    /// Returns the full team name: nameTeam1Full for ID 0 and nameTeam2Full for any other value.
    /// </summary>
    private string getTeamName(int teamID)
    {
        if (teamID == 0)
        {
            return this.nameTeam1Full;
        }
        else
        {
            return this.nameTeam2Full;
        }
    }

    /// <summary>
    /// Simulates the toss by comparing three random draws with 50: which team calls, what it calls,
    /// and how the coin lands. The result is stored in headItIs.
    /// </summary>
    public IEnumerator toss(Routine rt)
    {
        int teamTossing = (UnityEngine.Random.Range(100, 1) < 50) ? 0 : 1;
        this.headOrTail = (UnityEngine.Random.Range(100, 1) < 50) ? true : false;

        bool ht = (UnityEngine.Random.Range(100, 1) > 50) ? true : false;
        if (ht)
        {
            this.headItIs = true;
        }
        else
        {
            this.headItIs = false;
        }

        // tossWinner is assigned only when the call matches the coin; otherwise it keeps the value
        // it already held.
        if (ht == this.headOrTail)
        {
            this.tossWinner = teamTossing;
        }

        yield return new WaitForEndOfFrame();

        this.eventCommon.trigger();
    }

    /// <summary>
    /// Decides at random whether the toss winner bats first; batting1 and batting2 take the batting
    /// order, and updateMatchData later reads batOrBowl the same way.
    /// </summary>
    public IEnumerator chooseBatOrBowl(Routine rt)
    {
        int teamTossing = (UnityEngine.Random.Range(100, 1) < 50) ? 0 : 1;
        this.batOrBowl = (UnityEngine.Random.Range(100, 1) < 50) ? true : false;

        if (batOrBowl)
        {
            this.batting1 = tossWinner;
            this.batting2 = 1 - tossWinner;
        }
        else
        {
            this.batting2 = tossWinner;
            this.batting1 = 1 - tossWinner;
        }

        yield return new WaitForEndOfFrame();

        this.eventCommon.trigger();
    }
    /// <summary>
    /// Counts occurrences of each score for the current tally. A -2 is counted per score value but
    /// is not added to dictScoreBallCount.
    /// </summary>
    public void insertScore(int score)
    {
        if (score != -2)
            this.dictScoreBallCount++;

        if (dictScore.ContainsKey(score))
        {
            dictScore[score] = dictScore[score] + 1;
        }
        else
        {
            dictScore[score] = 0;
        }
    }

    /// <summary>
    /// Empties the score tally and its ball count together, so the two stay in step.
    /// </summary>
    public void clearScore()
    {
        dictScore.Clear();
        dictScoreBallCount = 0;
    }

    /// <summary>
    /// Plays the commentary entry sound for non-empty text outside the tutorial. When fireEvent is
    /// set, eventCommentry is triggered after delayCommentryAfterMinigame. Empty text, or tutorial
    /// mode, only waits for the end of the frame before the optional trigger.
    /// </summary>
    public IEnumerator showCommentry(string text, bool fireEvent)
    {
        if (!isTutorialOn && text != null && !text.Equals(string.Empty))
        {
            AudioManagerTest.getInstance().playMinigameSound(AudioManagerTest.MinigameSounds.COMMENTRY_ENTRY);
            yield return 0;

            if (fireEvent)
            {
                yield return new WaitForSeconds(this.delayCommentryAfterMinigame);
                this.eventCommentry.trigger();
            }
        }
        else
        {
            yield return new WaitForEndOfFrame();

            if (fireEvent)
            {
                this.eventCommentry.trigger();
            }
        }


    }

    /// <summary>
    /// Same flow as the two-argument form, but the wait before eventCommentry uses the delay passed
    /// in.
    /// </summary>
    public IEnumerator showCommentry(string text, bool fireEvent, float delay)
    {
        if (!isTutorialOn && text != null && !text.Equals(string.Empty))
        {
            AudioManagerTest.getInstance().playMinigameSound(AudioManagerTest.MinigameSounds.COMMENTRY_ENTRY);
            yield return 0;

            if (fireEvent)
            {
                yield return new WaitForSeconds(delay);
                this.eventCommentry.trigger();
            }
        }
        else
        {
            yield return new WaitForEndOfFrame();

            if (fireEvent)
            {
                this.eventCommentry.trigger();
            }
        }


    }

    /// <summary>
    /// Same flow as the three-argument form; fadeOut is accepted here and passed through by
    /// showCommentryList.
    /// </summary>
    public IEnumerator showCommentry(string text, bool fireEvent, float delay, bool fadeOut)
    {
        if (!isTutorialOn && text != null && !text.Equals(string.Empty))
        {
            AudioManagerTest.getInstance().playMinigameSound(AudioManagerTest.MinigameSounds.COMMENTRY_ENTRY);
            yield return 0;

            if (fireEvent)
            {
                yield return new WaitForSeconds(delay);
                this.eventCommentry.trigger();
            }
        }
        else
        {
            yield return new WaitForEndOfFrame();

            if (fireEvent)
            {
                this.eventCommentry.trigger();
            }
        }


    }

    /// <summary>
    /// Waits one frame and then signals eventCommon.
    /// </summary>
    public IEnumerator waitForCommentryFinished()
    {
        yield return 0;
        this.eventCommon.trigger();
    }

    /// <summary>
    /// Runs as an endless loop, one step per frame. State 0 fades the alpha in, state 1 holds and
    /// then fades out, state 2 hides the commentary and optionally fires its event, and -1 idles
    /// until stateCommentry is set back to 0.
    /// </summary>
    public IEnumerator refreshCommentry()
    {
        Color col = Color.white;

        while (true)
        {
            yield return new WaitForEndOfFrame();

            if (this.stateCommentry == 0)
            {
                this.isCommentryActive = true;
                if (this.alphaCommentry < 1)
                {
                    // The fade-in rate is deltaTime * delA * timeScale; with delA 2 at time scale
                    // 1, the alpha reaches 1 in about half a second.
                    this.alphaCommentry += Time.deltaTime * this.delA * Time.timeScale;
                    col.a = this.alphaCommentry;
                }
                else
                {
                    this.stateCommentry = 1;
                }
            }

            if (this.stateCommentry == 1)
            {
                // With fadeOutCommentry set, the line stays up until curCommTime passes
                // delayCommentry and then fades out; without it, the line hides on the next check.
                if (this.fadeOutCommentry)
                {
                    curCommTime += Time.deltaTime * Time.timeScale;
                    if (curCommTime > this.delayCommentry)
                    {
                        if (this.alphaCommentry > 0f)
                        {
                            this.alphaCommentry -= Time.deltaTime * this.delA;
                            col.a = this.alphaCommentry;
                        }
                        else
                        {
                            this.stateCommentry = 2;
                        }
                    }
                }
                else
                {
                    this.stateCommentry = 2;
                }
            }

            if (this.stateCommentry == 2)
            {
                this.goCommentry.SetActive(false);
                this.isCommentryActive = false;

                if (this.fireEventCommentry)
                {
                    this.eventCommentry.trigger();
                }
                // Moving to -1 means the hide and the event happen once per commentary line, not
                // on every frame.
                this.stateCommentry = -1;
            }
        }
    }

    /// <summary>
    /// Builds the commentary pools that fetchComment chooses from; the pool for lines before the
    /// minigame stays empty.
    /// </summary>
    private void initCommentry()
    {
        this.listCommentryCommon = new ArrayList();
        listCommentryCommon.Add(new CommentryByOver());
        this.listCommentryInningsEnd = new ArrayList();
        listCommentryInningsEnd.Add(new CommentryInningsEnd());
        this.listCommentryInningsStart = new ArrayList();
        listCommentryInningsStart.Add(new CommentryInningsStart());
        this.listCommentryUserBeforeMinigame = new ArrayList();
        this.listCommentryUserAfterMinigame = new ArrayList();
        listCommentryUserAfterMinigame.Add(new CommentryUserPlacementAfterMG());
        listCommentryUserAfterMinigame.Add(new CommentryUserHitMarkerAfterMG());
        listCommentryUserAfterMinigame.Add(new CommentryUserFieldingAfterMG());
    }

    /// <summary>
    /// Announces at most one new century and one new half-century per call for the side at the
    /// crease. The commented sets stop any player from being announced twice, so later calls pick
    /// up the rest.
    /// </summary>
    public void updateCommentry()
    {
        if (currentBatting == 0)
        {
            foreach (PlayerData cent in scoreManager.ListCenturianFirstTeam)
            {
                if (!commentedCenturian.Contains(cent))
                {
                    commentedCenturian.Add(cent);
                    commentaryController.AddCommentary(new Century(cent.name, cent.runTaken, cent.ballFaced));
                    break;
                }
            }
            foreach (PlayerData halfCent in scoreManager.ListHalfCenturyFirstTeam)
            {
                if (!commentedHalfCenturian.Contains(halfCent))
                {
                    commentedHalfCenturian.Add(halfCent);
                    commentaryController.AddCommentary(new HalfCentury(halfCent.name, halfCent.runTaken, halfCent.ballFaced));
                    break;
                }
            }
        }
        else
        {
            foreach (PlayerData cent in scoreManager.ListCenturianSecondTeam)
            {
                if (!commentedCenturian.Contains(cent))
                {
                    commentedCenturian.Add(cent);
                    commentaryController.AddCommentary(new Century(cent.name, cent.runTaken, cent.ballFaced));
                    break;
                }
            }
            foreach (PlayerData halfCent in scoreManager.ListHalfCenturySecondTeam)
            {
                if (!commentedHalfCenturian.Contains(halfCent))
                {
                    commentedHalfCenturian.Add(halfCent);
                    commentaryController.AddCommentary(new HalfCentury(halfCent.name, halfCent.runTaken, halfCent.ballFaced));
                    break;
                }
            }


        }

    }

    /// <summary>
    /// Starts a commentary line for each entry 0.7 seconds apart and skips any entry equal to the
    /// line shown last. It then triggers eventCommentry either after delay, when fireEvent is set,
    /// or on the next frame.
    /// </summary>
    private IEnumerator showCommentryList(string[] text, bool fireEvent, float delay, bool fadeOut)
    {
        if (text != null)
        {
            foreach (string t in text)
            {
                if (currentCommentry.Equals(t))
                {
                    continue;
                }

                currentCommentry = t;
                // Each line is started without its own event, so only the trigger at the end of
                // this list signals completion.
                this.StartCoroutine(this.showCommentry(t, false, delay, fadeOut));
                yield return new WaitForSeconds(0.7f);
            }
        }

        if (fireEvent)
        {
            yield return new WaitForSeconds(delay);
            this.eventCommentry.trigger();
        }
        else
        {
            yield return 0;
            this.eventCommentry.trigger();
        }
    }

    /// <summary>
    /// Keeps only the entries whose Condition() holds, picks one at random, stores it in
    /// lastCommentry and returns its text. It returns null when none apply.
    /// </summary>
    private string fetchComment(ArrayList listCommentry)
    {
        ArrayList list = new ArrayList();

        foreach (Commentry c in listCommentry)
        {
            if (c.Condition())
            {
                list.Add(c);
            }
        }
        if (list.Count > 0)
        {
            // Random.Range with int bounds excludes the maximum, so every index from 0 to
            // list.Count - 1 can be chosen.
            Commentry comm = (Commentry)list[UnityEngine.Random.Range(0, list.Count)];
            lastCommentry = comm;
            return comm.TextCommentry();
        }


        return null;
    }
}
