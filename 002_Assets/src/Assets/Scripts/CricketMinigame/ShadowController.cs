using UnityEngine;

public class ShadowController : MonoBehaviour {
	public Transform shadowPlane;
	private Vector3 t;
	public float shadowY = -0.016f;

	// Use this for initialization
	void Start () 
	{
		t = shadowPlane.transform.position;
	}
	
	// Update is called once per frame
	void Update () 
	{
		t = shadowPlane.transform.position;
		// Follow the plane's x and z but pin its height to shadowY every frame.
		t.y = shadowY;
		shadowPlane.transform.position = t;
	}
}
