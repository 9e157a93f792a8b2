/*
 * Holds scene references to the placement, hit-marker, throw and long-catch routines and exposes
 * them through a static Instance set by the constructor. When isTestTrailReset is on, Start waits
 * one frame and resets the ball at the field centre. The ball is hidden with trail time 0 while it
 * moves, then shown, reset through Ball.reset, and given a 1.5-second trail again.
 */
using UnityEngine;
using System.Collections;

public class Minigame : MonoBehaviour
{
	public enum MinigameType 
	{
		Placement,
		HitMarker,
		Throw,
		Catch,
		CaughtAndBold
	}
	
	private static Minigame instance;
	public RoutinePlacement placement;
	public RoutineHitMarker hitMarker;
	public RoutineFieldingThrow FieldingThrow;
	public RoutineFieldingLongCatch FieldingLongCatch;
	
	public bool isTestTrailReset = true;

	public Minigame()
	{
		instance = this;
	}
	public static Minigame Instance
	{
		get { return instance; }
	}
	void Start()
	{
		if(isTestTrailReset)
			StartCoroutine(testBallTrailReset(CommonInfo.Instance.fieldCenter.position, 1.5f));
	}
	IEnumerator testBallTrailReset(Vector3 position, float timeTrail)
	{
		yield return 0;
		Debug.LogWarning("testBallTrailReset");
		Ball.Instance.gameObject.SetActive(false);
		Ball.Instance.trailRender.time = 0;
		Ball.Instance.transform.position = position;
		Ball.Instance.gameObject.SetActive(true);
		yield return StartCoroutine(Ball.Instance.reset());
		Ball.Instance.trailRender.time = timeTrail;
	}

	public RoutinePlacement routinePlacement
	{
		get { return placement; }
	}
	public RoutineHitMarker routineHitMarker
	{
		get { return hitMarker; }
	}
	public RoutineFieldingThrow routineFieldingThrow
	{
		get { return FieldingThrow; }
	}
	public RoutineFieldingLongCatch routineFieldingLongCatch
	{
		get { return FieldingLongCatch; }
	}
}
