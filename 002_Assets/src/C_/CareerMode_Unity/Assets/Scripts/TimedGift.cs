/*
 * Drives the timed gift button from a TimerHandler kept on the DataManager object. Each frame
 * Update copies the handler's countdown, refreshes the shown gift when the handler raises
 * timeToSetGift, and enables the button once a stage has finished. A click opens the confirmation
 * while stages remain, or collects at once after the final stage. Collecting stops the timer,
 * applies the earned gift in saveGift and plays the reward animation in giveGifts and getGifts.
 * Only after that does it call resetTimer, so the cycle starts again from the first gift.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class TimedGift : MonoBehaviour
{
	public GameObject available;
	public Text amountText;
	public Text timerText;
	public Image itemImage;
	public GameObject reward;
	public GameObject giftText;
	public GameObject giftObj;
	public GameObject theGiftImage;
	public GameObject giftCongratsText;
	public GameObject otherTextObj;
	public GameObject otherObjectToDeactive;
	public GameObject confirmation;

	/// <summary>
	/// Hides the reward, the availability marker and the confirmation, and disables the button, so
	/// nothing can be collected until the timer reports a finished stage.
	/// </summary>
	void Start ()
	{
		reward.SetActive (false);
		available.SetActive (false);	
		GetComponent<Button> ().interactable = false;
		confirmation.SetActive (false);

		setGift ();
	}

	/// <summary>
	/// Shows the gift the running stage will give, not the one already earned.
	/// </summary>
	void setGift ()
	{
		amountText.text = DataManager.instance.gameObject.GetComponent<TimerHandler> ().selectedGiftAmount;
		itemImage.sprite = DataManager.instance.gameObject.GetComponent<TimerHandler> ().selectedGiftSprite;
	}

	// Update is called once per frame
	void Update ()
	{
		// While stages remain, the label shows the countdown: min 1 and sec 5 give "1:05".
		if (DataManager.instance.gameObject.GetComponent<TimerHandler> ().timeUp == false) {
			timerText.text = string.Format ("{0}:{1:00}", DataManager.instance.gameObject.GetComponent<TimerHandler> ().min, DataManager.instance.gameObject.GetComponent<TimerHandler> ().sec);
			
			// The handler sets this flag after each stage and in resetTimer. Clearing it here
			// makes the sound and the refresh happen once per change.
			if (DataManager.instance.gameObject.GetComponent<TimerHandler> ().timeToSetGift == true) {
				PlayListManager.getInstance ().playFX (PlayListManager.SoundFXType.BTN_BUY);
				DataManager.instance.gameObject.GetComponent<TimerHandler> ().timeToSetGift = false;
				setGift ();
			}
			
			// tempTimeUp turns true when the first stage ends and stays true until resetTimer, so
			// from then on a gift can be claimed. The activeInHierarchy check limits this to one
			// activation.
			if (DataManager.instance.gameObject.GetComponent<TimerHandler> ().tempTimeUp == true && available.activeInHierarchy == false) {
				available.SetActive (true);
				GetComponent<Button> ().interactable = true;
			}
		} else {
			// After the last stage the confirmation is forced shut, because collecting no longer
			// offers a choice.
			confirmation.SetActive (false);
			timerText.text = "TIME UP";
			
			if (available.activeInHierarchy == false) {
				available.SetActive (true);
				GetComponent<Button> ().interactable = true;
			}
		}
		
	}

	public void giftClicked ()
	{
		CCAnalytics.Instance.logEventWithParams (CC_EVENTS.RPG_WC.ToString (), new Dictionary<string, string> () {	
			{ "Timed Gift", "Timed Gift Button"}
		});
		if (otherObjectToDeactive != null) {
			otherObjectToDeactive.SetActive (false);
		}

		// With stages left, the player chooses between collecting now and waiting for a later
		// gift. Once time is up, the final gift is collected directly.
		if (DataManager.instance.gameObject.GetComponent<TimerHandler> ().timeUp == false) {
			PlayListManager.getInstance ().playFX (PlayListManager.SoundFXType.ITEM_SELECT);
			confirmation.SetActive (true);
		} else {
			PlayListManager.getInstance ().playFX (PlayListManager.SoundFXType.ITEM_SELECT);
			confirmationCollectClicked ();
		}
	}

	public void confirmationCollectClicked ()
	{
		PlayListManager.getInstance ().playFX (PlayListManager.SoundFXType.BTN_BUY);

		confirmation.SetActive (false);
		// Makes the running countdown coroutine exit without moving to another stage before the
		// reset.
		DataManager.instance.gameObject.GetComponent<TimerHandler> ().timerStop = true;
		saveGift ();
		reward.SetActive (true);
		GetComponent<Button> ().interactable = false;
		// resetTimer runs at the end of this coroutine, after the reward animation.
		StartCoroutine (giveGifts ());

	}

	public void confirmationWaitClicked ()
	{
		// Drops the first character of the earned amount, so "+20" parses to 20 and "x2" parses to
		// 2. The handler sets this amount when a stage ends, and that happens before the button
		// can be clicked.
		int temp = int.Parse (DataManager.instance.gameObject.GetComponent<TimerHandler> ().selectedLastGiftAmount.Substring (1, DataManager.instance.gameObject.GetComponent<TimerHandler> ().selectedLastGiftAmount.Length - 1));
		CCAnalytics.Instance.logEventWithParams (CC_EVENTS.RPG_WC.ToString (), new Dictionary<string, string> () {	
			{ "Timed Gift Wait", "Timed Gift Wait Button"}
		}, temp);

		confirmation.SetActive (false);
		PlayListManager.getInstance ().playFX (PlayListManager.SoundFXType.BTN_BACK);

		if (otherObjectToDeactive != null) {
			otherObjectToDeactive.SetActive (true);
		}
	}

	/// <summary>
	/// Applies the gift earned in the last finished stage and fills the reward texts with its
	/// amount and sprite.
	/// </summary>
	void saveGift ()
	{
		int temp = int.Parse (DataManager.instance.gameObject.GetComponent<TimerHandler> ().selectedLastGiftAmount.Substring (1, DataManager.instance.gameObject.GetComponent<TimerHandler> ().selectedLastGiftAmount.Length - 1));
		CCAnalytics.Instance.logEventWithParams (CC_EVENTS.RPG_WC.ToString (), new Dictionary<string, string> () {	
			{ "Timed Gift Confirm", "Timed Gift Confirm Button"}
		}, temp);
		
		giftText.GetComponent<Text> ().text = string.Empty;
		giftCongratsText.GetComponent<Text> ().text = DataManager.instance.gameObject.GetComponent<TimerHandler> ().selectedLastGiftAmount;
		theGiftImage.GetComponent<Image> ().sprite = DataManager.instance.gameObject.GetComponent<TimerHandler> ().selectedLastGiftSprite;
		
		// An amount of 2 is a temporary item for two matches. When time is up, the earned item is
		// the final stage's item (true); otherwise it is the earlier one (false). Coin amounts of
		// 10, 20 and 50 are added to the player's money and saved. Any other value changes no
		// data.
		if (temp == 2) {
			if (DataManager.instance.gameObject.GetComponent<TimerHandler> ().timeUp == true) {
				giftCongratsText.GetComponent<Text> ().text = DataManager.instance.weldaRel.getTemporaryItemName (true).ToUpper () + " FOR 2 MATCHES"; 
				DataManager.instance.weldaRel.ConfirmGifting (true);
			} else {
				giftCongratsText.GetComponent<Text> ().text = DataManager.instance.weldaRel.getTemporaryItemName (false).ToUpper () + " FOR 2 MATCHES";
				DataManager.instance.weldaRel.ConfirmGifting (false);
			}
			
			DataManager.instance.SaveWeldaRel ();
		} else if (temp == 20) {
			DataManager.instance.playerCareer.money += temp;
			DataManager.instance.SavePlayerCareerStats ();
			DataManager.instance.setCarryOvers ();
			DataManager.instance.SavePlayerHistoryStats ();

		} else if (temp == 50) {
			DataManager.instance.playerCareer.money += temp;
			DataManager.instance.SavePlayerCareerStats ();
			DataManager.instance.setCarryOvers ();
			DataManager.instance.SavePlayerHistoryStats ();

		} else if (temp == 10) {
			DataManager.instance.playerCareer.money += temp;
			DataManager.instance.SavePlayerCareerStats ();
			DataManager.instance.setCarryOvers ();
			DataManager.instance.SavePlayerHistoryStats ();
		}


	}

	IEnumerator giveGifts ()
	{
		// Lets every home-scene item display re-check its glow after the gift has been applied.
		foreach (HomeSceneItemDisplay temp in FindObjectsOfType<HomeSceneItemDisplay>())
			temp.CheckForGlow ();
		
		yield return StartCoroutine (getGifts ());
		
		available.SetActive (false);
		DataManager.instance.gameObject.GetComponent<TimerHandler> ().resetTimer ();
	}

	/// <summary>
	/// Plays the reward sequence. After a cheer and 0.3 s, the gift and text animators go to
	/// active; 0.1 s later they go to stay, and after 3 s to deactive, followed by a 0.2 s tail.
	/// </summary>
	IEnumerator getGifts ()
	{
		PlayListManager.getInstance ().playFX (PlayListManager.SoundFXType.FX_CHEER);
		
		yield return new WaitForSeconds (0.3f);

		PlayListManager.getInstance ().playFX (PlayListManager.SoundFXType.FX_GAIN_DISPLAY);

		giftObj.GetComponent<Animator> ().SetTrigger ("active");
		giftCongratsText.GetComponent<Animator> ().SetTrigger ("active");
		yield return new WaitForSeconds (0.1f);
		
		giftObj.GetComponent<Animator> ().SetTrigger ("stay");
		giftCongratsText.GetComponent<Animator> ().SetTrigger ("stay");
		
		yield return new WaitForSeconds (3f);
		giftObj.GetComponent<Animator> ().SetTrigger ("deactive");
		giftCongratsText.GetComponent<Animator> ().SetTrigger ("deactive");
		if (otherTextObj != null) {
			// Refreshes the shown money so that coins added by saveGift appear.
			otherTextObj.GetComponentInChildren<Text> ().text = DataManager.instance.playerCareer.money.ToString ();
		}
		
		reward.SetActive (false);
		if (otherObjectToDeactive != null) {
			otherObjectToDeactive.SetActive (true);
		}

		
		yield return new WaitForSeconds (0.2f);
	}
}
