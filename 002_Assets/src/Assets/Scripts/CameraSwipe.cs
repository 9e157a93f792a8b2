/*
 * While the left mouse button is held, eases the camera each frame toward a world yaw that grows
 * with drag distance from the press point.
 */
using UnityEngine;
public class CameraSwipe: MonoBehaviour {
	public Camera TargetCamera;
	public Vector3 startPos;
	public Vector3 currentPos;
	public int directionLeft; //-1 for right, 1 for left
	public float distance;
	public float tiltAngle;
	private float smooth = 1f;
	private float maxDistance = 330f;

	void Update() {
		if(Input.GetMouseButtonDown(0)) {
			startPos = Input.mousePosition;
		}
		else if(Input.GetMouseButton(0)) {
			updateData();

			Quaternion toAngle = Quaternion.Euler(0f, directionLeft * distance, 0f);
			Debug.Log("Target rotation:  " + toAngle);
			TargetCamera.transform.rotation = Quaternion.Slerp(TargetCamera.transform.rotation, toAngle, Time.deltaTime * smooth);

			Debug.Log("Transform rotation:  " + TargetCamera.transform.rotation);
		}
	}


	/// <summary>
	/// A drag of maxDistance pixels maps to 360 degrees, so 165 pixels gives 180; the yaw is
	/// absolute, not added to the current rotation.
	/// </summary>
	private void updateData() {
		currentPos = Input.mousePosition;
		distance = (Vector3.Distance(currentPos, startPos) / maxDistance) * 360;
		//updating direction
		directionLeft = ( currentPos.x - startPos.x ) < 0 ? 1 : -1;
	}
}
