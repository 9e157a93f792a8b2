/*
 * Runs a timed contact minigame in which the player swipes across a 3D ball that an animator flies
 * toward the screen. StartListener sets up a round: it picks a random source and destination,
 * tunes speed and animation speed from autoSimScore, the swipe flag, form and match count, zeroes
 * gravity, shows the ball, and sets started after 0.5 s. Update then keeps this UI object over the
 * ball's projected position each frame and records the press, drag and release points, which
 * checkHit samples against the ball's screen circle. The smallest distance seen is kept in minD
 * and scored by calculatePerformance. finish restores gravity and time scale, hides the ball,
 * resets state and fires eventFinished.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


public class ContactListener : MonoBehaviour
{
    public TrafficLight trafficLight;
    public bool isTutorialOn;
    private bool started = false;
    private bool dragStarted;
    public GameObject trail;
    public Camera viewCamera;
    bool contactEnter;
    bool contactOut;
    Vector2 currentBallCenter = Vector2.zero;
    public GameObject line;
    Vector3 ballInitialPos;
    /// <summary>
    /// Score of the last attempt, from 0 (miss) to 100 (full contact); calculatePerformance also
    /// writes it directly.
    /// </summary>
    public float contactAccuracy;
    Vector3 initScale;
	public bool isCardeffectOn = true;
	public bool isAnalyticsOn =true;
    System.Collections.ArrayList touchPoints;
	bool touchStarted;
	[HideInInspector]
	public float swipePeriod;
	private bool ballInsideScreen;
	public bool applyScaling;
	public Camera cameraBall3D;
	public LayerMask layerMask;
	public Camera cameraMain;
	private bool isFinished;
	private Vector3 entry;
	private Vector3 exit;
	public RoutineEvent eventFinished = new RoutineEvent();
	public float skillPlacement;
	public float skillContact;
	public float formBatting;
	public float formBattingLive;
	public int numMatches;
	private Vector3 target;
	private Vector3 source;
	public bool isUserPlayed = false;
	public bool isTrainingOn = false;
	public int contactBallType = 0;
	/// <summary>
	/// Each list holds animation numbers from the 1–70 range that StartListener picks from.
	/// </summary>
	public int[] listEasyBalls = new int[]{1,2,3,7,9,15,17,20,21,28,29,32,33,34,36,37,40,41,46,49,51,53,57,62,63,65,70};
	public int[] listEasyBalls2 = new int[]{4,56};
	public int[] listMediumBalls = new int[]{6,8,10,14,16,19,24,25,26,30,38,39,42,47,50,52,54,58,60,61,66,67,68,69};
	public int[] listHardBalls = new int[]{5,11,12,13,18,23,27,31,43,44,45,48,59,64};
	public Animator AnimatorBall3D;
	private float timePrev;
	private Vector3 gravityPrev;
	public bool isTestTimeBall3D=false;
	private Vector3 startPosition = Vector3.zero;
	private Vector3 currentPosition = Vector3.zero;
	private Vector3 endPosition = Vector3.zero;
	private Vector3 contactStartPos = Vector3.zero;
	private Vector3 contactOutPos = Vector3.zero;
	/// <summary>
	/// Smallest ball-to-swipe distance in screen pixels seen this round; -1 means no sample has
	/// fallen inside the ball yet.
	/// </summary>
	private float minD = -1;
	public Vector3 torqueBall3D = new Vector3(100, 0, 0);
	public float speed =400f;
	public Transform ball3D;
	public float ball3DY = 0.3f;
	public float delZStart = 1000f;
	public float delayStart = 0.7f;

	[System.Serializable]
	public class ContactSourceTarget
	{
		public Transform source;
		public Transform[] destinations;
	}
	public float animSpeedTest = 0.75f;
	public AnimationCurve[] curveScales;
	public float timeBall3D = 1.3f;
	public float testTimeBall3D = 0.78f;
	public Transform canvas;
	/// <summary>
	/// Must be non-empty, and each pair needs at least one destination, because StartListener
	/// indexes both with Random.Range.
	/// </summary>
	public ContactSourceTarget[] sourceTargetPairs;

    void Start()
    {
		touchPoints = new System.Collections.ArrayList();
        ballInitialPos = transform.position;
        initScale = transform.localScale;
		ball3D.gameObject.SetActive(false);
    }

	/// <summary>
	/// Skips points closer than 0.1 px to the last stored one, so a finger held still adds no
	/// zero-length segments. The first point is always stored.
	/// </summary>
	void insertTouchPoint(Vector3 t)
	{
		if (touchPoints.Count > 0)
		{
			if (Vector3.Distance(t, (Vector3)touchPoints[touchPoints.Count-1]) > 0.1f)
			{
				touchPoints.Add(t);
			}
		}
		else
		{
			touchPoints.Add(t);
		}
	}
	
    void Update()
    {
		if (!started)
		{
			return;
		}
		// Projects the ball centre and a point one collider radius above it, so the screen-space
		// radius is the vertical pixel gap between the two projections.
		Vector3 ballScreenCenter = cameraBall3D.WorldToScreenPoint(ball3D.transform.position);
		Vector3 ball3DRadius = ball3D.transform.position;
		ball3DRadius.y += ball3D.transform.localScale.y*ball3D.GetComponent<SphereCollider>().radius;
		Vector3 ball3DRadiusScreenCenter = cameraBall3D.WorldToScreenPoint(ball3DRadius);
		float ball3DScreenRadius = Mathf.Abs((ball3DRadiusScreenCenter.y - ballScreenCenter.y));
		ballScreenCenter.z = 0;
		transform.position = ballScreenCenter;
		// Width is half the projected radius, so checkHit's hit radius (sizeDelta.x/2) is a
		// quarter of it. A 200 px projected radius gives a 25 px hit circle.
		GetComponent<RectTransform>().sizeDelta = new Vector2(ball3DScreenRadius/2, ball3DScreenRadius/2);
		Rect viewportRect = new Rect(0, 0, Screen.width, Screen.height);
		bool ballInScreen = viewportRect.Contains(transform.position);
		// ballInsideScreen latches once the ball has been on screen, so a ball that starts off
		// screen is not treated as having left it.
		if (ballInScreen)
		{
			ballInsideScreen = true;
		}

		if (!ballInsideScreen)
		{
			return;
		}
		// The round ends once the ball leaves the screen again or its animation passes 97%. The
		// score comes from the best distance so far, or 0 if the swipe never reached the ball.
		if (!ballInScreen || AnimatorBall3D.GetCurrentAnimatorStateInfo(0).normalizedTime >= 0.97f)
		{
			if (minD == -1)
			{
				contactAccuracy = 0;
			}
			else
			{
				contactAccuracy = calculatePerformance(minD);
			}
			finish();
			return;
		}
		
        if (Input.GetMouseButtonDown(0))
        {
			isUserPlayed = true;
			touchStarted = true;
			swipePeriod = 0;
			startPosition = Input.mousePosition;
			insertTouchPoint(startPosition);	
			Vector3 cp = getPointOnCanvas(Input.mousePosition);
			if(cp!=Vector3.zero){
				trail.transform.position = cp;
			}
			trail.gameObject.SetActive(true);
			checkHit(false);
        } else if (Input.GetMouseButton(0) && touchStarted) 
		{
			// While dragging, each frame's pointer position extends the path and the whole path is
			// checked again.
			currentPosition = Input.mousePosition;
			Vector3 bp = getPointOnCanvas(Input.mousePosition);
			if(bp!=Vector3.zero)
			{
				trail.transform.position = bp;
			}
			insertTouchPoint(currentPosition);
			swipePeriod += Time.deltaTime;
			checkHit(false);
        } else if (Input.GetMouseButtonUp(0) && touchStarted) {
			endPosition = Input.mousePosition;
			insertTouchPoint(endPosition);	
			Vector3 cp = getPointOnCanvas(Input.mousePosition);
			if(cp!=Vector3.zero)
			{
				trail.transform.position = cp;
			}
			trail.gameObject.SetActive(false);
			swipePeriod += Time.deltaTime;
			checkHit(true);
		}
    }
	/// <summary>
	/// Scans the stored path from the start on every call, so minD builds up across frames.
	/// inCorridor is local and starts false on each call.
	/// </summary>
	void checkHit(bool up)
	{
        currentBallCenter = (Vector2)transform.position;
		bool inCorridor = false;

		// Hit radius in screen pixels, a quarter of the projected ball radius (see Update).
		float tc = GetComponent<RectTransform>().sizeDelta.x/2;
		// A tap with no movement leaves a single point. It ends the round at once only if that
		// point is within the hit radius; otherwise the loop below does not run and the round
		// continues.
		if (up && touchPoints.Count == 1)//only release is called, have to check dist to closest point
		{
			Vector3 jp = transform.position;
			jp.z = ((Vector3)touchPoints[0]).z;
			float D = Vector3.Distance(jp, (Vector3)touchPoints[0]);
			if (D < tc)
			{
				contactAccuracy = calculatePerformance(D);
				swipePeriod = 0;
				finish();
				return;
			}
		}

		if (touchPoints.Count == 1)
		{
			Vector3 kp = transform.position;
			kp.z = ((Vector3)touchPoints[0]).z;
			float D = Vector3.Distance(kp, (Vector3)touchPoints[0]);
			if (D < tc)
			{
				if (D < minD || minD == -1)
				{
					minD = D;
				}
			}
		}

        // Walks each segment between consecutive points in steps of 15% of the hit radius. A 25 px
        // radius gives 3.75 px steps, so a 30 px segment is sampled 9 times.
        for (int i=0; i<=touchPoints.Count-2; ++i)
        {
			bool isTouch = false;
			float D = Vector3.Distance((Vector3)touchPoints[i], (Vector3)touchPoints[i+1]);
			float Z = tc*0.15f;
			Vector3 N = (Vector3)touchPoints[i+1] - (Vector3)touchPoints[i];
			N.Normalize();
			for (float j=0; j<=D; j+=Z)
			{
				Vector3 handlePoint = (Vector3)touchPoints[i] + N*j;
				Vector3 ballCenter = transform.position;
				ballCenter.z = handlePoint.z;
				float d = Vector2.Distance((Vector2)ballCenter, (Vector2)handlePoint);
				// Any sample inside the circle lowers minD. The first one inside records entry and
				// later ones update exit.
				if (d < tc)
				{
					if (d < minD || minD == -1)
					{
						minD = d;
					}
					if (!inCorridor)
					{
						entry = handlePoint;
					}
					else
					{
						exit = handlePoint;
					}
					inCorridor = true;
					isTouch = true;
				}
			}
			// The path entered the circle on an earlier segment but no sample of this segment is
			// inside, so the swipe has passed through the ball and the round is scored and ended.
			if (inCorridor && !isTouch)
			{
				Ray2D corridor = new Ray2D((Vector2)entry, (Vector2)exit);
				float smaller = calculatePerformance(minD);
				contactAccuracy = smaller;
				finish();
				break;
			}
			// On release the loop stops after the first segment. Its score uses minD, which the
			// drag-frame calls have already lowered over the whole path.
			if (up)
			{
				if (inCorridor)
				{
					float smaller = calculatePerformance(minD);
					contactAccuracy = smaller;
				}
				else
				{
					if (minD != -1)
					{
						contactAccuracy = calculatePerformance(minD);
					}
					else
					{
						contactAccuracy =0;
					}
				}
				finish();
				break;
			}
        }
	}
	/// <summary>
	/// Returns the first hit tagged CanvasPlacement in the order RaycastAll returns them.
	/// Vector3.zero means no such hit, and callers leave the trail where it is in that case.
	/// </summary>
	Vector3 getPointOnCanvas(Vector3 t)
	{
		RaycastHit[] hits = Physics.RaycastAll(cameraMain.ScreenPointToRay(t), Mathf.Infinity);
		foreach (var h in hits)
		{
			if (h.collider.tag == "CanvasPlacement")
			{
				return h.point;
			}
		}
		return Vector3.zero;
	}

	void finish()
	{
		trafficLight.gameObject.SetActive(false);
		float time;
		AnimatorStateInfo info = AnimatorBall3D.GetCurrentAnimatorStateInfo(0);
		time = info.normalizedTime;
		if (isAnalyticsOn) {
			// Logs how far through its animation the ball was at the end as a whole percentage:
			// normalizedTime 0.5 is sent as 50.
			CCAnalytics.Instance.logEventWithParams( CC_EVENTS.Batting.ToString(), new Dictionary<string, long> { { ""+CC_EVENTS_BATTING.CONTACT_TIME, (long)(time*100) } } );
		}

		if (AnimatorBall3D) {
			AnimatorBall3D.SetTrigger("switchIdle");
		}
		isFinished = true;
		// gravityPrev and timePrev are captured only in StartListener, so this restore assumes a
		// round was started first.
		Physics.gravity = gravityPrev;
		Time.timeScale = timePrev;
		ball3D.gameObject.SetActive(false);
		started = false;
		reset();
		RenderSettings.fog = true;
		eventFinished.trigger();
	}

    /// <summary>
    /// Turns a screen distance into a 0–100 score. A small inner circle counts as full contact, and
    /// the score falls linearly to 0 at the CircleCollider2D radius. The method also stores the
    /// result in contactAccuracy.
    /// </summary>
    float calculatePerformance(float distance)
    {
		float cs = skillContact;
		float fb = formBatting;
		float lfb = formBattingLive;
		// Contact skill gives 80% of the rating; the other 20% of the skill is scaled by the
		// average of both forms over 100. Skill 50, form 100, live form 0 gives 40 + 0.5 × 10 =
		// 45.
		float perfBatting = cs*0.8f + (fb/100*0.5f + lfb/100*0.5f)*(cs*0.2f);
		// The rating goes through Utility.range with bounds 0–100 and 0.02–0.1 to give the inner
		// circle's share of the collider radius.
		float smallTargetPercentage = Utility.range(0, 100, 0.02f, 0.1f, perfBatting);

		// The match card multiplies the inner share, and an active contact-boost card sets it to
		// 1, which forces a score of 100.
		if (isCardeffectOn) {
			float cardEffect = CardEffect.Instance.getMatchCardEffect(Cards.MatchCards.CONTACT_BALL_SPEED_BATTING);
			smallTargetPercentage *= cardEffect;
			if (CardEffect.Instance.getActiveCardEffect(Cards.ActiveCards.CONTACT_BOOST_BATTING))
			{
				smallTargetPercentage = 1f;
			}
		}
		
        if (smallTargetPercentage != 1f)
		{
			Utility.boundValueMinMax(ref smallTargetPercentage, 0f, 1f);
			float originalDist = GetComponent<CircleCollider2D>().radius;
			// Example: radius 50 and share 0.1 give an inner radius of 5. A distance of 20 becomes
			// 15, then 15 / 45 × 100 ≈ 33, so the score is about 67. A distance of 5 or less
			// scores 100 and one of 50 or more scores 0.
			distance = Mathf.Max(0, distance - originalDist*smallTargetPercentage);

			float percentContact = 0;
			percentContact = Mathf.Min(1, distance/((originalDist-originalDist*smallTargetPercentage)))*100;
	        contactAccuracy = Mathf.Max(0, 100 - percentContact);
		}
		else
		{
			contactAccuracy = 100;
		}

        Debug.LogWarning("contactAccuracy: " + contactAccuracy);

        return contactAccuracy;
    }

    private void reset()
    {
		trail.gameObject.SetActive(false);
		dragStarted = false;
		started = false;
        transform.position = ballInitialPos;
		touchPoints.Clear();
    }
	/// <summary>
	/// Sets up one round and enables input only after the traffic-light delay, a frame, an
	/// end-of-frame wait and a further 0.5 s. Each autoSimScore branch chooses speed, flight time
	/// and a base animation speed that is later remapped by match count.
	/// </summary>
	public IEnumerator StartListener(int autoSimScore, bool disUserSwipe)
	{
		trafficLight.reset();
		trafficLight.gameObject.SetActive(true);
		yield return new WaitForSeconds(delayStart);
		RenderSettings.fog = false;

		yield return 0;
		ballInsideScreen = false;
		float t = 1f;
		float scl = 1f;
        float animSpeed = 0.75f;
		// When user swiping is allowed, the fast setup is used whatever autoSimScore is. Integer
		// Random.Range calls exclude the upper bound, so 700–800 yields 700–799.
		if (!disUserSwipe) {
			speed = 1000f;
			scl = 0.7f;
			timeBall3D = 0.65f;
			animSpeed = Random.Range(0.9f, 1f);
		}
		else if (autoSimScore == -1) {
			speed = Random.Range(700, 800);
			scl = 0.7f;
			timeBall3D = 0.65f;
			animSpeed = Random.Range(0.8f, 0.9f);
		}
		else if (autoSimScore == 6 || autoSimScore == -2) {
			speed = Random.Range(400, 550);
			scl = 1f;
			timeBall3D = 1.3f;
			animSpeed = Random.Range(0.1f, 0.2f);
		}
		else if (autoSimScore == 4) {
			speed = Random.Range(450, 600);
			scl = 1f;
			timeBall3D = 1.15f;
			animSpeed = Random.Range(0.2f, 0.4f);
		}
		else {
			speed = Random.Range(500, 700);
			scl = Random.Range(1f, 0.8f);
			timeBall3D = Random.Range(0.9f, 1.1f);
			animSpeed = Random.Range(0.4f, 0.8f);
		}
		// speed is cut to 70%, then it and the flight time are scaled by a factor from
		// Utility.range over live form with bounds 20–80 and 1–1.4.
		speed *= 0.7f;
		float formBattingLive = 0f;
		formBattingLive = this.formBattingLive;
		float speedFactor = Utility.range(20f, 80f, 1f, 1.4f, formBattingLive);
		speed *= speedFactor;
		timeBall3D *= speedFactor;
		if (isTestTimeBall3D) {
			timeBall3D = testTimeBall3D;
		}
		// Clears the previous round's best distance and score before any input can arrive.
		minD = -1;
		contactAccuracy = 0;
		
		ball3D.rigidbody.isKinematic = true;
		ContactSourceTarget st = sourceTargetPairs[Random.Range(0, sourceTargetPairs.Length)];
		source = st.source.position;
		transform.position = source;
		yield return new WaitForEndOfFrame();
        isUserPlayed = false;
        touchStarted = false;
		Transform dest = st.destinations[Random.Range(0, st.destinations.Length)];
		target = dest.position;
		float dist = Vector3.Distance(target, source);
		t = dist/speed;
		// Saves gravity and the time scale so finish can restore them.
		gravityPrev = Physics.gravity;
		Physics.gravity = new Vector3(0,0,0);
		ball3D.gameObject.SetActive(true);
		ball3D.rigidbody.isKinematic = false;
		ball3D.rigidbody.velocity = Vector3.zero;
		ball3D.rigidbody.angularVelocity = Vector3.zero;
		// Places the ball on the canvas surface below the screen centre at ball3DY of the screen
		// height, then pushes it delZStart back along its local z.
		ball3D.transform.position = getPointOnCanvas(new Vector3(Screen.width/2f, Screen.height*ball3DY, 0));
		Vector3 p = ball3D.transform.localPosition;
		p.z += delZStart;
		ball3D.transform.localRotation = Quaternion.identity;
		ball3D.transform.localPosition = p;

		dist = Vector3.Distance(target, ball3D.transform.position);
		t = timeBall3D;
		Vector3 s3 = target - ball3D.transform.position;
		float m3 = ball3D.rigidbody.mass;
		Vector3 g = Physics.gravity*1;
		Vector3 impulse = m3/t*(s3 - 0.5f*g*t*t);
		
		torqueBall3D.x = Random.Range(-25,25);
		ball3D.rigidbody.angularVelocity = torqueBall3D;
		timePrev = Time.timeScale;
		isFinished = false;
		if (AnimatorBall3D) {
			float ps = skillPlacement*1f/2 + skillContact*1f/2;
			float bf = formBatting;
			float cv = formBattingLive*.2f + skillContact*.8f;

			float rawMinBall3DSpeed = 0.5f;
			float rawMaxBall3DSpeed = 0.85f;
			// The animation speed band depends on experience: first match 0.3–0.4, under 10
			// matches 0.4–0.6, later 0.5–0.85. Higher contact skill and live form shrink the match
			// count fed into Utility.range.
			if (numMatches == 0) {
				rawMinBall3DSpeed = 0.3f;
				rawMaxBall3DSpeed = 0.4f;
			}
			else if (numMatches < 10) {
				rawMinBall3DSpeed = Utility.range(0f, 10f, 0.4f, 0.5f, (float)numMatches*Utility.range(0f, 100f, 1f, 0.5f, cv));
				rawMaxBall3DSpeed = Utility.range(0f, 10f, 0.5f, 0.6f, (float)numMatches*Utility.range(0f, 100f, 1f, 0.5f, cv));
			}
			else {
				rawMinBall3DSpeed = Utility.range(10f, 50f, 0.5f, 0.6f, (float)numMatches*Utility.range(0f, 100f, 1f, 0.5f, cv));
				rawMaxBall3DSpeed = Utility.range(10f, 50f, 0.65f, 0.85f, (float)numMatches*Utility.range(0f, 100f, 1f, 0.5f, cv));
				if (rawMinBall3DSpeed > rawMaxBall3DSpeed) {
					rawMinBall3DSpeed = rawMaxBall3DSpeed;
				}
			}
			// The branch's base animSpeed, within 0–1, is passed through Utility.range with the
			// band as output bounds.
			animSpeed = Utility.range(0, 1, rawMinBall3DSpeed, rawMaxBall3DSpeed, animSpeed);

			AnimatorBall3D.speed = animSpeed;
			// card effect for speed
			if (isCardeffectOn) {
				float cardEffect = CardEffect.Instance.getMatchCardEffect(Cards.MatchCards.CONTACT_BALL_SPEED_BATTING);
				AnimatorBall3D.speed = AnimatorBall3D.speed * cardEffect;
			}
			// Integer Random.Range excludes the upper bound, so animNum is 1 to 70.
			contactBallType = Random.Range(1, (70+1));

			AnimatorBall3D.SetInteger("animNum", contactBallType);
			if (isAnalyticsOn) {
				CCAnalytics.Instance.logEventWithParams( CC_EVENTS.Batting.ToString(), new Dictionary< string,long> { { ""+CC_EVENTS_BATTING.CONTACT_BALL_TYPE, contactBallType } } );
			}
		}
		// In tutorial mode input is enabled after 0.1 s by TutorialRoutine instead of waiting for
		// the line below.
		if (isTutorialOn)
		{
			started = false;
            StartCoroutine(TutorialRoutine());
        }
		yield return new WaitForSeconds(0.5f);

		started = true;
		trafficLight.switchToGreen();
	}

    IEnumerator TutorialRoutine()
    {
        yield return new WaitForSeconds(0.1f);

        started = true;
        Debug.Log("Releaving");

        yield return 0;
    }
	/// <summary>
	/// Moves a transform from source toward target, each axis scaled by its own randomly chosen
	/// curve evaluated at elapsed seconds. It stops after duration or once finish sets isFinished.
	/// </summary>
	public IEnumerator tweenBall3D(Transform transform, Vector3 source, Vector3 target, AnimationCurve[] curvesX, AnimationCurve[] curvesY, AnimationCurve[] curvesZ, float duration)
	{
		Instantiate(CommonInfo.Instance.debugMarker, target, Quaternion.identity);
		Vector3 currentScale = transform.localScale;
		float cd = 0;
		Vector3 range = target - source;
		AnimationCurve curveX = getRandomCurve(curvesX);
		AnimationCurve curveY = getRandomCurve(curvesY);
		AnimationCurve curveZ = getRandomCurve(curvesZ);
		while (cd <= duration)
		{
			Vector3 del = new Vector3(curveX.Evaluate(cd)*range.x, curveY.Evaluate(cd)*range.y, curveZ.Evaluate(cd)*range.z);
			transform.position = source + del;
			yield return new WaitForEndOfFrame();
			cd += Time.deltaTime;
			Debug.LogError("CD: " + cd);
			if (isFinished)
			{
				break;
			}
		}
	}
	/// <summary>
	/// Picks one curve uniformly; the array must be non-empty.
	/// </summary>
	AnimationCurve getRandomCurve(AnimationCurve[] curves)
	{
		return curves[Random.Range(0, curves.Length)];
	}
}
