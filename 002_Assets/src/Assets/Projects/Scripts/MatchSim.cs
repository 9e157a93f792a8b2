/*
 * Runs one full two-innings cricket match as a single coroutine, from intro, toss and card
 * selection through a ball-by-ball loop to the closing cutscene. Each pass of the loop simulates
 * one ball with simBall, then may hand that ball to a batting, bowling, catching or throwing
 * minigame whose result replaces ballScore before the score, strike ends and over are updated.
 * Nested sequences run through the Routine passed in: runFlow for flows built on its SubRoutine,
 * runTask for coroutines that finish by raising a shared event. Per-ball flags such as ballScore,
 * noBall, wideBall, autoSim and activeCardUse are fields shared with the rest of the class, so the
 * order of steps inside the loop matters.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using System;
using System.Runtime.Serialization.Formatters.Binary;
using GameAnalyticsSDK;
using UnityEngine.SceneManagement;
public partial class MatchSim : MonoBehaviour {

	/// <summary>
	/// Coroutine driving the whole match; it must be started through a Routine so that each runFlow
	/// and runTask step can suspend it until the nested sequence or its completion event finishes.
	/// Commentary, time scale, canvases and cameras are switched on and off many times along the
	/// way, and each hide is paired with a later show.
	/// </summary>
	public IEnumerator flowMatch(Routine r)
	{
		// Commentary stays off through the intro, toss and cutscene and is first switched back on
		// once the innings scoreboards are set up.
		deactivateCommentry();

        // The target display is hidden for the whole first innings and is only shown again at the
        // second-innings switch when the match is not auto-simulated.
        targetAnim.gameObject.SetActive(false);
        // The time scale is saved and forced to 1 so the intro and toss play at normal speed; the
        // saved value is put back just before the first ball.
        initMatch();

		//init scale
		float ts = Time.timeScale;
		Time.timeScale = 1;

		//not so friendly
		canvasMatchSim.gameObject.SetActive(false);
		// Instantiate returns a scene copy, and the field is overwritten with it, so from here on
		// players refers to the live instance rather than the asset it held before.
		players = UnityEngine.Object.Instantiate (players) as GameObject;

		activeCanvases.gameObject.SetActive (true);
        // Tutorial matches log only a tutorial timed event, while normal matches also log the
        // start and a snapshot of all six career skills.
        if (!isTutorialOn)
        {
            CCAnalytics.Instance.logTimedEventStart(CC_EVENTS_MATCH.MATCH.ToString());
            
            CCAnalytics.Instance.logEventGoogle(CC_EVENTS.MatchSim.ToString(), "MATCH_STARTED");
            CCAnalytics.Instance.logEventWithParams(CC_EVENTS.MatchSim.ToString(), new Dictionary<string, float> { { "Placement", DataManager.instance.playerCareer.getPlacementSkill() }, { "Contact", DataManager.instance.playerCareer.getContactSkill() }, { "Accuracy", DataManager.instance.playerCareer.getAccuracySkill() },
                { "Swing", DataManager.instance.playerCareer.getSwingSkill() }, { "Catch", DataManager.instance.playerCareer.getCatchSkill() }, { "Throw", DataManager.instance.playerCareer.getThrowSkill() } });
        }
        else
        {
            CCAnalytics.Instance.logTimedEventStart(CC_EVENTS_MATCH.TUTORIAL_MATCH.ToString());
        }
        // Team logos are looked up through the match's home and away team IDs; Resources.Load
        // returns null when no sprite exists at the stored path.
        homeLogoSprite = Resources.Load<Sprite>(country.getTeam(DataManager.instance.matchManger.playerMatch.homeTeamId).logoPath);
		awayLogoSprite = Resources.Load<Sprite>(country.getTeam(DataManager.instance.matchManger.playerMatch.awayTeamId).logoPath);

        //intro started
        //Tutorial scene contains no intro+toss

        if (!isTutorialOn) //Intro+Toss if not tutorial
        {
            // The intro canvases stay visible only for this sequence: intro, toss, toss display,
            // bat-or-bowl choice, then choice display. The toss step sets headItIs and tossWinner,
            // and the choice step sets batting1, which the display needs.
            canvases.SetActive(true);
            yield return r.runFlow(MatchIntroDisplay.Instance.playMatchIntroRoutine(r.SubRoutine));
            yield return r.runTask(toss(r.SubRoutine), eventCommon);
            yield return r.runFlow(MatchIntroDisplay.Instance.playTossRoutine(r.SubRoutine, headItIs, tossWinner));

            yield return r.runTask(chooseBatOrBowl(r.SubRoutine), eventCommon);
            yield return r.runFlow(MatchIntroDisplay.Instance.playBatSelectionRoutine(r.SubRoutine, batting1, getTeamName(tossWinner)));
            canvases.SetActive(false);
        }
        else //Tutorial special case -> playing role decides who bats first
        {
            // Tutorial matches skip the intro and toss; the career playing role alone picks the
            // side that bats first. With userTeamID 0, role 0 gives batting1 = 0, and any other
            // role gives batting1 = 1. The 1 - x arithmetic assumes the two team IDs are 0 and 1.
            MatchIntroDisplay.Instance.gameObject.SetActive(false);
            if (DataManager.instance.playerCareer.playingRole == 0)
            {
                batting1 = userTeamID;
            } else
            {
                batting1 = 1 - userTeamID;
            }
           
            batting2 = 1 - batting1;
            
        }
		// The current batting and bowling sides are taken from the toss result before bowling
		// spells are initialised and the first-innings flags are set on each side's score.
		currentBatting = batting1;
		currentBowling = batting2;

		//Bowling spell init
		initBowlingSpells ();

		//Innings2 init
		getBattingScore().batFirst = true;
		getBowlingScore().batFirst = false;
		//set flags and logos
		FindObjectOfType<SetFlag>().setFlags (DataManager.instance.squadManager.squads [aMatch.homeTeamId].inGameFlagPath,DataManager.instance.squadManager.squads [aMatch.awayTeamId].inGameFlagPath);
	
		//lower field
		stadiumManager.loadStadium ();

		// The stadium mode is applied after the stadium loads and before the crowd audio and
		// opening cutscene start.
		updateStadiumMode ();

		//play crowd
		if (AudioManagerTest.getInstance () != null)
        {
			AudioManagerTest.getInstance ().crowdCheer ();
		}

		// As with players, the field is replaced by its scene instance; this same instance later
		// plays match_end at the very end of the method.
		cutscene_Controller = UnityEngine.Object.Instantiate(cutscene_Controller) as Cutscene_Controller;

		// The coroutine waits until the cutscene raises event_cutscene; putOff then switches the
		// cutscene off before play begins.
		yield return r.runTask(cutscene_Controller.match_start(), cutscene_Controller.event_cutscene);
		cutscene_Controller.putOff ();

        //CardSelection
        if (!isTutorialOn)
        {
             // Card selection happens only outside the tutorial and blocks until
             // eventContinueCardSelection is raised; the chosen match card is read back from
             // page1Script further down.
             yield return r.runTask(taskCardSelection(), eventContinueCardSelection); //Card
        }

		//show ui
		canvases.SetActive(true);
		changeBattingLogo1();

		updateTeamRatingUI ();
		canvasMatchSim.gameObject.SetActive(true);

        // If the user's batting order matches either opening batter, the user is counted as having
        // batted. Otherwise, if the user's bowling order matches the opening bowler, the user is
        // counted as having bowled. Later balls set these flags elsewhere.
        if (strikeEndID == userPlayInfo.playerBatOrder || nonStrikeEndID == userPlayInfo.playerBatOrder)
        {
            userPlayInfo.playerDidBat = true;
        } else if (bowlerID == userPlayInfo.playerBowlOrder) 
        {
            userPlayInfo.playerDidBowl = true;
        }

        //restore timescale
        Time.timeScale = ts;
		//let the carnage begin!

        if (MiniMatchSystem.instance != null) //Toss+Intro animation
        {
            yield return r.runFlow(MiniMatchSystem.instance.inningsStartRoutine(r.SubRoutine));
        }


        AudioManagerTest.getInstance().inningsStart();
        updateFielding();


        //Match card
        cardMatchCard = page1Script.Instance.GetSelectedMatchCard();
        // Any selected match card is consumed. ALL_TURN_PLAY additionally sets both auto-sim ball
        // thresholds to 1; with the checks below this means (balls played - balls at last
        // minigame) > 0, so the user gets a minigame on every ball after the first.
        if (cardMatchCard != Cards.MatchCards.NONE)
        {
            if (cardMatchCard == Cards.MatchCards.ALL_TURN_PLAY)
            {
                maxBallAutoSimBowl = maxBallAutoSimBat = 1;
            }
            ConsumeMatchCard();
        }
        // isMatchReady is set only after the card is applied and before the innings trackers
        // start.
        isMatchReady = true;

        // The score manager is told a batting innings began for entries 0 and 1 of the batting
        // team and for entry 0 of the bowling team; the same three calls are repeated after the
        // first innings ends.
        scoreManager.BattingInningsStarted(getBattingTeamID(), 0);
        scoreManager.BattingInningsStarted(getBattingTeamID(), 1);
        scoreManager.BowlingInningsStarted(getBowlingTeamID(), 0);

        AutoSimScoreDisplayBoard.Instance.UpdateScoreBoard();
        activateCommentry();

        int alreadyShowed = 0 ;
        string decision = "bat";
        // The decision text is worked out from the toss winner's side. If the winner is not
        // batting first, it chose to bowl. For example, tossWinner 1 with currentBatting 0 gives
        // "bowl".
        if (tossWinner != currentBatting)
        {
            decision = "bowl";
        }
        commentaryController.AddCommentary(new TossCompleted(getTeamName(tossWinner),decision));
        commentaryController.AddCommentary(new FirstInningsStarted(getTeamName(tossWinner),decision));

        // One pass simulates exactly one ball. The loop runs until inningsNo reaches 2; this
        // method never assigns inningsNo itself, and the two endInnings calls below are the only
        // innings-closing steps it makes.
        do
        {
           //if NO autoSim, reset scale 
            Time.timeScale = 1f;
            // Only speed setting 2 turns on auto-simulation. In that case the whole
            // user-intervention block, wagon wheel, commentary update and achievement
            // illustrations are skipped for this ball.
            if (currentSpeed == 2) //max speed
            {
                autoSim = true;
            } else {
                autoSim = false;
            }

            // Per-ball results are cleared before simBall so that a minigame or run-out from the
            // previous ball cannot carry into this one.
            minigamePlayed = false;
            ballScore = 0;
            isRunOut = false;
            yield return r.runTask(simBall(), eventCommon);

            //user intervention
            if (!autoSim)
            {
                // At most one kind of user intervention happens per ball. Batting is checked
                // first, then bowling, then fielding. Fielding only applies when the user's team
                // is bowling and the user is not the current bowler.
                if (simBat && simUser && checkUserBatting())
                {
                    if (!userToBat)
                    {
                        userToBat = true;
                    }
                    RunRatesDisplay.Instance.updateRunRates();
                    // The user plays the batting minigame on their first ball faced, on any
                    // wicket, boundary or no-ball, when playerBatRun is 48–49 or 95–99, or late in
                    // an innings. Otherwise the minigame returns once enough balls have passed
                    // since the last one. With maxBallAutoSimBat 3, having faced 7 and last played
                    // at 4 gives 7 - 4 = 3 > 2, so it plays. With totalBallsToSim 120, the first
                    // innings triggers once bowlBall exceeds 114, and the second once it exceeds
                    // 110.
                    if (userPlayInfo.playerBatBall == 0 || ((userPlayInfo.playerBatBall - userPlayInfo.userPlayedLastBallBat) > maxBallAutoSimBat - 1) || ballScore == -1 || ballScore == 4 || ballScore == 6 || noBall
                        || ((userPlayInfo.playerBatRun >= 48 && userPlayInfo.playerBatRun <= 49) || (userPlayInfo.playerBatRun >= 95 && userPlayInfo.playerBatRun <= 99) || (((inningsNo == 1) && getBowlingScore().bowlBall > totalBallsToSim - 10) || ((inningsNo == 0) && getBowlingScore().bowlBall > totalBallsToSim - 6))))
                    {
                        minigamePlayed = true;
                        minigameType = Minigame.MinigameType.Placement;

                        //This line launches the routine - note the call to SubRoutine in the function
                        //which in effect creates a subroutine inside a routine, so that the stop is possiible
                        //without stopping the entire match
                        if (noBall)
                        {
                            // A no-ball is passed into the placement minigame as -2 instead of the
                            // simulated score; the real run count comes back from runLastBall
                            // afterwards.
                            ballScore = -2;
                        }

                        if (isObjectiveEnabled)
                        {
                            yield return r.runTask(getObjectiveBatting(), eventObjective);
                        }
                        
                        // The card drawer is shown before waiting for Continue, so a card can be
                        // picked in that pause and read back through GetSelectedActiveCard.
                        Drawer.gameObject.SetActive(true);
                        DrawerPopIconSet();

                        yield return r.runTask(waitForContinue(),eventCommon);
                        // trailType defaults to 0. It becomes 2 when the user chose an active
                        // card, and 1 when the career-based random effects have any nonzero total,
                        // even if none of them fires this ball.
                        Minigame.Instance.routinePlacement.trailType = 0;
                        bool isCriticalCard = false;
                        if (activeCardUse)
                        {
                            cardActiveCard = page1Script.Instance.GetSelectedActiveCard();
                            if (cardActiveCard != Cards.ActiveCards.NONE)
                            {
                                Minigame.Instance.routinePlacement.trailType = 2;
                            }
                        }
                        else
                        {
                            // When no card was chosen, one may still fire at random. NONE is given
                            // the leftover weight up to 100. For effects of 10 and 15, NONE gets
                            // 75 against a combined 25. Dictionary.Add throws if the returned set
                            // already contains NONE. The added entry is removed again after the
                            // draw.
                            Dictionary<Cards.ActiveCards, float> densityCards = DataManager.instance.weldaRel.getActiveCardEffectsBat();
                            float totalProbability = 0;
                            foreach (float p in densityCards.Values)
                            {
                                totalProbability += p;
                            }
                            densityCards.Add(Cards.ActiveCards.NONE, 100 - totalProbability);
                            cardActiveCard = Utility.chooseFromDensity(densityCards);
                            if (cardActiveCard != Cards.ActiveCards.NONE)
                            {
                                // A randomly fired card sets activeCardUse so the card's effect
                                // applies, and isCriticalCard marks it so it is not consumed from
                                // the user's stock after the minigame.
                                activeCardUse = true;
                                isCriticalCard = true;
                            }
                            densityCards.Remove(Cards.ActiveCards.NONE);
                            if (totalProbability > 0)
                            {
                                Minigame.Instance.routinePlacement.trailType = 1;
                            }
                        }

                        if (isObjectiveEnabled)
                        {
                            yield return r.runTask(hideObjective(),eventCommon);
                        }
                        // The match camera and wagon wheel are switched off before the placement
                        // minigame is activated; they are restored in the reverse order once the
                        // minigame's flow returns.
                        cameraMatchSim.gameObject.SetActive(false);
                        deactivateWagon();

                        //Wagon de-activate
                        Minigame.Instance.routinePlacement.isTutorialOn = isTutorialOn;
                        Minigame.Instance.routinePlacement.gameObject.SetActive(true);
                        // Career placement and contact skills are adjusted in place by
                        // modify_bat_skill before being handed to the minigame, together with
                        // career form, live match form and numMatches.
                        float skillPlacement = DataManager.instance.playerCareer.getPlacementSkill();
                        modify_bat_skill(ref skillPlacement);
                        Minigame.Instance.routinePlacement.skillPlacement = skillPlacement;
                        float skillContact = DataManager.instance.playerCareer.getContactSkill();
                        modify_bat_skill(ref skillContact);
                        Minigame.Instance.routinePlacement.skillContact = skillContact;

                        Minigame.Instance.routinePlacement.formBatting = DataManager.instance.playerCareer.battingForm;
                        Minigame.Instance.routinePlacement.formBattingLive = userPlayInfo.battingForm;
                        Minigame.Instance.routinePlacement.numMatches = numMatches;

                        // The first three batting minigames in the player's history are preceded
                        // by the tutorial flow; countBatting is only incremented after the
                        // minigame itself finishes.
                        if (DataManager.instance.playerHistory.countBatting < 3)
                        {
                            yield return r.runFlow(FlowTutorialGAF(r.SubRoutine, minigameType, eventTutorialGAF));
                        }

                        if (cardActiveCard != Cards.ActiveCards.NONE)
                        {
                            CanvasActiveCardMiniGameCardImageSet(cardActiveCard);
                            CanvasActiveCardMinigame.gameObject.SetActive(true);
                        }
                        // The minigame flow receives this ball's score (the simulated value or -2
                        // for a no-ball) and the minigame canvas, and its outcome replaces
                        // ballScore through runLastBall.
                        yield return r.runFlow(Minigame.Instance.routinePlacement.Flow(r.SubRoutine, ballScore, canvasMinigame.gameObject));
                        ballScore = Minigame.Instance.routinePlacement.runLastBall;
                        DataManager.instance.playerHistory.countBatting++;
                        // An active NOTOUT_BATTING effect turns a wicket into a no-ball scoring 0.
                        // The no-ball branch below then adds one, so the wicket becomes 1 run. In
                        // general a no-ball adds 1 to the minigame result, so 4 becomes 5.
                        if (CardEffect.Instance.getActiveCardEffect(Cards.ActiveCards.NOTOUT_BATTING) && ballScore == -1)
                        {
                            ballScore = 0;
                            noBall = true;
                        }
						CCAnalytics.Instance.logEventWithParams (CC_EVENTS.MatchSim.ToString (),new Dictionary<string, string> { { CC_EVENTS_BATTING.BATTING_NO_BALL.ToString (), "" + noBall } });
						CCAnalytics.Instance.logTimedEventEnd(CC_EVENTS_BATTING.BATTING.ToString());
                        if (noBall)
                        {
                            //update run here
							ballScore++;
                            if (AudioManagerTest.getInstance() != null)
                            {
                                AudioManagerTest.getInstance().playCrowdBoo();
                            }
                        } else if (wideBall)
                        {
                            //Extra run nahi diya hau mereko | 1 run toh hoga hi
                            ballScore = 1;
                            if (AudioManagerTest.getInstance() != null)
                            {
                                AudioManagerTest.getInstance().playCrowdBoo();
                            }
                        } else if (ballScore == -1) //WICKET
                        {
                            if (AudioManagerTest.getInstance() != null)
                            {
                                AudioManagerTest.getInstance().playCrowdBoo();
                            }
                        }
                        // A card the user picked is consumed after use. A randomly fired card only
                        // clears activeCardUse, so the next ball again draws from the random
                        // effects instead of reading a selection.
                        if (cardActiveCard != Cards.ActiveCards.NONE && !isCriticalCard) { 
                            ConsumeActiveCard();
                        }
                        else if(isCriticalCard){
                            activeCardUse = false;
                        }

                        // During an unfinished tutorial with batting-god mode on, a wicket from
                        // the placement minigame is turned into a dot ball, so the user cannot be
                        // dismissed.
                        if (ballScore == -1 && isTutorialOn && isBattingGod && !TutorialV1.getInstance().checkTutorialComplete())
                        {
                            ballScore = 0;
                        }
                        Minigame.Instance.routinePlacement.gameObject.SetActive(false);
                        cameraMatchSim.gameObject.SetActive(true);
                        activateWagon();
                        // userPlayedLastBallBat stores the balls-faced count at this minigame, and
                        // the threshold check above measures balls since this point to decide when
                        // to intervene again.
                        updateForm(true); //user is batting
                        userPlayInfo.userPlayedLastBallBat = userPlayInfo.playerBatBall;
                    }
                } else if (simBowl && simUser && checkUserBowling())
                {
                    
                    if (!userToBowl)
                    {
                        userToBowl = true;
                    }
                    RunRatesDisplay.Instance.updateRunRates();
                    // An unfinished bowling tutorial forces the bowling minigame on every ball,
                    // whatever the other conditions say.
                    bool tutorialBowl = Instance.isTutorialOn && !TutorialV1.getInstance().bowlingTutorialDone;
                    // The user bowls when in the tutorial or on their first ball, after taking a
                    // wicket the previous ball, or on any wicket or six. A four triggers it with
                    // Random.Range(0,100) > 50, which is 49 of 100 values. Late in an innings also
                    // counts: 7+ wickets down in the second innings or 8+ in the first. Otherwise
                    // it triggers when the ball gap exceeds maxBallAutoSimBowl - 1.
                    if (tutorialBowl || userTakenWicketLastBall || userPlayInfo.playerBowlBall == 0 || ((userPlayInfo.playerBowlBall - userPlayInfo.userPlayedLastBallBowl) > maxBallAutoSimBowl - 1) || ballScore == -1
                        || ((ballScore == 4 && UnityEngine.Random.Range(0,100)>50) || ballScore == 6 || (((inningsNo == 1) && getBattingScore().batWicket >= 7) || ((inningsNo == 0) && getBattingScore().batWicket >= 8))))
                    {
                        // Outside the tutorial, when catches are enabled, a simulated wicket after
                        // the user's first ball becomes a caught-and-bowled minigame with
                        // Random.Range(0,100) < 25, a 25 in 100 chance. Otherwise the hit-marker
                        // bowling minigame runs.
                        if (!Instance.isTutorialOn && !catchDisabled && ballScore == -1 && UnityEngine.Random.Range(0,100) < 25     && userPlayInfo.playerBowlBall > 0)
                        {
                            // Starting any bowling minigame clears userTakenWicketLastBall, so
                            // only a wicket from this ball can force the next ball's minigame.
                            userTakenWicketLastBall = false;
                            minigamePlayed = true;
                            minigameType = Minigame.MinigameType.CaughtAndBold;
                            yield return r.runTask(waitForContinue(),eventCommon);
                            deactivateWagon();
                            canvasMatchSim.gameObject.SetActive(false);
                            cameraMatchSim.gameObject.SetActive(false);
                            Minigame.Instance.routineFieldingLongCatch.gameObject.SetActive(true);
                            Minigame.Instance.routineFieldingLongCatch.numMatches = numMatches;

                            if (DataManager.instance.playerHistory.countCatch < 3)
                            {
                                yield return r.runFlow(FlowTutorialGAF(r.SubRoutine, minigameType, eventTutorialGAF));
                            }
                            

                            yield return r.runFlow(Minigame.Instance.routineFieldingLongCatch.Flow(r.SubRoutine, RoutineFieldingLongCatch.CatchingGameMode.BOWLER, canvasMinigame.gameObject));
                            // The catch result replaces the simulated wicket: a dropped catch
                            // turns the ball into a dot ball (0), and only a successful catch
                            // keeps it as -1.
                            ballScore = ((Minigame.Instance.routineFieldingLongCatch.caughtOut) ? -1 : 0);
                            DataManager.instance.playerHistory.countCatch++;
                            
                            userPlayInfo.recordScoreCatch(ballScore);
                            updatePlayerTextFieldingCatch();
                            Minigame.Instance.routineFieldingLongCatch.gameObject.SetActive(false);
                            cameraMatchSim.gameObject.SetActive(true);
                            canvasMatchSim.gameObject.SetActive(true);
                            activateWagon();
                            updateForm(false); //user is bowling
                            userPlayInfo.userPlayedLastBallBowl = userPlayInfo.playerBowlBall;

                        } else {
                            userTakenWicketLastBall = false;
                            minigamePlayed = true;
                            minigameType = Minigame.MinigameType.HitMarker;

                            if (isObjectiveEnabled)
                            {
                                yield return r.runTask(getObjectiveBowling(), eventObjective);
                            }

                            Drawer.gameObject.SetActive(true);
                            DrawerPopIconSet();
                         
                            yield return r.runTask(waitForContinue(),eventCommon);
                            Minigame.Instance.routineHitMarker.trailType = 0;
                            bool isCriticalCard = false;
                            if (activeCardUse)
                            {
                                cardActiveCard = page1Script.Instance.GetSelectedActiveCard();
                                if (cardActiveCard != Cards.ActiveCards.NONE)
                                {
                                    Minigame.Instance.routineHitMarker.trailType = 2;
                                }
                            }
                            else 
                            {
                                // Same random-effect draw as for batting, but using the bowling
                                // effect table. For example, effects totalling 30 leave NONE a
                                // weight of 70.
                                Dictionary<Cards.ActiveCards, float> densityCards = DataManager.instance.weldaRel.getActiveCardEffectsBowl();
                                float totalProbability = 0;
                                foreach (float p in densityCards.Values)
                                {
                                    totalProbability += p;
                                }
                                densityCards.Add(Cards.ActiveCards.NONE, 100 - totalProbability);
                                cardActiveCard = Utility.chooseFromDensity(densityCards);
                                if (cardActiveCard != Cards.ActiveCards.NONE)
                                {
                                    activeCardUse = true;
                                    isCriticalCard = true;
                                }
                                densityCards.Remove(Cards.ActiveCards.NONE);
                                if (totalProbability > 0)
                                {
                                    Minigame.Instance.routineHitMarker.trailType = 1;
                                }
                            }

                            if (isObjectiveEnabled)
                            {
                                yield return r.runTask(hideObjective(),eventCommon);
                            }
                            deactivateWagon();
                            canvasMatchSim.gameObject.SetActive(false);
                            cameraMatchSim.gameObject.SetActive(false);
                            Minigame.Instance.routineHitMarker.gameObject.SetActive(true);

                            // Accuracy and swing are adjusted by modify_bowl_skill before being
                            // passed in. The wickets the user already has this match are passed
                            // too.
                            float skillAccuracy = DataManager.instance.playerCareer.getAccuracySkill();
                            modify_bowl_skill(ref skillAccuracy);

                            Minigame.Instance.routineHitMarker.skillAccuracy = skillAccuracy;
                            float skillSwing = DataManager.instance.playerCareer.getSwingSkill();

                            modify_bowl_skill(ref skillSwing);

                            Minigame.Instance.routineHitMarker.skillSwing = skillSwing;
                            Minigame.Instance.routineHitMarker.wicketTaken = userPlayInfo.playerBowlWicket;
                            Minigame.Instance.routineHitMarker.numMatches = numMatches;

                            if (DataManager.instance.playerHistory.countBowling < 3)
                            {
                                yield return r.runFlow(FlowTutorialGAF(r.SubRoutine, minigameType, eventTutorialGAF));
                            }
                            if (cardActiveCard != Cards.ActiveCards.NONE)
                            {
                                CanvasActiveCardMiniGameCardImageSet(cardActiveCard);
                                CanvasActiveCardMinigame.gameObject.SetActive(true);
                            }
                            yield return r.runFlow(Minigame.Instance.routineHitMarker.Flow(r.SubRoutine, ballScore, canvasMinigame.gameObject));
                            ballScore = Minigame.Instance.routineHitMarker.runLastBall;

                            DataManager.instance.playerHistory.countBowling++;
                            
                            // Unlike batting, the bowling minigame decides the ball's no-ball and
                            // wide flags itself, overwriting whatever simBall set, and these are
                            // logged to analytics before use.
                            noBall = Minigame.Instance.routineHitMarker.noBall;
                            wideBall = Minigame.Instance.routineHitMarker.wideBall;
 							CCAnalytics.Instance.logEventWithParams (CC_EVENTS.Bowling.ToString (),new Dictionary<string, string> { { CC_EVENTS_BOWLING.BOWLING_NO_BALL.ToString (), "" + noBall } });
							CCAnalytics.Instance.logEventWithParams (CC_EVENTS.Bowling.ToString(),new Dictionary<string, string> { { CC_EVENTS_BOWLING.BOWLING_WIDE_BALL.ToString(), "" + wideBall } });
							CCAnalytics.Instance.logTimedEventEnd (CC_EVENTS_BOWLING.BOWLING.ToString ());
							
							if (cardActiveCard != Cards.ActiveCards.NONE && !isCriticalCard) { 
                                ConsumeActiveCard();
                            }
                            else if(isCriticalCard){
                                activeCardUse = false;
                            }

                            Minigame.Instance.routineHitMarker.gameObject.SetActive(false);
                            cameraMatchSim.gameObject.SetActive(true);
                            canvasMatchSim.gameObject.SetActive(true);
                            activateWagon();
                            updateForm(false); //user is bowling
                            userPlayInfo.userPlayedLastBallBowl = userPlayInfo.playerBowlBall;
                        }
                    }
                    // This runs after the bowling branch whether or not a minigame played, so a
                    // simulated wicket while the user is bowling also forces a minigame on the
                    // next ball.
                    if (ballScore == -1) {
                        userTakenWicketLastBall = true;
                    }

                } else if (simFielding && userTeamID == currentBowling && simUser && !checkUserBowling())
                {
                    // The fielding allowance uses the average of catch and throw skill. For catch
                    // 60 and throw 40 the average is 50, which raises the limit of catch plus
                    // run-out chances per match from 2 to 4. The tutorial ignores the limit.
                    float sk = DataManager.instance.playerCareer.catchSkill * 0.5f + DataManager.instance.playerCareer.throwSkill * 0.5f;
                    int turnRestriction = 2;
                    if (sk >= 50)
                    {
                        turnRestriction = 4;
                    }
                    if (isTutorialOn || ((userPlayInfo.playerFieldingCatchChances + userPlayInfo.playerFieldingChances) < turnRestriction))
                    {
                        // Outside the tutorial a fielding chance arises only from a simulated
                        // wicket, with Random.Range(0,100) < 25. It becomes a run-out throw when
                        // catches are disabled or with a further 37 in 100 chance, and a catch
                        // otherwise. In the tutorial, whichever of the catch or run-out lessons is
                        // unfinished decides, with run-out taking priority.
                        if ((Instance.isTutorialOn && (!TutorialV1.getInstance().catchTutorialDone || !TutorialV1.getInstance().runoutTutorialDone)) || (!Instance.isTutorialOn && ballScore == -1 && UnityEngine.Random.Range(0,100) < 25 ))
                        {
                            bool shallRunOut = (Instance.isTutorialOn && !TutorialV1.getInstance().runoutTutorialDone) || (!Instance.isTutorialOn && (catchDisabled || UnityEngine.Random.Range(0,100) < 37));
                            RunRatesDisplay.Instance.updateRunRates();
                            if (shallRunOut)
                            {
                                minigamePlayed = true;
                                minigameType = Minigame.MinigameType.Throw;

                                yield return r.runTask(waitForContinue(), eventCommon);

                                deactivateWagon();
                                canvasMatchSim.gameObject.SetActive(false);
                                cameraMatchSim.gameObject.SetActive(false);
                                Minigame.Instance.routineFieldingThrow.gameObject.SetActive(true);
                                Minigame.Instance.routineFieldingThrow.numMatches = numMatches;
                                if (DataManager.instance.playerHistory.countThrow < 3)
                                {
                                    yield return r.runFlow(FlowTutorialGAF(r.SubRoutine, minigameType, eventTutorialGAF));
                                }
                                yield return r.runFlow(Minigame.Instance.routineFieldingThrow.Flow(r.SubRoutine, canvasMinigame.gameObject));
                                DataManager.instance.playerHistory.countThrow++;

                                // Any wicket from the throw game makes the ball a run-out. The
                                // batter IDs at the two ends are exchanged here, before
                                // updateStrikeEnd runs at the bottom of the loop with the swapped
                                // pair.
                                ballScore = (Minigame.Instance.routineFieldingThrow.totalWicket == 0) ? 0 : -1;
                                if (ballScore == -1 )
                                {
                                    isRunOut = true;
                                        int t = strikeEndID;
                                        strikeEndID = nonStrikeEndID;
                                        nonStrikeEndID = t;
                                   
                                }
                                userPlayInfo.recordScoreFielding(ballScore);
                                updatePlayerTextFielding();
                                Minigame.Instance.routineFieldingThrow.gameObject.SetActive(false);
                                cameraMatchSim.gameObject.SetActive(true);
                                canvasMatchSim.gameObject.SetActive(true);
                                activateWagon();
                            } else {
                                minigamePlayed = true;
                                minigameType = Minigame.MinigameType.Catch;
                              
                                yield return r.runTask(waitForContinue(), eventCommon);

                                deactivateWagon();
                                canvasMatchSim.gameObject.SetActive(false);
                                cameraMatchSim.gameObject.SetActive(false);
                                Minigame.Instance.routineFieldingLongCatch.gameObject.SetActive(true);
                                Minigame.Instance.routineFieldingLongCatch.numMatches = numMatches;

                                if (DataManager.instance.playerHistory.countCatch < 3)
                                {
                                    yield return r.runFlow(FlowTutorialGAF(r.SubRoutine, minigameType, eventTutorialGAF));
                                }

                                yield return r.runFlow(Minigame.Instance.routineFieldingLongCatch.Flow(r.SubRoutine, RoutineFieldingLongCatch.CatchingGameMode.FIELDER, canvasMinigame.gameObject));
                                DataManager.instance.playerHistory.countCatch++;
                                ballScore = ((Minigame.Instance.routineFieldingLongCatch.caughtOut) ? -1 : 0);
                                userPlayInfo.recordScoreCatch(ballScore);
                                updatePlayerTextFieldingCatch();
                                Minigame.Instance.routineFieldingLongCatch.gameObject.SetActive(false);
                                cameraMatchSim.gameObject.SetActive(true);
                                canvasMatchSim.gameObject.SetActive(true);
                                activateWagon();
                            }
                        }
                    }
                }

                //show wagongraph
                if ((!minigamePlayed && getBattingScore().batWicket != 10) || (minigamePlayed && ballScore == -1))
                {
                    if (isTutorialOn && ballScore == -1)
                    {
                        ballScore = 0;
                    }
                    float prevT = Time.timeScale;
                    yield return r.runFlow(RoutineWagon.Instance.flowWagon(r.SubRoutine, ballScore, noBall, wideBall));
                }

                //commentary update
                updateCommentry();
            } 
            
            // Scoring, strike rotation and over change run on every ball, simulated or not, and
            // always after any minigame has replaced ballScore, noBall and wideBall.
            recordScore(ballScore);
            updateStrikeEnd (ballScore, false);
            switchOver();
            
            if (MiniMatchSystem.instance != null)
            {
                MiniMatchSystem.instance.setUiStrikersPos (strikeEndID, nonStrikeEndID);
            }
            AutoSimScoreDisplayBoard.Instance.UpdateScoreBoard();

            //Half Century
            if (userPlayInfo.playerBatRun / 50 > alreadyShowed)
            {
                alreadyShowed++;
                //hide
				for (int i = 0; i < canvasScores.Length; i++)
                {
					canvasScores [i].SetActive (false);
                }
                cameraMatchSim.gameObject.SetActive(false);

                //play illustration
                if (IllustrationScript.Instance != null)
                {
                    yield return r.runFlow(IllustrationScript.Instance.playIllustrationRoutine(r.SubRoutine, IllustrationScript.IllustrationType.CENTURY));
                }

                //unhide
                for (int i = 0; i < canvasScores.Length; i++)
                {
                    canvasScores[i].SetActive(true);
                }
                cameraMatchSim.gameObject.SetActive(true);

            }

            //5 wickets
            if (!achieved5W && userPlayInfo.playerBowlWicket >= 5)
            {
                achieved5W = true;
                //hide
                for (int i = 0; i < canvasScores.Length; i++)
                {
                    canvasScores[i].SetActive(false);
                }
                cameraMatchSim.gameObject.SetActive(false);

                //play illustration
                if (IllustrationScript.Instance != null)
                {
                    yield return r.runFlow(IllustrationScript.Instance.playIllustrationRoutine(r.SubRoutine, IllustrationScript.IllustrationType.WICKET_5));
                }

                //unhide
                for (int i = 0; i < canvasScores.Length; i++)
                {
                    canvasScores[i].SetActive(true);
                }
                cameraMatchSim.gameObject.SetActive(true);
            }

            //10 wickets
            if (!achieved10W && userPlayInfo.playerBowlWicket == 10)
            {
                achieved10W = true;
                //hide
                for (int i = 0; i < canvasScores.Length; i++)
                {
                    canvasScores[i].SetActive(false);
                }
                cameraMatchSim.gameObject.SetActive(false);

                //play illustration
                if (IllustrationScript.Instance != null)
                {
                    yield return r.runFlow(IllustrationScript.Instance.playIllustrationRoutine(r.SubRoutine, IllustrationScript.IllustrationType.WICKET_10));
                }

                //unhide
                for (int i = 0; i < canvasScores.Length; i++)
                {
                    canvasScores[i].SetActive(true);
                }
                cameraMatchSim.gameObject.SetActive(true);
            }

            //100 in match
            if (isAchievementEnabled && !autoSim)
            {
                if (!achieved100 && userPlayInfo.playerBatRun >= 100)
                {
                    achieved100 = true;
                    //hide
                    for (int i = 0; i < canvasScores.Length; i++)
                    {
                        canvasScores[i].SetActive(false);
                    }
                    cameraMatchSim.gameObject.SetActive(false);
                    deactivateCommentry();

                    //play illustration
                    if (IllustrationScript.Instance != null)
                    {
                        yield return r.runFlow(IllustrationScript.Instance.playIllustrationRoutine(r.SubRoutine, IllustrationScript.IllustrationType.CENTURY));
                    }

                    //unhide
                    for (int i = 0; i < canvasScores.Length; i++)
                    {
                        canvasScores[i].SetActive(true);
                    }
                    cameraMatchSim.gameObject.SetActive(true);
                    activateCommentry();
                }


                //50 in match
                if (!achieved50 && userPlayInfo.playerBatRun >= 50)
                {
                    achieved50 = true;
                    //hide
                    for (int i = 0; i < canvasScores.Length; i++)
                    {
                        canvasScores[i].SetActive(false);
                    }
                    cameraMatchSim.gameObject.SetActive(false);
                    deactivateCommentry();

                    //play illustration
                    if (IllustrationScript.Instance != null)
                    {
                        yield return r.runFlow(IllustrationScript.Instance.playIllustrationRoutine(r.SubRoutine, IllustrationScript.IllustrationType.HALF_CENTURY));
                    }

                    //unhide
                    for (int i = 0; i < canvasScores.Length; i++)
                    {
                        canvasScores[i].SetActive(true);
                    }
                    cameraMatchSim.gameObject.SetActive(true);
                    activateCommentry();
                }

                //150 in match
                if (!achieved150 && userPlayInfo.playerBatRun >= 150)
                {
                    achieved150 = true;
                    //hide
                    for (int i = 0; i < canvasScores.Length; i++)
                    {
                        canvasScores[i].SetActive(false);
                    }
                    cameraMatchSim.gameObject.SetActive(false);
                    deactivateCommentry();

                    //play illustration
                    if (IllustrationScript.Instance != null)
                    {
                        yield return r.runFlow(IllustrationScript.Instance.playIllustrationRoutine(r.SubRoutine, IllustrationScript.IllustrationType.RUN_150));
                    }

                    //unhide
                    for (int i = 0; i < canvasScores.Length; i++)
                    {
                        canvasScores[i].SetActive(true);
                    }
                    cameraMatchSim.gameObject.SetActive(true);
                    activateCommentry();
                }

                // hattrick
                if (!achievedHattrick && userPlayInfo.hattrick > matchHattrickCount)
                {
                    matchHattrickCount++;
                    //hide
                    for (int i = 0; i < canvasScores.Length; i++)
                    {
                        canvasScores[i].SetActive(false);
                    }
                    cameraMatchSim.gameObject.SetActive(false);
                    deactivateCommentry();

                    //play illustration
                    if (IllustrationScript.Instance != null)
                    {
                        yield return r.runFlow(IllustrationScript.Instance.playIllustrationRoutine(r.SubRoutine, IllustrationScript.IllustrationType.HATTRICK));
                    }

                    //unhide
                    for (int i = 0; i < canvasScores.Length; i++)
                    {
                        canvasScores[i].SetActive(true);
                    }
                    cameraMatchSim.gameObject.SetActive(true);
                    activateCommentry();
                }

                //5 wickets bowling
                if (!achieved5W && userPlayInfo.playerBowlWicket >= 5)
                {
                    achieved5W = true;
                    //hide
                    for (int i = 0; i < canvasScores.Length; i++)
                    {
                        canvasScores[i].SetActive(false);
                    }
                    cameraMatchSim.gameObject.SetActive(false);
                    deactivateCommentry();

                    //play illustration
                    if (IllustrationScript.Instance != null)
                    {
                        yield return r.runFlow(IllustrationScript.Instance.playIllustrationRoutine(r.SubRoutine, IllustrationScript.IllustrationType.WICKET_5));
                    }

                    //unhide
                    for (int i = 0; i < canvasScores.Length; i++)
                    {
                        canvasScores[i].SetActive(true);
                    }
                    cameraMatchSim.gameObject.SetActive(true);
                    activateCommentry();
                }

                //10 wickets bowling
                if (!achieved10W && userPlayInfo.playerBowlWicket == 10)
                {
                    achieved10W = true;
                    //hide
                    for (int i = 0; i < canvasScores.Length; i++)
                    {
                        canvasScores[i].SetActive(false);
                    }
                    cameraMatchSim.gameObject.SetActive(false);
                    deactivateCommentry();

                    //play illustration
                    if (IllustrationScript.Instance != null)
                    {
                        yield return r.runFlow(IllustrationScript.Instance.playIllustrationRoutine(r.SubRoutine, IllustrationScript.IllustrationType.WICKET_10));
                    }

                    //unhide
                    for (int i = 0; i < canvasScores.Length; i++)
                    {
                        canvasScores[i].SetActive(true);
                    }
                    cameraMatchSim.gameObject.SetActive(true);
                    activateCommentry();
                }


                // The achievement check runs once per non-simulated ball, after all the
                // illustrations for that ball.
                yield return r.runTask(checkAchievement(), eventCommon);
            }
            //end ball run
            //bowling last ball
            if (inningsNo == 0 && (getBowlingScore().bowlBall == totalBallsToSim || getBattingScore().batWicket == 10))
            {
                commentaryController.AddCommentary(new InningsEnded(getTeamName(currentBatting), getBattingScore().batRun, getBattingScore().batWicket));
                // The end-of-innings objective result appears only when the matching objective was
                // shown: bowling for role 1, batting for role 0, and, for role 2, whichever the
                // user's team did this innings. A first-innings total of 120 or more plays a
                // cheer.
                if (!autoSim && isObjectiveEnabled)
                {
                    if (DataManager.instance.playerCareer.playingRole == 1 && bowlObjShowed)
                    {
                        yield return r.runTask(checkObjectiveBowling(), eventObjective);

                        if (getBattingScore().batRun >= 120)
                        {
                            PlayListManager.getInstance().playFX(PlayListManager.SoundFXType.FX_CHEER);
                        }

                        yield return r.runTask(waitForContinueObjectiveEnd(),eventCommon);
                        yield return r.runTask(hideObjective(), eventCommon);
                    }
                    else if (DataManager.instance.playerCareer.playingRole == 0 && batObjShowed)
                    {
                        yield return r.runTask(checkObjectiveBatting(), eventObjective);

                        if (getBattingScore().batRun >= 120)
                        {
                            PlayListManager.getInstance().playFX(PlayListManager.SoundFXType.FX_CHEER);
                        }

                        yield return r.runTask(waitForContinueObjectiveEnd(),eventCommon);
                        yield return r.runTask(hideObjective(), eventCommon);
                    }
                    else if (DataManager.instance.playerCareer.playingRole == 2)
                    {
                        if (userTeamID != currentBatting && bowlObjShowed)
                        {
                            yield return r.runTask(checkObjectiveBowling(), eventObjective);

                            if (getBattingScore().batRun >= 120)
                            {
                                PlayListManager.getInstance().playFX(PlayListManager.SoundFXType.FX_CHEER);
                            }

                            yield return r.runTask(waitForContinueObjectiveEnd(),eventCommon);
                            yield return r.runTask(hideObjective(), eventCommon);
                        }
                        else if (userTeamID == currentBatting && batObjShowed)
                        {
                            yield return r.runTask(checkObjectiveBatting(), eventObjective);

                            if (getBattingScore().batRun >= 120)
                            {
                                PlayListManager.getInstance().playFX(PlayListManager.SoundFXType.FX_CHEER);
                            }

                            yield return r.runTask(waitForContinueObjectiveEnd(),eventCommon);
                            yield return r.runTask(hideObjective(), eventCommon);
                        }
                    }
                }

                //reset timescale
                Time.timeScale = RoutineWagon.Instance.timeScale;
                // Without auto-simulation the half-time pause waits for Continue, shows the
                // scorecard, builds the half-time UI, waits 1 second, then waits for Continue
                // again before restoring the minimap. The auto-sim control is hidden throughout.
                if (!autoSim)
                {
                    if (AutoSimControl.Instance != null)
                    {
                        AutoSimControl.Instance.gameObject.SetActive(false);
                    }
                    canvasMinimap.gameObject.SetActive(false);
                    yield return r.runTask(waitForContinueInningsEnd(), eventCommon);
                    yield return r.runTask( showScoreCard(),eventCommon);
                    deactivateCommentry();
                    careateHalfTimeUi();
                    yield return r.runTask(CCUtility.Instance.delay(1f), CCUtility.Instance.eventCommon);
                    halfTime = true;
                    
                    yield return r.runTask(waitForContinueInningsEnd(), eventCommon);
                    canvasMinimap.gameObject.SetActive(true);
                }


                if (!autoSim)
                {
                    destroyHalfTimeUI();
                }
                
                    
                // The innings is closed before the score manager trackers are restarted for the
                // new sides and the stadium switches to its next mode.
                endInnings();

                scoreManager.BattingInningsStarted(getBattingTeamID(), 0);
                scoreManager.BattingInningsStarted(getBattingTeamID(), 1);
                scoreManager.BowlingInningsStarted(getBowlingTeamID(), 0);
                //switch bat
                stadiumChanger.switchToNextMode();

                changeBattingLogo2();
                // The auto-sim control is shown again only if it was purchased and this innings
                // was played manually.
                if (!autoSim && DataManager.instance.playerHistory.autosimPurchased && AutoSimControl.Instance != null)
                {
                    AutoSimControl.Instance.gameObject.SetActive(true);
                }

                // The first team's score and overs texts are reset to zero for the new innings.
                textTeam1Bat.text = "00/0";
                textTeam1Bowl.text = "0.0";
                if (!autoSim)
                    targetAnim.gameObject.SetActive(true);

                //NewInnings
                if (!autoSim)
                {
                    if (MiniMatchSystem.instance != null) //Toss+Intro animation
                    {
                        MiniMatchSystem.instance.inningsStart();
                    }

                    AudioManagerTest.getInstance().inningsStart();
                    PlayListManager.getInstance().stopCurrentMusic();
                }

                // Both team ratings are reloaded from the home and away team data before the
                // second innings.
                team1Rating = country.getTeam(aMatch.homeTeamId).rating;
                team2Rating = country.getTeam(aMatch.awayTeamId).rating;
                if (AutoSimScoreDisplayBoard.Instance != null)
                {
                    AutoSimScoreDisplayBoard.Instance.InningsCompleted();
                    AutoSimScoreDisplayBoard.Instance.UpdateScoreBoard();
                }
                activateCommentry();
                // The target is the first-innings total plus one. After the switch that total is
                // held by the bowling side's score: 150 gives a target of 151.
                commentaryController.AddCommentary(new SecondInningsStarted(getTeamName(currentBatting), getTeamName(currentBowling), getBowlingScore().batRun + 1));
            } else if (inningsNo == 1 && (getBowlingScore().bowlBall == totalBallsToSim || getBattingScore().batWicket == 10 || getBowlingScore().batRun < getBattingScore().batRun))
            {
                //update the data
                updateMatchData();
                commentaryController.AddCommentary(new MatchEnd(getTeamName(winnerID)));

                // Same objective summary as at half-time, except that the cheer depends on the
                // user's team winning instead of a run total.
                if (isObjectiveEnabled && !autoSim)
                {
                    if (DataManager.instance.playerCareer.playingRole == 1 && bowlObjShowed)
                    {
                        yield return r.runTask(checkObjectiveBowling(), eventObjective);
                        if (winnerID == userTeamID)
                        {
                            PlayListManager.getInstance().playFX(PlayListManager.SoundFXType.FX_CHEER);
                        }
                        yield return r.runTask(waitForContinueObjectiveEnd(),eventCommon);
                        yield return r.runTask(hideObjective(), eventCommon);
                    }
                    else if (DataManager.instance.playerCareer.playingRole == 0 && batObjShowed)
                    {
                        yield return r.runTask(checkObjectiveBatting(), eventObjective);
                        if (winnerID == userTeamID)
                        {
                            PlayListManager.getInstance().playFX(PlayListManager.SoundFXType.FX_CHEER);
                        }
                        yield return r.runTask(waitForContinueObjectiveEnd(),eventCommon);
                        yield return r.runTask(hideObjective(), eventCommon);
                    }
                    else if (DataManager.instance.playerCareer.playingRole == 2)
                    {
                        if (userTeamID != currentBatting && bowlObjShowed)
                        {
                            yield return r.runTask(checkObjectiveBowling(), eventObjective);
                            if (winnerID == userTeamID)
                            {
                                PlayListManager.getInstance().playFX(PlayListManager.SoundFXType.FX_CHEER);
                            }
                            yield return r.runTask(waitForContinueObjectiveEnd(),eventCommon);
                            yield return r.runTask(hideObjective(), eventCommon);
                        }
                        else if (userTeamID == currentBatting && batObjShowed)
                        {
                            yield return r.runTask(checkObjectiveBatting(), eventObjective);

                            if (winnerID == userTeamID)
                            {
                                PlayListManager.getInstance().playFX(PlayListManager.SoundFXType.FX_CHEER);
                            }

                            yield return r.runTask(waitForContinueObjectiveEnd(),eventCommon);
                            yield return r.runTask(hideObjective(), eventCommon);
                        }
                    }

                    if (AutoSimControl.Instance != null)
                    {
                        AutoSimControl.Instance.gameObject.SetActive(false);
                    }
                }

                yield return r.runTask(showScoreCard(), eventCommon);
                if (!isTutorialOn)
                {
                    // wonByChase is 1 when the second-innings side finished with more runs than
                    // the first. Tutorial matches skip all four result events.
                    CCAnalytics.Instance.logEventWithParams(CC_EVENTS.MatchSim.ToString(), new Dictionary<string, float> { { "Innings1_RUN", getBowlingScore().batRun }, { "Innings2_RUN", getBattingScore().batRun }, { "UserTeamWOn", (userTeamID == winnerID) ? 1 : 0 }, { "wonByChase", (getBattingScore().batRun > getBowlingScore().batRun)?1:0 } });
                    CCAnalytics.Instance.logEventWithParams(CC_EVENTS.MatchSim.ToString(), new Dictionary<string, float> { { "DidBat", userPlayInfo.playerDidBat ? 1 : 0 }, { "BatRun", userPlayInfo.playerBatRun }, { "BatBall", userPlayInfo.playerBatBall }, { "BatNotOut", userPlayInfo.playerBatNotOut ? 1 : 0 } });
                    CCAnalytics.Instance.logEventWithParams(CC_EVENTS.MatchSim.ToString(), new Dictionary<string, float> { { "BowlBall", userPlayInfo.playerBowlBall }, { "BowlWicket", userPlayInfo.playerBowlWicket }, { "BowlRun", userPlayInfo.playerBowlRun }, { "BowlHatrick", userPlayInfo.hattrick } });
                    CCAnalytics.Instance.logEventWithParams(CC_EVENTS.MatchSim.ToString(), new Dictionary<string, float> { { "CatchChance", userPlayInfo.playerFieldingCatchChances }, { "CatchTaken", userPlayInfo.playerFieldingCatchTaken }, { "RunoutChance", userPlayInfo.playerFieldingChances }, { "RunoutSuccess", userPlayInfo.playerFieldingRunOut } });
                 }
                 // This second endInnings is the final innings step inside the loop, after which
                 // the loop condition ends the match.
                 endInnings();
            }
        } while (inningsNo < 2);

        // After the loop, items are consumed before the form updates, and forms change only
        // outside the tutorial.
        deactivateCommentry();
        yield return r.runTask(ConsumeItemRoutine());

        if (!isTutorialOn)
        {
            userPlayInfo.updateBattingFormMatchEnd();
            userPlayInfo.updateBowlingFormMatchEnd();
        }

        // The time scale is set to 1 so the ending cutscene plays at normal speed regardless of
        // the last auto-sim setting.
        Time.timeScale = 1f;

        RandomAdReward.Instance.matchCounter++;

        // All score canvases and the run-rate display are hidden before the celebration audio and
        // the closing cutscene.
        foreach (GameObject g in canvasScores)
        {
            g.SetActive(false);
        }

        RunRatesDisplay.Instance.enableVisibility(false);

        if(PlayListManager.getInstance()!=null)
        {
            PlayListManager.getInstance().playFX(PlayListManager.SoundFXType.FX_CHEER);
            if (AudioManagerTest.getInstance() != null)
            {
                AudioManagerTest.getInstance().crowdCheer();
            }
            PlayListManager.getInstance().playFX(PlayListManager.SoundFXType.FX_FIRE_WORKS);
        }


        // The cutscene instance made at match start plays match_end, and finishMatch runs only
        // after its event is raised.
        yield return r.runTask(cutscene_Controller.match_end(), cutscene_Controller.event_cutscene);
        finishMatch();
	}

}
