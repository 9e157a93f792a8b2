/*
 * Drives a simulated cricket match for the user's career player and keeps its scoreboard and
 * screens up to date. The user's batting and bowling skills are blended with form into one value,
 * which sets a strike rate and average, or a boundary and wicket figure, from which
 * setScoreDensity fills a per-ball score density. After each ball, updateForm moves form by the
 * ball's score and rebuilds that density, while switchOver and updateStrikeEnd rotate bowlers by
 * spell and swap the batters. endInnings hands the bat to the other team and resets the spell and
 * opening pair. The rest toggles the wagon and minigame views, fills player stat text and turns
 * match statistics into skill adjustments.
 */
using Facebook.Unity;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems; 


public partial class MatchSim : MonoBehaviour
{
    /// <summary>
    /// Rebuilds the user's batting density from scratch. The clear comes first so no key from a
    /// previous call survives. Skill is the mean of placement and contact. Form can only swing the
    /// blended value between 80% and 100% of that skill. Example: skill 60 with both forms at 50
    /// gives cv = 48 + (0.25 + 0.25) * 12 = 54. With both forms at 100, cv = 60.
    /// </summary>
    public void initDensityUserBatting(ref Dictionary<int, float> density, int battingForm)
    {
        density.Clear();
        float sr, avg;
        float trueBatSkill = DataManager.instance.playerCareer.getPlacementSkill() * 0.5f + DataManager.instance.playerCareer.getContactSkill() * 0.5f;
        float currentForm = DataManager.instance.playerCareer.battingForm; //form of exact m-th match
        float oldForm = battingForm; //form of m-1 th match 
        float cv = trueBatSkill * 0.8f + (currentForm / 100f * 0.5f + oldForm / 100f * 0.5f) * (trueBatSkill * 0.2f);

        if (aMatch.matchType == Match.MatchType.T20)
            get_SR_AVG_USER_T20(cv, out sr, out avg);
        else
            get_SR_AVG_USER_ODI(cv, out sr, out avg);

        setScoreDensity(ref density, sr, avg);
        // This is written after setScoreDensity, so key -2 holds 0.5 whatever that call stored
        // under it.
        density[-2] = 0.5f; //boundary rate 50%
    }

    //get expected Strike and Average of user for given skill
    static void get_SR_AVG_USER_T20(float cv, out float sr, out float avg)
    {
        //value, sr, avg | value, sr,avg 
        //0, 60, 10 | 100, 170, 60 //t20
        if (cv <= 20)
            sr = Utility.range(0, 20, 60, 70, cv);
        else  if (cv <= 40)
            sr = Utility.range(20, 40, 70, 75, cv);
        else  if (cv <= 50)
            sr = Utility.range(40, 50, 75, 80, cv);
        else  if (cv <= 60)
            sr = Utility.range(50, 60, 80, 90, cv);
        else  if (cv <= 70)
            sr = Utility.range(60, 70, 90, 100, cv);
        else if (cv <= 80)
             sr = Utility.range(70, 80, 100, 110, cv);
        else if (cv <= 90)
             sr = Utility.range(80, 90, 110, 130, cv);
        else
             sr = Utility.range(90, 100, 130, 170, cv);
        avg = Utility.range(0, 100, 10, 60, cv);
    }

    /// <summary>
    /// ODI uses one break at cv 80, not the finer T20 table. The strike-rate range is also wider,
    /// and the average starts lower (5 instead of 10).
    /// </summary>
    static void get_SR_AVG_USER_ODI(float cv, out float sr, out float avg)
    {
        if (cv <= 80)
            sr = Utility.range(0, 80, 50, 100, cv);
        else 
             sr = Utility.range(80, 100, 100, 150, cv);
        avg = Utility.range(0, 100, 5, 60, cv);
    }

    /// <summary>
    /// Mirrors the batting set-up, using the mean of accuracy and swing as skill. The two figures
    /// passed on fall as cv rises, so a better bowler concedes fewer boundaries and takes fewer
    /// wickets per setScoreDensity's inputs. Unlike batting, key -2 is not overwritten afterwards.
    /// </summary>
    public void initDensityUserBowling(ref Dictionary<int, float> density, int bowlingForm)
    {
        density.Clear();
        float getborder, getWicket; //get 6, 4, wicket, dot percent
        //get 6, 4 percentage, wicket percentage
        float trueBowlSkill = DataManager.instance.playerCareer.getAccuracySkill() * 0.5f + DataManager.instance.playerCareer.getSwingSkill() * 0.5f;
        float currentForm = DataManager.instance.playerCareer.bowlingForm; //form of exact m-th match
        float oldForm = bowlingForm; //form of m-1 th match 
        float cv = trueBowlSkill * 0.8f + (currentForm / 100f * 0.5f + oldForm / 100f * 0.5f) * (trueBowlSkill * 0.2f);

        if (aMatch.matchType == Match.MatchType.T20)
        {
            // The boundary figure is divided by 24 and scaled by 100 before use. The ODI branch
            // uses 60 in its place.
            getborder = Utility.range(0, 100, 50, 10, cv) / 24 * 100;
            getWicket = Utility.range(0, 100, 30, 2, cv);
        }
        else
        {
            getborder = Utility.range(0, 100, 40, 7, cv) / 60 * 100;
            getWicket = Utility.range(0, 100, 50, 5, cv);
        }

        setScoreDensity(ref density, getborder, getWicket);
    }





    /// <summary>
    /// Flow must be set before startRoutine so the routine has the match coroutine to run.
    /// </summary>
    public void startNewMatch()
    {
        Routine routine = new Routine(this);
        routine.Flow = flowMatch(routine);
        routine.startRoutine();
    }

    static void initSounds()
    {
        PlayListManager.getInstance().matchSimBGMusic.volume = 1.0f;
        PlayListManager.getInstance().matchSimBGMusic.pitch = 1.0f;
        PlayListManager.getInstance().playMusic(PlayListManager.MusicType.MATCH_SIM_BG);
    }
    /// <summary>
    /// Does nothing unless simRole is set. Role 0 simulates batting only, role 1 bowling only, and
    /// any other value both.
    /// </summary>
    void applyRole()
    {
        if (simRole)
        {
            if (DataManager.instance.playerCareer.playingRole == 0)
            {
              simBowl = false;
              simBat = true;
            }
            else if (DataManager.instance.playerCareer.playingRole == 1)
            {
              simBat = false;
              simBowl = true;
            }
            else
            {
              simBat = true;
              simBowl = true;
            }
        }
    }



    /// <summary>
    /// Coroutine that waits the given seconds and then fires eventCommon, so whatever waits on that
    /// event resumes after the pause.
    /// </summary>
    protected IEnumerator delay(float sec)
    {
        yield return new WaitForSeconds(sec);
        eventCommon.trigger();
    }

    /*bowling related function*/
    private void initBowlingSpells()
    {
        // The int overload returns 0 to 99, so each of the four patterns below is picked 25% of
        // the time. Every pattern fills all five slots, and the first two slots are the same in
        // all of them.
        float rand = Random.Range(0, 100);

        if (rand < 25)
        {
            bowlingSpells[0] = new BowlingSpell(0, 1);
            bowlingSpells[1] = new BowlingSpell(2, 3);
            bowlingSpells[2] = new BowlingSpell(4, 3);
            bowlingSpells[3] = new BowlingSpell(4, 2);
            bowlingSpells[4] = new BowlingSpell(1, 0);
        }
        else if (rand < 50)
        {

            bowlingSpells[0] = new BowlingSpell(0, 1);
            bowlingSpells[1] = new BowlingSpell(2, 3);
            bowlingSpells[2] = new BowlingSpell(2, 4);
            bowlingSpells[3] = new BowlingSpell(3, 4);
            bowlingSpells[4] = new BowlingSpell(1, 0);

        }

        else if (rand < 75)

        {
            bowlingSpells[0] = new BowlingSpell(0, 1);
            bowlingSpells[1] = new BowlingSpell(2, 3);
            bowlingSpells[2] = new BowlingSpell(1, 0);
            bowlingSpells[3] = new BowlingSpell(3, 4);
            bowlingSpells[4] = new BowlingSpell(2, 4);
        }
        else
        {
            bowlingSpells[0] = new BowlingSpell(0, 1);
            bowlingSpells[1] = new BowlingSpell(2, 3);
            bowlingSpells[2] = new BowlingSpell(3, 4);
            bowlingSpells[3] = new BowlingSpell(1, 0);
            bowlingSpells[4] = new BowlingSpell(2, 4);
        }
    }

    private void setVisibilityTeamSliders(bool visible)
    {
        sliderTeam1.gameObject.SetActive(visible);
        sliderTeam2.gameObject.SetActive(visible);
        textSliderTeam1.gameObject.SetActive(visible);
        textSliderTeam2.gameObject.SetActive(visible);
    }

    /// <summary>
    /// The new batting side is the team that just bowled. currentBowling = 1 - currentBatting
    /// assumes team IDs are 0 and 1. Spell index and both batter slots reset, so batters 0 and 1
    /// open.
    /// </summary>
    private void endInnings()
    {
        if (!autoSim && MiniMatchSystem.instance!=null)
        {
            MiniMatchSystem.instance.inningsEnd();
        }
        Ball.Instance.gameObject.SetActive(false);
        currentBatting = getBowlingScore().teamID;
        currentBowling = 1 - currentBatting;
        inningsNo++;
        currentSpellID = 0;
        strikeEndID = 0;
        nonStrikeEndID = 1;
        // inningsNo has already been incremented, so this runs only after the first innings.
        // Example: 150 runs shows "Target: 151".
        if (inningsNo == 1)
        {
            textTarget.text = "Target: " + (getBowlingScore().batRun + 1);
        }
        updateFielding();
    }

    /// <summary>
    /// An over counts as done only when the last delivery was legal and the bowling side's ball
    /// count is a multiple of 6. Anything else returns at once with no bookkeeping.
    /// </summary>
    private void switchOver()
    {
        bool overCompleted = !wideBall && !noBall &&
        getBowlingScore().bowlBall % 6 == 0;


        if (!overCompleted) return;

        getBattingScore().recordOverEnd();
        addCommentaryOverEnd();
        int ovComp = getBowlingScore().bowlBall / 6;
        // Adds a progress line after every fifth completed over.
        if (ovComp>0 && ovComp%5==0)
        commentaryController.AddCommentary(new OverCompleted(getTeamName(currentBatting), getBattingScore().batRun,
                                getBowlingScore().bowlBall / 6, getBattingScore().batWicket));
        
        noBall = wideBall = false;
        if (checkUserBowling())
        {
            userPlayInfo.recordBowlingOverEnd();
        }

        // Each spell lasts overPerSpell * 2 overs and wraps over the spell array. Example: with
        // overPerSpell 2 and 5 spells, overs 0 to 3 use spell 0, 4 to 7 spell 1, and over 20
        // returns to spell 0.
        int overNo = getOverCompleted() / (overPerSpell * 2) % bowlingSpells.Length;

        // Inside the same spell the two bowlers alternate. Entering a new spell starts with its
        // first bowler.
        if (currentSpellID == overNo)
        {
            switchBowler();
        }
        else
        {
            currentSpellID = overNo;
            bowlerID = bowlingSpells[currentSpellID].bowlerID1;
        }
        // Batters change ends at every over end, separate from run-based swaps.
        updateStrikeEnd(0, true);
        updateFielding();
    }

    void addCommentaryOverEnd()
    {
        // Overs above 6 runs get a good-over line. Two or more wickets get a multiple-wickets line
        // naming the current bowler.
        int runThisOver = getBattingScore().runLastOver;

        if (runThisOver <= 6) ;
        else
        {

            commentaryController.AddCommentary(new OverCompletedGood(getTeamName(currentBatting), runThisOver));
        }

        int wicketThisOver = getBattingScore().wicketLastOver;
        if (wicketThisOver>=2)
        {
            commentaryController.AddCommentary(new MultipleWickets(wicketThisOver, runThisOver,
                scoreManager.GetBolwingFigure(getBowlingTeamID(), bowlerID ).name));
        }
    }

    /// <summary>
    /// Toggles between the spell's two bowlers and registers the incoming one with the score
    /// manager. If the incoming bowler is the user, it marks that the user bowled.
    /// </summary>
    private void switchBowler()
    {

        if (bowlerID == bowlingSpells[currentSpellID].bowlerID1)
        {
            bowlerID = bowlingSpells[currentSpellID].bowlerID2;
        }
        else
        {
            bowlerID = bowlingSpells[currentSpellID].bowlerID1;
        }

        scoreManager.BowlingInningsStarted(getBowlingTeamID(), bowlerID);
        if (checkUserBowling())
        {
            userPlayInfo.playerDidBowl = true;
        }
    }

    private int getOverCompleted()
    {
        return getBowlingScore().bowlBall / 6;
    }

    /// <summary>
    /// ballScore -1 is a wicket, as in updateStrikeEnd. For batting, a wicket or a 3 leaves form
    /// unchanged. For bowling, a no-ball or wide costs one more point on top of the score change.
    /// Form is clamped to 0..100, so 99 plus a six becomes 100. The density is rebuilt at once, so
    /// the next ball uses the new form.
    /// </summary>
    private void updateForm(bool battingOrBowling)
    {
        if (battingOrBowling)
        {
            if (ballScore == 0) userPlayInfo.battingForm -= 1;
            else if (ballScore == 1) userPlayInfo.battingForm += 1;
            else if (ballScore == 2) userPlayInfo.battingForm += 2;
            else if (ballScore == 4) userPlayInfo.battingForm += 3;
            else if (ballScore == 6) userPlayInfo.battingForm += 4;
            userPlayInfo.battingForm = Mathf.Min(userPlayInfo.battingForm, 100);
            userPlayInfo.battingForm = Mathf.Max(userPlayInfo.battingForm, 0);
            initDensityUserBatting(ref densityUserBatting, userPlayInfo.battingForm);
        }
        else
        {
            if (ballScore == 0) userPlayInfo.bowlingForm += 1;
            else if (ballScore == -1) userPlayInfo.bowlingForm += 5;
            else if (ballScore == 1) userPlayInfo.bowlingForm -= 1;
            else if (ballScore == 2) userPlayInfo.bowlingForm -= 2;
            else if (ballScore == 4) userPlayInfo.bowlingForm -= 3;
            else if (ballScore == 6) userPlayInfo.bowlingForm -= 4;
            if (noBall) userPlayInfo.bowlingForm -= 1;
            else if (wideBall) userPlayInfo.bowlingForm -= 1;
            userPlayInfo.bowlingForm = Mathf.Min(userPlayInfo.bowlingForm, 100);
            userPlayInfo.bowlingForm = Mathf.Max(userPlayInfo.bowlingForm, 0);
            initDensityUserBowling(ref densityUserBowling, userPlayInfo.bowlingForm);
        }

        updateFormText();
    }

    private void updateFormText()
    {
        textBattingForm.text = "Batting Form: " + userPlayInfo.battingForm;
        textBowlingForm.text = "Bowling Form: " + userPlayInfo.bowlingForm;
    }

    /// <summary>
    /// Strike rate is runs / balls * 100, and economy is runs / balls * 6. Both use float division,
    /// so zero balls gives NaN or infinity, not an exception.
    /// </summary>
    private void updatePlayerText(bool batOrBowl)
    {
        if (batOrBowl)
        {

            if (userPlayInfo.playerBatNotOut)
                textPlayerBatRun.text = userPlayInfo.playerBatRun + "*";
            else
                textPlayerBatRun.text = userPlayInfo.playerBatRun + string.Empty;

            textPlayerBatBall.text = userPlayInfo.playerBatBall + string.Empty;
            textPlayerBatSR.text = string.Format("{0:0.00}", (float)userPlayInfo.playerBatRun / userPlayInfo.playerBatBall * 100.0f);
            textPlayerBat4.text = userPlayInfo.playerBat4 + string.Empty;
            textPlayerBat6.text = userPlayInfo.playerBat6 + string.Empty;
        }
        else
        {
            // Ball count is shown as overs.balls. Example: 14 balls shows "2.2".
            textPlayerBowlOV.text = string.Empty + userPlayInfo.playerBowlBall / 6 + "." + userPlayInfo.playerBowlBall % 6;
            textPlayerBowlR.text = string.Empty + userPlayInfo.playerBowlRun;
            textPlayerBowlW.text = string.Empty + userPlayInfo.playerBowlWicket;
            textPlayerBowlM.text = string.Empty + userPlayInfo.playerBowlM;
            textPlayerBowlE.text = string.Empty + string.Format("{0:0.00}", (float)userPlayInfo.playerBowlRun / userPlayInfo.playerBowlBall * 6.0f); ;
        }
    }

    private void updatePlayerTextFielding()
    {
        textPlayerFieldingW.text = string.Empty + userPlayInfo.playerFieldingRunOut;
        textPlayerFieldingC.text = string.Empty + userPlayInfo.playerFieldingChances;
    }
    private void updatePlayerTextFieldingCatch()
    {
        textPlayerFieldingCW.text = string.Empty + userPlayInfo.playerFieldingCatchTaken;
        textPlayerFieldingCC.text = string.Empty + userPlayInfo.playerFieldingCatchChances;
    }

    /// <summary>
    /// At an over end the batters just swap and the score is ignored. Odd runs swap strike and even
    /// runs do not. A wicket brings in the next batter only while fewer than 10 wickets have
    /// fallen.
    /// </summary>
    private void updateStrikeEnd(int score, bool isOver)
    {

        if (isOver)
        {
            int tmp = strikeEndID;
            strikeEndID = nonStrikeEndID;
            nonStrikeEndID = tmp;
            return;
        }

        if (score > 0)
        {
            if (score % 2 == 1)
            {
                int tmp = strikeEndID;
                strikeEndID = nonStrikeEndID;
                nonStrikeEndID = tmp;

            }
        }
        else if (score == -1 && getBattingScore().batWicket < 10)
        {
            // The new batter takes the higher of the two IDs plus one and replaces the striker,
            // who is the one out. Example: openers 0 and 1, first wicket brings in 2, next wicket
            // brings in 3.
            strikeEndID = Mathf.Max(strikeEndID, nonStrikeEndID) + 1;
            scoreManager.BattingInningsStarted(getBattingTeamID(), strikeEndID);

            if (checkUserBatting())
            {
                userPlayInfo.playerDidBat = true;
            }
        }
    }


    /// <summary>
    /// Team 0 shows the home logo; any other value shows the away logo.
    /// </summary>
    private void changeBattingLogo1()
    {
        if (batting1 == 0)
        {
            Logo.sprite = homeLogoSprite;
        }
        else
        {
            Logo.sprite = awayLogoSprite;
        }
    }

    private void changeBattingLogo2()
    {
        if (batting2 == 0)
        {
            Logo.sprite = homeLogoSprite;
        }
        else
        {
            Logo.sprite = awayLogoSprite;
        }
    }

    /// <summary>
    /// True if the user is at either end. checkUserBatting below requires the user to be on strike.
    /// </summary>
    public bool checkUserBattingOnPitch()
    {
        return userTeamID == currentBatting &&
               (strikeEndID == userPlayInfo.playerBatOrder
             || nonStrikeEndID == userPlayInfo.playerBatOrder);
    }
    public bool checkUserBatting()
    {
        return userTeamID == currentBatting &&
               strikeEndID == userPlayInfo.playerBatOrder ;
    }

    public bool checkUserBowling()
    {
        return userTeamID == currentBowling &&
            bowlerID == userPlayInfo.playerBowlOrder;
    }

    private void printCardInfo()
    {
    }

    

    /// <summary>
    /// Switches from the wagon view to the minigame. Scores, minimap and wagon trail are hidden and
    /// the normal ball trail is shown. Time scale is forced to 1 so the minigame runs at normal
    /// speed.
    /// </summary>
    public void deactivateWagon()
    {
        updateFielding();
        deactivateCommentry();
        printCardInfo();
        if (AudioManagerTest.getInstance() != null)
            AudioManagerTest.getInstance().crowdCheer();

        foreach (GameObject go in canvasScores)
        {
            go.SetActive(false);
        }
        canvasMinimap.gameObject.SetActive(false);
        canvasMinigame.gameObject.SetActive(true);
        if (minigameType == Minigame.MinigameType.Catch)
        {
            StartCoroutine(showEventType("Catch Event"));

        }
        else if (minigameType == Minigame.MinigameType.Throw)
        {
            StartCoroutine(showEventType("Runout Event"));
        }

        Ball.Instance.canvasWagon.gameObject.SetActive(false);
        Ball.Instance.trailRenderWagon.gameObject.SetActive(false);
        Ball.Instance.trailRender.gameObject.SetActive(true);
        if (MiniMatchSystem.instance != null)
        {
            MiniMatchSystem.instance.setEnableVisibility(false);
        }
        RunRatesDisplay.Instance.enableVisibility(false);
        wagon.SetActive(false);
        Time.timeScale = 1;
    }

    private void deactivateCommentry()
    {
        goCommentry.SetActive(false);
    }

    /// <summary>
    /// Reverses deactivateWagon and restores the wagon's own time scale. The target display shows
    /// only in the second innings.
    /// </summary>
    public void activateWagon()
    {
        activateCommentry();
        foreach (GameObject go in canvasScores)
        {
            go.SetActive(true);
        }
        canvasMinimap.gameObject.SetActive(true);
        Ball.Instance.trailRenderWagon.gameObject.SetActive(true);
        Ball.Instance.trailRender.gameObject.SetActive(false);
        if (MiniMatchSystem.instance != null)
        {
            MiniMatchSystem.instance.setEnableVisibility(true);
        }
        RunRatesDisplay.Instance.enableVisibility(true);
        if (inningsNo == 1)
        {
            targetAnim.gameObject.SetActive(true);
        }
        wagon.SetActive(true);
        Time.timeScale = RoutineWagon.Instance.timeScale;
    }

    private void activateCommentry()
    {
        goCommentry.SetActive(true);
    }

    /// <summary>
    /// Hides the pre-match panel, puts the drag threshold back to 5 and fires the event that lets
    /// the flow continue. A failure to reach the EventSystem is swallowed so it cannot block that
    /// event.
    /// </summary>
    public void onContinueCardSelection()
    {
        MatchPreUIPanel.SetActive(false);
        try
        {
            MyEventSystems.GetComponent<EventSystem>().pixelDragThreshold = 5;
        }
        catch
        {
        }

        eventContinueCardSelection.trigger();
    }

    /// <summary>
    /// Shows the card panel and applies the selection drag threshold, then yields once. The flow
    /// proceeds once onContinueCardSelection fires its event.
    /// </summary>
    private IEnumerator taskCardSelection()
    {
        MatchPreUIPanel.SetActive(true);
        try
        {
            MyEventSystems.GetComponent<EventSystem>().pixelDragThreshold = DragThresholdSet();
        }
        catch
        {
        }
        yield return 0;
    }


    /// <summary>
    /// The balls-faced term weighs 60% and the dot-ball term 40%. A positive total adds 15 points
    /// per unit and a negative one removes 25, so poor numbers cost more than good ones gain.
    /// Example: terms 0.2 and -0.5 give 0.12 - 0.2 = -0.08, so skill drops by 2. The result is
    /// clamped to 0..100.
    /// </summary>
    public void modify_bat_skill(ref float skill)
    {
        float effectPoints = 15;
        float penaltyPoints = 25;
        float skillBallsPlayed = getBatSkillEffectBallsPlayed();
        float skillBallsDot = getBatSkillEffectDot();

        float totalSkillPoints = skillBallsPlayed * 0.6f + skillBallsDot * 0.4f;

        if (totalSkillPoints > 0)
            skill = skill + totalSkillPoints * effectPoints;
        else if (totalSkillPoints < 0)
            skill = skill + totalSkillPoints * penaltyPoints;

        Utility.boundValueMinMax(ref skill, 0f, 100f);
    }

    //positive better
    private float getBatSkillEffectBallsPlayed()
    {
        int ballsPlayed = userPlayInfo.playerBatBall;
        if (ballsPlayed <= 10) return Utility.range(0,10,-1,-0.5f, ballsPlayed);
        else if (ballsPlayed <= 20) return Utility.range(10, 20, -0.5f, -0.2f, ballsPlayed);
        else if (ballsPlayed <= 50) return Utility.range(20, 50, -0.2f, 0, ballsPlayed);
        else if (ballsPlayed <= 70) return Utility.range(50, 70, 0, 0.2f, ballsPlayed);
        else return Utility.range(70, 200, 0.2f, 1f, ballsPlayed);
    }

    //positive better
    private float getBatSkillEffectDot()
    {
        int dot = userPlayInfo.playerBatDot;
        // Dots faced push this term from 0 toward -1 over 0..100 dots.
        return Utility.range(0,100,0,-1,dot);
    }


    /// <summary>
    /// Same weighting and penalty rules as modify_bat_skill. Here the two terms are boundaries
    /// conceded and dots bowled.
    /// </summary>
    public void modify_bowl_skill(ref float skill)
    {
        float effectPoints = 15;
        float penaltyPoints = 25;
        float skillBallsPlayed = getBowlSkillEffectBoundaries();
        float skillBallsDot = getBowlSkillEffectDot();

        float totalSkillPoints = skillBallsPlayed * 0.6f + skillBallsDot * 0.4f;
        

        if (totalSkillPoints > 0)
            skill = skill + totalSkillPoints * effectPoints;
        else if (totalSkillPoints < 0)
            skill = skill + totalSkillPoints * penaltyPoints;
        
        Utility.boundValueMinMax(ref skill, 0f, 100f);
    }

    //positive better
    private float getBowlSkillEffectBoundaries()
    {
        int boundaries = userPlayInfo.playerBowl6 + userPlayInfo.playerBowl4 ;
        // Fours and sixes count the same, from 0 at no boundaries toward -1 at 15.
        return Utility.range(0,15,0,-1,boundaries);
    }

    //positive better
    private float getBowlSkillEffectDot()
    {
        int dot = userPlayInfo.playerBowlDot;
        // Dots bowled raise this term from 0 toward 1 over 0..60 dots.
        return Utility.range(0, 60, 0, 1, dot);
    }
}
