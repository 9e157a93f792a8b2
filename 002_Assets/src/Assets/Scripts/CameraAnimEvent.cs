/*
 * Relays an animation event by sending a configurable message to object b.
 */
using UnityEngine;

public class CameraAnimEvent : MonoBehaviour {

	public GameObject b;
	public string message = "onCameraAnimFinished";
	
	public void onAnimFinished() {
		b.SendMessage(message);
	}
}
