using UnityEngine;
using UnityEngine.UI;

// The bar that shows a short message ("Year 2 begins!", "Not Enough Coin !") until it is hidden.
// The script sits on the bar itself, which may start hidden.
public class NotificationBarCenter : MonoBehaviour {

	public Text notificationText;

	private static NotificationBarCenter instance;

	public NotificationBarCenter()
	{
		instance = this;
	}

	public static NotificationBarCenter getInstance()
	{
		return instance;
	}

	public void showNotification(string text)
	{
		notificationText.text = text;
		gameObject.SetActive (true);
	}

	public void hideNotification()
	{
		gameObject.SetActive (false);
	}
}
