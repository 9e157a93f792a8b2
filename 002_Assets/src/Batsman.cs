/*
 * Moves the two batsmen between the creases during a run. setDestination starts a run towards a
 * point, and Update walks the batsman there each frame, snapping into place and going idle once
 * within stoppingDistance. startRBW waits for the fielding AI, then takes one or two runs through
 * taskRBW depending on the fielders' lowest time. It counts those runs in the static rbwScore.
 */
using UnityEngine;
using System.Collections;

public class Batsman : MonoBehaviour {
	
	private Vector3 initPos, initModelPos;
	private Quaternion initRotation, initModelRotation;
	public bool isStrikeEnd = true;
	public float speed = 1.2f;
	public float stoppingDistance = 0.02f;		
	public Animator animBatsman;
		
	public static bool isRunning = false;
	public Renderer[] renderers;
	public bool shallSetJersey = true;
	void Start(){
		initPos = transform.position; 
		initRotation = transform.rotation;	
		// Only the non-striker turns toward batPos; the striker keeps his starting rotation.
		setLookAt();
	}
	
	public void setJersey(string jerseyPath){
		if(!shallSetJersey) return;
		Texture t = Resources.Load(jerseyPath) as Texture;
		foreach(Renderer r in renderers){
			r.material.SetTexture("_MainTex", t);
		}
	}
	public void reset(){
		isRunning = false;
		shallRun = false;
		transform.position = initPos;
		setToIdle();
		setLookAt();
	}
	
	private void setLookAt(){
		if(isStrikeEnd){
			transform.rotation = initRotation;
		}else{
			Vector3 v = CommonInfo.Instance.batPos.position;
			LookAt(v);
		}
	}

	void LookAt(Vector3 t){
		// The target is flattened to the batsman's own height so he turns only about the vertical
		// axis.
		t.y = transform.position.y;
		transform.LookAt(t);
	}
	
	public static void resetAllBatsman(){
		Batsman b1 = CommonInfo.Instance.batsman.GetComponent<Batsman>();
		Batsman b2 = CommonInfo.Instance.runner.GetComponent<Batsman>();
		// The batsman starts at the strike end and the runner at the other end.
		b1.isStrikeEnd = true; b2.isStrikeEnd = false;
		b1.reset();	b2.reset();
	}
	
	Vector3 destination;
	bool shallRun = false;
	void Update () {
		if(shallRun){
			float step = speed * Time.deltaTime;
			float d = Vector3.Distance(transform.position, destination);
			if(d <= stoppingDistance){
				transform.position = destination;
				shallRun = false;
				setToIdle();
			}else{
				transform.position = transform.position + (destination - transform.position).normalized * step;
				
			}
		}
	}
	
	public static int rbwScore = 0;
	public IEnumerator taskRBW(){
		Batsman b1 = CommonInfo.Instance.batsman.GetComponent<Batsman>();
		Batsman b2 = CommonInfo.Instance.runner.GetComponent<Batsman>();
		Vector3 v1, v2;
		// From their starting ends both batsmen run to the opposite targets; after a swap, both
		// return to their initial positions.
		if(b1.isStrikeEnd){
			v1 = CommonInfo.Instance.nonStrikeEndTarget.position;
			v2 = CommonInfo.Instance.strikeEndTarget.position;
		}else{
			v1 = b1.initPos; v2 = b2.initPos;
		}		
		b1.setDestination(v1);
		b2.setDestination(v2);
		bool b1Done = false, b2Done = false;
		do{
			yield return new WaitForEndOfFrame();
			b1Done = b1.AgentDone(); 
			b2Done = b2.AgentDone();
		} while(!b1Done || !b2Done);
		// The ends flip only after both batsmen have reached their spots.
		b1.isStrikeEnd = !b1.isStrikeEnd;
		b2.isStrikeEnd = !b2.isStrikeEnd;		
	}

	public void setToIdle(){
		GetComponent<Animator>().SetBool("idle",true);
		GetComponent<Animator>().SetBool("run",false);
	}
	
	public void setDestination(Vector3 destination){
		destination.y = transform.position.y;
		this.destination = destination;
		shallRun = true;
		LookAt(destination);
		GetComponent<Animator>().SetBool("idle",false);
		GetComponent<Animator>().SetBool("run",true);
	}
	
	public bool AgentDone(){
		return !shallRun;
	}
	
	public IEnumerator startRBW(){
		rbwScore = 0;
		while (FielderAI.Instance.fielderDirectionDone == false){
			yield return new WaitForEndOfFrame();			
		}
		float lowestTime = FielderAI.Instance.lowestTime;
		// If the quickest fielder needs more than 0.8 s, one run is taken; more than 1.7 s adds a
		// second run. Each run is taken only while the ball is live.
		if(!Ball.Instance.isDead && lowestTime > 0.80f){
			isRunning = true;
			yield return StartCoroutine(taskRBW());
			rbwScore++;
			if(!Ball.Instance.isDead && lowestTime > 1.7f){			
				yield return StartCoroutine(taskRBW());
				rbwScore++;
			}
			isRunning = false;
		}		
	}	
}
