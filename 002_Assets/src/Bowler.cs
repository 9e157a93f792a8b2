/*
 * Runs one delivery. taskBall waits through the run-up and delivery phases, then works out the
 * impulse that lands the ball at bowlPitchPointAI. throwBall swaps the held ball for the physics
 * ball, pushes it and fires eventTaskBall. Each phase waits in waitForAnim until eventAnimDelivery
 * sets animFinished, so that call must come once per phase.
 */
using UnityEngine;
using System.Collections;

public class Bowler : MonoBehaviour {

	public RoutineEvent eventTaskBall = new RoutineEvent();

	public GameObject bowlerBall;
	public Animator animBowler;
	public Transform bowlPos, bowlPitchPointAI;
	public GameObject ball;
	public float ballStartDelay = 1;
	
	public Vector3 force;
	
	private Vector3 bowlerPosStart;
	private TrailRenderer t;

    public Renderer[] renderers;
    public bool shallSetJersey = true;
    private float dx = 0.07f;
    /// <summary>
    /// dz is never assigned, so its offset is 0; dx shifts the bowler's target sideways by 0.07.
    /// </summary>
    private float dz;
	
	void Start () {
		bowlPitchPointAI = CommonInfo.Instance.bowlPitchPointAI;
		bowlPos = CommonInfo.Instance.bowlPos;
		bowlerPosStart = transform.localPosition;
		ball = Ball.Instance.gameObject;
		t = ball.GetComponentInChildren<TrailRenderer>();
	}
	public void setJersey(string jerseyPath){
		if(!shallSetJersey) return;
		Texture t = Resources.Load(jerseyPath) as Texture;
		foreach(Renderer r in renderers){
			r.material.SetTexture("_MainTex", t);
		}
	}

	public IEnumerator taskBall(){		
		yield return StartCoroutine(runToBall());
		yield return StartCoroutine(actDelivery());
		Vector3 force = new Vector3();
		Vector3 dest = bowlPitchPointAI.position - bowlerBall.transform.position;
		//v = d/t
		float t = 0.13f;
		//d = 0.5 at^2
		float m = Ball.Instance.rigidbody.mass;

		// Solves d = v t + 0.5 g t squared for v with t = 0.13 s and multiplies by the mass. An
		// impulse of this size makes the ball cover dest in that time under gravity.
		force = (m / t) * (dest - 0.5f * Physics.gravity * t * t);
        this.force = force;

		throwBall();
	}

	public void throwBall(bool fireEvent = true){
		bowlerBall.gameObject.SetActive(false);
		// The physics ball starts where the held ball was before it was hidden.
		ball.transform.position = bowlerBall.transform.position;		
		ball.SetActive(true);
		ball.rigidbody.AddForce(force, ForceMode.Impulse);
		if(AudioManagerTest.getInstance() != null) AudioManagerTest.getInstance().playMinigameSound (AudioManagerTest.MinigameSounds.BALL_THROW);
		// Passing false throws the ball without notifying eventTaskBall listeners.
		if(fireEvent) eventTaskBall.trigger();
	}	
	
	public IEnumerator runToBall() {
		ball = Ball.Instance.gameObject;
		// The ball stays hidden through the run-up and the start delay.
		ball.SetActive(false);
		yield return new WaitForSeconds(ballStartDelay);
		Vector3 destination = bowlPos.position;
		destination.y = transform.position.y;

        destination.z += dz;
		destination.x += dx;
		
 		Vector3 destinationLook = CommonInfo.Instance.bowlPos.position;
		destinationLook.y = transform.position.y;
		transform.LookAt(destinationLook);

        animBowler.SetTrigger("switchDeliveryFull");
		if(AudioManagerTest.getInstance() != null) AudioManagerTest.getInstance().playMinigameSound (AudioManagerTest.MinigameSounds.PLAYER_RUN);
		yield return StartCoroutine(waitForAnim());
	}
	
	public float getBowlingProgress()
	{
		return animBowler.GetCurrentAnimatorStateInfo(0).normalizedTime;
	}

	public IEnumerator actDelivery() {
		yield return StartCoroutine(waitForAnim());
	}

	bool animFinished;
	
	public IEnumerator waitForAnim(){
		animFinished = false;
		while(!animFinished) yield return new WaitForEndOfFrame();
	}
	
	public void eventAnimDelivery(){
		animFinished = true;
	}
	
	public void onFinishedBowlAnim(){			
	}
	
	public IEnumerator checkBowlerReachedToBall(){
		while(true){
			Vector3 await = bowlPos.position;
			await.y = transform.position.y;
			await.x = await.x + dx;
            await.z = await.z + dz;
			// Uses the same offset target as runToBall, checked against the NavMeshAgent's
			// stopping distance.
			if(Vector3.Distance(transform.position, await) <= GetComponent<NavMeshAgent>().stoppingDistance){
				break;
			}
			yield return new WaitForEndOfFrame();
		}
	}	
}
