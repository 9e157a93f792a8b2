using UnityEngine;

//The half-time screen (a prefab the match makes): hides the match's run bar while it shows, gives it back when closed
public class HalfTimeUI : MonoBehaviour
{
	public GameObject canvasMatchSim;

	void Start ()
	{
		if (canvasMatchSim != null)
			canvasMatchSim.SetActive (false);
	}

	public void closeUI ()
	{
		if (canvasMatchSim != null)
			canvasMatchSim.SetActive (true);
		Destroy (gameObject);
	}
}
