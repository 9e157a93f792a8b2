using UnityEngine;
using System.Collections;

//Fireworks of the cutscenes: each animation plays for its time, then triggers the event the cutscene waits for
public class FireworkScript : MonoBehaviour
{
	public Animator animator;
	public float duration = 3f;

	IEnumerator play (string trigger, RoutineEvent onDone)
	{
		animator.SetTrigger (trigger);
		yield return new WaitForSeconds (duration);
		onDone.trigger ();
	}

	public void PlayMatchStartAnimation (RoutineEvent onDone)
	{
		StartCoroutine (play ("matchStart", onDone));
	}

	public void PlayGroupQuaterSemiAnimation (RoutineEvent onDone)
	{
		StartCoroutine (play ("groupQuarterSemi", onDone));
	}

	public void PlayFinalAnimation (RoutineEvent onDone)
	{
		StartCoroutine (play ("final", onDone));
	}
}
