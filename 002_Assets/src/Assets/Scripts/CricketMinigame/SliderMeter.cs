using UnityEngine;
using System.Collections;

//A two-stop slider: after the start touch a pointer sweeps end to end (game time); the 2nd touch stops it on the
//loft bar (-50..50), the 3rd on the accuracy bar (-100..100). 0 is the middle, the best; a stop within
//middle_point_size (a fraction of the bar) of the middle counts as the middle.
public class SliderMeter : MonoBehaviour
{
	public RectTransform pointer;
	public float barHalfWidth = 200f;
	public float sweepTime = 0.8f;	//seconds from one end to the other
	public float middle_point_size = 0.01f;
	public float touch2_data, touch3_data;
	public RoutineEvent eventFinished = new RoutineEvent ();

	float elapsed, halfRange;

	public void begin (float halfRange)
	{
		this.halfRange = halfRange;
		elapsed = 0;
	}

	//moves the pointer on by dt seconds and gives its value
	public float advance (float dt)
	{
		elapsed += dt;
		return value ();
	}

	public float value ()
	{
		return Mathf.PingPong (elapsed / sweepTime, 1f) * 2f * halfRange - halfRange;
	}

	//the value where the pointer stops
	public float stop ()
	{
		float v = value ();
		return Mathf.Abs (v) <= middle_point_size * 2f * halfRange ? 0f : v;
	}

	IEnumerator untilTouch ()
	{
		yield return null;
		while (!Input.GetMouseButtonDown (0)) {
			pointer.anchoredPosition = new Vector2 (advance (Time.deltaTime) / halfRange * barHalfWidth, pointer.anchoredPosition.y);
			yield return null;
		}
	}

	public IEnumerator StartMeter ()
	{
		eventFinished.resetData ();
		begin (50f);
		yield return StartCoroutine (untilTouch ());
		touch2_data = stop ();
		begin (100f);
		yield return StartCoroutine (untilTouch ());
		touch3_data = stop ();
		eventFinished.trigger ();
	}
}
