using UnityEngine;
using System.Collections;
using System.Collections.Generic;

// A flow of nested coroutines run by its owner: the match and every minigame run on it.
// runTask runs a task to its end, or until the event it is given is triggered; runFlow runs a child flow to its end.
public class Routine
{
	private MonoBehaviour owner;
	private List<Coroutine> running = new List<Coroutine>();
	private List<Routine> children = new List<Routine>();

	public IEnumerator Flow { get; set; }

	public Routine(MonoBehaviour owner)
	{
		this.owner = owner;
	}

	// A child routine: cancelling this one cancels it too.
	public Routine SubRoutine
	{
		get
		{
			Routine sub = new Routine(owner);
			children.Add(sub);
			return sub;
		}
	}

	private Coroutine start(IEnumerator e)
	{
		Coroutine c = owner.StartCoroutine(e);
		running.Add(c);
		return c;
	}

	public void startRoutine()
	{
		start(Flow);
	}

	public Coroutine runTask(IEnumerator task)
	{
		return start(task);
	}

	public Coroutine runTask(IEnumerator task, RoutineEvent waitFor)
	{
		waitFor.triggered = false;
		start(task);
		return start(waitForEvent(waitFor));
	}

	public Coroutine runTask(Routine other)
	{
		return start(other.Flow);
	}

	public Coroutine runFlow(IEnumerator flow)
	{
		return start(flow);
	}

	public void cancelRoutine()
	{
		foreach (Coroutine c in running)
			owner.StopCoroutine(c);
		running.Clear();
		foreach (Routine child in children)
			child.cancelRoutine();
	}

	private IEnumerator waitForEvent(RoutineEvent e)
	{
		while (!e.triggered)
			yield return null;
	}
}
