using UnityEngine;
using UnityEngine.UI;
using System.Collections;

//The catch meter: a ring closes once over totalTime (the ball's flight); its last part is green (GOOD), the part
//before it yellow (AVERAGE). A tap earlier is BAD_DELAYED; no tap before the ring closes is RUN_OUT (time ran out).
//The green part grows with the catch skill and shrinks a little with each match played.
public class CircularOneTimeMeter : MonoBehaviour
{
	public enum CatchPerformance { GOOD, AVERAGE, BAD_DELAYED, RUN_OUT }

	public Image ring;
	public GameObject scatterEffect;
	public float totalTime = 1f;
	public int numMatches;
	public float skillCatch;
	public float yellowSize = 0.15f;
	public CatchPerformance catchPerformance;
	public RoutineEvent eventFinished = new RoutineEvent ();

	//the green part of the ring, a fraction of it
	public float greenSize ()
	{
		return Utility.range (0f, 100f, 0.08f, 0.25f, skillCatch) * Utility.range (0f, 50f, 1f, 0.7f, numMatches);
	}

	//the performance of a tap at this fraction of the ring's closing
	public CatchPerformance performanceAt (float progress)
	{
		float green = greenSize ();
		if (progress >= 1f)
			return CatchPerformance.RUN_OUT;
		if (progress >= 1f - green)
			return CatchPerformance.GOOD;
		if (progress >= 1f - green - yellowSize)
			return CatchPerformance.AVERAGE;
		return CatchPerformance.BAD_DELAYED;
	}

	public IEnumerator startMeter ()
	{
		gameObject.SetActive (true);
		float elapsed = 0;
		yield return null;
		while (elapsed < totalTime && !Input.GetMouseButtonDown (0)) {
			elapsed += Time.deltaTime;
			ring.fillAmount = 1f - Mathf.Clamp01 (elapsed / totalTime);
			CatchPerformance now = performanceAt (elapsed / totalTime);
			ring.color = now == CatchPerformance.GOOD ? Color.green : now == CatchPerformance.AVERAGE ? Color.yellow : Color.red;
			yield return null;
		}
		catchPerformance = performanceAt (totalTime > 0 ? elapsed / totalTime : 1f);
		scatterEffect.SetActive (catchPerformance == CatchPerformance.GOOD);
		eventFinished.trigger ();
	}

	public void reset ()
	{
		ring.fillAmount = 1f;
		scatterEffect.SetActive (false);
	}
}
