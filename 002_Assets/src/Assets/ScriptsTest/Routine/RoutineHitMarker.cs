/*
 * Runs one user-bowled delivery against an AI batsman in a cricket bowling minigame and scores the
 * result. Flow is the entry coroutine: it resets the ball, fielders and stumps, runs the tutorial
 * and the bowler's run-up, hands aiming to uiHitMarker, and turns the aimed point into a launch
 * force. It then combines skills, form, batting order, aim accuracy and swing into a value called
 * cv, which picks one of three outcomes: a bowled attempt, a wide, or an AI shot built by
 * hitBallAI. waitForBallEnd polls the static flags on Fielder, CollisionStump, Batsman and Ball
 * until the ball is dead, and then declareRun scores it. Each coroutine handed to routine.runTask
 * together with eventCommon ends by calling eventCommon.trigger().
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic; 

using Cricket.Career.Wiki; 

/// <summary>
/// Awake replaces the inspector values of fielderAI, routineSingleBall and animBatsman1 with the
/// ones held by PlayersStartUp.Instance.
/// </summary>
public class RoutineHitMarker: MonoBehaviour{

	
	/// <summary>
	/// Every CCAnalytics call in this class is wrapped in this flag.
	/// </summary>
	public bool enableAnalytics=true; 
	/// <summary>
	/// Gates every CardEffect lookup, and the hiding of the active-card canvas after the ball.
	/// </summary>
	public bool enableCardEffect=true; 

	public bool isTutorialOn=false;
	/// <summary>
	/// skillAccuracy and skillSwing are treated as 0–100 values. formBowling and formBowlingLive
	/// are divided by 100 inside the cv formula.
	/// </summary>
	public float 
	skillAccuracy,
	skillSwing,
	formBowling,
	formBowlingLive,
	bowlSpeed=200;
	public int opponentBattingOrder=0;
	public int numMatches=0;
	public int wicketTaken=0;
	
	/// <summary>
	/// This is a penalty subtracted from cv. Flow recomputes it on every ball from wicketTaken and
	/// the two skills, so it grows with each wicket taken.
	/// </summary>
	public int variable_cv_required=0; 

	public Animator animBatsman1;

	public bool switchCamera;

	public RoutineSingleBall routineSingleBall;
	public UIHitMarker uiHitMarker;
	public FielderAI fielderAI;
	public BowlArea bowlArea;

	public Transform AIHitZone;
	public Camera cameraTopView,cameraView;
	public GameObject cameraContainer;
	public CameraAnimationManual CameraRotate;
	public Animator animCamera;
	public Transform boundary,fieldCenter,innerCircle,zeroCircle;
	public Text textRun,textDebugMarker;

	Quaternion rotationCameraStart;
	Vector3 positionCameraStart;
	/// <summary>
	/// missed is set when the AI does not play a shot (the bowled attempt or a wide). It selects
	/// the branch used in waitForBallEnd and the first branch in declareRun, and Flow clears it at
	/// the start of each ball.
	/// </summary>
	bool
	isStartNewInnings=true,
	isBestScorer=false,
	missed=false;
	int totalRun=0,totalWicket=0,totalBall=0,bestScore=0;
	bool isBoldOut=false;


	/// <summary>
	/// trailBowlTime is applied before the delivery, and trailHitTime when the hit impulse is
	/// added.
	/// </summary>
	float 
	trailHitTime=0.35f,
	trailBowlTime=0.35f;
	public float
	AIBatsmanMaxPower=200,
	zoomOutTime=2f;

	/// <summary>
	/// This is the shared completion event that task coroutines trigger so that the paired
	/// routine.runTask call can move on.
	/// </summary>
	RoutineEvent eventCommon=new RoutineEvent();
	bool tutorialFirstTime=true;

	/// <summary>
	/// Holds -1 for a wicket, otherwise the runs credited. Flow reads it after waitForBallEnd to
	/// choose the wicket branch or the normal branch.
	/// </summary>
	public int runLastBall=0;
	/// <summary>
	/// Update sets this on mouse-button release, and waitForTap clears it and then waits for it.
	/// </summary>
	bool isTapped=false;

	/// <summary>
	/// While this is true, Update turns animCamera toward the ball every frame. setCameraResultAnim
	/// sets it and the end of Flow clears it.
	/// </summary>
	bool lookAtBall=false;
	/// <summary>
	/// waitForAnim clears this and spins until eventAnimDelivery sets it.
	/// </summary>
	bool animFinished;

	public Text textTapToStart;


	/// <summary>
	/// timeAfterWicket and timeAfterDotSingle are the pauses Flow waits after a wicket or a
	/// non-wicket ball, before it hides the minigame canvas.
	/// </summary>
	public float
	timeAfterWicket=1.0f,
	timeAfterDotSingle=1.5f,
	greenOutP=80,
	redSixP=40;

	/// <summary>
	/// noBall is set when the aim UI returns a zero hit point. declareRun then adds one run, does
	/// not count the ball, and disallows a catch. wideBall is set when the delivered ball ends up
	/// outside the min/max hit positions.
	/// </summary>
	public bool
	noBall = false,
	wideBall = false;

	float cv_req_mult = 1.0f;
	/// <summary>
	/// This is the playback speed for every result camera animation chosen in setCameraResultAnim.
	/// </summary>
	float camSpeed = 0.6f; 

	/// <summary>
	/// switchCameraAnim sets this to true and onCameraAnimFinished clears it, and camLookAtBall
	/// keeps tracking the ball only while it is true.
	/// </summary>
	public bool cameraAnimRunning=false;

	/// <summary>
	/// Counts wickets that fell while the AI's last recorded marker was YELLOW.
	/// </summary>
	int yellowWicket=0;

	/// <summary>
	/// Only hitBallAI writes this, so the field is updated only on balls the AI actually plays.
	/// </summary>
	HitMarkerCollision.MarkerType currentMarkerType;
	[HideInInspector]
	public CommonInfo.ShotType shotType;

	/// <summary>
	/// When set, setCameraResultAnim plays testCameraAnimTrigger instead of choosing an animation
	/// by shot angle.
	/// </summary>
	public bool isTestCameraAnim;
	public int trailType;
	public string testCameraAnimTrigger="switchToBTF";

	void Awake(){
		fielderAI=PlayersStartUp.Instance.fielderAI;
		routineSingleBall=PlayersStartUp.Instance.routineSingleBall;
		animBatsman1=PlayersStartUp.Instance.animBatsman1;
	}

	/// <summary>
	/// Saves the camera container pose so Flow can restore it before each ball.
	/// </summary>
	void Start(){
		textRun.enabled=false;
		rotationCameraStart=cameraContainer.transform.rotation;
		positionCameraStart=cameraContainer.transform.position;
	}

	/// <summary>
	/// Decides the result of the ball in a fixed order: missed, stumps hit, fielder reached the
	/// ball, ball still airborne, otherwise four. It writes runLastBall and the result text and
	/// updates the totals.
	/// </summary>
	public void declareRun(){
		isBoldOut=false;

		string playString ;

		if(missed){
			// A missed wide gives one run. Any other missed ball counts as bowled.
			if(wideBall){
				runLastBall=1;
				playString="Wide";
			}else{
				isBoldOut=true;
				runLastBall=-1;
				playString="Bowled Out!";
			}
		}else if(CollisionStump.collidedStumps){
			isBoldOut=true;
			runLastBall=-1;
			playString="Bowled Out!";
		}else if(Fielder.FielderCollided){
			if(Fielder.caughtBall && !noBall){
				runLastBall=-1;
				playString="Caught Out!";
			}else{
				runLastBall=Batsman.rbwScore;
				if(runLastBall==1){
					playString="Single";
				}else if(runLastBall==2){
					playString="Two Runs";
				}else{
					playString="No Runs";
				}
			}
		}else if(Ball.Instance.isOnAir){
			runLastBall=6;
			playString="SIX";
		}else{
			runLastBall=4;
			playString="FOUR";
		}

		// The logged result is playString before any "NoBall - " prefix is added.
		if(enableAnalytics){
			CCAnalytics.Instance.logEventWithParams(CC_EVENTS.Bowling.ToString(), new Dictionary<string, string>{
				{CC_EVENTS_BOWLING.BOWLING_BALL_SCORE.ToString(), playString }
			});
		}

		// A no-ball adds one run and is not counted as a ball. For example, a bowled no-ball goes
		// from -1 to 0, so no wicket is counted even though the text reads "NoBall - Bowled Out!",
		// and a six on a no-ball becomes 7.
		if(noBall){
			runLastBall++;
			playString = "NoBall - " + playString;
		}else{
			totalBall++;
		}

		if(runLastBall==-1){
			totalWicket++;
			if(bestScore<totalWicket){
				bestScore=totalWicket;
				textRun.text=playString;
			}
		}else{
			totalRun+=runLastBall;
		}

		if(AudioManagerTest.getInstance()!=null)
			AudioManagerTest.getInstance().playMinigameSound(AudioManagerTest.MinigameSounds.RUN_DISPLAY);

		// When an IllustrationScript exists, the wicket text stays hidden because Flow plays an
		// illustration for wickets.
		textRun.text=playString;
		if(IllustrationScript.Instance != null){
			if(runLastBall!=-1){
				textRun.enabled=true;
			}else{
				textRun.enabled=false;
			}
		}else{
			textRun.enabled=true;
		}
		textRun.text=playString;

		// The "Out" substring matches both "Bowled Out!" and "Caught Out!".
		if(playString.Contains("Out")){
			AudioManagerTest.getInstance().playIllustrationSoundStart(false);
		}

		textRun.text=textRun.text.ToUpper();


		if(runLastBall==-1 && currentMarkerType==HitMarkerCollision.MarkerType.YELLOW){
			yellowWicket++;
		}
	}

	/// <summary>
	/// Flashes the text yellow count times, spending 0.62 s yellow and 0.62 s in its previous
	/// colour each time. A count of zero or less does nothing.
	/// </summary>
	IEnumerator hightlightText(Text text,int count){
		float stepTime=0.62f; 
		while(count>0){
			Color c=text.color;
			text.color=Color.yellow;
			yield return new WaitForSeconds(stepTime);
			text.color=c;
			yield return new WaitForSeconds(stepTime);
			count--;
		}

	}


	/// <summary>
	/// Waits the given seconds and then triggers eventCommon, so Flow can use it as a timed task.
	/// </summary>
	protected IEnumerator delay(float sec){
		yield return new WaitForSeconds(sec);
		eventCommon.trigger();
	}

	/// <summary>
	/// Keeps animCamera aimed at the ball once per frame until cameraAnimRunning is cleared.
	/// </summary>
	protected IEnumerator camLookAtBall(){
		while(cameraAnimRunning){
			yield return new WaitForEndOfFrame();
			animCamera.transform.LookAt(Ball.Instance.transform.position);
		}
	}

	public void startNewInnings(){
		isStartNewInnings=true;
	}

	/// <summary>
	/// When iterated, this hides the run text and zeroes the per-innings counters, then yields
	/// once.
	/// </summary>
	IEnumerator resetInnings(){
		textRun.enabled=false;
		totalRun=0;
		totalBall=0;
		totalWicket=0;
		isBestScorer=false;
		yield return 0;
	}

	/// <summary>
	/// Waits for Ball.reset to finish and then signals eventCommon.
	/// </summary>
	protected IEnumerator resetBall(){
		yield return StartCoroutine(Ball.Instance.reset());
		eventCommon.trigger();
	}

	/// <summary>
	/// Both positions are flattened to the field centre's height, so the boundary test compares
	/// horizontal distance from the centre only.
	/// </summary>
	protected IEnumerator waitForBallEnd(){

		Vector3 ballPos=Ball.Instance.transform.position;
		Vector3 fieldCenterPos=fieldCenter.transform.position;
		ballPos.y=fieldCenterPos.y;
		Vector3 boundaryPos=boundary.transform.position;
		boundaryPos.y=fieldCenterPos.y;
		bool crossedBoundary=false;

		// On a played ball, this waits until a fielder touches the ball, the ball crosses the
		// boundary radius, or the stumps are hit.
		if(missed==false){
			crossedBoundary=Vector3.Distance(ballPos,fieldCenterPos) > Vector3.Distance(fieldCenterPos,boundaryPos);
			while (!Fielder.FielderCollided && !crossedBoundary && !CollisionStump.collidedStumps) {
				yield return new WaitForEndOfFrame();
				ballPos=Ball.Instance.transform.position;
				ballPos.y=fieldCenterPos.y;
				crossedBoundary=Vector3.Distance(ballPos,fieldCenterPos) > Vector3.Distance(fieldCenterPos,boundaryPos);
			}

		}else{
			// On a missed ball, this waits until the stumps are hit or the ball's z falls to one
			// unit below the field centre's z. A non-wide that never hit the stumps is then given
			// broken stumps.
			while(!CollisionStump.collidedStumps && Ball.Instance.gameObject.transform.position.z > fieldCenter.position.z - 1.0f){
				yield return new WaitForEndOfFrame();
			}

			if(!CollisionStump.collidedStumps && !wideBall){
				CollisionStump.Instance.breakStumps();
			}
		}

		if(crossedBoundary && AudioManagerTest.getInstance()!=null)
			AudioManagerTest.getInstance().playMinigameSound(AudioManagerTest.MinigameSounds.BOUNDARY);

		// The ball is dead at this point: fielders are called off, the hit is stopped, and the
		// ball is reset and hidden.
		fielderAI.cancelFielders();
		Ball.Instance.stopHit();
		yield return StartCoroutine(Ball.Instance.reset());
		Ball.Instance.gameObject.SetActive(false);

		// Waits for the batsman to stop running, unless the ball was airborne, crossed the
		// boundary or hit the stumps. Only then is the result declared, followed by a 0.7 s pause.
		while (Batsman.isRunning && !Ball.Instance.isOnAir && !crossedBoundary && !CollisionStump.collidedStumps) {
			yield return new WaitForEndOfFrame();
		}
		declareRun();
		yield return new WaitForSeconds(0.7f);

		eventCommon.trigger();
	}

	void Update(){
		if (Input.GetMouseButtonUp(0)) {
			isTapped=true;
		}

		if(lookAtBall){
			animCamera.transform.LookAt(Ball.Instance.transform.position);
		}
	}

	public IEnumerator waitForAnim(){
		animFinished=false;
		while(!animFinished){
			yield return new WaitForEndOfFrame();
		}
	}

	public void eventAnimDelivery(){
		animFinished=true;
	}

	/// <summary>
	/// Shows the tap prompt, ignores any tap made earlier, and triggers eventCommon on the next
	/// mouse release.
	/// </summary>
	IEnumerator waitForTap(){
		textTapToStart.gameObject.SetActive(true);
		isTapped=false;
		while(!isTapped){
			yield return new WaitForEndOfFrame();
		}
		textTapToStart.gameObject.SetActive(false);
		eventCommon.trigger();
	}

	/// <summary>
	/// Plays one full ball. autoSimScore is passed through to the aim UI, and canvasMinigame, if
	/// given, is hidden after the post-ball delay.
	/// </summary>
	public IEnumerator Flow(Routine routine,int autoSimScore,GameObject canvasMinigame){
		isTutorialOn = MatchSim.Instance.isTutorialOn;


		if(enableAnalytics){
			CCAnalytics.Instance.logTimedEventStart(CC_EVENTS_BOWLING.BOWLING.ToString());
		}

		if(isTutorialOn && !TutorialV1.getInstance().checkTutorialCompleteBowling() && !TutorialV1.getInstance().bowlingTutorialDone && TutorialV1.getInstance().bowlingSuccessMode){
			TutorialV1.getInstance().enableSuccessPanelVisibility(true);
		}

		resetInnings();
		Batsman.resetAllBatsman();
		Stump.resetALL();

		fielderAI.resetDirectly();
		routineSingleBall.reset();

		Ball.Instance.setTrail(trailType);

		// This sets global gravity. Both launch-force formulas below read Physics.gravity, so they
		// depend on this value.
		Physics.gravity=new Vector3(0f,-3f,0f);
		bowlArea.gameObject.SetActive(false);

		float ba = CommonInfo.Instance.bowler.gameObject.GetComponent<UnityEngine.NavMeshAgent>().acceleration;
		float bs = CommonInfo.Instance.bowler.gameObject.GetComponent<UnityEngine.NavMeshAgent>().speed;
		Ball.Instance.gameObject.SetActive(false);
		missed=false;
		GameObject ball=Ball.Instance.gameObject;

		textRun.enabled=false;
		if(switchCamera){
			cameraContainer.gameObject.SetActive(true);
			cameraTopView.gameObject.SetActive(false);
		}

		yield return routine.runTask(resetBall(),eventCommon);
		ball.SetActive(false);

		cameraContainer.transform.rotation=rotationCameraStart;
		cameraContainer.transform.position=positionCameraStart;

		// During an unfinished bowling tutorial, the first ball shows the tutorial directly. Later
		// balls first show a confirmation popup, polled one frame at a time, and replay the
		// tutorial only if the player chooses to continue.
		if(isTutorialOn && !TutorialV1.getInstance().checkTutorialCompleteBowling() && !TutorialV1.getInstance().bowlingTutorialDone){
			if(!tutorialFirstTime){
				TutorialV1.getInstance().enableSuccessPanelVisibility(false);
				TutorialConfirmationPopup.getInstance().tutorialConfirmPopup.SetActive(true);
				TutorialConfirmationPopup.getInstance().confirmationDone=false;
				while(!TutorialConfirmationPopup.getInstance().confirmationDone){
					yield return routine.runTask(CCUtility.Instance.skipFrame());
				}
				TutorialV1.getInstance().enableSuccessPanelVisibility(true);
				if(TutorialConfirmationPopup.getInstance().tutorialContinueDecision){
					yield return routine.runTask(TutorialRoutine(), eventCommon);
				}
			}else{
				tutorialFirstTime=false;
				yield return routine.runTask(TutorialRoutine(), eventCommon);
			}
		}
		// The bat-pose trigger is sent one frame after the bowling camera trigger.
		switchCameraAnim("switchBowl",1f);
		base.StartCoroutine (switchBatPose ());

		yield return routine.runTask(bowlerGoToPitch(),eventCommon);

		bowlArea.gameObject.SetActive(true);

		if(AudioManagerTest.getInstance()!=null)
			StartCoroutine(AudioManagerTest.getInstance().focusStart());

		// Copies the bowler's stats into the aim UI before it runs.
		uiHitMarker.isTutorialOn = isTutorialOn;
		uiHitMarker.skillAccuracy = skillAccuracy;
		uiHitMarker.skillSwing = skillSwing;
		uiHitMarker.formBowling = formBowling;
		uiHitMarker.formBowlingLive = formBowlingLive;
		uiHitMarker.numMatches = numMatches;

		// wicketTaken is multiplied by a per-wicket term taken from the average of the two skills,
		// and a base term from the same average is added. Both terms are cast to int.
		variable_cv_required = wicketTaken*(int)Utility.range(0, 100, 10f,  2f, skillAccuracy*.5f + skillSwing*.5f) + (int)Utility.range(0, 100, 10f,  0f, skillAccuracy*.5f + skillSwing*.5f);

		yield return routine.runFlow(uiHitMarker.FlowStartUI(routine.SubRoutine, autoSimScore, routineSingleBall));

		if(AudioManagerTest.getInstance()!=null)
			StartCoroutine(AudioManagerTest.getInstance().focusRelease());
		
		bowlArea.gameObject.SetActive(false);
		Vector3 targetPoint=uiHitMarker.hitPoint;
		
		// A zero hit point from the aim UI marks a no-ball, and the ball is aimed at CommonInfo's
		// noBall position instead.
		if(uiHitMarker.hitPoint==Vector3.zero){
			targetPoint=CommonInfo.Instance.noBall.position;
			noBall = true;
		}else{
			noBall = false;
		}
		if(MatchSim.Instance != null){
			MatchSim.Instance.noBall = noBall;
		}

		Vector3 force=new Vector3();

		// Solves projectile motion: flight time is distance / 4.5, and force is mass × the launch
		// velocity (d − ½·g·t²) / t that reaches the target after t seconds. For example, d = 9
		// gives t = 2, and with gravity (0, −3, 0) that adds +6 upward before dividing by 2.
		Vector3 ballDisplacement=targetPoint-routineSingleBall.bowlerBallDelivery.GetComponent<Bowler>().bowlerBall.transform.position;
		float pitchTime=0.25f;
		float strength=ballDisplacement.magnitude;

		pitchTime=strength/4.5f;

		float ballMass=Ball.Instance.rigidbody.mass;
		force=ballMass/pitchTime*(ballDisplacement-0.5f*Physics.gravity*pitchTime*pitchTime);

		routineSingleBall.bowlerBallDelivery.GetComponent<Bowler>().force=force;

		Ball.Instance.setSwing(uiHitMarker.totalRotation);
		Ball.Instance.trailRender.time = trailBowlTime;
		
		yield return routine.runFlow(routineSingleBall.FlowBowlUserDelivery(routine.SubRoutine, CommonInfo.Instance.batPos.position.z));
		uiHitMarker.HitMarker.SetActive(false);

		// Wide detection uses the ball's x after delivery against the UI's min/max hit positions.
		// A no-ball is never a wide.
		if(!noBall){
			if(Ball.Instance.transform.position.x >= uiHitMarker.maxHitPos.position.x || Ball.Instance.transform.position.x <= uiHitMarker.minHitPos.position.x) {
				wideBall = true;
			}else{
				wideBall = false;
			}
		}else{
			wideBall = false;
		}
		float accuracy=uiHitMarker.accuracy;
		// The perfect-accuracy card overrides the measured aim accuracy.
		if(enableCardEffect && CardEffect.Instance.getActiveCardEffect(Cards.ActiveCards.PERFECT_ACCURACY_METER_BOWLING)){
			accuracy = 1.0f;
		}
		float loft=uiHitMarker.loft;
		// Skill is weighted 70% accuracy and 30% swing.
		float ps = skillAccuracy*0.7f + skillSwing*0.3f;
		float bf = formBowling;
		float lbf = formBowlingLive;
		float gameSwing = uiHitMarker.getSwingPercentile();

		// The batting position comes from MatchSim's striker when a match is running, otherwise
		// from the inspector.
		int battingOrder;
		if(MatchSim.Instance != null){
			battingOrder = MatchSim.Instance.strikeEndID;
		}else{
			battingOrder = opponentBattingOrder;
		}
		
		if(enableAnalytics){
			CCAnalytics.Instance.logEventWithParams(CC_EVENTS.Bowling.ToString(), new Dictionary<string, long>{
				{CC_EVENTS_BOWLING.SWING.ToString(), (long)uiHitMarker.totalRotation }
			});
		}

		float cBattingOrder = Utility.range(0, 9, 0, 1f, battingOrder);
		float cGameSwing = gameSwing;

		// cSkills is a 0–1 score. For example, with ps 80, bf 50 and lbf 100 it is (64 + 0.75 ×
		// 16) / 100 = 0.76.
		float cSkills = (ps*0.8f + ((bf/100)*0.5f + (lbf/100)*0.5f) *(ps*0.2f))/100;

		float w = Utility.range(0f, 1f, 0.3f, 0.49f, cSkills);
		// w is a weight derived from cSkills that blends skill and batting order against aim
		// accuracy, which gets the remaining 1 − w.
		float cv = (cSkills*0.9f + cBattingOrder*0.1f)*w + accuracy*(1.0f-w);

		// cv is capped at 1 before scaling to 100. The card multiplier and the penalty are applied
		// afterwards, so the final cv can exceed 100 or go below zero.
		cv = Mathf.Min(1f, cv*Utility.range(0f, 1f, 1f, 1.33f, cGameSwing));
		cv*=100.0f;

		if(enableCardEffect){
			float cardEffect = CardEffect.Instance.getMatchCardEffect(Cards.MatchCards.CV_BOOST_BOWLING);
			cv*=cardEffect;
		}

		cv-=variable_cv_required;

		if(enableAnalytics){
			CCAnalytics.Instance.logEventWithParams(CC_EVENTS.Bowling.ToString(), new Dictionary<string, string>{
				{CC_EVENTS_BOWLING.BALL_HITS_MARKER.ToString(), ""+HitMarkerCollision.hitWithMarker}
			});
		}

		// A bowled attempt needs a hit cluster that allows bowling out, a BLUE marker and cv of at
		// least 80. A wide comes next. Any other ball is played by the AI after the trail and the
		// ball are reset and the fielder flag and stumps are cleared.
		if(HitMarkerCollision.hitWithCluster != null && 
			HitMarkerCollision.hitWithCluster.isBoldOutPossible && 
			HitMarkerCollision.hitWithMarker == HitMarkerCollision.MarkerType.BLUE && cv >= 80){
			missed=true;
			animBatsman1.SetTrigger("switchStraight");
		}else if(wideBall){ // if the ball is wideball
			missed=true;
			if(Ball.Instance.transform.position.x < CommonInfo.Instance.fieldCenter.position.x ){
				animBatsman1.SetTrigger("switchLeg");
			}else{
				animBatsman1.SetTrigger("switchOff");
			}
			Stump.resetALL();
		}else{ // if ball is not any of the above
			Ball.Instance.setTrail(0);
			Ball.Instance.trailRender.time = 0f;
			yield return routine.runTask(resetBall(),eventCommon);
			Fielder.FielderCollided=false;
			Stump.resetALL();
			hitBallAI(HitMarkerCollision.hitWithMarker,HitMarkerCollision.hitWithCluster,loft,accuracy,cv);
			Ball.Instance.startHit();
			fielderAI.callUponFielders();
			cameraAnimRunning=true;
			StartCoroutine(CommonInfo.Instance.batsman.GetComponent<Batsman>().startRBW());
		}



		yield return routine.runTask(waitForBallEnd(),eventCommon);

		if(enableCardEffect){
			MatchSim.Instance.CanvasActiveCardMinigame.gameObject.SetActive (false);
			MatchSim.Instance.CanvasActiveCardMiniGameCardImageSet(Cards.ActiveCards.NONE);
		}

		// Only legal deliveries add to the tutorial success count.
		if(isTutorialOn){
			if(TutorialV1.getInstance().bowlingSuccessMode && !noBall){
				TutorialV1.getInstance().bowlingSuccessCount++;
				TutorialV1.getInstance().updateBowlingSuccessTexts();
			}
			if(TutorialV1.getInstance().checkTutorialCompleteBowling()){
				TutorialV1.getInstance().bowlingTutorialDone = true;
			}
		}

		// On a wicket, the illustration shown depends on isBoldOut from declareRun: bowled or
		// caught.
		if(runLastBall==-1){
			AudioManagerTest.getInstance().crowdCheer();

			yield return routine.runTask(delay(timeAfterWicket),eventCommon);

			if(canvasMinigame!=null)
				canvasMinigame.SetActive(false);

			if(isTutorialOn){
				TutorialV1.getInstance().enableSuccessPanelVisibility(false);
			}

			if(IllustrationScript.Instance != null){
				if(isBoldOut){
					yield return routine.runFlow(IllustrationScript.Instance.playIllustrationRoutine(routine.SubRoutine, IllustrationScript.IllustrationType.BOWLED));
				}else{
					yield return routine.runFlow(IllustrationScript.Instance.playIllustrationRoutine(routine.SubRoutine, IllustrationScript.IllustrationType.CATCHOUT));
				}
			}

		}else{
			yield return routine.runTask(delay(timeAfterDotSingle),eventCommon);
			if(canvasMinigame!=null)
				canvasMinigame.gameObject.SetActive(false);
		}

		if(isTutorialOn){
			TutorialV1.getInstance().enableSuccessPanelVisibility(false);

			if(TutorialV1.getInstance().checkTutorialCompleteBowling() && TutorialV1.getInstance().bowlingCompleteDisplayed == false){
				yield return routine.runTask(TutorialV1.getInstance().bowlingCompleteRoutine());
			}
		}

		// Returns fielders, batsmen, swing and camera to their starting state for the next ball.
		fielderAI.reset();
		fielderAI.resetDirectly();
		Batsman.resetAllBatsman();
		Ball.Instance.setSwing(0f);
		lookAtBall=false;
		
		animCamera.SetTrigger("switchToStart");
		textRun.enabled=false;
	}

	IEnumerator TutorialRoutine(){
		yield return new WaitForSeconds(1f);
		TutorialV1.getInstance().activateBowlingSuccessMode();
		yield return StartCoroutine(Tutorials.Instance.showTutorial(TutorialResources.TutResType.BOWLING));
		eventCommon.trigger();
	}

	IEnumerator switchBatPose(){
		yield return new WaitForEndOfFrame();
		animBatsman1.SetTrigger ("switchBatPose");
	}

	/// <summary>
	/// The result depends only on accuracy being above 0.3.
	/// </summary>
	bool checkGoodPerformance(float loft,float accuracy){
		if(accuracy > 0.3f){
			return true;
		}
		return false;
	}

	void switchCameraAnim(string animName, float speed){
		cameraAnimRunning=true;
		animCamera.speed=speed;
		animCamera.SetTrigger(animName);
	}

	IEnumerator bowlerGoToPitch(){
		yield return StartCoroutine(routineSingleBall.BowlUserRunToBall());
		eventCommon.trigger();
	}

	IEnumerator bowlerActDelivery(){
		yield return StartCoroutine(routineSingleBall.BowlUserActDelivery());
		eventCommon.trigger();
	}

	public void onCameraAnimFinished(){
		cameraAnimRunning=false;
	}

	/// <summary>
	/// Zooms the camera container back along the view's reverse direction, nudged up and toward +z,
	/// and then switches to the top view if switchCamera is set.
	/// </summary>
	void animateCameraAfterHit(){

		Vector3 direction=-1.0f*cameraView.transform.forward;
		direction.y+=0.12f;
		direction.z+=0.1f;

		CameraRotate.zoomOut(cameraContainer,direction,zoomOutTime,7.2f);
		if(switchCamera){
			cameraContainer.gameObject.SetActive(false);
			cameraTopView.gameObject.SetActive(true);
		}
	}

	/// <summary>
	/// Chooses where the AI hits the ball, plus randomVar, which scales flight time per unit
	/// distance (larger means a higher, slower arc). It sets the batsman's shot animation and the
	/// result camera, then applies the hit impulse 0.14 s later.
	/// </summary>
	void hitBallAI(HitMarkerCollision.MarkerType markerType,BowlMarker.MarkerCluster markerCluster,float loft,float accuracy,float cv){


		Vector3 ballPos = Ball.Instance.transform.position;
		Vector3 batPos = CommonInfo.Instance.batPos.position;
		bool isBatmanFacingBowler=	ballPos.x > batPos.x ?  false : true;
		float randomVar=-1;
		Vector3 target = Vector3.zero;




		randomVar = 0.3f;



		currentMarkerType=markerType;
		bool playGapShot = false;


		// The no-boundaries card sends every shot through the BLUE branch.
		if(enableCardEffect && CardEffect.Instance.getActiveCardEffect(Cards.ActiveCards.NO_BOUNDARIES_BOWLING)){
			playGapShot = true;
		}

		string aiHitType;
		if(markerType==HitMarkerCollision.MarkerType.BLUE || playGapShot){
			// With low cv the AI blocks the ball into a short random point on the half of the
			// field matching the ball's side. The first distVar and radVar values are replaced by
			// 0.025 and 0.05 before use.
			if(cv<70.0f){
				float distVar = 0.07f;
				float radVar = 0.02f;
				
				distVar = 0.025f;
				radVar = 0.05f;
				aiHitType = "block forOut";
				Vector3 ballPosOnBowling = Ball.Instance.transform.position;
				if(ballPosOnBowling.x < CommonInfo.Instance.fieldCenter.position.x){
					target = CCUtility.Instance.getRandomPoint(180, 360, distVar, radVar);
				}else{
					target = CCUtility.Instance.getRandomPoint(0, 180, distVar, radVar);
				}
				randomVar = UnityEngine.Random.Range(0.3f, 0.35f);
			}else{
				aiHitType = "for_catch";
				if(ballPos.x < CommonInfo.Instance.fieldCenter.position.x){
					CCUtility.Instance.selectFielder(ref target,HitMarkerCollision.angleZone1Static, HitMarkerCollision.angleZone2Static);
				}else{
					CCUtility.Instance.selectFielder(ref target,HitMarkerCollision.angleZone1Static, HitMarkerCollision.angleZone2Static);
				}

				Vector3 ballPositionNormalized = Ball.Instance.transform.position;
				ballPositionNormalized.y = target.y; 
				float originalMagnitude=Vector3.Distance(ballPositionNormalized,target);
				float distanceToHit = originalMagnitude * UnityEngine.Random.Range(0.75f, 1);
				Vector3 direction = (target - ballPositionNormalized);
				target = direction.normalized * distanceToHit + ballPositionNormalized;
				CCUtility.Instance.addGlitchToVector(UnityEngine.Random.Range(0.01f, 1f), 0.5f, true, ref target);

				randomVar=UnityEngine.Random.Range(0.4f,0.5f);
			}
		}
		else if(markerType==HitMarkerCollision.MarkerType.RED && !playGapShot){
			// Integer Random.Range(0, 100) yields 0–99. A six happens only when cv < 30 and the
			// roll is below 70, which is 70% of those balls. Every other RED ball becomes a gap
			// shot for four.
			float hitRoll = UnityEngine.Random.Range(0, 100);
			bool hitSuccess = false;
			if(cv < 30){
				if(hitRoll < 70){
					hitSuccess = true;
				}
			}else{
				hitSuccess = false;
			}

			if(!hitSuccess){
				float angleVar = 0.05f;
				float distVar = 0.015f;
				float hitPercent = UnityEngine.Random.Range(0, 100);

				if(cv < 30){
					distVar = 0.6f;
					angleVar = 0.90f;
					randomVar = UnityEngine.Random.Range(0.22f, 0.3f);
					aiHitType = "lofted";
				}else if(cv < 50){
					distVar = 0.7f;
					angleVar = 0.30f;
					randomVar = UnityEngine.Random.Range(0.15f, 0.2f);
					aiHitType = "semi lofted";
				}else{
					distVar = 0.025f;
					angleVar = 0.30f;
					randomVar = UnityEngine.Random.Range(0.15f, 0.13f);
					aiHitType = "ground";
				}
				aiHitType += " for4";
				CCUtility.Instance.playGapShotBetweenAngles(ballPos, ref target, HitMarkerCollision.angleZone1Static, HitMarkerCollision.angleZone2Static, angleVar, distVar);
			}
			else {
				// The six target lies just past the boundary radius (0–1 extra), toward −x or +x
				// by ball side with a random z tilt, measured from the field centre.
				float distance = Vector3.Distance(CommonInfo.Instance.boundaryPos.position, CommonInfo.Instance.fieldCenter.position) + UnityEngine.Random.Range(0, 1f);
				
				if(ballPos.x < CommonInfo.Instance.fieldCenter.position.x){
					target.Set(-1f, 0f, UnityEngine.Random.Range(-1f, 1f));
				}else{
					target.Set(1f, 0f, UnityEngine.Random.Range(-1f, 1f));
				}
				
				target.Normalize();
				target *= distance;

				randomVar=UnityEngine.Random.Range(0.3f,0.45f);
				target = CommonInfo.Instance.fieldCenter.position + target;
				aiHitType = "forSIX";
			}
		}else{
			// For other markers, cv falls into tiers (>90, >80, >60, >40, else), and each tier
			// rolls 0–99 to pick a shot type. For example, at cv 85, 0–19 blocks, 20–59 is
			// semi-lofted and 60–99 is lofted. Blocks limit the angle zone to the ball's half of
			// the field.
			float angleVar = 0.02f;
			float distVar = 0.07f;
			
			float hitFactor = UnityEngine.Random.Range(0, 100);

			int angleZone1 = HitMarkerCollision.angleZone1Static;
			int angleZone2 = HitMarkerCollision.angleZone2Static;
			target = CCUtility.Instance.getRandomPoint(angleZone1, angleZone2, distVar, angleVar);

			if(cv > 90){
				float shotRoll = UnityEngine.Random.Range(0, 100);

				if(shotRoll < 20){
					aiHitType = "block";
					angleVar = 0.05f;
					distVar = 0.025f;
					randomVar = UnityEngine.Random.Range(0.3f, 0.35f);
					textDebugMarker.text += " block";

					if(ballPos.x < CommonInfo.Instance.fieldCenter.position.x){
						angleZone1 = 0+180;
						angleZone2 = 180+180;
					}else{
						angleZone1 = 0;
						angleZone2 = 180;
					}


				}else if(shotRoll < 40){
					aiHitType = "semi lofted";
					angleVar = 0.6f;
					distVar = 0.1f;
					randomVar = Utility.range(90, 100, 0.20f, 0.29f, cv);
					textDebugMarker.text += " semi";
				}else{
					aiHitType = "lofted";
					angleVar = 0.45f;
					distVar = 0.81f;
					randomVar = Utility.range(90, 100, 0.36f, 0.5f, cv);
					textDebugMarker.text += " loft";
				}
			}else if(cv > 80){
				int shotRoll = UnityEngine.Random.Range(0, 100);

				if(shotRoll < 20){
					aiHitType = "block";
					angleVar = 0.05f;
					distVar = 0.025f;
					randomVar = UnityEngine.Random.Range(0.3f, 0.35f);
					textDebugMarker.text += " block";

					if(ballPos.x < CommonInfo.Instance.fieldCenter.position.x){
						angleZone1 = 0+180;
						angleZone2 = 180+180;
					}else{
						angleZone1 = 0;
						angleZone2 = 180;
					}


				}else if(shotRoll < 60){
					aiHitType = "semi lofted";
					angleVar = 0.6f;
					distVar = 0.1f;
					randomVar = Utility.range(80, 90, 0.18f, 0.26f, cv);
					textDebugMarker.text += " semi";
				}else{
					aiHitType = "lofted";
					angleVar = 0.53f;
					distVar = 0.85f;
					randomVar = Utility.range(80, 90, 0.34f, 0.45f, cv);
					textDebugMarker.text += " loft";
				}
			}else if(cv > 60){
				int shotRoll = UnityEngine.Random.Range(0, 100);
				if(shotRoll < 40){
					aiHitType = "block";
					angleVar = 0.05f;
					distVar = 0.025f;
					randomVar = UnityEngine.Random.Range(0.3f, 0.35f);
					textDebugMarker.text += " block";

					if(ballPos.x < CommonInfo.Instance.fieldCenter.position.x){
						angleZone1 = 0+180;
						angleZone2 = 180+180;
					}else{
						angleZone1 = 0;
						angleZone2 = 180;
					}
				}else if(shotRoll < 70){
					aiHitType = "ground shot";
					angleVar = 0.1f;
					distVar = 0.025f;
					randomVar = Utility.range(60, 80, 0.25f, 0.30f, cv);
					textDebugMarker.text += " ground";
				}else if(shotRoll < 90){
					aiHitType = "semi lofted";
					angleVar = 0.6f;
					distVar = 0.1f;
					randomVar = Utility.range(60, 80, 0.18f, 0.25f, cv);
					textDebugMarker.text += " semi";
				}else{
					aiHitType = "lofted";
					angleVar = 0.6f;
					distVar = 0.9f;
					randomVar = Utility.range(60, 80, 0.32f, 0.42f, cv);
					textDebugMarker.text += " loft";
				}
			}else if(cv > 40){
				int shotRoll = UnityEngine.Random.Range(0, 100);
				if(shotRoll < 30){
					aiHitType = "ground";
					angleVar = 0.1f;
					distVar = 0.025f;
					randomVar = Utility.range(40, 60, 0.20f, 0.30f, cv);
					textDebugMarker.text += " ground";
				}else if(shotRoll < 60){
					aiHitType = "semi lofted";
					angleVar = 0.6f;
					distVar = 0.1f;
					randomVar = Utility.range(40, 60, 0.15f, 0.21f, cv);
					textDebugMarker.text += " semi";
				}else{
					aiHitType = "lofted";
					angleVar = 0.6f;
					distVar = 0.9f;
					randomVar = Utility.range(40, 60, 0.25f, 0.35f, cv);
					textDebugMarker.text += " loft";
				}
			}else{
				//20 % ground, 30% semilofted, 50 % lofted
				int shotRoll = UnityEngine.Random.Range(0, 100);
				if(shotRoll < 20){
					aiHitType = "ground";
					angleVar = 0.1f;
					distVar = 0.025f;
					randomVar = Utility.range(00, 40, 0.18f, 0.25f, cv);
					textDebugMarker.text += " ground";
				}else if(shotRoll < 50){
					aiHitType = "semi lofted";
					angleVar = 0.6f;
					distVar = 0.1f;
					randomVar = Utility.range(00, 40, 0.13f, 0.20f, cv);
					textDebugMarker.text += " semi";
				}else{
					aiHitType = "lofted";
					angleVar = 0.6f;
					distVar = 0.9f;
					randomVar = Utility.range(00, 40, 0.22f, 0.30f, cv);
					textDebugMarker.text += " loft";
				}
			}
			// The final target uses the zones and spreads set by the chosen tier.
			target = CCUtility.Instance.getRandomPoint(angleZone1, angleZone2, distVar, angleVar);
		}

		if(enableAnalytics){
			CCAnalytics.Instance.logEventWithParams(CC_EVENTS.Bowling.ToString(), new Dictionary<string, string>{
				{CC_EVENTS_BOWLING.AI_HIT_TYPE.ToString(), ""+aiHitType}
			});
		}

		shotType=CCUtility.Instance.calcShotType(CommonInfo.Instance.batPos.position,target);
		if(shotType == CommonInfo.ShotType.OFF){
			animBatsman1.SetTrigger("switchOff");

		}else if(shotType == CommonInfo.ShotType.LEG){
			animBatsman1.SetTrigger("switchLeg");

		}else if(shotType == CommonInfo.ShotType.STRAIGHT){
			animBatsman1.SetTrigger("switchStraight");
		}
		setCameraResultAnim(target);

		StartCoroutine(addForceAfterDelay(0.14f,target,ballPos,randomVar));
	}

	/// <summary>
	/// In test mode this plays the test trigger, marks the ball as a no-ball and returns.
	/// </summary>
	void setCameraResultAnim(Vector3 target){
		lookAtBall=true;

		if(isTestCameraAnim){
			switchCameraAnim(testCameraAnimTrigger,camSpeed);
			noBall = true;
			return;
		}

		float angle=CCUtility.Instance.calcShotAngle(CommonInfo.Instance.batPos.position,target);
		// The shot angle picks the camera set. Within 30° of straight, integer Random.Range gives
		// variants 4–6 if fielderAI.overBoundary and 1–3 otherwise.
		if(angle <= 30 || angle >= 330 ){ // straight
			if(fielderAI.overBoundary){
				switchCameraAnim("switchToST"+Random.Range(4,7),camSpeed);
			}
			else{
				switchCameraAnim("switchToST"+Random.Range(1,4),camSpeed);
			}
		}else if(angle > 30 && angle <= 180){ // off side
			// Two independent rolls split the choice about 33% / 44% / 23%, because the second
			// roll only runs when the first one fails. An angle of exactly 180 falls on this side.
			if(angle <= 60){
				if(UnityEngine.Random.Range(0,100) < 33){
					switchCameraAnim("switchToBOF",camSpeed); 
				}else if(UnityEngine.Random.Range(0,100) < 66){
					switchCameraAnim("switchToBTL",camSpeed); 
				}else{
					switchCameraAnim("switchToBOF1",camSpeed); 
				}
			}else{
				if(UnityEngine.Random.Range(0,100) < 33){
					switchCameraAnim("switchToLOF",camSpeed); 
				}else if(UnityEngine.Random.Range(0,100) < 66){
					switchCameraAnim("switchToLOF2",camSpeed); 
				}else{
					switchCameraAnim("switchToLOF1",camSpeed); 
				}
			}

			
		}else if(angle < 330 && angle > 180){ // leg  side
			if(angle <= 270){
				if(UnityEngine.Random.Range(0,100) < 50){
					switchCameraAnim("switchToLOM",camSpeed); 
				}else{
					switchCameraAnim("switchToLOM1",camSpeed); 
				}
			}else{
				if(UnityEngine.Random.Range(0,100) < 50){
					switchCameraAnim("switchToBOM",camSpeed); 
				}else{
					switchCameraAnim("switchToBOM1",camSpeed); 
				}
			}

		}
	}

	/// <summary>
	/// Uses the same projectile formula as the delivery, but flight time is distance ×
	/// timeMultiplier. For example, distance 10 × 0.3 gives t = 3, adding 13.5 upward before
	/// dividing by 3. ForceMode.Impulse makes the resulting velocity independent of mass.
	/// </summary>
	IEnumerator addForceAfterDelay(float delay, Vector3 target, Vector3 ballPos, float timeMultiplier){
		Vector3 impulse=new Vector3();
		yield return new WaitForSeconds(delay);

		Vector3 ballDisplacement=target-ballPos;
		float pitchTime=ballDisplacement.magnitude*timeMultiplier;

		float ballMass=Ball.Instance.rigidbody.mass;
		impulse=ballMass/pitchTime*(ballDisplacement-0.5f*Physics.gravity*pitchTime*pitchTime);

		Ball.Instance.trailRender.time=trailHitTime;
		Ball.Instance.rigidbody.AddForce(impulse, ForceMode.Impulse);
		if(AudioManagerTest.getInstance()!=null)
			AudioManagerTest.getInstance().playMinigameSound(AudioManagerTest.MinigameSounds.BAT_HIT);
	}

	/// <summary>
	/// accuracy is turned into error (1 − accuracy), and the offset is 1.5–3 × error, at least 0.1.
	/// For example, accuracy 0.2 gives error 0.8 and an offset of 1.2–2.4, which moves the point up
	/// by twice the offset and back by four times it in x and z.
	/// </summary>
	void addGlitchToHitPoint(float accuracy){
		float maxDistance=3;
		accuracy=1-accuracy;
		float dist = Mathf.Max(0.1f, UnityEngine.Random.Range(maxDistance*accuracy/2, maxDistance*accuracy));
		if(accuracy > 0.6f){
			uiHitMarker.hitPoint.y += 2*dist;
			uiHitMarker.hitPoint.x -= 4 * dist;
			uiHitMarker.hitPoint.z-=4*dist;
		} else if(accuracy > 0.2f){
			uiHitMarker.hitPoint.y -= dist;
		} else{
			uiHitMarker.hitPoint.y += dist;
		}
	}
}
