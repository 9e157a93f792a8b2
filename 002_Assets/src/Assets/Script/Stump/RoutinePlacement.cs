/*
 * Runs one ball of a batting minigame and scores it. Flow drives the ball: it resets stumps,
 * batsmen, fielders and the ball, and picks a shot angle from a pre-chosen outcome (autoSimScore).
 * It then plays the bowling routine and turns the camera toward that angle while the contact UI
 * runs. Afterwards it either marks a miss or pushes the ball with a force built from contact
 * accuracy and loft. waitForBallEnd watches the ball until a miss, stump hit, fielder contact or
 * boundary, and declareRun turns that into runLastBall and the running totals. Helper coroutines
 * end by triggering the shared eventCommon, and Flow finishes by triggering eventMinigameFinished.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;
using Cricket.Career.Wiki;

public class RoutinePlacement:MonoBehaviour
{
	/// <summary>
	/// When true, Start launches a standalone ball through StartGame rather than waiting for an
	/// outside caller to run Flow.
	/// </summary>
	public bool selfStart = false;
	/// <summary>
	/// When true, the batting camera container is shown during the delivery and swapped for the
	/// top-view camera once the ball is hit.
	/// </summary>
	public bool switchCamera = false;

	public bool enableAnalytics = true;
	public bool enableCardEffect = true;

	public RoutineSingleBall routineSingleBall;
	public UIPlacement uiPlacement;
	public UIContact uiContact;
	public FielderAI fielderAI;
	public Camera cameraTopView;
	public Camera cameraBatsmanView;
	public GameObject cameraBattingContainer;
	public CameraAnimationManual CameraRotate;
	public Animator animCamera;
	public Transform boundary;
	public Transform fieldCenter;
	public Transform innerCircle;
	public Transform zeroCircle;
	public Text textRun;
	public Slider sliderTimer;
	/// <summary>
	/// Trail length given to the ball's trail renderer after a hit; trailBowlTime is used during
	/// the delivery, and Flow sets the trail to 0 in between.
	/// </summary>
	float trailHitTime = 0.75f;
	float trailBowlTime = 0.35f;
	/// <summary>
	/// Pose of the batting camera container taken in Start before any ball runs. It is restored at
	/// the start of each Flow so that rotation from the last ball does not carry over.
	/// </summary>
	Quaternion rotationCameraStart;
	Vector3 positionCameraStart;
	/// <summary>
	/// Rewritten by addForceBall on every hit from minPow and maxPow, so an inspector value only
	/// matters until the first hit.
	/// </summary>
	public float maxPower = 200;
	public float zoomOutTime = 2f;
	bool isStartNewInnings = false;
	bool isBestScorer = false;
	/// <summary>
	/// Set by Flow when accuracy or loft is zero. It makes waitForBallEnd stop watching at once and
	/// sends declareRun into its miss branch.
	/// </summary>
	public bool missed;
	public int maxWickets = 5;
	public int totalRun = 0;
	public int totalWicket = 0;
	int totalBall = 0;
	int bestScore = 0;
	bool isBoldOut = false;
	int countDotBalls = 0;
	/// <summary>
	/// Result of the last ball: -1 for a wicket, otherwise the runs scored (0, 4, 6, or whatever
	/// Batsman.rbwScore held).
	/// </summary>
	public int runLastBall;
	/// <summary>
	/// Shared completion signal: resetBall, waitForBallEnd, waitForTap and minigameStart all end by
	/// triggering it, and Flow passes it to routine.runTask alongside those helpers.
	/// </summary>
	RoutineEvent eventCommon = new RoutineEvent();
	/// <summary>
	/// While true, Update copies the camera rotation progress into sliderTimer. It is on from
	/// rotateCamera until the contact UI flow returns.
	/// </summary>
	bool checkCameraRotationTimer;
	/// <summary>
	/// Set by Update on any left mouse button release. waitForTap clears it first, so only a
	/// release after the prompt counts.
	/// </summary>
	bool isTapped = false;
	bool lookAtBall = false;
	/// <summary>
	/// The first tutorial ball plays TutorialRoutine directly; later ones ask through the
	/// confirmation popup first.
	/// </summary>
	bool tutorialFirstTime = true;
	public bool isFielderMarkerOn = true;
	public Text textTapToStart;
	public float timeAfterWicket_4_6 = 1f;
	public float timeAfterDotSingle = 1.5f;
	public Animator animBatsman1;

	public bool isRedBall = false;
	public bool isTutorialOn;

	/// <summary>
	/// When true, Flow skips CCUtility's placement choice and aims the shot at targetShotAngle, in
	/// degrees as split into shot types inside Flow.
	/// </summary>
	public bool useAngleConfigured = false;
	public float targetShotAngle = 0f;

	public int trailType;

	/// <summary>
	/// skillPlacement and skillContact are averaged for the starting camera and the rotation time,
	/// while addForceBall uses skillPlacement alone. Both are also copied into uiContact on each
	/// ball.
	/// </summary>
	public float skillPlacement;
	public float skillContact;
	public float formBatting;
	public float formBattingLive;
	public int numMatches;

	public int contactBallType = 0;
	bool centuryAchieved = false;
	bool halfCenturyAchieved = false;

	public RoutineEvent eventMinigameFinished = new RoutineEvent();

	/// <summary>
	/// Output bounds handed to Utility.range in addForceBall to set maxPower from the player
	/// factor.
	/// </summary>
	public float minPow = 150f;
	public float maxPow = 180f;

	/// <summary>
	/// References are taken from PlayersStartUp and replace any set in the inspector. The camera
	/// rotator is pointed at the batsman so its orbit centres there.
	/// </summary>
	void Awake()
	{
		fielderAI = PlayersStartUp.Instance.fielderAI;
		routineSingleBall = PlayersStartUp.Instance.routineSingleBall;
		animBatsman1 = PlayersStartUp.Instance.animBatsman1;

		CameraRotate.rotateAround = CommonInfo.Instance.batsman;
	}

	// Use this for initialization
	void Start () {
		// Captured here, before Flow ever runs, because Flow moves this container and restores
		// these values at each new ball.
		rotationCameraStart = cameraBattingContainer.transform.rotation;
		positionCameraStart = cameraBattingContainer.transform.position;

		if(selfStart)
		{
			StartCoroutine(StartGame());
		}
	}

	/// <summary>
	/// Waits 2 seconds, then builds a Routine around Flow with a random outcome from 0 to 5 (the
	/// integer Random.Range excludes 6) and no minigame canvas to hide.
	/// </summary>
	IEnumerator StartGame()
	{
		yield return( new WaitForSeconds(2) );
		Routine r = new Routine(this);
		r.Flow = Flow( r, Random.Range(0,6), null );

		r.startRoutine();
	}

	/// <summary>
	/// Classifies the finished ball in priority order: miss, stump hit, fielder contact (caught or
	/// runs), ball still in the air (six), and anything left is a four. It sets runLastBall and the
	/// label s, updates totals, logs the label and plays sounds.
	/// </summary>
	public void declareRun()
	{
		isBoldOut = false;
		string s;

		// A miss can still be out. On a red ball outside the tutorial, a 0–99 roll is compared
		// with a match-count term times a dot-ball term, and a roll below that product makes
		// runLastBall -1.
		if( missed )
		{
			int mc = numMatches;

			if (!isTutorialOn && isRedBall) 
			{
				float multiVal;

				// There are four bands by matches played: under 5, 5–9, 10–29, and 30 and up. The
				// dot-ball term always uses 5–25 input bounds, with an upper output of 10, 7, 3
				// and 2 across the bands. If the product reaches 100, the roll (at most 99) always
				// falls under it and the miss becomes a wicket.
				if (mc < 5) {
					multiVal = Utility.range (5f, 25f, 1, 10, countDotBalls);
					runLastBall = (Random.Range (0, 100) < Utility.range (0f, 5f, 0f, 5f, mc) * multiVal) ? -1 : 0;
				} else if (mc < 10) {
					multiVal = Utility.range (5f, 25f, 1, 7, countDotBalls);
					runLastBall = (Random.Range (0, 100) < Utility.range (5f, 10f, 5f, 8f, mc) * multiVal) ? -1 : 0;
				} else if (mc < 30) {
					multiVal = Utility.range (5f, 25f, 1, 3, countDotBalls);
					runLastBall = (Random.Range (0, 100) < Utility.range (10f, 20f, 8f, 20f, mc) * multiVal) ? -1 : 0;
				} else {
					multiVal = Utility.range (5f, 25f, 1, 2, countDotBalls);
					runLastBall = (Random.Range (0, 100) < Utility.range (20f, 45f, 20f, 35f, mc) * multiVal) ? -1 : 0;
				}
			} 
			else 
			{
				// Tutorial balls and non-red balls never turn a miss into a wicket.
				runLastBall = 0;
			}
			
			if( runLastBall == 0 )
			{
				// The label separates an attempted shot (the contact listener's isUserPlayed) from
				// a leave, with two wordings each picked by a coin flip. A no ball replaces either
				// label.
				if(uiContact.contactListener.isUserPlayed)
				{
					if(Random.Range(0,100)<50){
						s = "Beaten";
					}else{
						s = "Played & Missed";
					}
				}
				else
				{
					if(Random.Range(0,100)<50){
						s="Well Left";
					}else{
						s="Good Leave";
					}
				}
				if(MatchSim.Instance.noBall)
				{
					s="No Ball!";
				}
			}else{
				// Flow reads isBoldOut to pick the bowled illustration. A no ball changes only the
				// label here; runLastBall stays -1, so the wicket count below still rises.
				isBoldOut = true;
				if(MatchSim.Instance.noBall)
				{
					s="No Ball!";
				}
				else
				{
					s="Bowled Out!";
				}
			}
		}
		else if( CollisionStump.collidedStumps )
		{
			// Stump contact is tested before fielder contact, so a ball that hit the stumps counts
			// as bowled even if a fielder also touched it.
			isBoldOut = true;
			runLastBall = -1;
			if(MatchSim.Instance.noBall)
			{
				s="No Ball!";
			}
			else
			{
				s="Bowled Out!";
			}
		}
		else if( Fielder.FielderCollided )
		{
			if( Fielder.caughtBall )
			{
				runLastBall = -1;
				if(MatchSim.Instance.noBall)
				{
					s="No Ball!";
				}
				else
				{
					s="Caught Out!";
				}
			}
			else
			{
				// Runs come from Batsman.rbwScore. Only 1 and 2 get their own labels; any other
				// value is labelled "No Runs" while runLastBall keeps that value.
				runLastBall = Batsman.rbwScore;
				switch (runLastBall)
				{
				case 1:
					s="Single";
					break;

				case 2:
					s="Two Runs";
					break;

				default:
					s="No Runs";
					break;
				}
				if(MatchSim.Instance.noBall)
				{
					s="No Ball - "+s;
				}
			}
		}
		else if( Ball.Instance.isOnAir )
		{
			// In the waitForBallEnd path, reaching here means the ball crossed the boundary
			// uncaught and clear of the stumps. Being airborne at that moment makes it a six;
			// otherwise the else below scores a four.
			runLastBall = 6;
			s = "SIX";
			if(MatchSim.Instance.noBall)
			{
				s="No Ball - "+s;
			}
		}
		else
		{
			runLastBall = 4;
			s = "FOUR";
			if(MatchSim.Instance.noBall)
			{
				s="No Ball - "+s;
			}
		}

		// Every call counts a ball, wickets and no balls included. countDotBalls is not cleared by
		// resetInnings, so it keeps growing across innings and feeds the red-ball miss odds above.
		totalBall++;

		if( runLastBall == 0 )
		{
			countDotBalls++;
		}

		if (enableAnalytics)
		{
			CCAnalytics.Instance.logEventWithParams(CC_EVENTS.Batting.ToString(), new Dictionary<string, string>()
				{{CC_EVENTS_BATTING.BATTING_BALL_SCORE.ToString(), "" + s}});
		}
		
		
		// A wicket adds no runs. Otherwise the runs are added, and bestScore tracks the highest
		// running total seen.
		if( runLastBall == -1 )
		{
			totalWicket++;
		}else
		{
			totalRun += runLastBall;

			if( bestScore < totalRun )
			{
				bestScore = totalRun;
				textRun.text=s;
				textRun.enabled = true;
			}
		}

		// The label is always shown in upper case, so "Well Left" displays as "WELL LEFT".
		textRun.text = s;
			textRun.text = textRun.text.ToUpper();
			textRun.enabled = true;


		if (AudioManagerTest.getInstance() != null)
		{
			AudioManagerTest.getInstance().playMinigameSound(AudioManagerTest.MinigameSounds.RUN_DISPLAY);

			// Boundary labels, including no-ball forms such as "No Ball - SIX", also start the
			// illustration sound; they are found by substring match.
			if (s.Contains("FOUR") || s.Contains("SIX"))
			{
				AudioManagerTest.getInstance().playIllustrationSoundStart(false);
			}
		}
	
		if (IllustrationScript.Instance != null) 
		{
			// When an illustration player exists, fours, sixes and wickets hide the text because
			// Flow may play an illustration for them; dots, singles and twos keep it.
			if (runLastBall >= 4 || runLastBall == -1) 
			{
				textRun.enabled = false;
			}
		}
		
	}


	/// <summary>
	/// Flashes the text yellow count times, 0.62 s on and 0.62 s off, restoring the colour read at
	/// the start of each flash. A count of 0 or less does nothing.
	/// </summary>
	IEnumerator hightlightText(Text text, int count)
	{
		float stepTime = 0.62f;
		
		while( count-- > 0 )
		{
			Color c = text.color;
			text.color = Color.yellow;
			yield return( new WaitForSeconds(stepTime) );
			text.color = c;
			yield return( new WaitForSeconds(stepTime) );
		}
	}
	
	/// <summary>
	/// Waits one second, then signals eventCommon.
	/// </summary>
	protected IEnumerator minigameStart()
	{
		yield return( new WaitForSeconds(1) );
		eventCommon.trigger();
	}
	
	public void startNewInnings()
	{
		isStartNewInnings = true;
	}
	
	/// <summary>
	/// Zeroes the innings totals and hides the run text, then yields once. bestScore and
	/// countDotBalls are left as they are.
	/// </summary>
	IEnumerator resetInnings()
	{
		textRun.enabled = false;
		totalRun = 0;
		totalBall = 0;
		totalWicket = 0;
		isBestScorer = false;

		yield return( 0 );
	}

	/// <summary>
	/// Signals eventCommon only after Ball.reset has completed, so a runTask paired with
	/// eventCommon resumes after the reset.
	/// </summary>
	protected IEnumerator resetBall()
	{
		yield return( StartCoroutine(Ball.Instance.reset()) );
		eventCommon.trigger();
	}

	/// <summary>
	/// Distances are horizontal: the ball and the boundary marker are both moved to the field
	/// centre's height. The ball has crossed once it is farther from the centre than the marker, so
	/// with the marker 70 units out, a ball 72 units out counts at any height.
	/// </summary>
	protected IEnumerator waitForBallEnd()
	{
		Vector3 ballPosition = Ball.Instance.transform.position;
		Vector3 center = fieldCenter.transform.position;
		ballPosition.y = center.y;
		Vector3 boundaryPosition = boundary.transform.position;
		boundaryPosition.y = center.y;
		bool crossedBoundary = false;
		crossedBoundary = Vector3.Distance( ballPosition, center ) > Vector3.Distance(center, boundaryPosition);
		
		// Rechecked once per frame. A miss ends the wait at once, because Flow sets missed before
		// starting this.
		while( !missed && !Fielder.FielderCollided && !crossedBoundary && !CollisionStump.collidedStumps )
		{
			yield return( new WaitForEndOfFrame() );
			ballPosition = Ball.Instance.transform.position;
			ballPosition.y = center.y;
			crossedBoundary = Vector3.Distance( ballPosition, center ) > Vector3.Distance(center, boundaryPosition);
		}
		
		if( crossedBoundary && AudioManagerTest.getInstance() != null )
		{
			AudioManagerTest.getInstance().playMinigameSound(AudioManagerTest.MinigameSounds.BOUNDARY);
		}

		// Fielders are stopped and the ball is halted, reset and hidden before scoring, while the
		// batsmen may still be running.
		fielderAI.cancelFielders();
		Ball.Instance.stopHit();
		
		yield return( StartCoroutine(Ball.Instance.reset()) );
		Ball.Instance.gameObject.SetActive(false);
		
		// Waits for running to finish unless the ball ended airborne, over the boundary or on the
		// stumps, so rbwScore is settled when declareRun reads it.
		while( Batsman.isRunning && !Ball.Instance.isOnAir && !crossedBoundary && !CollisionStump.collidedStumps )
		{
			yield return( new WaitForEndOfFrame() );
		}
		
		declareRun();
		
		// A 0.7 s pause lets the run label show before the completion signal.
		yield return( new WaitForSeconds(0.7f) );
		eventCommon.trigger();
	}

	/// <summary>
	/// A tap is latched into isTapped here so that waitForTap can read it from its own per-frame
	/// loop.
	/// </summary>
	void Update()
	{
		if( Input.GetMouseButtonUp(0) )
		{
			isTapped = true;
		}
		if (checkCameraRotationTimer)
		{
			sliderTimer.value = CameraRotate.getRotationProgress();
		}
		if (lookAtBall)
		{
			// While lookAtBall is on (from the hit until Flow finishes), the camera container
			// turns toward the ball every frame.
			cameraBattingContainer.transform.LookAt (Ball.Instance.transform.position);
		}
		
	}

	/// <summary>
	/// Switches the tutorial into batting-success mode, then waits for the placement tutorial to
	/// finish showing.
	/// </summary>
	IEnumerator TutorialRoutine()
	{
		yield return new WaitForSeconds (0.1f);
		TutorialV1.getInstance ().activateBattingSuccessMode ();
		yield return StartCoroutine (Tutorials.Instance.showTutorial (TutorialResources.TutResType.PLACEMENT));
		yield return 0;
	}

	/// <summary>
	/// Shows the tap prompt and clears isTapped so an earlier tap does not count. It waits for a
	/// new tap, then hides the prompt and signals eventCommon.
	/// </summary>
	IEnumerator waitForTap()
	{
		textTapToStart.gameObject.SetActive(true);
		isTapped = false;

		while( !isTapped )
		{
			yield return( new WaitForEndOfFrame() );
		}
		textTapToStart.gameObject.SetActive(false);
		eventCommon.trigger();
	}

	/// <summary>
	/// autoSimScore is the outcome chosen for this ball: 4 and 6 get boundary camera shots and a 2
	/// s base turn, -1 gets wicket shots and a certain red ball, and other values take the
	/// remaining paths. canvasMinigame, when not null, is hidden after the result pause.
	/// </summary>
	public IEnumerator Flow(Routine routine, int autoSimScore, GameObject canvasMinigame)
	{
		if (enableAnalytics) 
		{
			CCAnalytics.Instance.logTimedEventStart (CC_EVENTS_BATTING.BATTING.ToString ());
		}

		if (isTutorialOn)
		{ 
			if (!TutorialV1.getInstance().checkTutorialComplete())
			{
				// On the first two placement tutorial steps the outcome is forced to 6.
				if (TutorialV1.getInstance().tutResource.getPlacementCount() == 1 || TutorialV1.getInstance().tutResource.getPlacementCount() == 2)
				{
					autoSimScore = 6; 
				} 
				if (TutorialV1.getInstance().battingSuccessMode)
				{
					TutorialV1.getInstance().enableSuccessPanelVisibility(true); 
				}   
			}
		}

		resetInnings();
		
		
		Stump.resetALL();
		
		Batsman.resetAllBatsman();
		routineSingleBall.reset();
		fielderAI.resetDirectly();
		// Gravity is set for the whole physics scene, not just the ball, and stays at this value
		// after the ball ends.
		Physics.gravity = new Vector3(0,-3.0f, 0);

		if (isFielderMarkerOn)
		{
			FielderMarker.getInstance ().populateMarker ();
		}

		// The bowler's NavMeshAgent acceleration and speed are saved here and written back after
		// the bowling routine, so any change the delivery makes does not carry into the next ball.
		float tempBowlAcc = CommonInfo.Instance.bowler.gameObject.GetComponent<NavMeshAgent> ().acceleration;
		float tempBowlSpeed = CommonInfo.Instance.bowler.gameObject.GetComponent<NavMeshAgent> ().speed;
		textRun.enabled = false;
		Ball.Instance.setTrail(0);
		Ball.Instance.gameObject.SetActive(false);
		
		if( switchCamera )
		{
			cameraBattingContainer.gameObject.SetActive(true);
			cameraTopView.gameObject.SetActive(false);		
		}
		
		
		// The ball is reset before the camera pose is restored and the starting camera shot is
		// triggered.
		yield return( routine.runTask( resetBall(), eventCommon) );

		cameraBattingContainer.transform.rotation = rotationCameraStart;
		cameraBattingContainer.transform.position = positionCameraStart;
		animBatsman1.SetTrigger("switchBatPose");

		setStartingCamera(autoSimScore);

		// The Gap Finder card replaces the outcome with 7 for placement only; the camera choice,
		// red ball and rotation time still use autoSimScore.
		int placementScore = autoSimScore;

		if(enableCardEffect)
		{
			if (CardEffect.Instance.getActiveCardEffect (Cards.ActiveCards.GAP_FINDER_BATTING)) {
				placementScore = 7;
			}
		}

		float angle = 0f;

		if (!useAngleConfigured) 
		{
			angle = CCUtility.Instance.decideBattingPlacement (placementScore, positionCameraStart);
		} 
		else 
		{
			angle = targetShotAngle;
		}

		// After the first tutorial ball, the player answers a popup that is checked once per frame
		// through skipFrame. The tutorial runs again only if they choose to continue, and the
		// success panel is hidden while the popup is up.
		if (isTutorialOn) 
		{
			if (!TutorialV1.getInstance ().checkTutorialComplete ()) 
			{
				if (!tutorialFirstTime) 
				{
					TutorialV1.getInstance().enableSuccessPanelVisibility(false);
					TutorialConfirmationPopup.getInstance ().tutorialConfirmPopup.SetActive (true);
					TutorialConfirmationPopup.getInstance ().confirmationDone = false;

					while (!TutorialConfirmationPopup.getInstance ().confirmationDone) {
						yield return routine.runTask (CCUtility.Instance.skipFrame ());
					}
					TutorialV1.getInstance().enableSuccessPanelVisibility(true);

					if (TutorialConfirmationPopup.getInstance ().tutorialContinueDecision) {
						yield return routine.runTask (TutorialRoutine ());
					}
				} 
				else 
				{
					tutorialFirstTime = false;
					yield return routine.runTask (TutorialRoutine ());
				}
			}
		}
		// The bowling trail is active only during the bowling routine and is set back to 0 after
		// the next ball reset.
		Ball.Instance.trailRender.time = trailBowlTime;
		yield return( routine.runTask( routineSingleBall.routine ) );

		if (AudioManagerTest.getInstance() != null) 
		{
			StartCoroutine (AudioManagerTest.getInstance().focusStart());
		}

		yield return( routine.runTask( resetBall(), eventCommon) );
		Ball.Instance.trailRender.time = 0f;

		// The camera starts turning toward the shot angle only after the delivery, and the slider
		// tracks that turn until the contact UI flow returns.
		rotateCamera(autoSimScore, angle);

		CommonInfo.Instance.bowler.gameObject.GetComponent<NavMeshAgent> ().acceleration = tempBowlAcc;
		CommonInfo.Instance.bowler.gameObject.GetComponent<NavMeshAgent> ().speed = tempBowlSpeed;

		if (MinigameUIManager.Instance != null)
		{
			MinigameUIManager.Instance.hideMinigameUI(); 
		}
		sliderTimer.value = 0;
		sliderTimer.gameObject.SetActive (true);

		// Red-ball odds are certain on outcome -1, 33 in 100 on 0, 15 in 100 on 1, and nil
		// otherwise. Each uses a 0–99 roll: on outcome 0 a roll of 32 makes it red, but 33 does
		// not.
		if(autoSimScore == -1 || (autoSimScore == 0 && Random.Range(0,100) < 33) || ((autoSimScore == 1 && Random.Range(0,100) < 15))){
			isRedBall = true;
		}else
		{
			isRedBall = false;
		}

		// The contact UI gets its own copies of the ball state, tutorial flag, skills, form and
		// match count before its flow starts.
		uiContact.isRedBall = isRedBall;
		uiContact.isTutorialOn = isTutorialOn;

		uiContact.skillContact = skillContact;
		uiContact.skillPlacement = skillPlacement;
		uiContact.formBatting = formBatting;
		uiContact.formBattingLive = formBattingLive;
		uiContact.numMatches = numMatches;

		uiContact.contactListener.contactBallType = contactBallType;

		yield return( routine.runFlow(uiContact.FlowStartUI(routine.SubRoutine, autoSimScore, CameraRotate, sliderTimer)) );

		if (AudioManagerTest.getInstance() != null) 
		{
			StartCoroutine (AudioManagerTest.getInstance().focusRelease());
		}

		checkCameraRotationTimer = false;
		// The ball is placed at the bat before the hit point is computed from accuracy.
		Ball.Instance.transform.position = CommonInfo.Instance.batPos.position;

		float tempAccuracy = uiContact.accuracy;
		float tempLoft = uiContact.loft;
		float tempPowerMult = uiContact.powerMult;

		Vector3 hitPoint = uiContact.calcHitPoint(tempAccuracy);

		if (enableAnalytics)
		{
			CCAnalytics.Instance.logEventWithParams(CC_EVENTS.Batting.ToString(), new Dictionary<string, long>()
				{{CC_EVENTS_BATTING.CONTACT_ACCURACY.ToString(), (long)tempAccuracy}});
		}

		CommonInfo.ShotType shotType;

		// The angle is brought into 0–360 for the shot split, so -45 becomes 315, which falls in
		// the leg band (over 180 and under 330). Angles of 0–30 and 330–360 are straight, and
		// above 30 up to 180 is off.
		float modAngle = angle;

		if (modAngle < 0f) {
			modAngle = 360f + modAngle;
		}

		if (modAngle <= 30f || modAngle >= 330f) {
			shotType = CommonInfo.ShotType.STRAIGHT;
		}
		else if (modAngle > 30f && modAngle <= 180f) {
			shotType = CommonInfo.ShotType.OFF;
		}
		else if (modAngle < 330f && modAngle > 180f) {
			shotType = CommonInfo.ShotType.LEG;
		}
		else {
			shotType = CommonInfo.ShotType.STRAIGHT;
		}

		if (shotType == CommonInfo.ShotType.OFF) 
		{
			animBatsman1.SetTrigger ("switchOff");
		} 
		else if (shotType == CommonInfo.ShotType.LEG) 
		{
			animBatsman1.SetTrigger ("switchLeg");
		} 
		else if (shotType == CommonInfo.ShotType.STRAIGHT) 
		{
			animBatsman1.SetTrigger ("switchStraight");
		}

		missed = false;
		
		// Zero accuracy or zero loft is a miss. startHit is called here too, but no force is
		// added.
		if(tempAccuracy==0 || tempLoft==0)
		{
			Ball.Instance.startHit();
			missed = true;

			if (AudioManagerTest.getInstance() != null) 
			{
				AudioManagerTest.getInstance().playMinigameSound(AudioManagerTest.MinigameSounds.BAT_MISS);
			}
		}

		if (enableAnalytics && missed) 
		{
			CCAnalytics.Instance.logEventWithParams(CC_EVENTS.Batting.ToString(), new Dictionary<string, string>()
				{{CC_EVENTS_BATTING.CONTACT_MISS.ToString(), "" + missed}});
		}

		// On contact, the trail switches to trailType, the ball is reset, and then the hit trail
		// length is applied.
		if( !missed )
		{
			Ball.Instance.setTrail(trailType);
			yield return( routine.runTask( resetBall(), eventCommon) );
			Ball.Instance.trailRender.time = trailHitTime;
			
			// Cleared before the force is applied so that waitForBallEnd does not stop at once on
			// a fielder flag left from an earlier ball.
			Fielder.FielderCollided = false;
			
			// After the hit, the force comes first, then fielders are sent, then the camera zooms
			// and looks at the ball, then the batsman's running starts as its own coroutine.
			addForceBall( tempAccuracy, tempLoft, tempPowerMult, hitPoint );
			fielderAI.callUponFielders();
			animateCameraAfterHit();
			StartCoroutine( CommonInfo.Instance.batsman.GetComponent<Batsman>().startRBW() );
		}

		yield return( routine.runTask( waitForBallEnd(), eventCommon) );
		if(enableCardEffect)
		{
			MatchSim.Instance.CanvasActiveCardMinigame.gameObject.SetActive(false);
			MatchSim.Instance.CanvasActiveCardMiniGameCardImageSet (Cards.ActiveCards.NONE);
		}

		if (isTutorialOn) 
		{
			if (!TutorialV1.getInstance ().checkTutorialComplete ()) 
			{
				if (TutorialV1.getInstance ().battingSuccessMode) 
				{
					// Any ball that is not a wicket counts as a tutorial batting success, dot
					// balls included.
					if (runLastBall >= 0)
					{
						TutorialV1.getInstance ().battingSuccessCount++;
						TutorialV1.getInstance ().updateBattingSuccessTexts ();
					}
				}
			}
		}

		// Fours and sixes both get a cheer, the timeAfterWicket_4_6 pause, the canvas hidden and
		// the matching illustration.
		if( runLastBall == 4 )
		{
			if (AudioManagerTest.getInstance () != null)
				AudioManagerTest.getInstance ().crowdCheer ();
			yield return( routine.runTask( CCUtility.Instance.delay(timeAfterWicket_4_6), CCUtility.Instance.eventCommon ) );
			if(canvasMinigame!=null)
				canvasMinigame.gameObject.SetActive(false);
			if (isTutorialOn) 
			{
				TutorialV1.getInstance().enableSuccessPanelVisibility(false);
			}

			if (IllustrationScript.Instance != null) 
			{
				yield return (routine.runFlow (IllustrationScript.Instance.playIllustrationRoutine (routine.SubRoutine, IllustrationScript.IllustrationType.FOUR)));
			}
		}
		else if( runLastBall == 6 )
		{
			if (AudioManagerTest.getInstance () != null)
				AudioManagerTest.getInstance ().crowdCheer ();
			yield return( routine.runTask( CCUtility.Instance.delay(timeAfterWicket_4_6), CCUtility.Instance.eventCommon ) );
			if(canvasMinigame!=null)
				canvasMinigame.gameObject.SetActive(false);
			if (isTutorialOn) 
			{
				TutorialV1.getInstance().enableSuccessPanelVisibility(false);
			}

			if (IllustrationScript.Instance != null) 
			{
				yield return (routine.runFlow (IllustrationScript.Instance.playIllustrationRoutine (routine.SubRoutine, IllustrationScript.IllustrationType.SIX)));
			}
		}
		else if( runLastBall == -1 )
		{
			yield return( routine.runTask( CCUtility.Instance.delay(timeAfterWicket_4_6), CCUtility.Instance.eventCommon ) );
			if(canvasMinigame!=null)
				canvasMinigame.gameObject.SetActive(false);
			if (isTutorialOn) 
			{
				TutorialV1.getInstance().enableSuccessPanelVisibility(false);
			}
			// A wicket on a no ball shows the no-ball illustration. Otherwise a bowled wicket
			// shows the bowled illustration unless batting-god mode is on, and caught wickets get
			// no illustration here.
			if(MatchSim.Instance!=null && MatchSim.Instance.noBall)
			{
				if (IllustrationScript.Instance != null) 
				{
					yield return (routine.runFlow (IllustrationScript.Instance.playIllustrationRoutine (routine.SubRoutine, IllustrationScript.IllustrationType.NO_BALL)));
				}
			}
			else if (!MatchSim.Instance.isBattingGod && isBoldOut)
			{
				if (IllustrationScript.Instance != null) 
				{
					yield return (routine.runFlow (IllustrationScript.Instance.playIllustrationRoutine (routine.SubRoutine, IllustrationScript.IllustrationType.BOWLED_PLAYER)));
				} 
				else if (IllustrationScript.Instance != null) 
				{
					yield return (routine.runFlow (IllustrationScript.Instance.playIllustrationRoutine (routine.SubRoutine, IllustrationScript.IllustrationType.PLAYER_OUT)));
				}
			}
		}
		else
		{
			// Dots, singles and twos use the timeAfterDotSingle pause and no illustration.
			yield return( routine.runTask( CCUtility.Instance.delay(timeAfterDotSingle), CCUtility.Instance.eventCommon ) );
			if(canvasMinigame!=null)
				canvasMinigame.gameObject.SetActive(false);
		}

		// Cleanup for the next ball: batsmen and fielders are reset, the camera animator is sent
		// to start, the zoom is cancelled, and the text and markers are hidden.
		Batsman.resetAllBatsman();
		fielderAI.reset();
		fielderAI.resetDirectly();
		animCamera.SetTrigger("switchToStart");
		CameraRotate.cancelZoom ();
		textRun.enabled = false;

		if (isFielderMarkerOn)
		{
			FielderMarker.getInstance ().removeMarkers ();
		}

		if (isTutorialOn) 
		{
			TutorialV1.getInstance().enableSuccessPanelVisibility(false);
			if (TutorialV1.getInstance().checkTutorialComplete ()) 
			{
				if (TutorialV1.getInstance ().battingCompleteDisplayed == false) 
				{
					// The batting-complete tutorial routine runs only while
					// battingCompleteDisplayed is false.
					yield return routine.runTask (TutorialV1.getInstance ().battingCompleteRoutine ());
				} 
			}
		}
		lookAtBall = false;
		// Fired last, after all cleanup, to tell listeners the ball is finished.
		eventMinigameFinished.trigger();
	}

	/// <summary>
	/// Picks one of three camera groups with two independent rolls. For an average skill over 66,
	/// the odds are 50% group 0, then 80% of the remaining half (40%) group 1, leaving 10% for
	/// group 2. Over 33 the odds are 40%, 42% and 18%; otherwise they are 34%, about 44% and about
	/// 22%.
	/// </summary>
	void setStartingCamera(int autoSimScore)
	{
		float avgSkill = (skillPlacement * 0.5f) + (skillContact * 0.5f);
		int camToUse = 0;

		if (avgSkill > 66f) 
		{
			if (Random.Range (0, 100) < 50)
				camToUse = 0;
			else if (Random.Range (0, 100) < 80)
				camToUse = 1;
			else
				camToUse = 2;
		} 
		else if (avgSkill > 33f) 
		{
			if (Random.Range (0, 100) < 40)
				camToUse = 0;
			else if (Random.Range (0, 100) < 70)
				camToUse = 1;
			else
				camToUse = 2;
		} 
		else 
		{
			if (Random.Range (0, 100) < 34)
				camToUse = 0;
			else if (Random.Range (0, 100) < 67)
				camToUse = 1;
			else
				camToUse = 2;
		}

		// Within each group, outcome 4 or 6 always uses one trigger. Outcome -1 picks one of two
		// wicket triggers, and any other outcome picks one of two others, each pair by a coin
		// flip.
		if( camToUse == 0 )
		{
			if (autoSimScore == 6 || autoSimScore == 4) 
			{
				animCamera.SetTrigger ("switchCamBehindBatsman1");
			} else if (autoSimScore == -1) 
			{
				if (Random.Range (0, 100) < 50)
					animCamera.SetTrigger ("switchCamBehindBatsman4");
				else
					animCamera.SetTrigger ("switchCamBehindBatsman5");
			} else 
			{
				if (Random.Range (0, 100) < 50)
					animCamera.SetTrigger ("switchCamBehindBatsman2");
				else
					animCamera.SetTrigger ("switchCamBehindBatsman3");
			}
		}
		else if( camToUse == 1 )
		{
			if (autoSimScore == 6 || autoSimScore == 4) 
			{
				animCamera.SetTrigger ("switchCamBehindBatsman6");
			} else if (autoSimScore == -1) 
			{
				if (Random.Range (0, 100) < 50)
					animCamera.SetTrigger ("switchCamBehindBatsman9");
				else
					animCamera.SetTrigger ("switchCamBehindBatsman10");
			} else 
			{
				if (Random.Range (0, 100) < 50)
					animCamera.SetTrigger ("switchCamBehindBatsman7");
				else
					animCamera.SetTrigger ("switchCamBehindBatsman8");
			}		
		}
		else if( camToUse == 2 )
		{
			if (autoSimScore == 6 || autoSimScore == 4) 
			{
				animCamera.SetTrigger ("switchCamBehindBatsman11");
			} else if (autoSimScore == -1) 
			{
				if (Random.Range (0, 100) < 50)
					animCamera.SetTrigger ("switchCamBehindBatsman14");
				else
					animCamera.SetTrigger ("switchCamBehindBatsman15");
			} else 
			{
				if (Random.Range (0, 100) < 50)
					animCamera.SetTrigger ("switchCamBehindBatsman12");
				else
					animCamera.SetTrigger ("switchCamBehindBatsman13");
			}		
		}
	}

	/// <summary>
	/// Latches true once the player's batting runs reach 50, and stays true for this object's
	/// lifetime.
	/// </summary>
	bool checkHalfCentury()
	{
		if (MatchSim.Instance.userPlayInfo.playerBatRun >= 50 && halfCenturyAchieved == false) 
		{
			halfCenturyAchieved = true;
		}
		return halfCenturyAchieved;
	}

	/// <summary>
	/// Same latch as checkHalfCentury, set at 100 runs.
	/// </summary>
	bool checkCentury()
	{
		if (MatchSim.Instance.userPlayInfo.playerBatRun >= 100 && centuryAchieved == false) 
		{
			centuryAchieved = true;
		}
		return centuryAchieved;
	}

	/// <summary>
	/// Turns the batting camera toward the shot angle. The base time is 2 s for 4 or 6, 1 s for -1
	/// and a random 1.3–1.8 s otherwise, and is then scaled by a player factor.
	/// </summary>
	void rotateCamera(int autoSimScore, float angle)
	{
		float camRotationTime = 1f;

		if( autoSimScore == 4 || autoSimScore == 6 )
		{
			camRotationTime = 2f;
		}
		else if( autoSimScore == -1 )
		{
			camRotationTime = 1f;
		}
		else 
		{
			camRotationTime = Random.Range(1.3f, 1.8f);
		}

		float skillsAvg = skillPlacement*0.5f+skillContact*0.5f;

		float formAvg = formBatting;
		float formLiveAvg = formBattingLive;

		// The factor is 65% of the skill average plus the mean form, as a 0–1 fraction, times the
		// other 35%. Skill 80 with form 50 and live form 70 gives 52 + 0.6 × 28 = 68.8, and with
		// both forms at 100 the factor equals the skill average.
		float playerFactor = skillsAvg * 0.65f + (((formAvg/100f)*0.5f + (formLiveAvg/100f)*0.5f) * (skillsAvg*0.35f));

		if(enableCardEffect)
		{
			float cardSpeedMult = CardEffect.Instance.getMatchCardEffect (Cards.MatchCards.CV_BOOST_BATTING);
			playerFactor*=cardSpeedMult;
		}

		// After the card multiplier, the factor goes through Utility.range with 0–100 input bounds
		// and 1.5–2.5 output bounds, and the result multiplies the base time.
		camRotationTime*=Utility.range(0, 100, 1.5f, 2.5f, playerFactor); 


		CameraRotate.rotateTo (cameraBattingContainer, angle, camRotationTime, 0f);
		// Lets Update drive sliderTimer from the rotation progress.
		checkCameraRotationTimer = true;
	}

	/// <summary>
	/// Turns on the per-frame look-at and zooms the container out opposite the batsman camera's
	/// facing, raised by 0.3 on y, over zoomOutTime.
	/// </summary>
	void animateCameraAfterHit()
	{
		lookAtBall = true;
		Vector3 zoomOutVector = -1*cameraBatsmanView.transform.forward;
		zoomOutVector.y+=0.3f;
		CameraRotate.zoomOut (cameraBattingContainer, zoomOutVector, zoomOutTime);
		if( switchCamera )
		{
			cameraBattingContainer.gameObject.SetActive(false);
			cameraTopView.gameObject.SetActive(true);
		}		
	}

	/// <summary>
	/// Builds the hit force: the direction runs from the ball to hitPoint with its height scaled by
	/// loft, and the size comes from accuracy and loft, weighted 2 to 1, times maxPower.
	/// </summary>
	void addForceBall(float a, float l, float p, Vector3 hitPoint)
	{
		// Unlike rotateCamera, only placement skill feeds the factor here; the formula is
		// otherwise the same.
		float skillsAvg = skillPlacement;

		float formAvg = formBatting;
		float formLiveAvg = formBattingLive;

		float playerFactor = skillsAvg * 0.65f + (((formAvg/100f)*0.5f + (formLiveAvg/100f)*0.5f) * (skillsAvg*0.35f));

		if(enableCardEffect)
		{
			float cardSpeedMult = CardEffect.Instance.getMatchCardEffect (Cards.MatchCards.CV_BOOST_BATTING);
			playerFactor*=cardSpeedMult;
		}

		// maxPower comes from the factor through Utility.range with 10–100 input bounds and
		// minPow–maxPow output bounds.
		maxPower = Utility.range(10f, 100f, minPow, maxPow, playerFactor);

		// Both values become fractions floored at 0.1, so accuracy 5 becomes 0.1 rather than 0.05
		// and weak contact still gets some force.
		a /= 100f;
		l /= 100f;

		if (l < 0.1f) {
			l = 0.1f;
		}
		if( a < 0.1f ) {
			a = 0.1f;
		}

   		Vector3 d = hitPoint - Ball.Instance.transform.position;
		d.Normalize();

		// Only the vertical part of the unit direction is scaled by loft. The vector is not
		// renormalized, so low loft both flattens the shot and shortens the vector.
		d.y *= l;

		// Accuracy counts twice: a = 0.9 and l = 0.6 give (0.6 + 1.8) / 3 = 0.8, which falls in
		// the third band.
		float pow = (l + 2 * a) / 3;

		// Four bands reshape pow through Utility.range, and a pow above 1 skips them all. Since a
		// and l are at least 0.1, pow is at least 0.1.
		if( pow <= 0.3f )
		{
			pow = Utility.range(0.1f, 0.3f, 0.3f, 0.6f, pow);
		}else if( pow <= 0.6f )
		{
			pow = Utility.range(0.3f, 0.6f, 0.6f, 0.7f, pow);
		}else if( pow <= 0.8f )
		{
			pow = Utility.range(0.6f, 0.8f, 0.7f, 0.8f, pow);
		}else if( pow <= 1f )
		{
			pow = Utility.range(0.8f, 1f, 0.8f, 1f, pow);
		}

		// Any pow above 0.7 is replaced by a random value between 0.7 and itself, so strong
		// contact varies from hit to hit.
		if (pow > 0.7f)
			pow = Random.Range (0.7f,pow);

		d *= pow * maxPower; 

		// The contact-boost card is checked even when enableCardEffect is false, unlike the
		// power-boost multiplier below.
		if(CardEffect.Instance.getActiveCardEffect(Cards.ActiveCards.CONTACT_BOOST_BATTING))
		{
			d *= 1.1f;
		}

		if(enableCardEffect)
		{
			float cardSpeedMult = CardEffect.Instance.getMatchCardEffect (Cards.MatchCards.POWER_BOOST_BATTING);
			d*=cardSpeedMult;
		}

		Ball.Instance.startHit();
		// AddForce with its default force mode applies d over one physics step.
		Ball.Instance.rigidbody.AddForce(d);

		if (AudioManagerTest.getInstance() != null) 
		{
			AudioManagerTest.getInstance().playBatHitSound();
		}
	}

	/// <summary>
	/// Accuracy here runs 0–1 and is inverted into an error. x and z are each pushed by a random
	/// amount between half and all of that error, with an independent coin flip for direction.
	/// Accuracy 0.2 gives error 0.8, shifts of 0.4–0.8 and, since 0.8 exceeds 0.6, a raised y;
	/// Mathf.Max holds the amount at zero for accuracy above 1.
	/// </summary>
	void addGlitchToHitPoint(float accuracy, ref Vector3 hitP)
	{
		float maxGlitch = 1.0f;
		accuracy = 1 - accuracy;
		float glitchAmount = Mathf.Max(0,Random.Range(maxGlitch*accuracy/2.0f,maxGlitch*accuracy));
		
		hitP.x -= Random.Range(0, 100) < 50 ? -glitchAmount : glitchAmount;
		hitP.z -= Random.Range(0, 100) < 50 ? -glitchAmount : glitchAmount;

		if( accuracy > 0.6f )
		{
			hitP.y += Utility.range(0.6f, 1f, 1.0f, 3f, accuracy);
		}
	}
}
