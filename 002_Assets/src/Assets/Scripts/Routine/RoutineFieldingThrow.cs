/*
 * Runs one run-out fielding mini-game. It picks a random fielder within range and lobs the ball
 * from the batsman toward him. While both batsmen start running, the camera swings in behind the
 * fielder. The player then sets throw accuracy and loft through the UI, and the ball is thrown
 * back at the middle stump. Flow drives the sequence and waits on local helper coroutines through
 * the Routine, with eventCommon as their completion signal; each helper calls
 * eventCommon.trigger() when it finishes. waitForBallEnd and declareRun settle the result from
 * stump contact, performedBest and whether the runner has reached his crease, and totalWicket then
 * selects sound, analytics and illustration.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using System;

public class RoutineFieldingThrow : MonoBehaviour
{

    public bool enableAnalytics = true;
    public bool enableCardEffect = true;


    public bool isTutorialOn;

    public float skillThrow;

    public int numMatches;
    public float trailThrowTime = 0.35f;
    public float bowlSpeed = 200;

    public float AIBatsmanMaxPower = 200;
    public float zoomOutTime = 2f;
    public bool switchCamera;

    public RoutineSingleBall routineSingleBall;
    public UIFieldingThrow uiFieldingThrow;
    public FielderAI fielderAI;
    public BowlArea bowlArea;
    public Transform AIHitZone;

    public Camera cameraTopView;
    public Camera cameraView;
    public GameObject cameraContainer;
    public CameraAnimationManual CameraRotate;
    public Animator animCamera;


    public Transform boundary;
    public Transform fieldCenter;
    public Transform innerCircle;
    public Transform zeroCircle;

    public Text textRun;

    public Fielder testFielder;

    /// <summary>
    /// Captured once in Start. Flow and followFielderCam put the camera container back to this pose
    /// every frame before followFielderFromBehind, so each frame's rotation is computed from the
    /// same base and does not pile up.
    /// </summary>
    Quaternion rotationCameraStart;
    Vector3 positionCameraStart;

    bool isStartNewInnings = false;
    bool isBestScorer = false;
    bool missed = false;
    int totalRun = 0;
    public int totalWicket = 0;
    int totalBall = 0;
    int bestScore = 0;
    /// <summary>
    /// Filled by waitForBallEnd from the runner's AgentDone() once the throw arrives. When true,
    /// declareRun reports Safe even if the stumps were hit, and Flow picks the SAFE illustration.
    /// </summary>
    bool batsmanDone = false;
    /// <summary>
    /// Set by applyAccurary when the throw is accurate enough. declareRun then counts a run out
    /// even without a stump collision, unless the runner is already done. resetInnings clears it at
    /// the start of each Flow.
    /// </summary>
    bool performedBest = false;

    /// <summary>
    /// Shared completion signal: delay, resetBall, waitForBallEnd, waitForTap and TutorialRoutine
    /// all trigger it as their last step, which lets routine.runTask(..., eventCommon) resume.
    /// </summary>
    RoutineEvent eventCommon = new RoutineEvent();

    /// <summary>
    /// Set by Update on any left-button or touch release. waitForTap clears it before polling, so a
    /// tap made earlier does not count.
    /// </summary>
    bool isTapped = false;

    /// <summary>
    /// The first run of an unfinished run-out tutorial starts it directly. Later runs ask through
    /// the confirmation popup first.
    /// </summary>
    bool tutorialFirstTime = true;

    public float timeAfterMG = 1f;
    public Text textTapToStart;
    /// <summary>
    /// Holds the lob target (70% of the way out to the fielder) during the first half of Flow.
    /// Before the throw it is replaced by the adjusted stump target, which waitForBallEnd then
    /// measures against.
    /// </summary>
    Vector3 targetPoint;



    public float angleDevX, angleDevY;

    public float maxLoftNessDeviation = 0.15f;
    public float maxAccuracyDeviation = 0.15f;

    public float greenOutP = 80;
    public float redSixP = 40;

    bool camFinished = false;

    /// <summary>
    /// Batsman and runner movement and animator speeds saved by callRBW before slowing them. The
    /// end of Flow writes them back, so callRBW must always be followed by that restore.
    /// </summary>
    float speedB, speedR, speedAnimB, speedAnimR;

    bool cameraAnimRunning = false;

    void Awake()
    {
        // Overwrites whatever was assigned in the inspector with the shared instances from
        // PlayersStartUp.
        fielderAI = PlayersStartUp.Instance.fielderAI;
        routineSingleBall = PlayersStartUp.Instance.routineSingleBall;
    }
    // Use this for initialization
    void Start()
    {
        rotationCameraStart = cameraContainer.transform.rotation;
        positionCameraStart = cameraContainer.transform.position;
    }

    /// <summary>
    /// Turns the throw into a verdict. If the runner is not done, a stump collision or a
    /// best-accuracy throw is a run out: it adds a wicket and breaks the stumps. Otherwise the
    /// result is Miss. If the runner is done, the result is Safe. Every call counts one ball.
    /// </summary>
    public void declareRun()
    {
        string s = "";

        if (batsmanDone == false)
        {
            if (CollisionStump.collidedStumps)
            {

                s = "Run out";
                totalWicket++;
                CollisionStump.Instance.breakStumps();
            }
            else if (performedBest)
            {
                s = "Run out";
                totalWicket++;
                CollisionStump.Instance.breakStumps();
            }
            else
            {
                s = "Miss";
            }
        }
        else
        {
            s = "Safe";
        }

        totalBall++;


        textRun.text = s;

        // The plain text result is shown only when no illustration system exists, because
        // otherwise the illustration reports the outcome.
        if (IllustrationScript.Instance == null)
        {
            textRun.enabled = true;
        }
        textRun.text = textRun.text.ToUpper();

        // Flow resets totalWicket at its start, so a value above zero here means this throw took
        // the wicket.
        if (totalWicket > 0)
        {
            AudioManagerTest.getInstance().playIllustrationSoundStart(false);
            testFielder.GetComponent<Animator>().SetTrigger("switchThrowSuccess");
        }
        else
        {
            AudioManagerTest.getInstance().playIllustrationSoundStart(true);
        }
    }

    /// <summary>
    /// Flashes the text yellow count times, 0.62 s on and 0.62 s off each, then restores its
    /// colour. For example, a count of 3 takes about 3.7 s.
    /// </summary>
    IEnumerator hightlightText(Text text, int count)
    {
        float stepTime = 0.62f;
        while (count-- > 0)
        {
            Color c = text.color;
            text.color = Color.yellow;
            yield return new WaitForSeconds(stepTime);
            text.color = c;
            yield return new WaitForSeconds(stepTime);


        }

    }

    /// <summary>
    /// Waits sec seconds, then signals eventCommon so that the caller's runTask resumes.
    /// </summary>
    protected IEnumerator delay(float sec)
    {
        yield return new WaitForSeconds(sec);
        eventCommon.trigger();
    }
    public void startNewInnings()
    {
        isStartNewInnings = true;
    }
    private void resetInnings()
    {
        textRun.enabled = false;
        totalRun = 0;
        totalBall = 0;
        totalWicket = 0;
        isBestScorer = false;
        performedBest = false;
    }
    /// <summary>
    /// Awaits Ball.reset before signalling, so the caller only continues after the ball is back in
    /// place.
    /// </summary>
    protected IEnumerator resetBall()
    {
        yield return StartCoroutine(Ball.Instance.reset());
        eventCommon.trigger();
    }
    protected IEnumerator waitForBallEnd()
    {

        Vector3 v = fieldCenter.transform.position;
        v.y = Ball.Instance.transform.position.y;
        // Keeps waiting until the ball is 0.5 units farther from the fielder than targetPoint is,
        // meaning it has reached or passed the stump target, or until the stumps are hit. For
        // example, with a target 20 units away, it resumes once the ball is 20.5 units from the
        // fielder.
        while (!CollisionStump.collidedStumps && Vector3.Distance(Ball.Instance.transform.position, testFielder.transform.position) <
            0.5f + Vector3.Distance(testFielder.transform.position, targetPoint))
        {
            yield return new WaitForEndOfFrame();
        }
        // The runner is checked only after the ball arrives, so a runner who makes his ground
        // first is Safe.
        batsmanDone = CommonInfo.Instance.runner.GetComponent<Batsman>().AgentDone();
        CommonInfo.Instance.wicketKeeper.gameObject.GetComponent<Fielder>().reset();
        declareRun();
        yield return new WaitForSeconds(0.7f);
        eventCommon.trigger();
    }


    void Update()
    {
        if (Input.GetMouseButtonUp(0))
        {
            isTapped = true;
        }
    }

    /// <summary>
    /// Shows the tap prompt and polls each frame until Update reports a release, then hides the
    /// prompt and signals eventCommon.
    /// </summary>
    IEnumerator waitForTap()
    {
        textTapToStart.gameObject.SetActive(true);
        isTapped = false;
        while (isTapped == false)
        {
            yield return new WaitForEndOfFrame();
        }
        textTapToStart.gameObject.SetActive(false);
        eventCommon.trigger();
    }
    /// <summary>
    /// Main mini-game coroutine. canvasMinigame may be null; it is only hidden when present.
    /// </summary>
    public IEnumerator Flow(Routine routine, GameObject canvasMinigame)
    {
        isTutorialOn = MatchSim.Instance.isTutorialOn;
        if (enableAnalytics)
        {
            CCAnalytics.Instance.logTimedEventStart(CC_EVENTS_RUNOUT.RUNOUT.ToString());
        }

        if (isTutorialOn && !TutorialV1.getInstance().checkTutorialCompleteRunout() && !TutorialV1.getInstance().runoutTutorialDone
        && TutorialV1.getInstance().runoutSuccessMode)
        {
            TutorialV1.getInstance().enableSuccessPanelVisibility(true);
        }

        textRun.enabled = false;
        resetInnings();
        // Lowers gravity to -3 for slower arcs. Both launch formulas below read Physics.gravity,
        // so the aimed landing points still match this value.
        UnityEngine.Physics.gravity = new Vector3(0f, -3f, 0f);
        Stump.resetALL();

        fielderAI.resetDirectly();

        Ball.Instance.setTrail(0);

        // Retries random picks until a fielder is neither the bowler nor the wicket keeper and
        // lies within allowedDistance of the field center.
        Fielder[] fl = FindObjectsOfType<Fielder>();
        int r = UnityEngine.Random.Range(0, fl.Length);


        testFielder = fl[r];

        //checking if the fielder is in range
        Vector3 fc = CommonInfo.Instance.fieldCenter.position;
        // fc takes the candidate's height so that the range check is horizontal only.
        // allowedDistance is the inner-circle radius times 4/3; a radius of 30 gives 40.
        fc.y = testFielder.transform.position.y;

        //allow to take ball those fielders who are at distance of 30 units from field center
        //can be 40 for camera transform
        float allowedDistance = Vector3.Distance(CommonInfo.Instance.fieldCenter.position,
                               CommonInfo.Instance.innerCircle.transform.position) * 40f / 30f;
        while
        (
            testFielder.transform == CommonInfo.Instance.bowler ||
            testFielder.transform == CommonInfo.Instance.wicketKeeper ||
            Vector3.Distance(testFielder.transform.position, fc) > allowedDistance


        )
        {
            r = UnityEngine.Random.Range(0, fl.Length);
            testFielder = fl[r];
            Vector3 temp = testFielder.transform.position;
            fc.y = temp.y;
        }

        missed = false;


        if (switchCamera)
        {
            cameraContainer.gameObject.SetActive(true);
            cameraTopView.gameObject.SetActive(false);
        }

        // Places the ball and trail just in front of the batsman over 0.5 s before it is launched.
        yield return routine.runTask(CCUtility.Instance.BallTrailReset(CommonInfo.Instance.batsman.transform.position + new Vector3(0f, 0.1f, 0.1f), 0.5f), CCUtility.Instance.eventBallTrailReset);


        if (isTutorialOn && !TutorialV1.getInstance().checkTutorialCompleteRunout() && !TutorialV1.getInstance().runoutTutorialDone)
        {
            //if it is first time load this tutorial direct otherwise ask if user wants to do it
            if (!tutorialFirstTime)
            {
                //confirm whether to play the tutorial or not
                TutorialV1.getInstance().enableSuccessPanelVisibility(false);
                //show the panel
                TutorialConfirmationPopup.getInstance().tutorialConfirmPopup.SetActive(true);
                //wait until the user action is done
                TutorialConfirmationPopup.getInstance().confirmationDone = false;
                while (!TutorialConfirmationPopup.getInstance().confirmationDone)
                {
                    yield return routine.runTask(CCUtility.Instance.skipFrame());
                }
                //reactivate success image panel
                TutorialV1.getInstance().enableSuccessPanelVisibility(true);
                if (TutorialConfirmationPopup.getInstance().tutorialContinueDecision)
                {
                    yield return routine.runTask(TutorialRoutine());
                }
            }
            else
            {
                tutorialFirstTime = false;
                yield return routine.runTask(TutorialRoutine(), eventCommon);
            }
        }


        Vector3 force = new Vector3();

        float boundaryDist = Vector3.Distance(CommonInfo.Instance.fieldCenter.position,
                 CommonInfo.Instance.boundaryPos.position);

        targetPoint = testFielder.transform.position;
        Vector3 stumpToFielder = testFielder.transform.position - CommonInfo.Instance.batPos.position;
        float fielderDistance = stumpToFielder.magnitude;
        // The lob lands 70% of the way from the batting position toward the fielder; a fielder 30
        // units out gets a target 21 units out.
        targetPoint = CommonInfo.Instance.batPos.position + (stumpToFielder.normalized * (fielderDistance) * 0.7f);


        Vector3 v = targetPoint - Ball.Instance.transform.position;

        // Flight time grows with distance relative to the boundary but never drops below 0.6 s.
        // With a boundary 60 away, a 20-unit lob gives 0.5, which is raised to 0.6, and a 40-unit
        // lob takes 1.0 s.
        float t = Mathf.Max(0.6f, 1.5f * v.magnitude / boundaryDist);

        float m = Ball.Instance.rigidbody.mass;
        // Ballistic launch: the velocity (v - ½·g·t²)/t reaches v after t seconds under gravity g.
        // Multiplying by mass turns it into the impulse that produces that velocity change.
        force = (m / t) * (v - 0.5f * UnityEngine.Physics.gravity * t * t);

        Ball.Instance.rigidbody.AddForce(force, ForceMode.Impulse);


        // Static flags that tell the fielders a throw sequence is active and which of them is to
        // receive the ball.
        Fielder.isThrowing = true;
        Fielder.focusedFielder = testFielder;


        Ball.Instance.startHit();

        //camera animation

        cameraContainer.transform.rotation = rotationCameraStart;
        cameraContainer.transform.position = positionCameraStart;

        cameraAnimRunning = true;

        float bd = Vector3.Distance(CommonInfo.Instance.boundaryPos.position, CommonInfo.Instance.midStump.position);

        // Sends both batsmen running and slows them by skill and experience for the duration of
        // the mini-game.
        callRBW();

        // The integer overload of Random.Range excludes 3, and a zero is replaced by 1. The swing
        // angle is therefore one of -3, -2, -1, 1 or 2.
        float targetAngle = UnityEngine.Random.Range(-3, 3);

        if (targetAngle == 0f)
        {
            targetAngle = 1f;
        }

        float time = 0;
        while (time <= 1f)
        {
            // 10f * targetAngle / |targetAngle| is ±10 with the sign of targetAngle, so the start
            // of the swing is on the same side as its end.
            float a = Utility.range(0, 1f, (10f) * targetAngle / Mathf.Abs(targetAngle), targetAngle, time);

            time += Time.deltaTime;

            cameraContainer.transform.rotation = rotationCameraStart;
            cameraContainer.transform.position = positionCameraStart;

            CameraRotate.followFielderFromBehind(cameraContainer, testFielder, 0.75f, a, new Vector3(0f, 0.6f, 0f));
            yield return routine.runTask(CCUtility.Instance.skipFrame(), CCUtility.Instance.eventCommon);
        }


        // Waits until Fielder.FielderCollided reports that the fielder has the ball, and only then
        // opens the throw UI.
        while (!Fielder.FielderCollided)
        {
            yield return routine.runTask(CCUtility.Instance.skipFrame(), CCUtility.Instance.eventCommon);
        }

        if (AudioManagerTest.getInstance() != null)
        {
            StartCoroutine(AudioManagerTest.getInstance().focusStart());
        }

        uiFieldingThrow.showThrowMarker(testFielder.transform);

        uiFieldingThrow.skillThrow = this.skillThrow;
        yield return routine.runFlow(uiFieldingThrow.FlowStartUI(routine.SubRoutine));


        // The UI values are divided by 100, so an accuracy of 85 becomes 0.85.
        float accuracy = uiFieldingThrow.accuracy / 100f;

        float loft = uiFieldingThrow.loft / 100f;

        if (enableAnalytics)
        {
            CCAnalytics.Instance.logEventWithParams(CC_EVENTS.Throw.ToString(), new Dictionary<string, long>()
            { { "runOutLoft", (long)(loft * 100f) } });
            CCAnalytics.Instance.logEventWithParams(CC_EVENTS.Throw.ToString(), new Dictionary<string, long>()
            { { "runOutAccuracy", (long)(accuracy * 100f) } });
        }
        targetPoint = CommonInfo.Instance.midStump.position;
        if (accuracy == 0f || loft == 0f)
        {
            targetPoint = CommonInfo.Instance.midStump.position;
        }
        // Accuracy is applied before loft because applyAccurary also decides performedBest, which
        // declareRun reads later.
        applyAccurary(ref targetPoint, accuracy);
        applyLoftness(ref targetPoint, loft);
        // Clears any earlier stump contact so that only this throw can hit the stumps.
        CollisionStump.collidedStumps = false;

        yield return routine.runTask(testFielder.animThrow(), testFielder.eventThrow);

        // Resets the ball at the fielder, nudged 0.1 toward the middle stump and 0.01 up, so it
        // leaves the hand in the throw direction.
        yield return routine.runTask(CCUtility.Instance.BallTrailReset(
            testFielder.transform.position +
            ((CommonInfo.Instance.midStump.position - testFielder.transform.position).normalized * 0.1f) +
            new Vector3(0f, 0.01f, 0f), trailThrowTime), CCUtility.Instance.eventBallTrailReset);

        force = new Vector3();

         v = targetPoint - Ball.Instance.transform.position;


         boundaryDist = Vector3.Distance(CommonInfo.Instance.fieldCenter.position,
                CommonInfo.Instance.boundaryPos.position);

         // Same ballistic launch as the lob, but with a 0.5 s minimum and a 1.3 factor, which
         // gives a quicker, flatter throw. For example, 30 units with a boundary 60 away gives
         // 0.65 s.
         t = Mathf.Max(0.5f, 1.3f * v.magnitude / boundaryDist);


         m = Ball.Instance.rigidbody.mass;
        force = (m / t) * (v - 0.5f * UnityEngine.Physics.gravity * t * t);

        Ball.Instance.rigidbody.AddForce(force, ForceMode.Impulse);

        if (AudioManagerTest.getInstance() != null)
        {
            StartCoroutine(AudioManagerTest.getInstance().focusRelease());
        }

        yield return routine.runTask(waitForBallEnd(), eventCommon);

        // The ball is stopped and hidden before the result is shown, so it plays no part in the
        // illustration or the next routine.
        Ball.Instance.stopHit();

        Ball.Instance.gameObject.SetActive(false);

        cameraAnimRunning = false;

        if (AudioManagerTest.getInstance() != null)
        {
            if (totalWicket == 0)
            {
                AudioManagerTest.getInstance().playCrowdBoo();

            }
            else
            {
                AudioManagerTest.getInstance().crowdCheer();
            }
        }

        //check if the miss event happened and inform tutorial that mission is complete
        if (isTutorialOn && !TutorialV1.getInstance().checkTutorialCompleteRunout() && !TutorialV1.getInstance().runoutTutorialDone)
        {
            // In success mode, each completed attempt is counted here, whatever its outcome.
            if (TutorialV1.getInstance().runoutSuccessMode)
            {
                TutorialV1.getInstance().runoutSuccessCount += 1;
                TutorialV1.getInstance().updateRunoutSuccessTexts();
            }
            if (TutorialV1.getInstance().checkTutorialCompleteRunout())
            {
                TutorialV1.getInstance().runoutTutorialDone = true;
            }
        }

        // A wicket leads to the RUNOUT illustration. Otherwise batsmanDone chooses between SAFE
        // and RUN_OUT_MISS. Both paths wait timeAfterMG and hide the canvas first.
        if (totalWicket >= 1)
        {
            if (enableAnalytics)
            {
                CCAnalytics.Instance.logEventWithParams(CC_EVENTS.Throw.ToString(),
                    new Dictionary<string, string>() { { CC_EVENTS_RUNOUT.BATSMAN_SAFE.ToString(), "NO" } });
                CCAnalytics.Instance.logEventWithParams(CC_EVENTS.Throw.ToString(),
                    new Dictionary<string, string>() { { CC_EVENTS_RUNOUT.RUN_OUT_RESULT.ToString(), "OUT" } });
            }
            yield return routine.runTask(delay(timeAfterMG), eventCommon);
            if (canvasMinigame != null)
            {
                canvasMinigame.gameObject.SetActive(false);
            }

            if (isTutorialOn)
            {
                TutorialV1.getInstance().enableSuccessPanelVisibility(false);
            }


            if (IllustrationScript.Instance != null)
            {
                yield return routine.runFlow(IllustrationScript.Instance.
                    playIllustrationRoutine(routine.SubRoutine, IllustrationScript.IllustrationType.RUNOUT));

            }
        }
        else
        {
            if (enableAnalytics)
            {
                CCAnalytics.Instance.logEventWithParams(CC_EVENTS.Throw.ToString(),
                    new Dictionary<string, string>() { { CC_EVENTS_RUNOUT.RUN_OUT_RESULT.ToString(), "NOT_OUT" } });
            }
            yield return routine.runTask(delay(timeAfterMG), eventCommon);
            if (canvasMinigame != null)
            {
                canvasMinigame.gameObject.SetActive(false);
            }

            if (isTutorialOn)
            {
                TutorialV1.getInstance().enableSuccessPanelVisibility(false);
            }

            if (batsmanDone)
            {
                if (enableAnalytics)
                {
                    CCAnalytics.Instance.logEventWithParams(CC_EVENTS.Throw.ToString(),
                      new Dictionary<string, string>() { { CC_EVENTS_RUNOUT.BATSMAN_SAFE.ToString(), "YES" } });
                }

                if (IllustrationScript.Instance != null)
                {
                    yield return routine.runFlow(IllustrationScript.Instance.
                        playIllustrationRoutine(routine.SubRoutine, IllustrationScript.IllustrationType.SAFE));

                }
            }
            else
            {
                if (enableAnalytics)
                {
                    CCAnalytics.Instance.logEventWithParams(CC_EVENTS.Throw.ToString(),
                      new Dictionary<string, string>() { { CC_EVENTS_RUNOUT.BATSMAN_SAFE.ToString(), "NO" } });
                }

                if (IllustrationScript.Instance != null)
                {
                    yield return routine.runFlow(IllustrationScript.Instance.playIllustrationRoutine(routine.SubRoutine, IllustrationScript.IllustrationType.RUN_OUT_MISS));

                }
            }

        }


        if (isTutorialOn)
        {
            TutorialV1.getInstance().enableSuccessPanelVisibility(false);

            // The completion routine plays only once, guarded by runoutCompleteDisplayed.
            if (TutorialV1.getInstance().checkTutorialCompleteRunout() && !TutorialV1.getInstance().runoutCompleteDisplayed)
            {
                yield return routine.runTask(TutorialV1.getInstance().runoutCompleteRoutine());
            }
        }


        // Restores the speeds saved in callRBW, then resets the batsmen, so the slowdown does not
        // carry into normal play.
        CommonInfo.Instance.batsman.gameObject.GetComponent<Batsman>().speed = speedB;
        CommonInfo.Instance.runner.gameObject.GetComponent<Batsman>().speed = speedR;
        CommonInfo.Instance.batsman.gameObject.GetComponent<Animator>().speed = speedAnimB;
        CommonInfo.Instance.runner.gameObject.GetComponent<Animator>().speed = speedAnimR;
        Batsman.resetAllBatsman();

        textRun.enabled = false;
        if (enableAnalytics)
        {
            CCAnalytics.Instance.logTimedEventEnd(CC_EVENTS_RUNOUT.RUNOUT.ToString());
        }

    }

    /// <summary>
    /// Waits 1 s, turns on run-out success mode, shows the run-out tutorial, then signals
    /// eventCommon.
    /// </summary>
    IEnumerator TutorialRoutine()
    {
        yield return new WaitForSeconds(1f);

        TutorialV1.getInstance().activateRunoutSuccessMode();
        yield return StartCoroutine(Tutorials.Instance.showTutorial(TutorialResources.TutResType.RUNOUT));

        eventCommon.trigger();
    }

    /// <summary>
    /// Advances time from 0 to angleDeviation at angleDeviation per second, so the sweep lasts
    /// about one second. Each frame it restores the start pose and re-aims the camera behind the
    /// fielder.
    /// </summary>
    IEnumerator followFielderCam(GameObject TargetCamera, Fielder fielder, float distanceFromFielder, float angleDeviation,
       Vector3 offset)
    {
        camFinished = false;

        float time = 0;
        while (time <= angleDeviation)
        {
            cameraContainer.transform.rotation = rotationCameraStart;
            cameraContainer.transform.position = positionCameraStart;
            CameraRotate.followFielderFromBehind(TargetCamera, fielder, distanceFromFielder, time, offset);

            yield return new WaitForEndOfFrame();
            time += angleDeviation / 1f * Time.deltaTime;
        }

        camFinished = true;
        cameraAnimRunning = false;

    }
    /// <summary>
    /// Swaps ends: the batsman heads for the non-strike target and the runner for the strike
    /// target.
    /// </summary>
    void callRBW()
    {

        Vector3 newStrikePosition = CommonInfo.Instance.strikeEndTarget.position;
        GameObject batsman = CommonInfo.Instance.batsman.gameObject;

        batsman.GetComponent<Batsman>().setDestination(CommonInfo.Instance.nonStrikeEndTarget.position);


        GameObject runner = CommonInfo.Instance.runner.gameObject;
        runner.GetComponent<Batsman>().setDestination(newStrikePosition);


        float thresholdSkill = skillThrow;

        float  speedFactor = Utility.range(100, 0, 0.35f, 0.5f, thresholdSkill);

        // Players with fewer than 10 matches get a speed factor in the 0.35–0.4 band, and others
        // the 0.4–0.5 band. In both bands the input is numMatches scaled by a Utility.range of
        // skillThrow.
        if (numMatches < 10)
        {
            speedFactor = Utility.range(0, 10, 0.35f, 0.4f, numMatches * Utility.range(0, 100, 1f, 0.4f, thresholdSkill));
        }
        else
        {
            speedFactor = Utility.range(10, 50, 0.4f, 0.5f, numMatches * Utility.range(0, 100, 1f, 0.4f, thresholdSkill));
        }
        // Current speeds are saved before scaling so Flow can put them back exactly.
        speedB = CommonInfo.Instance.batsman.gameObject.GetComponent<Batsman>().speed;
        speedR = CommonInfo.Instance.runner.gameObject.GetComponent<Batsman>().speed;
        CommonInfo.Instance.batsman.gameObject.GetComponent<Batsman>().speed = speedB * speedFactor;
        CommonInfo.Instance.runner.gameObject.GetComponent<Batsman>().speed = speedR * speedFactor;

        speedAnimB = CommonInfo.Instance.batsman.gameObject.GetComponent<Animator>().speed;
        speedAnimR = CommonInfo.Instance.runner.gameObject.GetComponent<Animator>().speed;
        CommonInfo.Instance.batsman.gameObject.GetComponent<Animator>().speed = speedAnimB * speedFactor;
        CommonInfo.Instance.runner.gameObject.GetComponent<Animator>().speed = speedAnimR * speedFactor;

    }



    /// <summary>
    /// Shifts the target only upward by deviationY. Both the maximum shift and the perfect band are
    /// recomputed from skillThrow on every call, so an inspector value of maxLoftNessDeviation does
    /// not persist.
    /// </summary>
    void applyLoftness(ref Vector3 p, float loft)
    {
        float thresholdSkill = skillThrow;

        maxLoftNessDeviation =
               Utility.range(100, 0, 0.1f, 0.5f, thresholdSkill);

        float perfect =
                Utility.range(100, 0, 0.3f, 0.1f, thresholdSkill);

        float deviationY =
               Utility.range(0, 1f - perfect, maxLoftNessDeviation, 0, loft);

        p.y += deviationY;

    }

    void applyAccurary(ref Vector3 p, float accuracy)
    {
        float thresholdSkill = skillThrow;
        maxAccuracyDeviation =
              Utility.range(100, 0, 0.07f, 0.3f, thresholdSkill);

        float perfect =
                Utility.range(100, 0, 0.3f, 0.1f, thresholdSkill);

        // A throw counts as best when accuracy reaches 85% of (1 - perfect). For example, perfect
        // = 0.2 gives a threshold of 0.68.
        if (accuracy >= (1f - perfect) * 0.85f)
        {
            performedBest = true;
        }

        float deviationX =
            Utility.range(0, 1f - perfect, maxAccuracyDeviation, 0, accuracy);

        // The same offset goes to both x and z, moving the target diagonally in world space.
        p.x += deviationX;
        p.z += deviationX;

    }


    /// <summary>
    /// Marks the camera as animating and fires the named Animator trigger. onCameraAnimFinished
    /// clears the flag again.
    /// </summary>
    void switchCameraAnim(string animName)
    {
        cameraAnimRunning = true;
        animCamera.SetTrigger(animName);
    }

    public void onCameraAnimFinished()
    {
        cameraAnimRunning = false;
    }


    void animateCameraAfterHit()
    {
        // Pulls the camera back opposite its view direction, slightly raised, over zoomOutTime.
        // With switchCamera set, it then hands over to the top-view camera.
        Vector3 v = -1f * cameraView.transform.forward;
        v.y += 0.12f;
        v.z += 0.1f;
        CameraRotate.zoomOut(cameraContainer, v, zoomOutTime, 7.2f);
        if (switchCamera)
        {
            cameraContainer.gameObject.SetActive(false);
            cameraTopView.gameObject.SetActive(true);
        }
    }

}
