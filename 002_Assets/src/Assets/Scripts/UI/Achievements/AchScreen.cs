/*
 * Shows one page of up to nine achievement cards for the category chosen by
 * DataManager.selectedAch, with page arrows, a page counter and a lock overlay for pages not yet
 * reached. Start fills the cards and counter in the category's caption color. When
 * DataManager.achUnlocked is set, it hides navigation and animates the newly unlocked cards.
 * Completing a page can grant money and advance ach.page. backClicked either advances the season
 * and saves all data, or returns to the achievement menu.
 */
using System.Collections;
using UnityEngine;
using CC;

public class AchScreen : MonoBehaviour
{
	public GameObject[] cards;
	public GameObject headerText;
	public GameObject leftButton;
	public GameObject rightButton;
	public GameObject pageNumber;
	public GameObject lockImage;
    public GameObject lockImageText;
	public GameObject backButton;
	public GameObject bottomBar;
	public GameObject reward;
	public GameObject unlock;
	public GameObject rewardText;
	Achievement ach;
	Color colorText;
	// Use this for initialization
	void Start ()
	{
		Time.timeScale = 1;
		lockImage.SetActive (false);
		ach = (Achievement)DataManager.instance.achievements.listOfAchievementTypes [DataManager.instance.selectedAch];
		headerText.GetComponent<UnityEngine.UI.Text> ().text = ach.name;
		// Viewing begins on ach.page, the furthest page reached; the arrows then move currPage
		// between 1 and maxPage.
		ach.currPage = ach.page;
		if (ach.type == 0) {
			colorText = new Color ((float)20.0 / 255, (float)144.0 / 255, (float)56.0 / 255);
		} else if (ach.type == 1) {
			colorText = new Color ((float)16.0 / 255, (float)94.0 / 255, (float)200.0 / 255);
		} else if (ach.type == 2) {
			colorText = new Color ((float)56.0 / 255, (float)37.0 / 255, (float)92.0 / 255);
		}
		setCards ();
		setBottomBar ();
		// Coming from an unlock, navigation is hidden while the reveal plays; the back button is
		// brought back by a coroutine started in showUnlocks.
		if (DataManager.instance.achUnlocked) {
			bottomBar.SetActive (false);
			backButton.SetActive (false);
			showUnlocks ();
		} else {
			bottomBar.SetActive (true);
			backButton.SetActive (true);
		}
	}
	
	void setBottomBar ()
	{
		pageNumber.GetComponent<UnityEngine.UI.Text> ().text = ach.currPage + "/" + ach.maxPage;
	}
	
	void setCards ()
	{
		// Slot i shows entry i of the current page, and the second loop hides the rest up to nine;
		// a page of 5 shows slots 0-4 and hides 5-8.
		int k = 0;
		for (int i = 0; i < ach.getCurrentListOfAchievements().Count; i++) {
			cards [i].SetActive (true);
			setCards (cards [i], (AnAchievement)ach.getCurrentListOfAchievements() [i]);
			k++;
		}
		for (int j = k; j < 9; j++) {
			cards [j].SetActive (false);
			k++;
		}
	}
	
	/// <summary>
	/// Hands both captions and both image paths to the card's newTest component, then draws the
	/// card in its present state: unlocked cards get the category color, no outline and the
	/// unlocked sprite; locked ones get white text, an outline and the locked sprite.
	/// </summary>
	void setCards (GameObject obj, AnAchievement anAchievement)
	{
		obj.GetComponentInChildren<newTest> ().lockText = anAchievement.name;
		obj.GetComponentInChildren<newTest> ().unlockText = anAchievement.unlockName;
		obj.GetComponent<newTest> ().lockImage = anAchievement.cardLockedImgPath;
		obj.GetComponent<newTest> ().unlockImg = anAchievement.cardUnLockedImgPath;
		if (anAchievement.unlocked) {
			obj.GetComponentInChildren<UnityEngine.UI.Text> ().color = colorText;
			obj.GetComponentInChildren<UnityEngine.UI.Text> ().text = anAchievement.unlockName;
			obj.GetComponent<UnityEngine.UI.Image> ().sprite = (Sprite)Resources.Load (anAchievement.cardUnLockedImgPath, typeof(Sprite));
			obj.GetComponentInChildren<UnityEngine.UI.Outline> ().enabled = false;
		} else {
			obj.GetComponentInChildren<UnityEngine.UI.Text> ().color = Color.white;
			obj.GetComponentInChildren<UnityEngine.UI.Text> ().text = anAchievement.name;
			obj.GetComponent<UnityEngine.UI.Image> ().sprite = (Sprite)Resources.Load (anAchievement.cardLockedImgPath, typeof(Sprite));
			obj.GetComponentInChildren<UnityEngine.UI.Outline> ().enabled = true;
		}
	}
	
	void showUnlocks ()
	{
		if (ach.newUnlockedAchievements != null) {
			float f = 0;
			// newUnlockedAchievements is indexed like the page's list and the cards, and an entry
			// of 1 marks a card to flip. Each flip starts one second after the previous one, so
			// three new unlocks start at 0, 1 and 2 seconds.
			for (int i = 0; i < ach.newUnlockedAchievements.Length; i++) {
				if (ach.newUnlockedAchievements [i] == 1) {
					AnAchievement anAch = (AnAchievement)ach.getCurrentListOfAchievements() [i];
					anAch.unlocked = true;
					unlockWithEffect (cards [i], f);
					f += 1f;
				}
			}
			// A fully unlocked page that is not the last triggers the reward sequence; otherwise
			// the back button just returns after one second.
			if (ach.checkAllCardsInPageUnlocked () && ach.page < ach.maxPage) {
				StartCoroutine (pageUpgrade ());
			} else {
				StartCoroutine (enableBackButton ());
			}
		}
	}
	
	IEnumerator enableBackButton ()
	{
		yield return new WaitForSeconds (1f);
		backButton.SetActive (true);
	}
	
	IEnumerator pageUpgrade ()
	{
		// The reward is nine times the career money multiplier; a multiplier of 50 adds 450 and
		// shows "+450". The money is credited before any animation plays.
		DataManager.instance.playerCareer.increaseMoney (DataManager.instance.playerCareer.getMoneyMultiplier () * 9);
		rewardText.GetComponent<UnityEngine.UI.Text> ().text = "+" + DataManager.instance.playerCareer.getMoneyMultiplier () * 9;
		yield return new WaitForSeconds (0.2f);
		unlock.GetComponent<Animator> ().SetTrigger ("active");
		PlayListManager.getInstance ().playFX (PlayListManager.SoundFXType.FX_CHEER);
		yield return new WaitForSeconds (0.5f);
		unlock.GetComponent<Animator> ().SetTrigger ("stay");
		yield return new WaitForSeconds (0.5f);
		reward.GetComponent<Animator> ().SetTrigger ("active");
		PlayListManager.getInstance ().playFX (PlayListManager.SoundFXType.FX_GAIN_DISPLAY);
		yield return new WaitForSeconds (0.7f);
		reward.GetComponent<Animator> ().SetTrigger ("stay");
		yield return new WaitForSeconds (2.5f);
		reward.GetComponent<Animator> ().SetTrigger ("deactive");
		unlock.GetComponent<Animator> ().SetTrigger ("deactive");
		// ach.page only advances once the animations are done.
		ach.page++;
		StartCoroutine (enableBackButton ());
	}
	
	void unlockWithEffect (GameObject aCard, float time)
	{
		aCard.GetComponent<newTest> ().delay = time;
		aCard.GetComponent<newTest> ().a = false;
	}
	
	public void backClicked ()
	{
		// Clearing the pending unlocks keeps showUnlocks from replaying them the next time the
		// screen opens.
		ach.newUnlockedAchievements = null;
		if (DataManager.instance.achUnlocked) {
			// After an unlock, the week advances and every data store is saved before leaving. The
			// next scene depends on whether the year rolled over or a World Cup is running.
			DataManager.instance.achievements.checkForPageUnlock ();
			DataManager.instance.calender.setPlayersWeeklyMatches ();
			DataManager.instance.calender.increaseWeek ();
			DataManager.instance.calender.setPlayerMatchType ();
			DataManager.instance.setCarryOvers ();
			DataManager.instance.SavePlayerSeasonStats ();
			DataManager.instance.SavePlayerCareerStats ();
			DataManager.instance.SavePlayerHistoryStats ();
			DataManager.instance.SaveCalender ();
			DataManager.instance.SaveCountryManager ();
			DataManager.instance.SaveInventory ();
			DataManager.instance.SaveAchievements ();
			if (DataManager.instance.calender.yearChanged) {
				Application.LoadLevel ("YearEndStatistic");
			} else if (DataManager.instance.isWorldCup) {
				Application.LoadLevel ("Home_WC");
			} else {
				Application.LoadLevel ("Home");
			}
		} else if (DataManager.instance.viewAchFromHome || !DataManager.instance.viewAchFromHome) {
			Application.LoadLevel ("AchHome");
		}
	}
	
	public void rightClicked ()
	{
		if (ach.currPage < ach.maxPage) {
			PlayListManager.getInstance ().playFX (PlayListManager.SoundFXType.BTN_SELECT_ROLE);
			ach.currPage++;
			checkForLock ();
			setCards ();
			setBottomBar ();
		}
	}
	
	public void leftClicked ()
	{
		if (ach.currPage > 1) {
			PlayListManager.getInstance ().playFX (PlayListManager.SoundFXType.BTN_SELECT_ROLE);
			ach.currPage--;
			checkForLock ();
			setCards ();
			setBottomBar ();
		}
	}

	void checkForLock()
	{
		if (ach.currPage <= ach.page) {
			lockImage.SetActive (false);
		} else if (ach.currPage > ach.page) {
			// The message names the previous page: viewing page 3 while ach.page is 2 asks to
			// finish page 2.
			lockImageText.GetComponent<UnityEngine.UI.Text>().text = "Unlock all the achievements of page " + (ach.currPage - 1) + " to unlock this page";
			lockImage.SetActive (true);
		}
	}

	// Update is called once per frame
	void Update ()
	{
        if (Input.GetKeyDown(KeyCode.Escape))
            backClicked();
	}
}
