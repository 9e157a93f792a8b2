/*
 * Decides which fielders chase a hit ball and where they run. Once a hit is under way, a coroutine
 * waits for the ball to move. It then predicts where the ball lands and where its straight
 * horizontal path meets the circular boundary. It times each fielder to a catch point, a ground
 * intercept or the boundary, sorts the candidates and sends one or two of them after the ball. The
 * timing helpers flatten every point to the field centre's height and divide distance by speed,
 * and a test loop can fire shots over and over.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

public class FielderAI : MonoBehaviour
{
	/// <summary>
	/// One candidate for a chase: the fielder, his estimated arrival time in seconds, whether the
	/// target is a catch or a boundary save, and the point he should run to.
	/// </summary>
	class FielderChaseInfo{
		public Fielder f;
		public float time;
		public bool isForCatch;
		public bool isForBoundary;
		public Vector3 targetPoint;

		public FielderChaseInfo(Fielder f,float time, bool isForCatch,bool isForBoundary,Vector3 targetPoint){
			this.f = f;
			this.time = time;
			this.isForCatch = isForCatch;
			this.targetPoint = targetPoint;
			this.isForBoundary = isForBoundary;
		}
	}
	/// <summary>
	/// Orders candidates so that catches come first, then ground intercepts, then boundary chases,
	/// and within each group the earliest arrival comes first.
	/// </summary>
	class FielderComparer : IComparer {
		public FielderComparer(){
		}
		public int Compare(object x, object y) {
			FielderChaseInfo fx = (FielderChaseInfo)x;
			FielderChaseInfo fy = (FielderChaseInfo)y;
			if (fx.isForCatch && !fy.isForCatch) {
				return -1;
			} else if (!fx.isForCatch && fy.isForCatch) {
				return 1;
			} else {
				if(!fx.isForBoundary && fy.isForBoundary){
					return -1;
				}else if(fx.isForBoundary && !fy.isForBoundary){
					return 1;
				}else{
					// Times are compared in whole milliseconds. For example, 1.2 s against 1.5 s
					// gives 1200 - 1500 = -300, so the first one sorts ahead, while a gap under 1
					// ms truncates to 0 and counts as a tie.
					return (int)((fx.time * 1000) - (fy.time * 1000));
				}
			}
		}
	}
	/// <summary>
	/// Rebuilt on every call to dictateFielders and read only within that call.
	/// </summary>
	ArrayList fieldersToChase = new ArrayList();
	ArrayList lastFielders = new ArrayList();

	static FielderAI instance;
	public static FielderAI Instance { get { return instance; } }
	/// <summary>
	/// In the test loop, true fires manualForce every shot, and false fires a random force instead.
	/// </summary>
	public bool isManualForce=true;
	/// <summary>
	/// Cleared by both cancel methods.
	/// </summary>
	bool directionOn;
	Fielder lastFielder;
	// setup
	public FielderAI(){
		// A static handle to the most recently constructed component, which the static cancel
		// method depends on being set.
		instance = this;
	}
	// called when ball has been hit
	public void callUponFielders()
	{
		// Cleared before the coroutine starts, so that the chase decisions begin from a not-caught
		// state.
		Fielder.caughtBall = false;
		StartCoroutine( directFielders());
	}
	// reset all fielders to their orignal position and state
	public void reset(){
		lastFielder=null;
		Fielder[] f = GameObject.FindObjectsOfType<Fielder>();
		foreach( Fielder f1 in f)
		{
			f1.reset();
		}
	}
	public void resetDirectly(){
		lastFielder=null;
		Fielder[] f = GameObject.FindObjectsOfType<Fielder>();
		foreach( Fielder f1 in f)
		{
			f1.resetDirectly();
		}
	}
	/// <summary>
	/// Same as resetDirectly but usable without an instance, and it leaves lastFielder untouched.
	/// </summary>
	public static void resetDirectlyStatic(){
		Fielder[] f = GameObject.FindObjectsOfType<Fielder>();
		foreach( Fielder f1 in f)
		{
			f1.resetDirectly();
		}
	}
	public static void cancelFieldersStatic(){

		// Needs a component to have been constructed already, since it reads the static instance.
		instance.directionOn = false;

		Fielder[] fields = GameObject.FindObjectsOfType<Fielder>();
		foreach (Fielder field in fields)
		{
			field.cancelChase();
		}
	}
	// callback to stop all fielder action using cancel fn
	public void cancelFielders()
	{
		directionOn = false;

		Fielder[] fields = GameObject.FindObjectsOfType<Fielder>();
		foreach (Fielder field in fields)
		{
			field.cancelChase();
		}
	}
	// start
	void Start () 
	{
		if (testFielders) {
			StartCoroutine (routineTestFielders());
		}
	}
	IEnumerator testBoundaryRange()
	{
		yield return new WaitForSeconds(5);
		Vector3 targetOrigin = CommonInfo.Instance.boundaryPos.position;
		// Places 360 debug markers, one per degree, by rotating the boundary marker around the
		// field centre to trace the boundary circle.
		for(int i=0;i<360;i++){
			Vector3 tp = CCUtility.RotatePointAroundPivot(targetOrigin , CommonInfo.Instance.fieldCenter.position, Quaternion.Euler(0,i,0));
			Instantiate(CommonInfo.Instance.debugMarker,tp,Quaternion.identity);	
		}
	}
	/// <summary>
	/// The fields below drive the repeating test shot loop, which Start launches only when
	/// testFielders is set.
	/// </summary>
	public bool testFielders;
	public Vector3 manualForce;
	public float maxForce;
	public float minForce;
	public Animator testAnimCamera;
	public string testCameraString;
	/// <summary>
	/// Loops forever: it places the ball at the bat, applies a force, and starts the hit, the
	/// fielders and the batsman. It waits until a fielder collides or the ball passes the boundary
	/// radius, then hides the ball, waits 3 s, resets everyone, and after 1 s more resets the
	/// camera.
	/// </summary>
	IEnumerator routineTestFielders(){
		yield return new WaitForSeconds(5);
		float trailTime = Ball.Instance.trailRender.time;
		while(true){
			Ball.Instance.gameObject.SetActive(true);

			yield return StartCoroutine(Ball.Instance.reset());
			// The trail is zeroed while the ball is moved to the bat and restored after the force
			// is applied, so the jump leaves no streak.
			Ball.Instance.trailRender.time = 0;
			Ball.Instance.transform.position = CommonInfo.Instance.batPos.position;
			if (isManualForce) {
				Ball.Instance.rigidbody.AddForce (manualForce);
				Ball.Instance.trailRender.time = trailTime;
				Time.timeScale = 1;
				Ball.Instance.startHit ();
				callUponFielders ();
				StartCoroutine (CommonInfo.Instance.batsman.GetComponent <Batsman> ().startRBW ());
			} else {
				float x = UnityEngine.Random.Range (-1f, 1f);
				float y = UnityEngine.Random.Range (0.72f, 0f);
				float z = UnityEngine.Random.Range (-1f, 1f);
				Vector3 v = new Vector3 (x, y, z);
				v *= UnityEngine.Random.Range (maxForce, minForce);
				Ball.Instance.rigidbody.AddForce (v);
				Ball.Instance.trailRender.time = trailTime;
				Time.timeScale = 1;

				Ball.Instance.startHit ();
				callUponFielders ();
				StartCoroutine (CommonInfo.Instance.batsman.GetComponent <Batsman> ().startRBW ());
			}
			testAnimCamera.SetTrigger ("switchBowl");
			testAnimCamera.SetTrigger (testCameraString);
			bool crossedBoundary = false;
			// The boundary test is measured in the horizontal plane at the ball's current height,
			// comparing its distance from the centre with the centre-to-boundary-marker distance.
			Vector3 vf = CommonInfo.Instance.fieldCenter.transform.position;
			vf.y = Ball.Instance.transform.position.y;
			Vector3 vb = CommonInfo.Instance.boundaryPos.transform.position;
			vb.y = vf.y;
			crossedBoundary = Vector3.Distance (Ball.Instance.transform.position, vf) > Vector3.Distance (vf, vb);
			while (!Fielder.FielderCollided && !crossedBoundary) {
				yield return new WaitForEndOfFrame ();
				crossedBoundary = Vector3.Distance (Ball.Instance.transform.position, vf) > Vector3.Distance (vf, vb);
			}
			Ball.Instance.trailRender.time = 0;
			Ball.Instance.gameObject.SetActive(false);
			Time.timeScale = 1;

			Ball.Instance.stopHit ();
			yield return new WaitForSeconds (3);
			resetDirectlyStatic ();
			Batsman.resetAllBatsman ();

			yield return new WaitForSeconds (1);
			testAnimCamera.SetTrigger ("switchToStart");
		}
	}
	// calculate the fielders that need to go chase
	IEnumerator directFielders()
	{
		bool excludeBowler = false;
		fielderDirectionDone = false;
		// Waits at least one frame, and then until the ball's speed reaches 0.1, so that the
		// predictions below use the post-hit velocity.
		yield return new WaitForEndOfFrame();
		while (Ball.Instance.rigidbody.velocity.magnitude<0.1f){
			yield return new WaitForEndOfFrame();
		}
		dictateFielders(excludeBowler);
		// Set only after the fielders are assigned, so other code can poll it to know the decision
		// is finished.
		fielderDirectionDone = true;
	}
	public bool fielderDirectionDone;
	private Transform debugMarker;

	/// <summary>
	/// Set on each decision to the arrival time of the first chosen fielder, and left at 0 when no
	/// one is sent.
	/// </summary>
	public float lowestTime;
	/// <summary>
	/// True when the predicted landing point lies outside the boundary radius; in that case no
	/// fielder is sent.
	/// </summary>
	public bool overBoundary;
	float timeDiff;
	public Vector3 boundaryPointThisShot;
	/// <summary>
	/// For each fielder it chooses a catch, a ground intercept or a boundary chase. After sorting,
	/// the best candidate always runs. A second one runs only when the first is a ground intercept,
	/// the next candidate is also a ground intercept, and it arrives within 1 s of the first.
	/// Wicketkeeper and bowler skip the 1 s limit, and at most two fielders chase in total.
	/// </summary>
	void dictateFielders(bool excludeBowler){
		lowestTime = 0;
		//time till the ball lands on the ground
		float landingTime = calculateTimeToLand ();
		//where the ball lands on the ground on the field plane
		Vector3 landPoint = whereBallGoingToLand(landingTime);
		overBoundary = false;
		// The boundary radius is the distance from the field centre to the boundary marker.
		if (Vector3.Distance (landPoint, CommonInfo.Instance.fieldCenter.position) > Vector3.Distance (CommonInfo.Instance.boundaryPos.position, CommonInfo.Instance.fieldCenter.position)) {
			overBoundary = true;
		}
		if (overBoundary)
			return;
		float lowestBoundaryTime = 0;
		Vector3 boundaryChasePoint = Vector3.zero;
		//where the ball crosses the boundary
		Vector3 boundaryPoint = whereBallCrossBoundary(ref boundaryChasePoint);
		boundaryPointThisShot = boundaryPoint;
		//time the ball takes to reach the boundary
		lowestBoundaryTime = landingTime + horizontalTimeToPosition(boundaryPoint,landPoint,Ball.Instance.rigidbody.velocity,0);
		// find all the fielders and classify 
		fieldersToChase.Clear();

		Fielder[] fields = GameObject.FindObjectsOfType<Fielder>();
		// loop the array and find all the fielders that will interfere with the ball's trajectory
		foreach( Fielder f in fields)
		{
			// fielders time to get to the boundary from his current position
			float boundaryChaseTime = fielderTime(f,boundaryChasePoint);
			// time to the land point
			float bc = fielderTime(f,landPoint);
			// if the fielder can reach the land point before the ball lands, he can go for the catch

			bool inc= false;
			// A catch is possible only while the ball is airborne and the fielder, plus the
			// timeDiff margin, can reach the landing point before it comes down.
			if (Ball.Instance.isOnAir && bc+timeDiff<landingTime) {
				inc = true;
				if (f.transform == CommonInfo.Instance.wicketKeeper || f.transform==CommonInfo.Instance.bowler) {
					// distance to teams fielding center of the landing point of the ball
					float distToLand = Vector3.Distance (landPoint, CommonInfo.Instance.fieldCenter.position);
					// wicketkeeper and bowler are only allowed to chase ball landing within this range from the center
					float restriction = Vector3.Distance (CommonInfo.Instance.wkBowlerFieldingRestriction.position, CommonInfo.Instance.fieldCenter.position);
					if (distToLand > restriction) {
						inc = false;
					}
				}
				if (inc) {
					fieldersToChase.Add (new FielderChaseInfo (f, bc + timeDiff, true, false, landPoint));
				}
			}
			// Otherwise it walks from the landing point toward the boundary in 0.05 m steps. The
			// first point that the ball reaches later than the fielder does becomes his intercept.
			// For example, 30 m to the chase point is about 600 steps.
			if (!inc) {
				Vector3 start = landPoint;
				start.y = CommonInfo.Instance.fieldCenter.position.y;
				float d = 0;
				float dd = 0.05f;
				float cd2 = 0;
				float cd=0;
				float bestBallTime = 9999;
				Vector3 interceptPoint, interceptPointConstant;
				interceptPoint = interceptPointConstant = start;	
				float sdxdd = Vector3.Distance (start, boundaryChasePoint);
				float dtcd  = fielderTime(f,start);
				while( true){
					cd = fielderTime(f,interceptPointConstant);
					// The ball's time is measured from where it is now, at its current horizontal
					// speed, not from the landing point.
					cd2 = horizontalTimeToPosition(Ball.Instance.transform.position,interceptPointConstant,Ball.Instance.rigidbody.velocity,0);
					if (cd2 > cd + timeDiff && cd2<bestBallTime) {
						interceptPoint = interceptPointConstant;
						dtcd = cd;
						bestBallTime = cd2;
						break;
					}
					if (d >= sdxdd) {
						break;
					}
					d+=dd;
					interceptPointConstant = start + (boundaryPoint-start).normalized*d;

				}
				if (bestBallTime < 9999) {
					if (f.transform == CommonInfo.Instance.wicketKeeper || f.transform==CommonInfo.Instance.bowler) {
						// distance to teams fielding center of the landing point of the ball
						float distToLand = Vector3.Distance (interceptPoint, CommonInfo.Instance.fieldCenter.position);
						// wicketkeeper and bowler are only allowed to chase ball landing within this range from the center
						float restriction = Vector3.Distance (CommonInfo.Instance.wkBowlerFieldingRestriction.position, CommonInfo.Instance.fieldCenter.position);
						if (distToLand > restriction) {
							// A wicketkeeper or bowler whose intercept lies beyond the restriction
							// radius is dropped completely, with no boundary fallback.
							continue;
						}
					}
					fieldersToChase.Add (new FielderChaseInfo (f, dtcd , false, false, interceptPoint));

				}else if(f.transform!=CommonInfo.Instance.wicketKeeper && f.transform!=CommonInfo.Instance.bowler){
					fieldersToChase.Add (new FielderChaseInfo (f, boundaryChaseTime , false, true, boundaryChasePoint));
				}
			}
		}
		fieldersToChase.Sort(new FielderComparer());

		int chaseCount = 0;
		if (fieldersToChase.Count > 0) {
			// first fielder
			FielderChaseInfo current = (FielderChaseInfo)fieldersToChase [0];
			float firstPositiion = current.time;
			lowestTime = current.time;
			if (testFielders) {
				if (debugMarker) {
					debugMarker.transform.position = current.f.transform.position;
				} else {
					debugMarker = Instantiate (CommonInfo.Instance.debugMarker, current.f.transform.position, Quaternion.identity) as Transform;
				}
			}
			current.f.goChase (current.targetPoint);
			chaseCount++;
			int count = 1;
			// if the ball is not going to the boundary check for other fielders
			if (!current.isForBoundary && !current.isForCatch) {
				while (count < fieldersToChase.Count) {
					current = (FielderChaseInfo)fieldersToChase [count++];
					if (!current.isForBoundary) {
						if (current.time - firstPositiion > 1 && current.f.transform!=CommonInfo.Instance.wicketKeeper && current.f.transform!=CommonInfo.Instance.bowler) {
							break;
						} else {
							if (chaseCount < 2) {
								current.f.goChase (current.targetPoint);
								chaseCount++;
							} else {
								break;
							}
						}
					} else {
						break;
					}
				}
			}
		}
	}

	private GameObject m;
	void createTestMarker(Vector3	 t){
		m = Instantiate(CommonInfo.Instance.debugMarker.gameObject,t,Quaternion.identity) as GameObject;
		m.transform.position = t;
	}
	IEnumerator createTestMarkerRoutine(Vector3 t,float startDelay){
		yield return new WaitForSeconds(startDelay);
		m = Instantiate(CommonInfo.Instance.debugMarker.gameObject,t,Quaternion.identity) as GameObject;
		m.transform.position = t;
	}
	/// <summary>
	/// True when the horizontal direction from the ball to the target is within 10 degrees of the
	/// ball's horizontal velocity.
	/// </summary>
	bool pointInBallDirection(Vector3 targetPos,Vector3 ballPos,Vector3 ballVelocity){
		Vector3 v = ballVelocity;
		v.y = 0;
		targetPos -= ballPos;
		targetPos.y = 0;
		v.Normalize();
		targetPos.Normalize();

		float angle = (Mathf.Acos(Vector3.Dot(targetPos,v))*Mathf.Rad2Deg);
		return (Mathf.Abs(angle)-10)<=0;


	}
	/// <summary>
	/// Projects the fielder onto the XZ line through the two points and returns the foot of that
	/// perpendicular at field-centre height. The two points must differ in XZ, or the divisor mag
	/// is zero.
	/// </summary>
	Vector3 getShortestPointOnLine(Vector3 ballPos, Vector3 boundaryPoint,Vector3 fielderPosition){
		float X = ballPos.x;
		float Y = ballPos.z;
		float X1 = boundaryPoint.x;
		float Y1 = boundaryPoint.z;
		float X2 = fielderPosition.x;
		float Y2 = fielderPosition.z;
		float a = X1 - X;
		float b = Y1 - Y;

		float mag = a * a + b * b;
		float u = ((X2 - X) * a + (Y2 - Y) * b)/mag;
		float x = X + u * a;
		float y = Y + u * b;
		return new Vector3(x,CommonInfo.Instance.fieldCenter.position.y,y);
	}
	// find the approximate time it will take for an object to reach the position from a specific position with 0 accn
	float horizontalTimeToPosition(Vector3 s, Vector3 f, Vector3 v,float a){
		// so that super fast fielders have increased input time
		a *= 0.8f;
		Vector3 _n = CommonInfo.Instance.fieldCenter.transform.position;
		s.y = f.y = _n.y;
		v.y = 0;
		float d = Vector3.Distance(s,f);
		float mag = v.magnitude;
		if (a != 0) {
			float sqRoot = Mathf.Abs((mag * mag) + (2 * a*d));
			float t = (-mag +  Mathf.Sqrt(sqRoot))/(2*a);
			if (t < 0)
				t = 0;
			return Mathf.Abs (t);
		} else {
			return d / mag;
		}
	}
	float horizontalTimeToPosition(Vector3 s, Vector3 f, float vy,float a){
		Vector3 _n = CommonInfo.Instance.fieldCenter.transform.position;
		s.y = f.y = _n.y;

		float d = Vector3.Distance(s,f);
		if (a != 0) {
			float sqRoot = Mathf.Abs((vy * vy) + (2 * a * d));
			float t = (-vy +  Mathf.Sqrt(sqRoot))/(2*a);
			if (t < 0)
				t = 0;
			return Mathf.Abs (t);
		} else {
			return d / vy;
		}
	}
	/// <summary>
	/// Arrival time at the fielder's own constant speed, ignoring acceleration.
	/// </summary>
	float fielderTime(Fielder f, Vector3 target){
		float v = f.getVelocity( );
		return horizontalTimeToPosition(f.transform.position,target,v,0);
	}
	/// <summary>
	/// Models acceleration from u up to vmax, then cruising. For example, u = 0, a = 2, vmax = 6
	/// and d = 20 give 3 s to top speed covering 9 m, then 11/6 ≈ 1.83 s, for about 4.83 s in
	/// total.
	/// </summary>
	float horizontalTimeToPosition(Vector3 s, Vector3 f, float u,float a,float vmax){
		Vector3 _n = CommonInfo.Instance.fieldCenter.transform.position;
		s.y = f.y = _n.y;
		float d = Vector3.Distance(s,f);
		if(a != 0){
			float t = (vmax - u)/a;
			float dx = (u * t) + (0.5f*a*t*t);
			if(dx<d){
				float dtv = (d-dx)/vmax;
				return t+dtv;
			}else{
				float sqRoot = Mathf.Abs((u * u) + (2 * a*d));
				float t2 = (-u +  Mathf.Sqrt(sqRoot))/(2*a);
				if(t2<0){
					t2 = 0;
				}
				return Mathf.Abs(t2);
			}
		}
		else
			return d/u;
	}

	/// <summary>
	/// Solves the fall from the ball's height to the ground under Physics.gravity and returns 0
	/// when the ball isn't airborne. For example, vy = 10, g = -9.81 and 1 m up give t = (10 +
	/// sqrt(119.62)) / 9.81 ≈ 2.13 s.
	/// </summary>
	float calculateTimeToLand(){
		float t = 0;
		if(Ball.Instance.isOnAir ){
			float h = CommonInfo.Instance.fieldCenter.position.y - Ball.Instance.transform.position.y;
			float vy = Ball.Instance.rigidbody.velocity.y;
			float gravity = Physics.gravity.y;
			float ti,ti1,t1,t2,sqti,sqti1;
			sqti = (vy * vy) + (2 * gravity*h);
			sqti1 = Mathf.Abs(sqti);
			ti = Mathf.Sqrt(sqti1);
			ti1 = (vy )+ (ti);
			t1 = -ti1/gravity;
			t2 = (vy-  ti)/gravity;
			t = Mathf.Abs(t1);
		}
		return t;
	}
	
	Vector3 whereBallGoingToLand(float timeToLand){
		Vector3 landPoint = new Vector3();

		Vector3 ballVel = Ball.Instance.rigidbody.velocity;
		// Only the velocity term contributes, because the gravity term is multiplied by zero, so
		// this is a straight-line horizontal extrapolation.
		landPoint =  Ball.Instance.transform.position + (ballVel * timeToLand) - ( 0 * Physics.gravity * timeToLand*timeToLand);
		landPoint.y = CommonInfo.Instance.fieldCenter.position.y;
		return landPoint;
	}
	
	/// <summary>
	/// Finds the foot of the perpendicular from the field centre to the ball's horizontal path, at
	/// distance d. The crossing point lies sqrt(R² - d²) further along the path. For example, R =
	/// 70 and d = 42 give 56 m, and the fielder's chase point uses 95% of that, 53.2 m.
	/// </summary>
	Vector3 whereBallCrossBoundary(ref Vector3 fielderBoundaryChasePoint){
		Vector3 newpoint;

		float distBall = Vector3.Distance(CommonInfo.Instance.fieldCenter.position, CommonInfo.Instance.boundaryPos.position);
		
		Vector3 ballVelocity = Ball.Instance.rigidbody.velocity;
		
		ballVelocity.y = 0;
		Vector3 ballPos = Ball.Instance.transform.position;

		Vector3 point3d = getShortestPointOnLine(ballPos, ballPos + ballVelocity, CommonInfo.Instance.fieldCenter.position);
		
		float d = Vector3.Distance(point3d,CommonInfo.Instance.fieldCenter.position);
		
		float angle = Mathf.Asin(d/distBall);
		
		float oa = distBall*Mathf.Cos(angle);
		
		newpoint = point3d + ((ballVelocity.normalized) * oa);

		fielderBoundaryChasePoint = point3d + ((ballVelocity.normalized) * oa*0.95f);
		
		return newpoint;
	}
	
	/// <summary>
	/// The closest point to vPoint on the segment vA to vB, clamped to the ends.
	/// </summary>
	private Vector2 ClosestPointOnLine(Vector2 vA, Vector2 vB, Vector2 vPoint)
	{
		var vVector1 = vPoint - vA;
		var vVector2 = (vB - vA).normalized;
		
		var d = Vector3.Distance(vA, vB);
		var t = Vector3.Dot(vVector2, vVector1);
		
		if (t <= 0)
			return vA;
		
		if (t >= d)
			return vB;
		
		var vVector3 = vVector2 * t;
		
		var vClosestPoint = vA + vVector3;
		
		return vClosestPoint;
	}
	/// <summary>
	/// Intersects two lines using their x and y components only, returning zero for parallel lines;
	/// the Vector2 result comes back with z = 0.
	/// </summary>
	Vector3 LineIntersectionPoint(Vector3 ps1, Vector3 pe1, Vector3 ps2, Vector3 pe2) {
		// Get A,B,C of first line - points : ps1 to pe1
		float A1 = pe1.y-ps1.y;
		float B1 = ps1.x-pe1.x;
		float C1 = A1*ps1.x+B1*ps1.y;
		
		// Get A,B,C of second line - points : ps2 to pe2
		float A2 = pe2.y-ps2.y;
		float B2 = ps2.x-pe2.x;
		float C2 = A2*ps2.x+B2*ps2.y;
		
		// Get delta and check if the lines are parallel
		float delta = A1*B2 - A2*B1;
		if(delta == 0)
			return Vector3.zero;


		return new Vector2((B2*C1 - B1*C2)/delta, (A1*C2 - A2*C1)/delta);
	}
	/// <summary>
	/// The fields below are shared state for fielderDirections. findPointinBoundary must fill X, Y,
	/// X1 and Y1 before getSpPoint reads them.
	/// </summary>
	Vector3 ballVelocityAfterHit = new Vector3();
	Vector3 ballPosAfterHit = new Vector3();
	Vector3 boundaryPoint = new Vector3();
	float X,Y,X1,Y1,X2,Y2;
	Vector3 v = new Vector3();
	Vector3 targetPos = new Vector3();
	Vector3 approx = new Vector3();

	void findPointinBoundary()
	{
		ballVelocityAfterHit = Ball.Instance.rigidbody.velocity;
		ballPosAfterHit = Ball.Instance.transform.position;
		ballPosAfterHit.y = CommonInfo.Instance.fieldCenter.position.y;
		boundaryPoint = Ball.Instance.rigidbody.velocity;
		boundaryPoint.Normalize();
		// The full velocity, vertical part included, is normalised before y is reset, so a rising
		// ball gives a horizontal reach shorter than the boundary radius.
		boundaryPoint = boundaryPoint * Vector3.Distance(CommonInfo.Instance.fieldCenter.position,CommonInfo.Instance.boundaryPos.position)
			+ ballPosAfterHit;
		boundaryPoint.y = CommonInfo.Instance.fieldCenter.position.y;
		X = ballPosAfterHit.x;
		Y = ballPosAfterHit.z;
		X1 = boundaryPoint.x;
		Y1 = boundaryPoint.z;
	}
	void calculateFielderShortestDistPoint(Fielder f)
	{
		Vector3 fieldPosition = f.transform.position;
		X2 = fieldPosition.x;
		Y2 = fieldPosition.z;
		f.setXZTOShortestDistance(getSpPoint(new Vector2(X2,Y2)));
	}
	
	Vector2 getSpPoint(Vector2 C)
	{
		float A = X;
		float B = Y;
		float D = X1;
		float E = Y1;
		
		float R = C.x;
		float S = C.y;

		float a = D - A;
		float b = E - B;
		
		float mag = a*a + b*b ;//magnitude of Q-P
		float u = ((R - A) * a + (S - B) * b)/mag;
		float x = A + u * a;
		float y = B + u * b;
		
		return new Vector2(x,y);
	}
	/// <summary>
	/// The same 10 degree direction test as pointInBallDirection, but it reuses the shared
	/// targetPos and v fields.
	/// </summary>
	bool inSameDirection(Vector2 xztoShortestDistance, Vector3 ballPosAfterHit2, Vector3 ballVelocityAfterHit2)
	{
		targetPos.Set(xztoShortestDistance.x,0,xztoShortestDistance.y);
		v = ballVelocityAfterHit2;
		v.y = 0;
		targetPos = targetPos - ballPosAfterHit2;
		targetPos.y = 0;
		v.Normalize();
		targetPos.Normalize();
		
		float angle = (Mathf.Acos(Vector3.Dot(targetPos,v))*Mathf.Rad2Deg);
		return (Mathf.Abs(angle)-10)<=0;
	}
	/// <summary>
	/// Repeats while the fielder still beats the ball by more than 0.06 s, with alpha rising in
	/// steps of 0.02 up to 100. A negative difference or a worse one restores the previous alpha,
	/// and 1500 passes at most keep the loop bounded.
	/// </summary>
	void approximateLinear(Fielder f)
	{
		approx.Set(f.getXZTOShortestDistance().x,0,f.getXZTOShortestDistance().y);
		float shortestTimeDiff = getShortestPathTimeDiff(f);
		float alpha = 0.0f;
		int loopBreaker = 0;
		while(shortestTimeDiff>0.06f)
		{
			loopBreaker++;
			if(loopBreaker>1500)
				break;
			
			float tempTime = shortestTimeDiff;
			float alphaTemp = alpha;
			alpha+=0.02f;
			if(alpha>100)
				alpha=100;
			approximateFielderToBallByAlpha(f,alpha);
			shortestTimeDiff = getShortestPathTimeDiff(f,approx);
			if(shortestTimeDiff<0)
			{
				alpha = alphaTemp;
				approximateFielderToBallByAlpha(f,alpha);
				shortestTimeDiff = getShortestPathTimeDiff(f,approx);
				break;
			}
			if(tempTime<shortestTimeDiff)
			{
				alpha = alphaTemp;
				approximateFielderToBallByAlpha(f,alpha);
				shortestTimeDiff = getShortestPathTimeDiff(f,approx);
			}
			
		}
		f.xzTOShortestDistance.x = approx.x;
		f.xzTOShortestDistance.y = approx.z;
	}
	protected void approximateFielderToBallByAlpha(Fielder f, float alpha)
	{
		// Resets approx to the fielder's stored shortest-distance point.
		approx.Set(f.getXZTOShortestDistance().x,0,f.getXZTOShortestDistance().y);
		Vector3.Lerp(approx, ballPosAfterHit, alpha);
	}
	/// <summary>
	/// Positive means the fielder arrives first. For example, a ball 20 m away at 25 m/s takes 0.8
	/// s, and a fielder 4 m away at NavMeshAgent speed 8 takes 0.5 s, giving +0.3.
	/// </summary>
	float getShortestPathTimeDiff(Fielder f, Vector3 fielderTargetPoint)
	{
		float ballVelocity = ballVelocityAfterHit.magnitude;
		float distanceTofielderTargetPt = Vector3.Distance(ballPosAfterHit, fielderTargetPoint);
		float time_ball =  distanceTofielderTargetPt/ballVelocity;  //time taken by the ball to reach the fielderTargetPoint
		Vector3 newFinalPosition = f.transform.position;
		newFinalPosition.y = fielderTargetPoint.y;
		float distance_fielder = Vector3.Distance(newFinalPosition, fielderTargetPoint);
		float time_Fielder = distance_fielder/f.GetComponent<NavMeshAgent>().speed;
		float difftime = time_ball - time_Fielder;
		return difftime;
	}
	float getShortestPathTimeDiff(Fielder f)
	{
		Vector3 fielderTargetPoint = new Vector3(f.getXZTOShortestDistance().x,0,f.getXZTOShortestDistance().y);
		return getShortestPathTimeDiff(f, fielderTargetPoint);
	}
	
	/// <summary>
	/// For each fielder: one who has reached his projected point closes in on the ball. One whose
	/// point lies within 10 degrees of the ball's path refines it and chases if he still arrives
	/// first. Anyone else has his chase cancelled.
	/// </summary>
	void fielderDirections()
	{
		int fieldcounter = 0;
		findPointinBoundary();
		Fielder[] fields = GameObject.FindObjectsOfType<Fielder>();
		foreach (Fielder field in fields)
		{
			calculateFielderShortestDistPoint(field);
			if(field.reachedTargetPoint())
			{
				StartCoroutine(field.getCloseToBall());
			}else if( inSameDirection(field.getXZTOShortestDistance(), ballPosAfterHit, ballVelocityAfterHit))
			{
				approximateLinear(field);
				float shortestTimeDiff = getShortestPathTimeDiff(field);
				if(shortestTimeDiff > 0.0f)
				{
					
					StartCoroutine(field.chase());
					fieldcounter++;
				}else
					field.cancelChase();
				
			}else
			{
				field.cancelChase();
			}
		}
	}
	
	
}
