using UnityEngine;

//The stadium's light through the match: day, sunset, then night under the floodlights
public class StadiumChanger : MonoBehaviour
{
	public enum StadiumMode { DAY, SUNSET, NIGHT }

	public StadiumMode mode = StadiumMode.DAY;
	public GameObject day, sunset, night;

	public void setStadiumMode (StadiumMode mode)
	{
		this.mode = mode;
		day.SetActive (mode == StadiumMode.DAY);
		sunset.SetActive (mode == StadiumMode.SUNSET);
		night.SetActive (mode == StadiumMode.NIGHT);
	}

	public void switchToNextMode ()
	{
		setStadiumMode (mode == StadiumMode.DAY ? StadiumMode.SUNSET : StadiumMode.NIGHT);
	}
}
