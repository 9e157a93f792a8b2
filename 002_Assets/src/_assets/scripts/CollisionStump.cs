/*
 * Knocks the stumps over when the ball hits them and records the hit in the static collidedStumps
 * flag. A trigger contact with a Ball both sets the flag and breaks the stumps, while a physical
 * collision only sets the flag. resetALLStumps clears the flag and resets every Stump in the
 * scene.
 */
using UnityEngine;
using System.Collections;

public class CollisionStump : MonoBehaviour {

	public Rigidbody stumpLeg , stumpOff, stumpMid;
	public Rigidbody bellOff , bellLeg;
	
	public static bool collidedStumps = false;
	public float forceBreak = 1;
	
	public CollisionStump() {
		instance = this;
	}

	private static CollisionStump instance = null;
	
	public static CollisionStump Instance {
		get{
			return instance;
		}
	}

	void Start () {
	}
	
	IEnumerator testBreakStumps() {
		yield return new WaitForSeconds(3f);
		breakStumps();
	}
	
	public void resetALLStumps() {
		collidedStumps = false;
		Stump[] stumps = FindObjectsOfType<Stump>();
		foreach(Stump stump in stumps) {
			stump.reset();
		}
	}
	
	void OnTriggerEnter(Collider other) 
	{
		if(other.gameObject.GetComponent<Ball>() == null)

			return;

		collidedStumps = true;

		Debug.LogWarning("Collision stump OnTriggerEnter: " + this.name);
		breakStumps();
	}

	void OnCollisionEnter (Collision other) 
	{

		if(other.collider.gameObject.GetComponent<Ball>() == null)

			return;

		collidedStumps = true;

		Debug.LogWarning("Collision stump OnCollisionEnter: " + this.name);

	}
	
	public void breakStumps() {
		collidedStumps = true;
		// The leg and off stumps are pushed in opposite directions along one random horizontal
		// vector, and the middle stump along its own vector.
		Vector3 directionStump = new Vector3(Random.Range(-1f,1f),0f,Random.Range(-1f,1f));
		stumpLeg.AddForce(directionStump*forceBreak);
		stumpOff.AddForce(-directionStump*forceBreak);

		directionStump = new Vector3(Random.Range(-1f,1f),0f,Random.Range(-1f,1f));
		directionStump *= forceBreak;
		stumpMid.AddForce(directionStump);
		
		// Gravity is switched on here so the stumps and bails fall once pushed.
		stumpLeg.useGravity = true;
		stumpOff.useGravity = true;
		stumpMid.useGravity = true;
		bellLeg.useGravity = true;
		bellOff.useGravity = true;


		if(AudioManagerTest.getInstance() != null)
		{
			AudioManagerTest.getInstance().playMinigameSound(AudioManagerTest.MinigameSounds.STUMP_BREAK);
		}

	}
	
	/// <summary>
	/// Only the leg stump's mass is saved, and the disable branch restores that value to all three
	/// stumps.
	/// </summary>
	float m;
	public void setEnableCollision(bool enable) {
		if(enable) {
			m = stumpLeg.rigidbody.mass;
			stumpLeg.rigidbody.mass = 0;
			stumpMid.rigidbody.mass = 0;
			stumpOff.rigidbody.mass = 0;
		} else {
			stumpLeg.rigidbody.mass = m;
			stumpMid.rigidbody.mass = m;
			stumpOff.rigidbody.mass = m;
		}
	}
}
