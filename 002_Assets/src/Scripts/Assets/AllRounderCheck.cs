using UnityEngine;

//The lock over the all-rounder role until it is bought (DataManager.careerEnd != 0)
public class AllRounderCheck : MonoBehaviour
{
	public void deactivate ()
	{
		gameObject.SetActive (false);
	}

	public void check ()
	{
		gameObject.SetActive (!checkFoeEnableButtonContinue ());
	}

	public bool checkFoeEnableButtonContinue ()
	{
		return DataManager.instance.careerEnd != 0;
	}
}
