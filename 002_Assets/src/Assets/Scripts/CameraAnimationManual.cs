/*
 * Moves a camera for scripted shots. Coroutines rotate it about rotateAround on its own up axis,
 * slide it along a direction for a zoom, or place it behind a fielder facing the mid stump or the
 * ball. rotateDone and zoomDone act both as status and as stop flags, so setting one to true, as
 * cancelZoom does, ends the matching loop on its next frame. Rotation progress is read through
 * getRotationProgress and the end through eventRotateDone; both zoom routines advance and reset
 * the same field a.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CameraAnimationManual : MonoBehaviour {

	public AnimationCurve[] curvesRotate;

	public float tiltAngle;
	
	private bool isRotate;
	public Transform rotateAround;
	
	private float smooth = 1f;
	
	public RoutineEvent eventRotateDone = new RoutineEvent();
	
	public bool rotateDone = true;
	public bool zoomDone = true;
	
	private float stepTime = 0.016f;
	private int countRotation;
	private int totalStepsRotation;
	private float rotationProgress = 1f;
	
	private float a;
	
	private bool bal = true;
	
	public void rotateTo(GameObject TargetCamera, float theta, float TimeToRotate, float startDelay) {
		StartCoroutine(RoutineRotateToNew(TargetCamera, theta, TimeToRotate, startDelay));
	}
	
	public float getRotationProgress() {
		return rotationProgress;
	}
	
	/// <summary>
	/// Each frame rotates by the change in curve(t / TimeToRotate)·theta since the last frame, so
	/// the total turned follows the curve; for example, theta 90 with a curve value of 0.5 at half
	/// time means 45 degrees turned. The curve is drawn at random from curvesRotate, which must not
	/// be empty.
	/// </summary>
	public IEnumerator RoutineRotateToNew(GameObject TargetCamera, float theta, float TimeToRotate, float startDelay) {
		rotationProgress = 0;
		rotateDone = false;
		yield return new WaitForSeconds(startDelay);
		this.tiltAngle = theta;
		AnimationCurve curve = curvesRotate [UnityEngine.Random.Range(0, curvesRotate.Length)];
		
		float cr = 0;
		float t = 0;
		while (!rotateDone) {
			yield return new WaitForEndOfFrame();
			
			float delTheta = curve.Evaluate(t / TimeToRotate) * theta - cr;
			cr += delTheta;
			
			TargetCamera.transform.RotateAround(rotateAround.position, TargetCamera.transform.up, delTheta);
			
			t += Time.deltaTime;
			
			if (t >= TimeToRotate) {
				rotateDone = true; 
				rotationProgress = 1;
				break;
			}
			rotationProgress = t/TimeToRotate;
		}
		
		eventRotateDone.trigger();
	}

	/// <summary>
	/// Fixed-step variant: splits theta into TimeToRotate / 0.016 equal steps, truncated, so 1
	/// second and 90 degrees give 62 steps of about 1.45 degrees. A time under 0.016 gives zero
	/// steps and no rotation. It never updates rotationProgress.
	/// </summary>
	public IEnumerator RoutineRotateTo(GameObject TargetCamera, float theta, float TimeToRotate, float startDelay) {
		rotateDone = false;
		yield return new WaitForEndOfFrame();
		
		yield return new WaitForSeconds(startDelay);
		tiltAngle = theta;
		
		totalStepsRotation = (int)(TimeToRotate / stepTime);
		countRotation = 0;
		while (countRotation++ < totalStepsRotation && !rotateDone) {
			yield return new WaitForSeconds(stepTime);
			TargetCamera.transform.RotateAround(rotateAround.position, TargetCamera.transform.up, tiltAngle / totalStepsRotation);
		}
		rotateDone = true;
		eventRotateDone.trigger();
	}
	
	public void zoomOutWithLookAt(GameObject TargetCamera, Vector3 direction , float time , Transform lookAt) {
		StartCoroutine(RoutineZoomOutWithLookAt(TargetCamera, lookAt, direction, time , 4));
	}
	
	public void zoomOut(GameObject TargetCamera, Vector3 direction , float time) {
		StartCoroutine(RoutineZoomOut(TargetCamera, direction, time, 4));
	}
	
	public void zoomOut(GameObject TargetCamera, Vector3 direction , float time, float force) {
		StartCoroutine(RoutineZoomOut(TargetCamera, direction, time, force));
	}

	
	/// <summary>
	/// Lerps toward start + direction·force as a grows by Time.deltaTime / time. One draw in five
	/// starts a at 0.9, so the camera jumps nine tenths of the way and only the last tenth is
	/// animated.
	/// </summary>
	public IEnumerator RoutineZoomOut(GameObject TargetCamera, Vector3 direction , float time, float force) {
		zoomDone = false;
		Vector3 start = TargetCamera.transform.position;
		direction.Normalize();
		Vector3 target = start + direction * force;
		
		a = 0;
		
		if (UnityEngine.Random.Range(0, 100) < 20) {
			a = 0.9f;
		}
			
		while (a < 1 && !zoomDone) {
			a += (1 / time) * Time.deltaTime;
			TargetCamera.transform.position = Vector3.Lerp(start, target, a);
			yield return new WaitForEndOfFrame();				 	
		}
		
		a = 0;
		zoomDone = true;
	}

	/// <summary>
	/// The same move without the random jump; the camera starts looking at transFormLookAt once a
	/// passes a quarter.
	/// </summary>
	public IEnumerator RoutineZoomOutWithLookAt(GameObject TargetCamera, Transform transFormLookAt, Vector3 direction , float time, float force) {
		zoomDone = false;
		Vector3 start = TargetCamera.transform.position;
		direction.Normalize();
		Vector3 target = start + direction * force;
		
		a = 0;
		
		while (a < 1 && !zoomDone) {
			a += (1 / time) * Time.deltaTime;
			TargetCamera.transform.position = Vector3.Lerp(start, target, a);
			if(a > 0.25f)
			  TargetCamera.transform.LookAt(transFormLookAt);
			yield return new WaitForEndOfFrame();				 	
		}
		
		a = 0;
		zoomDone = true;
	}
	
	public void cancelZoom() {
		zoomDone = true;
	}
	
	/// <summary>
	/// The fielder point is first swung angleDeviation degrees around the mid stump. The camera
	/// then goes on the line from the mid stump through that point, distanceFromFielder beyond it,
	/// at its own height before offset is added.
	/// </summary>
	public void followFielderFromBehind(GameObject TargetCamera, Fielder fielder, float distanceFromFielder, float angleDeviation, Vector3 offset) {
		Vector3 fp = fielder.transform.position;
		fp = CCUtility.RotatePointAroundPivot(fp, CommonInfo.Instance.midStump.position, Quaternion.Euler(0, angleDeviation, 0));
		
		Vector3 direction = fp - CommonInfo.Instance.midStump.position;
		direction.Normalize();
		Vector3 camPos = direction * distanceFromFielder + fp;
		camPos.y = TargetCamera.transform.position.y;
		camPos += offset;
		TargetCamera.transform.position = camPos;
		TargetCamera.transform.LookAt(CommonInfo.Instance.midStump.position);
	}
	
	/// <summary>
	/// Clears the caller's animCameraRunning flag, then places the camera the same way with no
	/// swing.
	/// </summary>
	public void followFielderFromBehind(GameObject TargetCamera, Fielder fielder, ref bool animCameraRunning, float distanceFromFielder, Vector3 offset) {
		animCameraRunning = false;
		Vector3 direction = fielder.transform.position - CommonInfo.Instance.midStump.position;
		direction.Normalize();
		Vector3 camPos = direction * distanceFromFielder + fielder.transform.position;
		camPos.y = TargetCamera.transform.position.y;
		camPos += offset;
		TargetCamera.transform.position = camPos;
		TargetCamera.transform.LookAt(CommonInfo.Instance.midStump.position);
	}

	
	/// <summary>
	/// As above, with the distance fixed at 0.1.
	/// </summary>
	public void followFielderFromBehind(GameObject TargetCamera, Fielder fielder, ref bool animCameraRunning, Vector3 offset) {
		animCameraRunning = false;
		Vector3 direction = fielder.transform.position - CommonInfo.Instance.midStump.position;
		direction.Normalize();
		Vector3 camPos = direction * 0.1f + fielder.transform.position;
		camPos.y = TargetCamera.transform.position.y;
		camPos += offset;
		TargetCamera.transform.position = camPos;
		TargetCamera.transform.LookAt(CommonInfo.Instance.midStump.position);
	}

	private Coroutine focusBallCoroutine;
	
	public void focusBallWhileCatching(GameObject TargetCamera, GameObject targetFielder, RoutineFieldingLongCatch.CatchingGameMode gameMode, Vector3 offset) {
		focusBallCoroutine = StartCoroutine(focusBall(TargetCamera, targetFielder, gameMode, offset));
	}
		
	public void freeCameraWhileCatching() {
	}
	
	/// <summary>
	/// Re-aims every frame until the camera is within passDistance of the ball: 0.45 in SKILLZ
	/// mode, otherwise 0.6. The camera sits 0.4 beyond the fielder-plus-offset point swung 3
	/// degrees about the mid stump, at its current height, facing the ball.
	/// </summary>
	private IEnumerator focusBall(GameObject TargetCamera,GameObject fielder, RoutineFieldingLongCatch.CatchingGameMode gameMode, Vector3 offset) {
		float passDistance = 0.6f;
		if(gameMode == RoutineFieldingLongCatch.CatchingGameMode.SKILLZ ) passDistance = 0.45f;
		
		while( Vector3.Distance(TargetCamera.transform.position, Ball.Instance.transform.position) > passDistance ) {
			Vector3 fp = fielder.transform.position + offset;
			fp = CCUtility.RotatePointAroundPivot(fp, CommonInfo.Instance.midStump.position, Quaternion.Euler(0, 3, 0));
			
			Vector3 direction = fp - CommonInfo.Instance.midStump.position;
			direction.Normalize();
			Vector3 camPos = direction * 0.4f + fp;
			camPos.y = TargetCamera.transform.position.y;
			TargetCamera.transform.position = camPos;
			TargetCamera.transform.LookAt(Ball.Instance.gameObject.transform);
			yield return new WaitForEndOfFrame();
		}
	}
	/// <summary>
	/// Recovers an angle from the x offset alone through Acos, which gives 0..180, then adds angle
	/// degrees. The point is rebuilt on the XZ circle of the same radius around center, keeping
	/// t.y.
	/// </summary>
	private Vector3 angularDeviation(Vector3 t, Vector3 center, float angle) {
		float magnitude = (t - center).magnitude;
		float theta = Mathf.Acos( (t.x - center.x) / magnitude );
	  	theta = (theta * Mathf.Rad2Deg) + angle;
		return new Vector3 {
			x = center.x + magnitude * Mathf.Cos(theta * Mathf.Deg2Rad),
			z = center.z + magnitude * Mathf.Sin(theta * Mathf.Deg2Rad),
			y = t.y
		}; 
	}
}
