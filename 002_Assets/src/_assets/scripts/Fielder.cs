/*
 * Drives one fielder: it moves the fielder with a NavMeshAgent, plays run, catch and throw
 * animations, and takes the ball when the ball enters the fielder's trigger. goTo sets a
 * destination and a running flag, and Update waits until the agent arrives, then snaps the fielder
 * to the destination facing the batting position. Several static fields are shared by all
 * fielders, so once one fielder has the ball the others' chase loops end. Throws launch the ball
 * with an impulse computed for a chosen flight time.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;


public class Fielder : MonoBehaviour {
	public Animator animController;

	[HideInInspector]
	public bool destReached = true;
	
	[HideInInspector]
	public Vector3 positionStart;
	[HideInInspector]
	public Vector3 modelPosStart;
	
	[HideInInspector]
	public Quaternion rotationStart;
	[HideInInspector]
	public Quaternion modelRotStart;
	protected NavMeshAgent agent;
	
	public bool AutoSetInitPos = true;
	public bool shallSetJersey = true;
	
	public bool test;
	public Transform testTarget;
	
	public GameObject ballInHand;
	float shadowY ;
	
	float distPrecision = 0.05f;
	
	public static float delaySuccess = 0.3f;
	
	public bool shallCelebrate = true;
	
	public ParticleSystem catchEffect;
	public bool isWicketKeeper;
	public Renderer[] renderers;
	
	public RoutineEvent eventThrow = new RoutineEvent();
	
	void Start () {
		if(ballInHand!= null)
			ballInHand.SetActive(false);
		
		agent = GetComponent<NavMeshAgent>();
		
		// FieldSetup clears AutoSetInitPos for pooled fielders so the position set by
		// switchPosition is kept.
		if(AutoSetInitPos)
			positionStart = transform.position;
		
		rotationStart = transform.rotation;
		
		lookAt(CommonInfo.Instance.batPos.position);
	}
	public void setJersey(string fielder, string wc) {
		if(!shallSetJersey)
			return;
		
		// The wicket-keeper loads the wc texture and every other fielder the fielder texture;
		// Renderer.material gives each renderer its own material instance.
		string my_target = isWicketKeeper?wc:fielder;
		Texture new_texture = Resources.Load(my_target) as Texture;
		
		foreach (Renderer rend in renderers){
			rend.material.SetTexture ("_MainTex", new_texture);
		}
	}
	
	IEnumerator testFielderLocomotion() {
		yield return new WaitForSeconds(2f);
		Vector3 target = testTarget.position;
		GetComponent<LocomotionAgent>().target = target;
		goTo(target);
	}
	
	public float getVelocity() {
		return 1.125f;
	}
	
	public Vector3 getVelocityVector() {
		return getVelocity() * transform.forward;
	}
	
	
	public void lookAt(Vector3 t) {
		t.y = transform.position.y;
		transform.LookAt(t);
	}
	
	public void goCatch(Vector3 point) {
		timesCalled = 0;
		goTo(point);
	}
	
	public void goChase(Vector3 point) {
		timesCalled++;
		goTo(point);
	}
	
	Vector3 target;
	/// <summary>
	/// Height is held at the fielder's own y so the agent target and facing stay level.
	/// </summary>
	public void goTo(Vector3 point) {
		Vector3 np = point;
		np.y = transform.position.y ;
		target = np;
		lookAt(target);
		iAmRunning = true;
		GetComponent<NavMeshAgent>().SetDestination(np);
	}
	
	void animRun() {
			destReached = false;
			if (animController) {
				// adjust speed
				animController.speed = 1.5f;
				animController.SetTrigger("switchRun");
				animController.transform.LookAt(target);
			}
	}
	
	void animIdle() {
		if (animController) {
			transform.LookAt(CommonInfo.Instance.batPos);
			animController.speed = 1.5f;
			animController.SetTrigger("switchIdle");
		}
	}
	
	void animCatch() {
		if (animController) {
			if (ballInHand != null)
				ballInHand.SetActive(true);
			transform.LookAt(CommonInfo.Instance.batPos);
			animController.SetTrigger("switchCatch");
		}

		if(AudioManagerTest.getInstance() != null)
		{
			AudioManagerTest.getInstance().playMinigameSound(AudioManagerTest.MinigameSounds.CATCH_TAKEN);
		}

		if(shallCelebrate && MatchSim.Instance != null) {
			if( !MatchSim.Instance.noBall)
			    StartCoroutine(catchCelebration());
		}
	}
	
	IEnumerator catchCelebration() {
		// delaySuccess is split into two halves, 0.15 s each at the default 0.3, and caughtBall is
		// checked before each step because it can change between them.
		yield return new WaitForSeconds(delaySuccess/2);
		
		
		if(caughtBall)
			catchEffect.Play();
		
		yield return new WaitForSeconds(delaySuccess/2);
		
		if(caughtBall)
			animController.SetTrigger("switchCatchSuccess");
		
	}
	
	void Update () {
		if (iAmRunning) {
			if (AgentDone()) {
				iAmRunning = false;
				StartCoroutine (lookAtPitch ());
			}
		}
	}
	
	/// <summary>
	/// Waits to the end of the frame, then places the fielder exactly at the agent's destination.
	/// </summary>
	IEnumerator lookAtPitch() {
		yield return new WaitForEndOfFrame();
		transform.position = GetComponent<NavMeshAgent>().destination;
		transform.LookAt(CommonInfo.Instance.batPos);
	}
	
	protected bool AgentDone()
	{
		return !agent.pathPending && AgentStopping();
	}
	
	protected bool AgentStopping()
	{
		return agent.remainingDistance <= agent.stoppingDistance;
	}
	

	bool iAmRunning = false;
	
	public static bool FielderCollided = false;
	
	public IEnumerator getCloseToBall() {
		yield return new WaitForSeconds(0.01f);
		// Re-targets the ball every frame until this fielder's chase is cancelled or any fielder
		// has taken the ball.
		while(!canceled && !FielderCollided)
		{
			Vector3 v = Ball.Instance.transform.position;
			v.y = transform.position.y ;
			GetComponent<NavMeshAgent>().SetDestination(v);
			yield return new WaitForEndOfFrame();
		}
	}
	
	public IEnumerator chase()
	{
		yield return new WaitForEndOfFrame();
		canceled = false;
		// The stored Vector2 holds world x and z, so its y becomes the z coordinate.
		Vector3 v = new Vector3(getXZTOShortestDistance().x , transform.position.y , getXZTOShortestDistance().y);
		target = v;
		GetComponent<NavMeshAgent>().SetDestination(v);
	}
	
	/// <summary>
	/// Shared by all fielders: goChase raises it, goCatch sets it to zero and cancelChase lowers
	/// it.
	/// </summary>
	static int timesCalled = 0;
	
	bool canceled = false;
	public void cancelChase() {
		timesCalled--;
		canceled = true;
		goTo(transform.position);
		GetComponent<NavMeshAgent>().Stop();
		lookAt(CommonInfo.Instance.batPos.position);
		destReached = true;
	}
	
	public static bool caughtBall = false;
	public static bool isThrowing = false;
	public static Fielder focusedFielder;
	
	public void reset() {
		if (ballInHand != null)
			ballInHand.SetActive(false);
		isThrowing = false;
		canceled = false;
		goTo(positionStart);
		FielderCollided = false;
	}
	
	public void resetDirectly() {
		FielderCollided = false;
		canceled = false;
		destReached = true;
		isThrowing = false;
		goTo(positionStart);
		// goTo records the target and turns the fielder toward it, then the fielder is moved
		// straight there and the agent is stopped, so no walk happens.
		transform.position = positionStart;
		GetComponent<NavMeshAgent>().Stop();
		lookAt(CommonInfo.Instance.batPos.position);
		FielderCollided = false;
	}
	
	public void switchPosition(Vector3 newPos) {
		positionStart = newPos;
		resetDirectly();
	}
	
	
	void OnTriggerEnter(Collider other) 
	{	
		if(other.gameObject.GetComponent<Ball>()!=null) {
			// A fielder reacts only after the ball has been hit, and while a throw is in progress
			// only the focused fielder may take it.
			if(Ball.Instance.isBallHitStarted && (!isThrowing || (isThrowing && Fielder.focusedFielder == this)))
			{
				destReached = true;
				
				if(!caughtBall && !FielderCollided)
				{	
					animCatch();
					
					FielderAI.cancelFieldersStatic();
					
					FielderCollided = true;
					
					// The take counts as a catch only if the ball is still in the air; in both
					// cases the ball is hidden.
					if(Ball.Instance.isOnAir)
						caughtBall = true;
					
					Ball.Instance.gameObject.SetActive(false);
					
				}
			}
		}
	}
	
	public IEnumerator resetBall() {

		Ball.Instance.trailRender.time = 0;

		yield return StartCoroutine(Ball.Instance.reset());
		
		Ball.Instance.gameObject.SetActive(false);
	}
	
	
	public IEnumerator throwBallToWC() {
		Vector3 force = new Vector3();
		Vector3 targetPoint = CommonInfo.Instance.wicketKeeper.position;
		Vector3 s = targetPoint - Ball.Instance.transform.position;
		float boundaryDist = Vector3.Distance(CommonInfo.Instance.fieldCenter.position, CommonInfo.Instance.boundaryPos.position);
		
		// Flight time grows with throw distance relative to the boundary radius and is at least
		// 0.5 s, so a throw equal to that radius takes 1.3 s.
		float t = Mathf.Max(0.5f,1.3f * s.magnitude / boundaryDist);
		float m = Ball.Instance.rigidbody.mass;
	
		// From s = u t + ½ g t², the launch velocity is (s - ½ g t²) / t, and multiplying by mass
		// gives the impulse that brings the ball to the keeper after t seconds.
		Vector3 v = s - 0.5f * Physics.gravity * Mathf.Pow(t,2);
		
		force = (m/t) * v;
		
		Debug.LogError("Fielder force: "+force);
		
		// The trail time is set to zero during the ball reset and restored before launch.
		float tr = Ball.Instance.trailRender.time;
		Ball.Instance.trailRender.time = 0;

		yield return StartCoroutine(Ball.Instance.reset());

		Ball.Instance.trailRender.time = tr;
		Ball.Instance.rigidbody.AddForce(force, ForceMode.Impulse);
	}
	
	public void setXZTOShortestDistance(Vector2 xyTOShortestDistance)
	{
		xzTOShortestDistance = xyTOShortestDistance;
	}
	
	public Vector2 getXZTOShortestDistance()
	{
		return xzTOShortestDistance;
	}
	
	public Vector2 xzTOShortestDistance;
	
	

	internal bool reachedTargetPoint ()
	{
		// The arrival test uses a 0.03-unit distance from the last target.
		return Vector3.Distance(target , transform.position) < 0.03f;
	}
	
	public IEnumerator animThrow() {
		if (AudioManagerTest.getInstance() != null)
		{
			AudioManagerTest.getInstance().playMinigameSound(AudioManagerTest.MinigameSounds.BALL_THROW);
		}

		animController.SetTrigger("switchThrow");
		yield return 0;
	}
	
	internal void onAnimFielderThrow() {
		eventThrow.trigger();
	}
}
