using UnityEngine;

public class AchGlow : MonoBehaviour {

	float val;
	// Use this for initialization
	void Start () {
		val = -50.0f;
	}
	
	// Update is called once per frame
	void Update () {
		// Scaled by deltaTime, so the glow turns 50 degrees per second about z, in the negative
		// direction, at any frame rate.
		this.gameObject.transform.Rotate(new Vector3(0,0,val*Time.deltaTime));
	}
}
