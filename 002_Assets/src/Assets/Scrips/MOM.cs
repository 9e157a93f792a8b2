/*
 * Plays the man-of-the-match celebration and then moves the career on to its next scene. Start
 * resets time, hides the effects, fills list from MOMGifts and starts showAnimation. showAnimation
 * shows a money reward of the career money multiplier times 50. It then either hands list to
 * showGifts, which shows each gift in turn, or calls continueClicked directly. showGifts also ends
 * by calling continueClicked. continueClicked credits the money, checks achievements, advances the
 * calendar and saves, then loads a news or year-end scene chosen from the tournament week.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using SimpleJSON;
using GameAnalyticsSDK;
using Cricket.Career.Wiki;
using System.Linq;

public class MOM : MonoBehaviour {

	/// <summary>
	/// Its child "Text" shows the money amount, and its Animator takes the "active" and "deactive"
	/// triggers.
	/// </summary>
	public GameObject reward;
	public GameObject momImage;
	public GameObject par1;
	public GameObject par2;
	public GameObject par3;
	public GameObject fireworks;
	public GameObject gift;
	public GameObject giftText;
	/// <summary>
	/// Its children "Text" and "Image" show the current gift. Its Animator uses "active"/"stay" for
	/// coin and sp gifts and "active1"/"stay1" for cards.
	/// </summary>
	public GameObject rewardGift;
	public Sprite coinImage;
	public Sprite spImage;

	/// <summary>
	/// Gifts copied from MOMGifts in Start. showGifts reads them in order by index.
	/// </summary>
	ArrayList list;
	/// <summary>
	/// Set true by showGifts once the last gift has been shown. It is never reset, so the gift loop
	/// can run only once per component instance.
	/// </summary>
	bool giftShown;
	// Use this for initialization
	void Start () {
		// WaitForSeconds counts scaled time, so the coroutines below would stall if the previous
		// scene left timeScale at 0.
		Time.timeScale = 1.0f;
		par1.SetActive (false);
		par2.SetActive (false);
		par3.SetActive (false);
		fireworks.SetActive (false);
		list = new ArrayList ();
		// list is filled before showAnimation starts, because showAnimation's last step branches
		// on list.Count.
		checkForGifts ();
		StartCoroutine (showAnimation ());
	}

	// Update is called once per frame
	void Update () {

	}

	/// <summary>
	/// Copies each MOMGifts entry into list in the same order. With no gifts, list stays empty and
	/// showAnimation skips showGifts.
	/// </summary>
	void checkForGifts() {
		ArrayList gifts = MOMGifts.getMOMGifts();
		if (gifts.Count > 0) {
			for (int i = 0; i < gifts.Count; i++) {
				list.Add (gifts [i]);
			}
		}
	}

	IEnumerator showAnimation() {
		PlayListManager.getInstance().playFX(PlayListManager.SoundFXType.FX_CHEER);
		// Shows multiplier times 50; a multiplier of 2 gives "+100". continueClicked credits the
		// same amount, so the two formulas must stay in step.
		reward.transform.FindChild ("Text").gameObject.GetComponent<Text> ().text = "+" + DataManager.instance.playerCareer.getMoneyMultiplier () * 50;
		fireworks.SetActive (true);
		PlayListManager.getInstance ().playFX (PlayListManager.SoundFXType.FX_FIRE_WORKS);
		// The waits add up to 2 + 0.4 + 0.4 + 1.0 + 0.4 = 4.2 seconds before the gift branch.
		yield return new WaitForSeconds (2);
		momImage.GetComponent<Animator> ().SetTrigger ("active");
		yield return new WaitForSeconds (0.4f);
		PlayListManager.getInstance().playFX(PlayListManager.SoundFXType.FX_IMPACT);
		momImage.GetComponent<Animator> ().SetTrigger ("stay");
		par2.SetActive (true);
		par3.SetActive (true);
		yield return new WaitForSeconds (0.4f);
		reward.GetComponent<Animator> ().SetTrigger ("active");
		PlayListManager.getInstance().playFX(PlayListManager.SoundFXType.FX_GAIN_DISPLAY);
		yield return new WaitForSeconds (1.0f);
		reward.GetComponent<Animator> ().SetTrigger ("deactive");
		yield return new WaitForSeconds (0.4f);
		fireworks.SetActive (false);
		par2.SetActive (false);
		par3.SetActive (false);

		// Both branches reach continueClicked once: directly here, or at the end of showGifts.
		if (list.Count > 0) {
			StartCoroutine (showGifts (list));
		} else {
			continueClicked ();
		}
	}

	/// <summary>
	/// The list parameter hides the field of the same name, and showAnimation passes that field in.
	/// Callers only pass a non-empty list, because list[0] is read on the first pass.
	/// </summary>
	IEnumerator showGifts(ArrayList list) {
		int listNum = 0;
		gift.GetComponent<Animator> ().SetTrigger ("active");
		yield return new WaitForSeconds (0.1f);
		gift.GetComponent<Animator> ().SetTrigger ("stay");
		// listNum counts the gifts shown. With 2 gifts, passes 0 and 1 run, listNum reaches 2 ==
		// Count, giftShown becomes true and the loop ends.
		while(!giftShown){
			// Every entry must be a Gift, or this cast throws.
			Gift aGift = (Gift)list[listNum];
			rewardGift.transform.FindChild ("Text").gameObject.GetComponent<Text> ().text = "+" + (aGift.reward).ToString();
			giftText.GetComponent<Text> ().text = aGift.name;
			// Icon choice goes coin first, then sp, then card. A card name outside the six listed
			// leaves the Image with whatever sprite it already had.
			if (aGift.coin) {
				rewardGift.transform.FindChild ("Image").gameObject.GetComponent<Image>().sprite = coinImage;
			} else if (aGift.sp) {
				rewardGift.transform.FindChild ("Image").gameObject.GetComponent<Image>().sprite = spImage;
			} else if (aGift.card) {
				if (aGift.cardName.Equals (Cards.ActiveCards.CONTACT_BOOST_BATTING) || aGift.cardName.Equals (Cards.ActiveCards.GAP_FINDER_BATTING) || aGift.cardName.Equals (Cards.ActiveCards.NOTOUT_BATTING)) {
					// The sprite is loaded by folder plus cardName, so the asset file must be
					// named exactly as the card.
					rewardGift.transform.FindChild ("Image").gameObject.GetComponent<Image>().sprite = Resources.Load<Sprite> ("Shop/ShopCard/Battingcards/ActiveCard/" + aGift.cardName);
				} else if (aGift.cardName.Equals (Cards.ActiveCards.NO_BOUNDARIES_BOWLING) || aGift.cardName.Equals (Cards.ActiveCards.PERFECT_ACCURACY_METER_BOWLING) || aGift.cardName.Equals (Cards.ActiveCards.SWING_BOOST_BOWLING)) {
					rewardGift.transform.FindChild ("Image").gameObject.GetComponent<Image>().sprite = Resources.Load<Sprite> ("Shop/ShopCard/Bowlingcards/ActiveCard/" + aGift.cardName);
				}
			}

			// Each gift takes 0.2 + 0.1 + 0.2 + 0.1 + 2.5 + 0.3 = 3.4 seconds.
			yield return new WaitForSeconds (0.2f);
			giftText.GetComponent<Animator> ().SetTrigger ("active");
			yield return new WaitForSeconds (0.1f);
			PlayListManager.getInstance().playFX(PlayListManager.SoundFXType.FX_CHEER);
			giftText.GetComponent<Animator> ().SetTrigger ("stay");
			yield return new WaitForSeconds (0.2f);
			if (aGift.card) {
				rewardGift.GetComponent<Animator> ().SetTrigger ("active1");
			} else {
				rewardGift.GetComponent<Animator> ().SetTrigger ("active");
			}
			yield return new WaitForSeconds (0.1f);
			PlayListManager.getInstance().playFX(PlayListManager.SoundFXType.FX_GAIN_DISPLAY);
			if (aGift.card) {
				rewardGift.GetComponent<Animator> ().SetTrigger ("stay1");
			} else {
				rewardGift.GetComponent<Animator> ().SetTrigger ("stay");
			}
			yield return new WaitForSeconds (2.5f);
			giftText.GetComponent<Animator> ().SetTrigger ("deactive");
			rewardGift.GetComponent<Animator> ().SetTrigger ("deactive");
			listNum = listNum + 1;
			if (listNum == list.Count) {
				giftShown = true;
			}
			yield return new WaitForSeconds (0.3f);
		}
		// Stats are saved once all gifts are shown, and continueClicked saves them again
		// afterwards.
		DataManager.instance.SavePlayerSeasonStats();
		DataManager.instance.SavePlayerHistoryStats();
		DataManager.instance.SavePlayerCareerStats();
		yield return new WaitForSeconds (0.5f);
		gift.GetComponent<Animator> ().SetTrigger ("deactive");
		yield return new WaitForSeconds (1.0f);
		continueClicked ();
	}


	/// <summary>
	/// Credits the reward and advances the career. Each call adds the money again and advances the
	/// calendar one more week.
	/// </summary>
	public void continueClicked() {
		DataManager.instance.objectiveCompleteVal = 1;// achievement obj
		DataManager.instance.selectedAch = 2;// achievement obj
		// Same multiplier times 50 as the amount shown in showAnimation.
		DataManager.instance.playerCareer.increaseMoney (DataManager.instance.playerCareer.getMoneyMultiplier () * 50);

		// Index 2 into the achievement types matches the selectedAch value set above.
		CC.Achievement ach = (CC.Achievement)DataManager.instance.achievements.listOfAchievementTypes[DataManager.instance.selectedAch];
		ach.checkForAchievementsUnlocked ();
		bool achievementUnlockedPopup=false;
		if (achievementUnlockedPopup) {
			Application.LoadLevel ("Achievement");

		} else {

			// The weekly matches are set before increaseWeek and the match type after it; every
			// save follows, so the saved calendar is the advanced one.
			DataManager.instance.achievements.checkForPageUnlock ();
			DataManager.instance.calender.setPlayersWeeklyMatches ();
			DataManager.instance.calender.increaseWeek();
			DataManager.instance.calender.setPlayerMatchType ();
			DataManager.instance.setCarryOvers ();
			DataManager.instance.SavePlayerSeasonStats ();
			DataManager.instance.SavePlayerCareerStats();
			DataManager.instance.SavePlayerHistoryStats();
			DataManager.instance.SaveCalender ();
			DataManager.instance.SaveCountryManager();
			DataManager.instance.SaveInventory();
			DataManager.instance.SaveAchievements();

			// A year change wins first. Otherwise the week is compared with the stage end weeks.
			// With groupEndWeek 5, quarterEndWeek 6 and semiEndWeek 7: week 6 gives the
			// quarter-final news, week 7 the semi-final news, week 8 the final news, and any other
			// week the MOTM news.
			if (DataManager.instance.calender.yearChanged) {
				Application.LoadLevel ("YearEndStatistic");
			} else if (DataManager.instance.calender.playerCurrentTournament.weekNumber == DataManager.instance.calender.playerCurrentTournament.groupEndWeek + 1) {
				// The quarter-final case reads the stored flag as is. The semi-final and final
				// cases first call their check methods.
				if (DataManager.instance.squadManager.playerTeamQualifyToQF) {
					DataManager.instance.newsType = NewsShowController.NewsTypes.QUARTER_FINAL;
					Application.LoadLevel ("NewsEvent_WC");
				} else {
					DataManager.instance.newsType = NewsShowController.NewsTypes.OUT_OF_WC;
					Application.LoadLevel ("NewsEvent_WC");
				}
			} else if (DataManager.instance.calender.playerCurrentTournament.weekNumber > DataManager.instance.calender.playerCurrentTournament.groupEndWeek + 1 && DataManager.instance.calender.playerCurrentTournament.weekNumber <= DataManager.instance.calender.playerCurrentTournament.quarterEndWeek + 1) {
				DataManager.instance.squadManager.checkPlayerTeamQualifiedForSF ();
				if (DataManager.instance.squadManager.playerTeamQualifyToSF) {
					DataManager.instance.newsType = NewsShowController.NewsTypes.SEMI_FINAL;
					Application.LoadLevel ("NewsEvent_WC");
				} else {
					DataManager.instance.newsType = NewsShowController.NewsTypes.OUT_OF_WC;
					Application.LoadLevel ("NewsEvent_WC");
				}
			} else if (DataManager.instance.calender.playerCurrentTournament.weekNumber > DataManager.instance.calender.playerCurrentTournament.quarterEndWeek + 1 && DataManager.instance.calender.playerCurrentTournament.weekNumber <= DataManager.instance.calender.playerCurrentTournament.semiEndWeek + 1) {
				DataManager.instance.squadManager.checkPlayerTeamQualifiedForF ();
				if (DataManager.instance.squadManager.playerTeamQualifyToF) {
					DataManager.instance.newsType = NewsShowController.NewsTypes.FINAL;
					Application.LoadLevel ("NewsEvent_WC");
				} else {
					DataManager.instance.newsType = NewsShowController.NewsTypes.OUT_OF_WC;
					Application.LoadLevel ("NewsEvent_WC");
				}
			} else {
				DataManager.instance.newsType = NewsShowController.NewsTypes.MOTM;
				Application.LoadLevel ("NewsEvent_WC");
			}
		}

	}
}
