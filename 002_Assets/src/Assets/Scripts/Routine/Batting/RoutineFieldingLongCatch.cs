/*
 * Runs one round of a catching mini-game. Flow resets the batsmen, stumps and fielders and picks a
 * fielder, or the bowler in BOWLER mode. It launches the ball with an impulse sized so the ball
 * reaches a point near that fielder after a chosen flight time. It then freezes time for a "CATCH
 * IT!" prompt while the camera swings toward the fielder. When the UI meter flow returns a
 * performance, Flow decides caughtOut, logs analytics, waits for the ball to end, resets it and
 * plays audio and illustrations. Helper coroutines share state through fields such as testFielder,
 * initialDisplayStartTime, prevTimeScale and caughtOut, and report completion through the
 * eventCommon and eventBallEnd events.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine;
using UnityEngine.UI;

public class RoutineFieldingLongCatch : MonoBehaviour
{
	public bool isTutorialOn;

	public float skillCatch;

	public int numMatches;

	public bool enableAnalytics = true;

	public bool enableCardEffect = true;

	public bool switchCamera;

	public RoutineSingleBall routineSingleBall;

	public UIFieldingLongCatch uiFieldingLongCatch;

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

	public float trailCatchTime = 5f;

	public float bowlSpeed = 200f;

	public float AIBatsmanMaxPower = 200f;

	public float zoomOutTime = 2f;

	/// <summary>
	/// Triggered when delay, resetBall and waitForTap finish; Flow passes it to routine.runTask
	/// together with those coroutines so it can tell when each step is done.
	/// </summary>
	private RoutineEvent eventCommon = new RoutineEvent();

	public Fielder testFielder;

	private Quaternion rotationCameraStart;

	private Vector3 positionCameraStart;

	private Quaternion rotationLocalCameraStart;

	private bool isStartNewInnings;

	private bool isBestScorer;

	private bool missed;

	private int totalRun;

	public int totalWicket;

	private int totalBall;

	private int bestScore;

	/// <summary>
	/// Used only to scale the random target offset in Flow; the offset angle comes from
	/// UnityEngine.Random instead.
	/// </summary>
	private System.Random random = new System.Random();

	/// <summary>
	/// Percent bounds for the chance that an AVERAGE catch counts as out. The chance is
	/// yellowProbMax minus numMatches, floored at yellowProbMin, so numMatches 10 gives 40 and
	/// numMatches 30 gives 33.
	/// </summary>
	private int yellowProbMin = 33;

	private int yellowProbMax = 50;

	/// <summary>
	/// Static, so code elsewhere can end waitForBallEnd without a fielder collision. waitForBallEnd
	/// clears it when it acts on it, and Flow clears it at the start of every round.
	/// </summary>
	public static bool forceFinishFlow = false;

	/// <summary>
	/// The first tutorial pass shows the catch tutorial directly; later passes ask for confirmation
	/// first.
	/// </summary>
	private bool tutorialFirstTime = true;

	private Vector3 ballHitPosition;

	public bool caughtOut;

	public GameObject catchTutorialPanel;


	public GameObject catchTutorialComplete;

	public CatchingGameMode gameMode;

	/// <summary>
	/// Set by Update on a mouse button release and polled by waitForTap, which clears it first so
	/// that earlier taps are ignored.
	/// </summary>
	private bool isTapped;

	public Text textTapToStart;

	public enum CatchingGameMode
	{
		BOWLER,
		FIELDER,
		SKILLZ
	}

	private Vector3 targetPoint;

	public GameObject CatchItButton;

	/// <summary>
	/// One tenth of the flight time t. displayCatchIt waits this long before freezing time, and the
	/// meter flow receives the remaining t minus this value.
	/// </summary>
	private float initialDisplayStartTime;

	/// <summary>
	/// Saved by displayCatchIt just before Time.timeScale is set to zero; gradualTimeScaling ramps
	/// back up to it.
	/// </summary>
	private float prevTimeScale;

	private bool cameraAnimRunning;

	/// <summary>
	/// Fraction of prevTimeScale added each frame while time ramps back up; 0.1 with prevTimeScale
	/// 1 restores full speed in about ten frames.
	/// </summary>
	public float timeIncreaseFactor = 0.1f;

	public float timeAfterMG = 1f;

	private void Awake()
	{
		// Taken from the PlayersStartUp singleton, replacing any values assigned in the inspector.
		this.fielderAI = PlayersStartUp.Instance.fielderAI;
		this.routineSingleBall = PlayersStartUp.Instance.routineSingleBall;
	}

	private void Start()
	{
		// Records the starting camera pose; animateToFielderPos later uses positionCameraStart.y
		// as the camera height.
		this.rotationCameraStart = this.cameraContainer.transform.rotation;
		this.positionCameraStart = this.cameraContainer.transform.position;
		this.rotationLocalCameraStart = this.cameraView.transform.rotation;

		if (catchTutorialPanel != null)
		{
			catchTutorialPanel.SetActive(false);
		}
	}

	/// <summary>
	/// The result text is chosen only when no IllustrationScript exists; otherwise textRun is shown
	/// with an empty string, because the illustration shows the result instead.
	/// </summary>
	public void declareRun()
	{
		string str = string.Empty;
		if (IllustrationScript.Instance == null)
		{
			if (this.caughtOut)
			{
				str = "Caught out";
				AudioManagerTest.getInstance().playIllustrationSoundStart(false);
			}
			else
			{
				str = "Miss";
				AudioManagerTest.getInstance().playIllustrationSoundStart(true);
			}
		}
		this.textRun.text = str;
		this.textRun.gameObject.SetActive(true);
		this.textRun.enabled = true;

		this.textRun.text = this.textRun.text.ToUpper();
	}

	/// <summary>
	/// Blinks the text yellow count times, each cycle being 0.62 s yellow then 0.62 s in the colour
	/// it had, so three blinks take about 3.7 s.
	/// </summary>
	private IEnumerator hightlightText(Text text, int count)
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

	protected IEnumerator delay(float sec)
	{
		yield return new WaitForSeconds(sec);
		eventCommon.trigger();
	}

	public void startNewInnings()
	{
		isStartNewInnings = true;
	}

	/// <summary>
	/// Clears the per-innings counters and hides the result text.
	/// </summary>
	private IEnumerator resetInnings()
	{
		this.textRun.enabled = false;
		this.totalRun = 0;
		this.totalBall = 0;
		this.totalWicket = 0;
		this.isBestScorer = false;
		yield return 0;
	}

	protected IEnumerator resetBall()
	{
		yield return StartCoroutine(Ball.Instance.reset());
		eventCommon.trigger();
	}

	/// <summary>
	/// Polls once per frame until a fielder collision or forceFinishFlow ends the ball. It then
	/// hides the ball, shows the result, and after 0.7 s triggers eventBallEnd, which Flow waits
	/// on.
	/// </summary>
	protected IEnumerator waitForBallEnd()
	{
		yield return new WaitForEndOfFrame();
		while (Fielder.FielderCollided == false)
		{
			if (forceFinishFlow == true)
			{
				forceFinishFlow = false;
				break;
			}
			yield return new WaitForEndOfFrame();
		}
		Ball.Instance.gameObject.SetActive(false);
		declareRun();
		yield return new WaitForSeconds(0.7f);
		eventBallEnd.trigger();
	}

	RoutineEvent eventBallEnd = new RoutineEvent();

	/// <summary>
	/// Records any release of the left mouse button for waitForTap.
	/// </summary>
	private void Update()
	{
		if(Input.GetMouseButtonUp(0))
		{
			isTapped = true;
		}
	}

	private IEnumerator waitForTap()
	{
		textTapToStart.gameObject.SetActive(true);
		isTapped = false;
		while(isTapped == false)
		{
			yield return new WaitForEndOfFrame();
		}
		textTapToStart.gameObject.SetActive(false);

		eventCommon.trigger();
	}

	public IEnumerator Flow(Routine routine, CatchingGameMode gameMode, GameObject canvasMinigame)
	{
		// The tutorial flag is read once per round, so a change during the round does not affect
		// this round.
		isTutorialOn = MatchSim.Instance.isTutorialOn;
		if (enableAnalytics)
		{
			CCAnalytics.Instance.logTimedEventStart(CC_EVENTS_CATCH.CATCH.ToString());
		}		

		RoutineFieldingLongCatch.forceFinishFlow = false;
		this.resetInnings();
		
		Batsman.resetAllBatsman();
		Stump.resetALL();
		this.fielderAI.resetDirectly();
		this.routineSingleBall.bowlerBallDelivery.GetComponent<Bowler>().bowlerBall.SetActive(false);

		this.gameMode = gameMode;
		// Lowers gravity for the slow-motion catch: BOWLER uses -0.3 and FIELDER -3, while SKILLZ
		// keeps the current value. The launch impulse below reads Physics.gravity, so the
		// trajectory matches whichever value is active.
		if (gameMode == CatchingGameMode.BOWLER)
		{
			Physics.gravity = new Vector3(0, -0.3f, 0);
		}
		else if (gameMode == CatchingGameMode.FIELDER)
		{
			Physics.gravity = new Vector3(0, -3f, 0) * 1f;
		}
		this.textRun.enabled = false;

		// Places the camera rig just above the field centre, turned 180 degrees to face away from
		// the batsman's end.
		cameraContainer.transform.position = CommonInfo.Instance.fieldCenter.position + new Vector3(0, 0.5f, 0);
		cameraContainer.transform.rotation = Quaternion.Euler(0, 180, 0);

		CommonInfo.Instance.batsman.GetComponent<Animator>().SetTrigger("switchBatPose");

		// Draws random fielders until the pick is neither the bowler nor the wicket keeper.
		Fielder[] fl = FindObjectsOfType<Fielder>();
		int r = UnityEngine.Random.Range(0, fl.Length);
		testFielder = fl[r];
		while (testFielder.transform == CommonInfo.Instance.bowler || testFielder.transform == CommonInfo.Instance.wicketKeeper)
		{
			r = UnityEngine.Random.Range(0, fl.Length);
			testFielder = fl[r];
		}
		// In BOWLER mode the random pick is replaced by the bowler, who is stopped and moved to
		// the bowling position.
		if(gameMode == CatchingGameMode.BOWLER)
		{
			testFielder = CommonInfo.Instance.bowler.gameObject.GetComponent<Fielder>();
			testFielder.gameObject.GetComponent<NavMeshAgent>().Stop();
			testFielder.gameObject.transform.position = CommonInfo.Instance.bowlPos.position;
		}
		this.missed = false;
		GameObject ball = Ball.Instance.gameObject;
		Ball.Instance.setTrail(0);
		this.textRun.enabled = false;

		if (switchCamera)
		{
			cameraContainer.gameObject.SetActive(true);
			cameraTopView.gameObject.SetActive(false);
		}

		CommonInfo.Instance.batsman.GetComponent<Animator>().SetTrigger("switchStraight");
				
		// routine.runTask resumes Flow once the given event is triggered by the task.
		yield return routine.runTask(CCUtility.Instance.delay(0.5f), CCUtility.Instance.eventCommon);

		// Puts the ball just in front of the batsman, and its position there is kept as the hit
		// position.
		yield return routine.runTask(CCUtility.Instance.BallTrailReset((CommonInfo.Instance.batsman.transform.position + new Vector3(0f, 0.1f, 0.1f)), trailCatchTime), CCUtility.Instance.eventBallTrailReset);

		ballHitPosition = ball.transform.position;

		// Shows the catch tutorial only while it is neither complete nor marked done; after the
		// first time the player must confirm before it is shown again.
		if (isTutorialOn && TutorialV1.getInstance().checkCatchTutorialComplete() == false && TutorialV1.getInstance().catchTutorialDone == false)
		{
			MinigameUIManager.Instance.gameObject.SetActive(false);

			TutorialV1.getInstance().enableSuccessPanelVisibility(true);
			TutorialV1.getInstance().updateCatchSuccessTexts();
			if(tutorialFirstTime == false)
			{
				TutorialV1.getInstance().enableSuccessPanelVisibility(false);
				TutorialConfirmationPopup.getInstance().tutorialConfirmPopup.SetActive(true);
				TutorialConfirmationPopup.getInstance().confirmationDone = false;
				while(TutorialConfirmationPopup.getInstance().confirmationDone == false)
				{
					yield return routine.runTask(CCUtility.Instance.skipFrame());
				}

				TutorialV1.getInstance().enableSuccessPanelVisibility(true);
				if (TutorialConfirmationPopup.getInstance().tutorialContinueDecision == true)
				{
					yield return routine.runTask(Tutorials.Instance.showTutorial(TutorialResources.TutResType.CATCH));
				}
			}
			else
			{
				tutorialFirstTime = false;
				yield return routine.runTask(Tutorials.Instance.showTutorial(TutorialResources.TutResType.CATCH));
			}
		}
		
		Vector3 force = new Vector3();

		float boundaryDist = Vector3.Distance(CommonInfo.Instance.fieldCenter.position, CommonInfo.Instance.boundaryPos.position);
		// Aims slightly above the fielder's feet.
		targetPoint = testFielder.transform.position + new Vector3(0, 0.15f, 0);
		float fielderDistance = Vector3.Distance(testFielder.transform.position, CommonInfo.Instance.fieldCenter.position);

		// Fielders between 1.5 and 4 units from the centre get a random horizontal offset to the
		// target. The offset is at most 0.25 units, or 0.15 units within 2 units of the centre,
		// scaled by a random fraction.
		if (gameMode != CatchingGameMode.BOWLER && fielderDistance > 1.5f)
		{
			if(fielderDistance < 4)
			{
				int randomAngle = UnityEngine.Random.Range(0, 360);
				float randomDeviation = 0.25f;
				if(fielderDistance < 2)
				{
					randomDeviation = 0.15f;
				}
				randomDeviation *= (float)random.NextDouble();

				Vector3 temp = new Vector3();
				temp.x = randomDeviation * Mathf.Cos(randomAngle);
				temp.z = randomDeviation * Mathf.Sin(randomAngle);
				targetPoint += temp;
			}
		}
		
		Vector3 toTarget = targetPoint - Ball.Instance.transform.position;
		// Flight time grows with distance. A target at the full boundary distance gives 3 s and
		// one at half that distance gives 1.5 s, while anything closer than 0.4 of the boundary
		// distance is clamped to 1.2 s. BOWLER mode always uses 1.1 s.
		float t = Mathf.Max(1.2f, 3f * toTarget.magnitude / boundaryDist);
		if(gameMode == CatchingGameMode.BOWLER)
		{
			t = 1.1f;
		}
		initialDisplayStartTime = t * 0.1f;
		float mass = Ball.Instance.rigidbody.mass;
		// Solves d = v·t + ½g·t² for v and multiplies by the mass to get the impulse. For example,
		// with toTarget (0,0,6), gravity (0,-3,0), t 2 and mass 1, ½g·t² is (0,-6,0), so v is
		// (0,6,6)/2 = (0,3,3). This holds for a ball at rest with no drag.
		force = (mass / t) * (toTarget - (Physics.gravity * 0.5f * t * t));
		Ball.Instance.rigidbody.AddForce(force, ForceMode.Impulse);
		if (gameMode != CatchingGameMode.BOWLER)
		{
			StartCoroutine(CommonInfo.Instance.batsman.GetComponent<Batsman>().taskRBW());
		}

		if (AudioManagerTest.getInstance() != null)
		{
			StartCoroutine(AudioManagerTest.getInstance().focusStart());
		}

		// displayCatchIt freezes time, so Flow resumes only after CatchItButton has been turned
		// off.
		yield return routine.runTask(displayCatchIt());
		Ball.Instance.startHit();
		float rv = UnityEngine.Random.Range(0.3f, 0.5f);
		// In BOWLER mode the camera focus gets a sideways offset of 0.3 to 0.5 units, left or
		// right with equal chance.
		rv = UnityEngine.Random.Range(0, 100) < 50 ? -rv : rv;
		CameraRotate.focusBallWhileCatching(cameraContainer, testFielder.gameObject, gameMode, gameMode == CatchingGameMode.BOWLER ? new Vector3(rv, 0, 0) : new Vector3(0, 0, 0));
		testFielder.goChase(targetPoint);
		if (enableAnalytics)
		{
			// Travel time is logged in hundredths of a second; t 2 with a 0.2 s display delay logs
			// 180.
			CCAnalytics.Instance.logEventWithParams(CC_EVENTS.Catch.ToString(), new Dictionary<string, long>{
				{ CC_EVENTS_CATCH.TRAVEL_TIME.ToString(), (long)((t - initialDisplayStartTime) * 100) }
			});
		}
		uiFieldingLongCatch.numMatches = numMatches;
		uiFieldingLongCatch.skillCatch = skillCatch;
		// The meter gets only the flight time left after the "CATCH IT!" delay.
		yield return routine.runFlow(uiFieldingLongCatch.FlowStartUI(routine.SubRoutine, t - initialDisplayStartTime));

		// GOOD always means out and RUN_OUT or BAD_DELAYED means not out, while AVERAGE is decided
		// by chance. Any other performance leaves caughtOut as it was from the previous round.
		if (uiFieldingLongCatch.performance == CircularOneTimeMeter.CatchPerformance.GOOD)
		{
			this.caughtOut = true;
		}
		else if (uiFieldingLongCatch.performance == CircularOneTimeMeter.CatchPerformance.RUN_OUT || uiFieldingLongCatch.performance == CircularOneTimeMeter.CatchPerformance.BAD_DELAYED)
		{
			this.caughtOut = false;
		}
		else if (uiFieldingLongCatch.performance == CircularOneTimeMeter.CatchPerformance.AVERAGE)
		{
			int currentYellowProb = Mathf.Max(yellowProbMin, yellowProbMax - numMatches);
			if (UnityEngine.Random.Range(0, 100) < currentYellowProb)
			{
				this.caughtOut = true;
			}
			else
			{
				this.caughtOut = false;
			}
		}

		if (enableAnalytics)
		{
			if (caughtOut)
			{
				CCAnalytics.Instance.logEventWithParams(CC_EVENTS.Catch.ToString(), new Dictionary<string, string>{
					{ CC_EVENTS_CATCH.RESULT.ToString(), "OUT" },
				});
			}
			else
			{
				CCAnalytics.Instance.logEventWithParams(CC_EVENTS.Catch.ToString(), new Dictionary<string, string>{					
					{ CC_EVENTS_CATCH.RESULT.ToString(), "NOT OUT" },
				});
			}
		}

		if (AudioManagerTest.getInstance() != null)
		{
			StartCoroutine(AudioManagerTest.getInstance().focusRelease());
		}

		// The ball must finish before it is reset, and the meter is cleared only after both steps.
		yield return routine.runTask(waitForBallEnd(), eventBallEnd);
		yield return routine.runTask(resetBall(), eventCommon);
		Ball.Instance.stopHit();
		uiFieldingLongCatch.circularMeter.reset();

		//Audio
		if (AudioManagerTest.getInstance() != null)
		{
			if (!caughtOut)
			{
				AudioManagerTest.getInstance().playCrowdBoo();
			}
			else
			{
				AudioManagerTest.getInstance().crowdCheer();
			}
		}

		if (isTutorialOn)
		{
			// Counts every tutorial catch attempt, whether it was caught or missed.
			TutorialV1.getInstance().catchSuccessCount = TutorialV1.getInstance().catchSuccessCount + 1;
			TutorialV1.getInstance().updateCatchSuccessTexts();
		}

		// A catch waits timeAfterMG before the CATCHOUT illustration, and a miss waits only 0.1 s
		// before CATCH_MISS; both branches hide the mini-game canvas and the scatter effect first.
		if (caughtOut)
		{
			yield return routine.runTask(delay(timeAfterMG), eventCommon);

			if (canvasMinigame != null)
			{
				canvasMinigame.gameObject.SetActive(false);
			}

			if (TutorialV1.getInstance() != null)
			{
				TutorialV1.getInstance().enableSuccessPanelVisibility(false);
			}
			uiFieldingLongCatch.circularMeter.scatterEffect.SetActive(false);

			if (IllustrationScript.Instance != null)
			{
				yield return routine.runFlow(IllustrationScript.Instance.playIllustrationRoutine(routine.SubRoutine, IllustrationScript.IllustrationType.CATCHOUT));
			}
		}
		else
		{
			yield return routine.runTask(delay(0.1f), eventCommon);

			if (canvasMinigame != null)
			{
				canvasMinigame.gameObject.SetActive(false);
			}

			if (TutorialV1.getInstance() != null)
			{
				TutorialV1.getInstance().enableSuccessPanelVisibility(false);
			}
			uiFieldingLongCatch.circularMeter.scatterEffect.SetActive(false);

			if (IllustrationScript.Instance != null)
			{
				yield return routine.runFlow(IllustrationScript.Instance.playIllustrationRoutine(routine.SubRoutine, IllustrationScript.IllustrationType.CATCH_MISS));
			}
		}

		// Marks the catch tutorial done the first time its completion check passes, then shows the
		// completion screen.
		if (isTutorialOn && TutorialV1.getInstance().catchTutorialDone == false && TutorialV1.getInstance().checkCatchTutorialComplete() == true)
		{
			if (TutorialV1.getInstance() != null)
			{
				TutorialV1.getInstance().catchTutorialDone = true;
			}

			if (isTutorialOn)
			{
				yield return routine.runTask(Tutorials.Instance.showTutorialComplete(TutorialResources.TutResType.CATCH));
			}
		}
		
		// Returns the field to its starting layout so the next round starts clean.
		Batsman.resetAllBatsman();
		fielderAI.reset();
		fielderAI.resetDirectly();

		this.textRun.enabled = false;

		if (isTutorialOn)
		{
			TutorialV1.getInstance().enableSuccessPanelVisibility(false);
		}

		if (enableAnalytics)
		{
			CCAnalytics.Instance.logTimedEventEnd(CC_EVENTS_CATCH.CATCH.ToString());
		}
	}

	public void catchTutorialCompletePressed()
	{
		catchTutorialComplete.SetActive(false);
	}

	/// <summary>
	/// Waits a tenth of the flight, then shows the prompt and freezes time. The wait loop uses
	/// end-of-frame waits, which keep running while timeScale is zero. The loop ends when
	/// resetToOriginalTime hides CatchItButton.
	/// </summary>
	IEnumerator displayCatchIt()
	{
		//wait for ball to come close to player
		yield return new WaitForSeconds(initialDisplayStartTime);

		this.textRun.gameObject.SetActive(true);
		this.textRun.enabled = true;
		this.textRun.text = "CATCH IT!".ToUpper();

		prevTimeScale = Time.timeScale;
		CatchItButton.SetActive(true);
		Time.timeScale = 0;
		StartCoroutine(animateToFielderPos());
		while(CatchItButton.activeInHierarchy == true)
		{
			yield return new WaitForEndOfFrame();
		}
	}

	/// <summary>
	/// Rotates t about center in the XZ plane by angle degrees while keeping t.y. For example, t
	/// (2,0,0) about the origin by 90 becomes (0,0,2).
	/// </summary>
	private Vector3 angularDeviation(Vector3 t, Vector3 center, float angle)
	{
		float mag = (t - center).magnitude;
		float a = Mathf.Acos((t.x - center.x) / mag);
		a = a * Mathf.Rad2Deg + angle;
		Vector3 p = new Vector3();
		p.x = center.x + mag * Mathf.Cos(a * Mathf.Deg2Rad);
		p.z = center.z + mag * Mathf.Sin(a * Mathf.Deg2Rad);
		p.y = t.y;
		return p;
	}

	/// <summary>
	/// Finds the rotation that would turn the fielder toward the ball, by calling LookAt and then
	/// restoring the old rotation, and uses it as the camera's target rotation. The camera target
	/// is the fielder's position rotated 3 degrees around the middle stump and pushed 0.4 units
	/// further from it, at the starting camera height. The camera moves 1/12 of the remaining gap
	/// each frame until it is within 0.02, so the move works while time is frozen. Restoring time
	/// then hides the button and ends displayCatchIt.
	/// </summary>
	IEnumerator animateToFielderPos()
	{
		yield return 0;
		Quaternion tempRotation = testFielder.transform.rotation;
		testFielder.transform.LookAt(Ball.Instance.gameObject.transform.position);
		Quaternion targetRotation = testFielder.transform.rotation;
		testFielder.transform.rotation = tempRotation;
		Vector3 fp = (testFielder.transform.position + new Vector3(0f, 0f, 0f));
		fp = CCUtility.RotatePointAroundPivot(fp, CommonInfo.Instance.midStump.position, Quaternion.Euler(0, 3f, 0) );
		Vector3 direction = (fp - CommonInfo.Instance.midStump.position);
		direction.Normalize();
		
		Vector3 camPos = (direction * 0.4f) + fp;
		camPos.y = positionCameraStart.y;
		Vector3 targetCamPos = camPos;
		while (Vector3.Distance(cameraContainer.transform.position, targetCamPos) > 0.02f)
		{
			cameraContainer.transform.position = Vector3.Lerp(cameraContainer.transform.position, targetCamPos, (1f/6f) * 0.5f);
			cameraContainer.transform.rotation = Quaternion.Lerp(cameraContainer.transform.rotation, targetRotation, (1f/6f) * 0.5f);
			yield return new WaitForEndOfFrame();
		}
		cameraContainer.transform.position = targetCamPos;
		cameraContainer.transform.LookAt(Ball.Instance.gameObject.transform.position);

		this.textRun.gameObject.SetActive(false);
		resetToOriginalTime();
		resetToOriginalTime();
	}

	public void catchTutorialButtonPress()
	{
		catchTutorialPanel.SetActive(false);
		resetToOriginalTime();
	}

	/// <summary>
	/// Hiding CatchItButton is what releases the wait in displayCatchIt.
	/// </summary>
	public void resetToOriginalTime()
	{
		this.textRun.enabled = false;
		StartCoroutine(gradualTimeScaling());
		CatchItButton.SetActive(false);
	}

	/// <summary>
	/// Raises timeScale by a fixed step each frame and then sets it exactly to prevTimeScale,
	/// removing any overshoot. For example, with factor 0.15 and prevTimeScale 1 the steps run
	/// 0.15, 0.3 … 1.05, which is then set back to 1.
	/// </summary>
	IEnumerator gradualTimeScaling()
	{
		while (Time.timeScale < prevTimeScale)
		{
			Time.timeScale += (prevTimeScale * timeIncreaseFactor);
			yield return new WaitForEndOfFrame();
		}
		Time.timeScale = prevTimeScale;
	}

	public float maxLoftNessDeviation = 0.15f;

	/// <summary>
	/// Overwrites maxLoftNessDeviation on every call from Utility.range with fixed arguments, then
	/// raises p.y by an amount derived from loft.
	/// </summary>
	private void applyLoftness(ref Vector3 p, float loft)
	{
		float maxR = 80;
		maxLoftNessDeviation = Utility.range(100, 0, 0.07f, 0.2f, maxR);
		float rp = Utility.range(0, 1, maxLoftNessDeviation, 0, loft);
		p.y += rp;
	}
	public float maxAccuracyDeviation = 0.15f;

	/// <summary>
	/// Same scheme as applyLoftness, but it adds the same amount to both x and z.
	/// </summary>
	private void applyAccurary(ref Vector3 p, float accuracy)
	{
		float maxR = 80;
		maxAccuracyDeviation = Utility.range(100, 0, 0.07f, 0.2f, maxR);
		float rp = Utility.range(0, 1, maxAccuracyDeviation, 0, accuracy);
		p.x += rp;
		p.z += rp;
	}

	public float greenOutP = 80;
	public float redSixP = 40;

	/// <summary>
	/// cameraAnimRunning stays true until onCameraAnimFinished is called.
	/// </summary>
	private void switchCameraAnim(string animName)
	{
		cameraAnimRunning = true;
		animCamera.SetTrigger(animName);
	}

	public void onCameraAnimFinished()
	{
		cameraAnimRunning = false;
	}

	private void animateCameraAfterHit()
	{
		// Zooms back along the camera's reverse facing, nudged up by 0.12 and by 0.1 along z. If
		// switchCamera is set, it then hands over to the top view.
		Vector3 vZoom = -1.0f * cameraView.transform.forward;
		vZoom.y += 0.12f;
		vZoom.z += 0.1f;
		CameraRotate.zoomOut(cameraContainer, vZoom, zoomOutTime, 7.2f);

		if (switchCamera)
		{
			cameraContainer.gameObject.SetActive(false);
			cameraTopView.gameObject.SetActive(true);
		}
	}
}
