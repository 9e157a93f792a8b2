using UnityEngine;
using System;

//Career events: the skill bonus week, the man-of-the-match screen
[Serializable]
public class EventManager
{
	public bool skillBonus;

	public void showMOMEvent ()
	{
		Application.LoadLevel ("MOM");
	}
}
