using UnityEngine;

public class JerseyFaceCamera : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Turns to face the wagon's camera only while the wagon is active in the hierarchy.
		if(RoutineWagon.Instance.gameObject.activeInHierarchy)
			transform.LookAt(RoutineWagon.Instance.camera.transform.position);
	}
}
