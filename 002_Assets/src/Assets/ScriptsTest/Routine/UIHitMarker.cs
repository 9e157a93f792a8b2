using UnityEngine;
using System.Collections;

//The bowling minigame's UI: the player taps the pitch where the ball shall land (a tap off the pitch is a no-ball:
//hitPoint stays zero), then holds while a red ball closes in on the centre of the green circle and goes out again;
//letting go sets the accuracy (1 at the centre). Dragging sideways while holding swings the ball (totalRotation,
//up to maxSwing degrees, more with the swing skill). Then the markers are dealt for the delivery and the bowler bowls.
public class UIHitMarker : MonoBehaviour
{
	public const float maxSwing = 15f;

	public GameObject HitMarker;
	public Transform redBall;
	public Transform maxHitPos, minHitPos;
	public Camera cameraMain;
	public LayerMask HitLayer;
	public float markerRadius = 0.3f;

	public bool isTutorialOn;
	public float skillAccuracy, skillSwing;
	public float formBowling, formBowlingLive;
	public int numMatches;

	public Vector3 hitPoint;
	public float accuracy;
	public float loft;
	public float totalRotation;

	float elapsed;

	//seconds the red ball takes from the edge to the centre: slower (easier) with skill and form, slowest in the tutorial
	public float convergeTime ()
	{
		if (isTutorialOn)
			return 1.5f;
		return Utility.range (0f, 100f, 0.5f, 1f, skillAccuracy * 0.8f + formBowlingLive * 0.2f);
	}

	//distance of the red ball from the centre (0 centre, 1 edge) after t seconds of holding
	public float offsetAt (float t)
	{
		return Mathf.Abs (1f - Mathf.Repeat (t / convergeTime (), 2f));
	}

	//swing of a sideways drag (a fraction of the screen's width, signed)
	public float swingFor (float drag)
	{
		float most = Utility.range (0f, 100f, maxSwing / 3f, maxSwing, skillSwing);
		return Mathf.Clamp (drag * 2f * maxSwing, -most, most);
	}

	public float getSwingPercentile ()
	{
		return Mathf.Clamp01 (Mathf.Abs (totalRotation) / maxSwing);
	}

	public IEnumerator FlowStartUI (Routine r, int autoSimScore, RoutineSingleBall singleBall)
	{
		hitPoint = Vector3.zero;
		accuracy = loft = totalRotation = 0;
		HitMarker.SetActive (true);
		redBall.gameObject.SetActive (false);
		yield return null;
		while (!Input.GetMouseButtonDown (0))
			yield return null;
		RaycastHit hit;
		if (Physics.Raycast (cameraMain.ScreenPointToRay (Input.mousePosition), out hit, 200f, HitLayer.value)) {
			hitPoint = hit.point;
			HitMarker.transform.position = hitPoint;
		}
		float startX = Input.mousePosition.x;
		elapsed = 0;
		redBall.gameObject.SetActive (true);
		while (Input.GetMouseButton (0)) {
			elapsed += Time.deltaTime;
			redBall.position = hitPoint + Vector3.right * offsetAt (elapsed) * markerRadius;
			totalRotation = swingFor ((Input.mousePosition.x - startX) / Screen.width);
			yield return null;
		}
		redBall.gameObject.SetActive (false);
		accuracy = 1f - offsetAt (elapsed);
		loft = accuracy;
		if (BowlMarker.Instance != null)
			BowlMarker.Instance.prepareMarkers (autoSimScore, accuracy * 100f);
		yield return r.runTask (singleBall.BowlUserActDelivery ());
	}
}
