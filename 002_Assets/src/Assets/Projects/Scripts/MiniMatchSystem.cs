using UnityEngine;
using System.Collections;

//The small view of the simulated match beside the scoreboard: two batsmen at the ends, animated per ball,
//wicket and innings; the batsmen change ends in it when the striker changes
public class MiniMatchSystem : MonoBehaviour
{
	public static MiniMatchSystem instance;

	public GameObject view;
	public Animator animator;
	public float inningsStartTime = 1f;
	public float wicketTime = 1f;
	public int striker = 0, nonStriker = 1;

	void Awake ()
	{
		instance = this;
	}

	void OnDestroy ()
	{
		if (instance == this)
			instance = null;
	}

	public void setEnableVisibility (bool visible)
	{
		view.SetActive (visible);
	}

	public void inningsStart ()
	{
		striker = 0;
		nonStriker = 1;
		view.SetActive (true);
		animator.SetTrigger ("inningsStart");
	}

	public IEnumerator inningsStartRoutine (Routine r)
	{
		inningsStart ();
		yield return new WaitForSeconds (inningsStartTime);
	}

	public void inningsEnd ()
	{
		animator.SetTrigger ("inningsEnd");
	}

	public IEnumerator wicketRoutine (Routine r)
	{
		animator.SetTrigger ("wicket");
		yield return new WaitForSeconds (wicketTime);
	}

	public void batsmanIdle ()
	{
		animator.SetTrigger ("idle");
	}

	public void ballEnd ()
	{
		animator.SetTrigger ("ballEnd");
	}

	//the batting-order ids at the two ends; the same two batsmen on swapped ends run across
	public void setUiStrikersPos (int striker, int nonStriker)
	{
		if (striker == this.nonStriker && nonStriker == this.striker)
			animator.SetTrigger ("swapEnds");
		this.striker = striker;
		this.nonStriker = nonStriker;
	}
}
