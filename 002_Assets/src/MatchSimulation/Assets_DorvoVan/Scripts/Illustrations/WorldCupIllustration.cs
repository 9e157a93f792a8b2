using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class WorldCupIllustration : MonoBehaviour
{

	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	/// <summary>
	/// Waits one frame and ends; the type argument is not read.
	/// </summary>
	public IEnumerator playIllustrationAnim(IllustrationScript.IllustrationType type)
	{
		yield return 0;
	}
}
