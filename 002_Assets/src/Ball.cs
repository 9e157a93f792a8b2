/*
 * Holds the ball's flight state and its trail look. startHit records the launch point and clears
 * the fielder catch and collision flags, and stopHit marks the ball dead. reset freezes the
 * rigidbody for one physics step before zeroing its motion.
 */
using UnityEngine;
using System.Collections;

public class Ball : MonoBehaviour {
	
	private static Ball instance;
	public static Ball Instance { get { return instance; } }
		
	public PhysicMaterial pitchPhysicsMaterial;
	private Vector3 startFriction;
	public bool isDead = true;
	public bool isOnAir = false;
	public bool isBallHitStarted = false;
	
	public float swing = 0;	
	public float minDeviationSwing = 0f;
	public float maxDeviationSwing = 2f;

	public TrailRenderer trailRender;
	public TrailRenderer trailRendererSpecial;
    public TrailRenderer trailRendererUnique;
	public TrailRenderer trailRenderWagon;
	
	[HideInInspector]
	public Vector3 initPosition;
	public GameObject canvasWagon;

    void Awake () {
		if(instance == null) instance = this;
        // Kept so setSwing starts from the material's original friction direction.
        startFriction = pitchPhysicsMaterial.frictionDirection2; 
	}
    public void setTrail(int type)
    {
        // Only one trail stays active: 0 picks plain, 1 special and any other value unique.
        if (type == 0)
        {
            trailRender.gameObject.SetActive(true);
            trailRendererUnique.gameObject.SetActive(false);
            trailRendererSpecial.gameObject.SetActive(false);

        }
        else if (type == 1)
        {
            trailRendererSpecial.gameObject.SetActive(true);
            trailRendererUnique.gameObject.SetActive(false);
            trailRender.gameObject.SetActive(false);
        }
        else {
            trailRendererUnique.gameObject.SetActive(true);
            trailRendererSpecial.gameObject.SetActive(false);
            trailRender.gameObject.SetActive(false);
        }
    }
	public void startHit() {        
		initPosition = transform.position;
		isOnAir = true; 
		isBallHitStarted = true;
		// The static fielder flags are cleared so a new hit starts with no catch and no collision.
		Fielder.caughtBall = false;
		Fielder.FielderCollided = false;
		isDead = false;
	}	
	public void stopHit() {
		isBallHitStarted = false;
		isDead = true;
	}

	void Update(){
	}
	
	public void setSwing(float swing){
		this.swing = swing;
		Vector3 v = startFriction;
		float x = Utility.range(0,15, minDeviationSwing, maxDeviationSwing, Mathf.Abs(swing));
		if(swing < 0) v.x = 1;
		else if(swing > 0) v.x = -1;
		else v.x = 0;
	}
	
	public IEnumerator reset(){
		// Going kinematic for one fixed update drops any motion in flight before the velocities
		// are zeroed.
		rigidbody.isKinematic = true;
		yield return new WaitForFixedUpdate();
		rigidbody.isKinematic = false;
		rigidbody.velocity = Vector3.zero;
		rigidbody.angularVelocity = Vector3.zero;
	}	
}
