using UnityEngine;
using System.Collections;
using System.Collections.Generic;

//A flow of coroutines on an owner script: startRoutine() runs Flow; inside it, "yield return r.runTask(task, event)"
//runs a task until the event is triggered, "yield return r.runFlow(sub)" runs a child flow to its end.
//cancelRoutine() stops everything the routine and its sub-routines started.
public class Routine
{
	MonoBehaviour owner;
	List<Coroutine> started = new List<Coroutine> ();
	List<Routine> children = new List<Routine> ();

	public IEnumerator Flow { get; set; }

	public Routine (MonoBehaviour owner)
	{
		this.owner = owner;
	}

	public Routine SubRoutine {
		get {
			Routine child = new Routine (owner);
			children.Add (child);
			return child;
		}
	}

	Coroutine start (IEnumerator e)
	{
		Coroutine c = owner.StartCoroutine (e);
		started.Add (c);
		return c;
	}

	public void startRoutine ()
	{
		start (Flow);
	}

	public Coroutine runFlow (IEnumerator flow)
	{
		return start (flow);
	}

	public Coroutine runTask (IEnumerator task)
	{
		return start (task);
	}

	public Coroutine runTask (Routine other)
	{
		return start (other.Flow);
	}

	public Coroutine runTask (IEnumerator task, RoutineEvent waitFor)
	{
		waitFor.triggered = false;
		start (task);
		return start (waitForEvent (waitFor));
	}

	IEnumerator waitForEvent (RoutineEvent e)
	{
		while (!e.triggered)
			yield return null;
	}

	public void cancelRoutine ()
	{
		foreach (Routine child in children)
			child.cancelRoutine ();
		foreach (Coroutine c in started)
			owner.StopCoroutine (c);
		started.Clear ();
	}
}
