/*
 * Fills the confirmation dialog. It compares the gift already earned (the last-gift amount and
 * sprite) with the gift the running stage will give (the current amount and sprite), and keeps the
 * countdown current. Start and Update run the same labelling, so an open dialog follows the
 * handler when a stage ends. Amounts are parsed after their first character. A value of 2 marks a
 * two-match temporary item named through weldaRel; any other amount is shown as its raw text, such
 * as "+50".
 */
using UnityEngine;
using UnityEngine.UI;

public class TimedGiftConfirmation : MonoBehaviour
{
	public Text timer;
	public Text giftName;
	public Text collectName;
	public Image giftImage;
	public Image collectImage;


	void Start ()
	{
		// For an earned two-match item, the name is written only while the target is level5Time.
		// In every other case the label keeps whatever text it already held.
		if (int.Parse (DataManager.instance.gameObject.GetComponent<TimerHandler> ().selectedLastGiftAmount.Substring (1, DataManager.instance.gameObject.GetComponent<TimerHandler> ().selectedLastGiftAmount.Length - 1)) == 2) {
			if (DataManager.instance.gameObject.GetComponent<TimerHandler> ().targetTime == DataManager.instance.gameObject.GetComponent<TimerHandler> ().level5Time) {
				giftName.text = DataManager.instance.weldaRel.getTemporaryItemName (true).ToUpper () + " FOR 2 MATCHES"; 
			}
		} else {
			giftName.text = DataManager.instance.gameObject.GetComponent<TimerHandler> ().selectedLastGiftAmount;
		}
		
		giftImage.sprite = DataManager.instance.gameObject.GetComponent<TimerHandler> ().selectedLastGiftSprite;

		
		// For the upcoming item, a target of level4Time means the stage gives the item requested
		// with false, and level5Time the one requested with true. This matches the order in which
		// TimerHandler hands them out.
		if (int.Parse (DataManager.instance.gameObject.GetComponent<TimerHandler> ().selectedGiftAmount.Substring (1, DataManager.instance.gameObject.GetComponent<TimerHandler> ().selectedGiftAmount.Length - 1)) == 2) {
			if (DataManager.instance.gameObject.GetComponent<TimerHandler> ().targetTime == DataManager.instance.gameObject.GetComponent<TimerHandler> ().level4Time) {
				collectName.text = DataManager.instance.weldaRel.getTemporaryItemName (false).ToUpper () + " FOR 2 MATCHES";
			} else if (DataManager.instance.gameObject.GetComponent<TimerHandler> ().targetTime == DataManager.instance.gameObject.GetComponent<TimerHandler> ().level5Time) {
				collectName.text = DataManager.instance.weldaRel.getTemporaryItemName (true).ToUpper () + " FOR 2 MATCHES";
			}
		} else {
			collectName.text = DataManager.instance.gameObject.GetComponent<TimerHandler> ().selectedGiftAmount;
		}
		
		collectImage.sprite = DataManager.instance.gameObject.GetComponent<TimerHandler> ().selectedGiftSprite;

	}
	
	// Update is called once per frame
	void Update ()
	{
		// Countdown as minutes and zero-padded seconds: 0 and 7 give "0:07".
		timer.text = string.Format ("{0}:{1:00}", DataManager.instance.gameObject.GetComponent<TimerHandler> ().min, DataManager.instance.gameObject.GetComponent<TimerHandler> ().sec);
		
		if (int.Parse (DataManager.instance.gameObject.GetComponent<TimerHandler> ().selectedLastGiftAmount.Substring (1, DataManager.instance.gameObject.GetComponent<TimerHandler> ().selectedLastGiftAmount.Length - 1)) == 2) {
			if (DataManager.instance.gameObject.GetComponent<TimerHandler> ().targetTime == DataManager.instance.gameObject.GetComponent<TimerHandler> ().level5Time) {
				giftName.text = DataManager.instance.weldaRel.getTemporaryItemName (true).ToUpper () + " FOR 2 MATCHES"; 
			}
		} else {
			giftName.text = DataManager.instance.gameObject.GetComponent<TimerHandler> ().selectedLastGiftAmount;
		}
		
		giftImage.sprite = DataManager.instance.gameObject.GetComponent<TimerHandler> ().selectedLastGiftSprite;
		if (int.Parse (DataManager.instance.gameObject.GetComponent<TimerHandler> ().selectedGiftAmount.Substring (1, DataManager.instance.gameObject.GetComponent<TimerHandler> ().selectedGiftAmount.Length - 1)) == 2) {
			if (DataManager.instance.gameObject.GetComponent<TimerHandler> ().targetTime == DataManager.instance.gameObject.GetComponent<TimerHandler> ().level4Time) {
				collectName.text = DataManager.instance.weldaRel.getTemporaryItemName (false).ToUpper () + " FOR 2 MATCHES";
			} else if (DataManager.instance.gameObject.GetComponent<TimerHandler> ().targetTime == DataManager.instance.gameObject.GetComponent<TimerHandler> ().level5Time) {
				collectName.text = DataManager.instance.weldaRel.getTemporaryItemName (true).ToUpper () + " FOR 2 MATCHES";
			}
		} else {
			collectName.text = DataManager.instance.gameObject.GetComponent<TimerHandler> ().selectedGiftAmount;
		}
		
		collectImage.sprite = DataManager.instance.gameObject.GetComponent<TimerHandler> ().selectedGiftSprite;

	}
}
