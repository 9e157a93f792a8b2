// Stand-in for the GAF (Flash animation) player component of the start screen: there is nothing to draw,
// so Play ends at once and calls the CallBackAnimFinished handlers it was given.
using System;
using UnityEngine;

public class PlayWithGAF : MonoBehaviour
{
	public event Action CallBackAnimFinished;

	public void Play ()
	{
		Debug.Log ("[gaf] " + name + " played");
		if (CallBackAnimFinished != null) CallBackAnimFinished ();
	}
}
