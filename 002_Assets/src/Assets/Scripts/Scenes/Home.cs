/*
 * Drives the career home screen. Start reads the player's career, calendar and inventory from the
 * DataManager singleton, fills the name, money, energy, skill and form widgets, enables or locks
 * the navigation buttons, saves every data set, and then shows either the year-start sequence or
 * any pending gifts. Button handlers either load another scene or, while tutorial mode is on, show
 * an explanation panel instead. Paid energy refills and low-energy match starts go through a
 * shared popup whose Yes handler acts on the pending-choice flag. Update blinks the energy icon
 * while energy is low and sends the Escape key back to the start scene.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Home : MonoBehaviour 
{  
	public GameObject playerName;
	public GameObject playerMoney;
	public GameObject playerEnergy;
	public GameObject playerSkills;
	public GameObject playerBattingForm;
	public GameObject playerBowlingForm;
	public GameObject playerNextMatch;
	public GameObject year;
	public GameObject week;
	public GameObject playerRole;
	public GameObject teamLogo;
	public GameObject popUp;
	public GameObject popUpBtnL;
	public GameObject popUpBtnM;
	public GameObject popUpBtnR;
	public GameObject shop;
	public GameObject ach;
	public GameObject stats;
	public GameObject fixtures;
	/// <summary>
	/// Text child of the popup, looked up in Start so activatePopup can set the message without
	/// searching again.
	/// </summary>
	private GameObject popUpText; 
	/// <summary>
	/// Icon child of the energy widget; setValueEnergy, incEnergy and Update swap its sprite to
	/// show the low-energy blink.
	/// </summary>
	private GameObject energyImage;	
	
	public GameObject tutorialPanel;	
	public GameObject headerText;	
	public GameObject bodyText;
	public GameObject arrow1;	
	public GameObject arrow2;	
	public GameObject arrow3;	
	public GameObject arrow4;	
	public string achTutText;
	public string shopTutText;	
	public string statsTutText;		
	public string fixTutText;
	public string energyTutText;
	public string skillTutText;	
	public string playTutText;	
	public string moodTutText;		
	/// <summary>
	/// When true, every navigation handler shows a tutorial panel instead of changing scene; only
	/// tutorialClicked changes it.
	/// </summary>
	private bool isTutorialActive;	
	public GameObject tutorialButton;
	public GameObject arrow5;
	public GameObject arrow6;
	
	public GameObject gift;	
	public GameObject giftText;
	public GameObject reward;
	public GameObject rewardText;
	public GameObject rewardImage;
	public Sprite[] cardImages;	
	public Sprite coinImage;
	public Sprite spImage;

	/// <summary>
	/// Once set, checkForGifts skips the career-gift loop for the rest of this scene instance, so
	/// repeat calls cannot collect the same batch twice.
	/// </summary>
	private bool giftCheckDoneCareer = false;
	public GameObject buttonAdReward;
	public GameObject welcome;

	/// <summary>
	/// Match count that RandomAdReward's counter must reach before the ad-reward button appears;
	/// onAdClosed sets it back to zero.
	/// </summary>
	private int nextGiftAfterMatch;
	void checkAdReward()
	{
		// Players who bought ad removal never see the reward button.
		if (DataManager.instance.playerHistory.removeAds)
		{
			return;
		}

		// All three must hold: more than two batting matches played, the ad counter at or past the
		// threshold, and an ad ready to play.
		if (DataManager.instance.playerCareer.playerBatStats.matches> 2
		    &&
			RandomAdReward.Instance.matchCounter >= nextGiftAfterMatch 
			&& 
			RandomAdReward.Instance.IsReadyToShowAd)
		{
			buttonAdReward.SetActive(true);
		}
	}
	public void onButtonAdRewardClicked()
	{
		
		CCAnalytics.Instance.logEvent(CC_EVENTS_HOMESCENE.HOMESCENE_BUTTON_ADREWARD.ToString());
		// Subscribe before the ad is shown so the close callback cannot be missed; onAdClosed
		// removes the handler again.
		RandomAdReward.onAdClosed += onAdClosed;
		RandomAdReward.Instance.showGiftOnVideoAd();
	}
	public void onAdClosed()
	{
		// Both counters restart at zero, so checkAdReward starts counting again for the next
		// offer.
		RandomAdReward.Instance.matchCounter = 0;
		nextGiftAfterMatch = 0;
		// Unsubscribing here keeps a later click from adding a second handler and running this
		// method twice for one ad.
		RandomAdReward.onAdClosed -= onAdClosed;
		bool watched = RandomAdReward.Instance.videoWatched;

		buttonAdReward.SetActive(false);

		// Gifts are only granted when the video was watched to the end; closing early just hides
		// the button.
		if (watched)
		{
			ArrayList gifts = CareerGifts.getADGifts();
			if (gifts.Count > 0) 
			{       
				// showGifts loops until giftShown becomes true, so the flag has to be cleared
				// before each run.
				giftShown = false;
				StartCoroutine (showGifts (gifts));
			}
		}

		// A new ad is requested whether or not this one was watched, so the button can come back
		// later.
		RandomAdReward.Instance.fetchNewAd();
	}
	public void LeaderboardClicked()
	{
		CCLeaderBoard.Instance.showLeaderBoard();
	}
	public void mailToPGS()
	{
		string email = "feedback@gamestudio.example";
		string subject = "Cricket Career BigInnings feedback";
		// The body carries the device model, device identifier and memory size so a report can be
		// matched to a device.
		string body = string.Format("[MODEL: {0}, DUID: {1}, RAM: {2}]", 
		                            SystemInfo.deviceModel,
		                            SystemInfo.deviceUniqueIdentifier,
		                            SystemInfo.systemMemorySize);
		
		
		email = WWW.EscapeURL(email);
		email = email.Replace (" ", "%20");
		// Only the address is escaped; subject and body are added to the mailto link as they are.
		string url = "mailto:" + email + "?subject=" + subject + "&body=" + body;
		
		Debug.LogError ("Mail url: "+ url);
 		// The operating system hands the mailto link to whatever mail app it has set up.
 		Application.OpenURL(url);
	}
	void Start () 
	{
		// Leaderboard posting and the ad check are wrapped so that an exception there cannot stop
		// the rest of Start from building the screen.
		try
		{
			CCLeaderBoard.Instance.postScores();
			checkAdReward();
		}
		catch{}
		
		// Resets the time scale in case the previous scene left the game paused or slowed.
		Time.timeScale = 1f;
		
		welcome.SetActive (false);
		tutorialPanel.SetActive (false);
		// GameObject.Find only finds active objects, so the mood glow has to be looked up before
		// it is deactivated on the next line.
		playerMoodGlow = GameObject.Find ("playerMoodGlow");
		playerMoodGlow.SetActive (false);
		
		popUpText = popUp.transform.FindChild ("BG").gameObject.transform.FindChild ("Text").gameObject;
		popUp.SetActive (false);

		// Cached once here because Update reads it every frame while energy is low.
		energyImage = playerEnergy.transform.FindChild ("Image").gameObject;
			 
		// Runs before the widgets are filled, so any page it unlocks is already part of the saved
		// achievements below.
		DataManager.instance.achievements.checkForPageUnlock ();

		if (DataManager.instance.playerCareer != null)
		{
			playerName.GetComponentInChildren<Text>().text = DataManager.instance.playerCareer.name;	
			playerMoney.GetComponentInChildren<Text>().text = DataManager.instance.playerCareer.money.ToString();
			year.GetComponentInChildren<Text>().text = DataManager.instance.calender.yearNumber.ToString();
			week.GetComponentInChildren<Text>().text = DataManager.instance.calender.weekNumber.ToString();
			
			// setAll also recalculates attitude and next-match selection, so these values change
			// before the saves below write them out.
			setAll ();
		}		
		
		setCarryOvers ();
 
		// Saves every data set each time the home screen opens, including the carry-over coins set
		// just above.
		DataManager.instance.SavePlayerSeasonStats();
		DataManager.instance.SavePlayerCareerStats();
		DataManager.instance.SavePlayerHistoryStats();
		DataManager.instance.SaveCalender();
		DataManager.instance.SaveCountryManager();
		DataManager.instance.SaveInventory();
		DataManager.instance.SaveAchievements();
		DataManager.instance.SaveSquadManager();
		
		//Button non clickable, refers to whether player has played an intro match
		if (!DataManager.instance.calender.PracticePlayed) 
		{
			// Location
			tutorialButton.SetActive (false);
			// Navigation
			playerEnergy.GetComponent<Button> ().transition = Selectable.Transition.ColorTint;
			playerEnergy.GetComponent<Button> ().interactable = false;
			playerEnergy.transform.FindChild ("EnergyGlow").gameObject.SetActive (false);
			
			playerSkills.GetComponent<Button> ().transition = Selectable.Transition.ColorTint;
			playerSkills.GetComponent<Button> ().interactable = false;
			playerSkills.transform.FindChild ("SkillGlow").gameObject.SetActive (false);
			
			shop.GetComponent<Button> ().transition = Selectable.Transition.ColorTint;
			shop.GetComponent<Button> ().interactable = false;
			shop.transform.FindChild ("ShopGlow").gameObject.SetActive (false);
			
			ach.GetComponent<Button> ().transition = Selectable.Transition.ColorTint;
			ach.GetComponent<Button> ().interactable = false;
			ach.transform.FindChild ("AchievementGlow").gameObject.SetActive (false);
			
			stats.GetComponent<Button> ().transition = Selectable.Transition.ColorTint;
			stats.GetComponent<Button> ().interactable = false;
			stats.transform.FindChild ("StatsGlow").gameObject.SetActive (false);
			
			fixtures.GetComponent<Button> ().transition = Selectable.Transition.ColorTint;
			fixtures.GetComponent<Button> ().interactable = false;
			fixtures.transform.FindChild ("StandingsGlow").gameObject.SetActive (false);
		}
		else 
		{
			// Location
			tutorialButton.SetActive (true);
			// Navigation
			playerEnergy.GetComponent<Button> ().transition = Selectable.Transition.Animation;
			playerEnergy.GetComponent<Button> ().interactable = true;
			playerEnergy.transform.FindChild ("EnergyGlow").gameObject.SetActive (true);
			
			playerSkills.GetComponent<Button> ().transition = Selectable.Transition.Animation;
			playerSkills.GetComponent<Button> ().interactable = true;
			playerSkills.transform.FindChild ("SkillGlow").gameObject.SetActive (true);	
			
			shop.GetComponent<Button> ().transition = Selectable.Transition.Animation;
			shop.GetComponent<Button> ().interactable = true;
			shop.transform.FindChild ("ShopGlow").gameObject.SetActive (true);			
			
			ach.GetComponent<Button> ().transition = Selectable.Transition.Animation;
			ach.GetComponent<Button> ().interactable = true;
			ach.transform.FindChild ("AchievementGlow").gameObject.SetActive (true);	
			
			stats.GetComponent<Button> ().transition = Selectable.Transition.Animation;
			stats.GetComponent<Button> ().interactable = true;
			stats.transform.FindChild ("StatsGlow").gameObject.SetActive (true);	
			
			fixtures.GetComponent<Button> ().transition = Selectable.Transition.Animation;
			fixtures.GetComponent<Button> ().interactable = true;
			fixtures.transform.FindChild ("StandingsGlow").gameObject.SetActive (true);
		}		
		
		// showStartYear is a one-shot flag: it is cleared below so the year-start sequence plays
		// on only one visit to this screen.
		if (DataManager.instance.calender.showStartYear)
		{
			// In year one the welcome panel is shown first, and welcomeStartClicked starts the
			// year animation when it is dismissed.
			if(DataManager.instance.calender.yearNumber==1)
			{
				welcome.SetActive(true);
			}
			else
			{
				StartCoroutine(yearStartAnim());
			}
			
			DataManager.instance.calender.showStartYear = false;
		}
		else
		{
			//Gifts
			if (DataManager.instance.calender.weekNumber > 1) 
			{
				checkForGifts ();
			}
		}
	}
	/// <summary>
	/// Closes the first-year welcome panel and plays the year banner; since the year is 1,
	/// yearStartAnim will not check for gifts.
	/// </summary>
	public void welcomeStartClicked()
	{
		welcome.SetActive(false);
		StartCoroutine(yearStartAnim());
	}
	
	private void setCarryOvers()
	{
		// Stores the current coin balance in the player history; called in Start and again after
		// gifts so the stored value includes any coins won.
		DataManager.instance.playerHistory.coinsCarryOver = DataManager.instance.playerCareer.money;
	}
	
	/// <summary>
	/// Plays the year banner: 0.2 s delay, 2 s on screen, a 0.4 s pause, then a gift check from
	/// year 2 onward, about 2.6 s in total.
	/// </summary>
	IEnumerator yearStartAnim()
	{
		yield return new WaitForSeconds (0.2f);
		
		NotificationBarCenter.getInstance ().showNotification ("Year " + DataManager.instance.calender.yearNumber + " begins!");
		
		yield return new WaitForSeconds (2f);
		
		NotificationBarCenter.getInstance ().hideNotification ();
		
		yield return new WaitForSeconds (0.4f);
		
		if(DataManager.instance.calender.yearNumber>1)
		{
			checkForGifts ();
		}			
	}	
	
	/// <summary>
	/// Fills the home widgets in a fixed order; the energy bar is drawn without the refill
	/// animation because inc is false.
	/// </summary>
	private void setAll()
	{
		setValueEnergy (playerEnergy, DataManager.instance.playerCareer.energy, false);
		setValue (playerSkills, DataManager.instance.playerCareer.skills);	
		setValue (playerBattingForm, DataManager.instance.playerCareer.battingForm);
		setValue (playerBowlingForm, DataManager.instance.playerCareer.bowlingForm);
		setTeamLogo ();
		setPlayerRole ();
		setPlayerSelectionForNextMatch ();
		setPlayerMood ();
	}
	
	private void setTeamLogo()
	{
		// Looks up the player's country, then the national team inside it, and loads the logo
		// sprite from Resources by the team's path.
		Country country = DataManager.instance.countryManager.getCountry(DataManager.instance.playerCareer.countryId);
		Team team = country.getTeam (DataManager.instance.playerCareer.nationalTeamId);
		
		teamLogo.GetComponent<Image>().sprite = Resources.Load<Sprite>(team.logoPath);
	}	
	
	private void setPlayerRole()
	{
		// Role codes are 0 batsman, 1 bowler and 2 all rounder; any other value leaves the label's
		// text as set in the scene.
		if (DataManager.instance.playerCareer.playingRole == 0) 
		{
			playerRole.GetComponent<Text>().text = "Batsman";
		}
		else if (DataManager.instance.playerCareer.playingRole == 1) 
		{
			playerRole.GetComponent<Text>().text = "Bowler";
		}
		else if (DataManager.instance.playerCareer.playingRole == 2) 
		{
			playerRole.GetComponent<Text>().text = "All Rounder";
		}
	}
	private void decreaseItemConditions()
	{
		if (DataManager.instance.playerCareer.playerBatStats.innings>0 || DataManager.instance.playerCareer.playerBowlStats.innings>0 ) 
		{
			//For new items with conditions less then 10%, Prevent from going in minus
			for (int i=0; i<DataManager.instance.inventory.inventoryItems.Count;i++)
			{
				InventoryItem item = (InventoryItem)DataManager.instance.inventory.inventoryItems[i];
				if(item.condition>=10)
				{
					item.condition -= 10;
				}
			}
		}
	}
	
	private void setPlayerMood()
	{
			// Attitude is recalculated each time before it is read, so the mood shown reflects the
			// current career values.
			DataManager.instance.playerCareer.calculateAttitude();			
			float playerAttitude = DataManager.instance.playerCareer.attitude;
			
			GameObject playerMood = GameObject.Find ("playerMood");
			GameObject playerMoodAvatar = GameObject.Find ("playerMoodAvatar");
			
			
			// Attitudes 5 down to 1 each choose an icon for both the mood image and its tutorial
			// glow, plus a looping avatar animation; any other value changes nothing.
			if (playerAttitude == 5) 
			{
				playerMood.GetComponent<Image>().sprite = Resources.Load<Sprite>("HomeScreen/icon_very_happy");
				playerMoodGlow.GetComponent<Image>().sprite = Resources.Load<Sprite>("HomeScreen/icon_very_happy");
				
				StartCoroutine(playerVeryHappyAvatar(playerMoodAvatar));
			} 
			else if (playerAttitude == 4) 
			{
				playerMood.GetComponent<Image>().sprite = Resources.Load<Sprite>("HomeScreen/icon_happy");
				playerMoodGlow.GetComponent<Image>().sprite = Resources.Load<Sprite>("HomeScreen/icon_happy");
				
				StartCoroutine(playerHappyAvatar(playerMoodAvatar));
			} 
			else if (playerAttitude == 3)
			{
				playerMood.GetComponent<Image>().sprite = Resources.Load<Sprite>("HomeScreen/icon_normal");
				playerMoodGlow.GetComponent<Image>().sprite = Resources.Load<Sprite>("HomeScreen/icon_normal");
				
				StartCoroutine(playerNormalAvatar(playerMoodAvatar));
			} 
			else if (playerAttitude == 2) 
			{
				playerMood.GetComponent<Image>().sprite = Resources.Load<Sprite>("HomeScreen/icon_sad");
				playerMoodGlow.GetComponent<Image>().sprite = Resources.Load<Sprite>("HomeScreen/icon_sad");
				
				StartCoroutine(playerSadAvatar(playerMoodAvatar));
			} 
			else if (playerAttitude == 1)
			{
				playerMood.GetComponent<Image>().sprite = Resources.Load<Sprite>("HomeScreen/icon_very_sad");
				playerMoodGlow.GetComponent<Image>().sprite = Resources.Load<Sprite>("HomeScreen/icon_very_sad");
				
				StartCoroutine(playerVerySadAvatar(playerMoodAvatar));
			}
	}
	
	/// <summary>
	/// Shows four frames 0.15 s apart, then starts a fresh copy of itself, so the avatar cycles
	/// every 0.6 s for as long as this component runs.
	/// </summary>
	IEnumerator playerVeryHappyAvatar(GameObject avatar)
	{
		float waitTime = 0.15f;
		
		avatar.GetComponent<Image>().sprite = Resources.Load<Sprite>("HomeScreen/PlayerMode/VeryHappy1");
		yield return new WaitForSeconds (waitTime);
		avatar.GetComponent<Image>().sprite = Resources.Load<Sprite>("HomeScreen/PlayerMode/VeryHappy2");
		yield return new WaitForSeconds (waitTime);
		avatar.GetComponent<Image>().sprite = Resources.Load<Sprite>("HomeScreen/PlayerMode/VeryHappy3");
		yield return new WaitForSeconds (waitTime);
		avatar.GetComponent<Image>().sprite = Resources.Load<Sprite>("HomeScreen/PlayerMode/VeryHappy4");
		yield return new WaitForSeconds (waitTime);			
		StartCoroutine(playerVeryHappyAvatar(avatar));
	}
	
	IEnumerator playerHappyAvatar(GameObject avatar)
	{
		float waitTime = 0.15f;
		
		avatar.GetComponent<Image>().sprite = Resources.Load<Sprite>("HomeScreen/PlayerMode/Happy1");
		yield return new WaitForSeconds (waitTime);
		avatar.GetComponent<Image>().sprite = Resources.Load<Sprite>("HomeScreen/PlayerMode/Happy2");
		yield return new WaitForSeconds (waitTime);
		avatar.GetComponent<Image>().sprite = Resources.Load<Sprite>("HomeScreen/PlayerMode/Happy3");
		yield return new WaitForSeconds (waitTime);
		avatar.GetComponent<Image>().sprite = Resources.Load<Sprite>("HomeScreen/PlayerMode/Happy4");
		yield return new WaitForSeconds (waitTime);			
		StartCoroutine(playerHappyAvatar(avatar));
	}
	
	/// <summary>
	/// Same looping pattern with four frames 0.125 s apart, a 0.5 s cycle.
	/// </summary>
	IEnumerator playerNormalAvatar(GameObject avatar)
	{
		float waitTime = 0.125f;
		avatar.GetComponent<Image>().sprite = Resources.Load<Sprite>("HomeScreen/PlayerMode/Normal1");
		yield return new WaitForSeconds (waitTime);
		avatar.GetComponent<Image>().sprite = Resources.Load<Sprite>("HomeScreen/PlayerMode/Normal2");
		yield return new WaitForSeconds (waitTime);
		avatar.GetComponent<Image>().sprite = Resources.Load<Sprite>("HomeScreen/PlayerMode/Normal3");
		yield return new WaitForSeconds (waitTime);
		avatar.GetComponent<Image>().sprite = Resources.Load<Sprite>("HomeScreen/PlayerMode/Normal4");
		yield return new WaitForSeconds (waitTime);			
		StartCoroutine(playerNormalAvatar(avatar));
	}
	
	/// <summary>
	/// Plays two lead-in frames 0.1 s apart once, then hands over to playerSad2Avatar, which
	/// repeats the rest.
	/// </summary>
	IEnumerator playerSadAvatar(GameObject avatar)
	{
		float waitTime = 0.1f;
		avatar.GetComponent<Image>().sprite = Resources.Load<Sprite>("HomeScreen/PlayerMode/Sad1");
		yield return new WaitForSeconds (waitTime);
		avatar.GetComponent<Image>().sprite = Resources.Load<Sprite>("HomeScreen/PlayerMode/Sad2");
		yield return new WaitForSeconds (waitTime);			
		StartCoroutine(playerSad2Avatar(avatar));
	}
	
	/// <summary>
	/// Loops three frames 0.15 s apart, a 0.45 s cycle, and never returns to the lead-in frames.
	/// </summary>
	IEnumerator playerSad2Avatar(GameObject avatar)
	{
		float waitTime = 0.15f;
		avatar.GetComponent<Image>().sprite = Resources.Load<Sprite>("HomeScreen/PlayerMode/Sad3");
		yield return new WaitForSeconds (waitTime);
		avatar.GetComponent<Image>().sprite = Resources.Load<Sprite>("HomeScreen/PlayerMode/Sad4");
		yield return new WaitForSeconds (waitTime);
		avatar.GetComponent<Image>().sprite = Resources.Load<Sprite>("HomeScreen/PlayerMode/Sad5");
		yield return new WaitForSeconds (waitTime);						
		StartCoroutine(playerSad2Avatar(avatar));
	}
	
	/// <summary>
	/// Same as the sad case: two lead-in frames once at 0.1 s, then the looping part.
	/// </summary>
	IEnumerator playerVerySadAvatar(GameObject avatar)
	{
		float waitTime = 0.1f;
		avatar.GetComponent<Image>().sprite = Resources.Load<Sprite>("HomeScreen/PlayerMode/VerySad1");
		yield return new WaitForSeconds (waitTime);
		avatar.GetComponent<Image>().sprite = Resources.Load<Sprite>("HomeScreen/PlayerMode/VerySad2");
		yield return new WaitForSeconds (waitTime);			
		StartCoroutine(playerVerySad2Avatar(avatar));
	}
	/// <summary>
	/// Loops three frames 0.15 s apart, restarting itself each time.
	/// </summary>
	IEnumerator playerVerySad2Avatar(GameObject avatar)
	{
		float waitTime = 0.15f;
		avatar.GetComponent<Image>().sprite = Resources.Load<Sprite>("HomeScreen/PlayerMode/VerySad3");
		yield return new WaitForSeconds (waitTime);
		avatar.GetComponent<Image>().sprite = Resources.Load<Sprite>("HomeScreen/PlayerMode/VerySad4");
		yield return new WaitForSeconds (waitTime);
		avatar.GetComponent<Image>().sprite = Resources.Load<Sprite>("HomeScreen/PlayerMode/VerySad5");
		yield return new WaitForSeconds (waitTime);						
		StartCoroutine(playerVerySad2Avatar(avatar));
	}
	
	private void setPlayerSelectionForNextMatch()
	{	
		// The player is dropped if energy is below 60 or if both forms are below 45. For example,
		// energy 70 with batting 40 and bowling 50 keeps the player selected, but energy 59 drops
		// them whatever the form.
		if (DataManager.instance.playerCareer.energy < 60 || ((DataManager.instance.playerCareer.battingForm < 45 && DataManager.instance.playerCareer.bowlingForm < 45))) 
		{
			DataManager.instance.playerCareer.playingNextMatch = false;
		} 
		else 
		{
			DataManager.instance.playerCareer.playingNextMatch = true;
		}
	}
	
	private void setPlayersNextMatch()
	{
		Match nextMatch = DataManager.instance.calender.getPlayersNextMatch ();
		
		Country playersCountry = DataManager.instance.countryManager.getCountry (DataManager.instance.playerCareer.countryId);
		
		playerNextMatch.transform.FindChild("Continue").gameObject.SetActive(false);		
		playerNextMatch.transform.FindChild("AwayTeamName").gameObject.SetActive(false);	
		playerNextMatch.transform.FindChild("vs").gameObject.SetActive(false);		
		
		if(nextMatch!=null)
		{
			playerNextMatch.transform.FindChild("vs").gameObject.SetActive(true);
			playerNextMatch.transform.FindChild("AwayTeamName").gameObject.SetActive(true);
			
			Transform aTranform;
			int aTeamId = -1;
			
			if(nextMatch.homeTeamId.Equals(DataManager.instance.playerCareer.nationalTeamId))
			{
				aTeamId = nextMatch.awayTeamId;
			}else
			{
				aTeamId = nextMatch.homeTeamId;
			}
			aTranform = playerNextMatch.transform.FindChild("AwayTeamName");
			aTranform.gameObject.GetComponent<Text>().text = playersCountry.getTeamName (aTeamId);
			if(DataManager.instance.playerCareer.playingNextMatch)
			{
				aTranform.gameObject.GetComponent<Text>().color = Color.white;
			}
			else
			{
				aTranform.gameObject.GetComponent<Text>().color = Color.yellow;
			}
		}
		else
		{
			playerNextMatch.transform.FindChild("Continue").gameObject.SetActive(true);		
		}
	}
		
	/// <summary>
	/// Fills a bar as a fraction of 100 and shows the rounded percentage. For example, 72.6 gives
	/// fillAmount 0.726 and the text "73%".
	/// </summary>
	private void setValue(GameObject go, float val)
	{
		Transform slider = go.transform.FindChild ("Slider");		
		slider.gameObject.GetComponent<Image> ().fillAmount = val / 100;
		
		Transform loadingTxt = go.transform.FindChild ("Text");		
		loadingTxt.gameObject.GetComponent<Text>().text = string.Format("{0:0}%", Mathf.Round(val));
	}	
	
	/// <summary>
	/// Sets the energy label at once; with inc true the bar is animated by incEnergy, otherwise it
	/// is set directly and colored by the 60 threshold.
	/// </summary>
	private void setValueEnergy(GameObject go, float val, bool inc)
	{
		Transform slider = go.transform.FindChild ("Slider");
		Transform loadingTxt = go.transform.FindChild ("Text");
		
		loadingTxt.gameObject.GetComponent<Text>().text = string.Format("{0:0}%", Mathf.Round(val));
		
		if (inc) 
		{
			StartCoroutine (incEnergy (slider, val));
		} 
		else 
		{
			slider.gameObject.GetComponent<Image>().fillAmount = val / 100;

			// Below 60 the bar turns red through its animator and Update starts blinking the icon;
			// this matches the cutoff used for next-match selection.
			if (val<60)
			{
				slider.gameObject.GetComponent<Animator>().SetTrigger("red");
				animateEnergyImage = true;
			}
			else
			{
				// Clears any red tint and stops the blink, leaving the icon on its normal sprite.
				slider.gameObject.GetComponent<Image>().color = Color.white;
				animateEnergyImage = false;
				energyImage.GetComponent<Image>().sprite = Resources.Load<Sprite> ("Common/energy_icon");
			}
		}
	}
	IEnumerator incEnergy(Transform slider, float val)
	{
		// Stops the low-energy blink first so Update cannot swap the icon back to red during the
		// refill.
		animateEnergyImage = false;
		energyImage.GetComponent<Image>().sprite = Resources.Load<Sprite> ("Common/energy_icon");

		slider.gameObject.GetComponent<Animator>().SetTrigger("white");
		yield return new WaitForSeconds (0.2f);
		slider.gameObject.GetComponent<Animator>().SetTrigger("green");
		//Code for sound
		yield return new WaitForSeconds(0.1f);

		PlayListManager.getInstance().playFX(PlayListManager.SoundFXType.ENERGY_BAR_RECHARGE);
		while(true)
		{
			// Adds 1.5 of fill per second, so a bar at 0.4 reaches full in about 0.4 s; the loop
			// ends once fill reaches 1.
			slider.GetComponent<Image>().fillAmount += (1.5f * Time.deltaTime);
			if(slider.GetComponent<Image>().fillAmount >= 1)
			{
				break;
			}			
			yield return new WaitForEndOfFrame();
		}
		slider.gameObject.GetComponent<Animator>().SetTrigger("white");
		yield return new WaitForSeconds(0.1f);
	}
	
	/// <summary>
	/// Blink state for the energy icon: accum collects elapsed time and change tracks which sprite
	/// is showing now.
	/// </summary>
	bool animateEnergyImage;
	float accum = 0;
	bool change = false;
	void Update () 
	{
		if (animateEnergyImage) 
		{
			accum += Time.deltaTime;
			// Every 0.5 s the icon alternates between the red and normal sprite, one full blink
			// per second, and the timer restarts at zero.
			if(accum >= 0.5f)
			{
				if(!change)
				{
					energyImage.GetComponent<Image>().sprite = Resources.Load<Sprite> ("Common/energy_icon_red");
					change = true;
				}
				else
				{
					energyImage.GetComponent<Image>().sprite = Resources.Load<Sprite> ("Common/energy_icon");
					change = false;
				}
				accum = 0;
			}
		}

		// Escape, which is also the Android back button, returns to the Start scene from anywhere
		// on this screen.
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			Application.LoadLevel("Start");
		}
	}
	/// <summary>
	/// Pending-choice flags for the shared popup: the one set when the popup opens decides what
	/// yesClicked does.
	/// </summary>
	private bool nextMatchClicked;
	private bool energyClicked;	
	/// <summary>
	/// Mood glow found in Start; it is only shown and clickable while tutorial mode is on.
	/// </summary>
	private GameObject playerMoodGlow;
	public void resetEnergy()
	{
		if(!isTutorialActive)
		{
			// A refill costs 3 coins and is offered only below full energy; at 100 energy nothing
			// happens.
			if (DataManager.instance.playerCareer.energy < 100 && DataManager.instance.playerCareer.money>=3) 
			{
				// Marks the popup as a refill confirmation, so yesClicked runs resetEnergyNow.
				energyClicked = true;
				activatePopup("Energy refill will cost 3 coins.\n Do you want to continue?", true);
				CCAnalytics.Instance.logEvent(CC_EVENTS_HOMESCENE.HOMESCENE_ENERGY.ToString());
			}			
			else if (DataManager.instance.playerCareer.energy < 100 && DataManager.instance.playerCareer.money<3) 
			{
				activatePopup ("Not sufficient coins available.", false);
				CCAnalytics.Instance.logEvent(CC_EVENTS_TUTORIAL.HOMESCENE_TUTORIAL_BUTTON_ENERGY.ToString());
			}
		}
		else
		{
			tutorialPanel.SetActive(false);
			tutorialPanelShow(true, false, false, false, false, false, "Energy refill", energyTutText, "pos2");
		}
	}
	
	/// <summary>
	/// Checks energy and coins again before charging, then sets energy to 100, takes 3 coins, plays
	/// the refill animation, updates selection and saves the career.
	/// </summary>
	void resetEnergyNow()
	{
		if (DataManager.instance.playerCareer.energy < 100 && DataManager.instance.playerCareer.money>=3) 
		{		
			DataManager.instance.playerCareer.energy = 100;
			DataManager.instance.playerCareer.money -= 3;
			
			setValueEnergy (playerEnergy, DataManager.instance.playerCareer.energy, true);
			playerMoney.GetComponentInChildren<Text>().text = DataManager.instance.playerCareer.money.ToString();
			
			// Refilling can bring energy back above 60, so selection for the next match is
			// recalculated before saving.
			setPlayerSelectionForNextMatch ();
			
			DataManager.instance.SavePlayerCareerStats();
		}
	}
	
	public void playButtonClicked()
	{
		if (!isTutorialActive) 
		{
			// The low-energy warning shows only when the player actually has a next match;
			// otherwise the week view opens at once.
			if (DataManager.instance.playerCareer.energy < 60 && DataManager.instance.calender.getPlayersNextMatch()!=null) 
			{
				nextMatchClicked=true;
				activatePopup("Not selected due to low energy.\n Do you want to continue?", true);
			} 
			else 
			{
				Application.LoadLevel ("AllWeekMatchDisplay");
				CCAnalytics.Instance.logEvent(CC_EVENTS_HOMESCENE.HOMESCENE_NEXTMATCH.ToString());
			}
		}
		else
		{
			tutorialPanel.SetActive(false);
			tutorialPanelShow(false, false,false,false,true, false, "Match screen", playTutText, "pos2");
			CCAnalytics.Instance.logEvent(CC_EVENTS_TUTORIAL.HOMESCENE_TUTORIAL_BUTTON_NEXTMATCH.ToString());
		}
	}
	public void achClicked()
	{
		if (!isTutorialActive) 
		{
			// Flags tell the achievements scene it was opened from home; the unlock notice is
			// cleared before leaving.
			DataManager.instance.viewAchFromHome = true;
			DataManager.instance.achUnlocked = false;
			Application.LoadLevel ("AchHome");
        		CCAnalytics.Instance.logEvent(CC_EVENTS_HOMESCENE.HOMESCENE_ACHIEVEMENT.ToString());
		}
		else
		{
			tutorialPanel.SetActive(false);
			tutorialPanelShow(false, false,false,true,false, false, "Achievements Page", achTutText, "pos3");
			CCAnalytics.Instance.logEvent(CC_EVENTS_TUTORIAL.HOMESCENE_TUTORIAL_BUTTON_ACHIEVEMENT.ToString());
		}
	}
	
	/// <summary>
	/// Two-button form is used for confirmations whose choice is held in nextMatchClicked or
	/// energyClicked; the single middle button only shows information.
	/// </summary>
	public void activatePopup(string txt, bool twoButtons)
	{
		popUpText.GetComponent<Text>().text = txt;
		
		if (twoButtons) 
		{
			popUpBtnL.SetActive(true);
			popUpBtnR.SetActive(true);
			popUpBtnM.SetActive(false);
		} 
		else 
		{
			popUpBtnL.SetActive(false);
			popUpBtnR.SetActive(false);
			popUpBtnM.SetActive(true);
		}
		
		popUp.SetActive (true);
	}
	
	public void yesClicked()
	{
		// The next-match choice is checked first; at most one flag is set at a time, because each
		// popup sets only its own.
		if (nextMatchClicked) 
		{
			nextMatchClicked = false;
			popUp.SetActive(false);
			Application.LoadLevel("AllWeekMatchDisplay");
		}
		else if (energyClicked) 
		{
			resetEnergyNow();
			// The refill runs before the flag is cleared and the popup is hidden.
			energyClicked = false;
			popUp.SetActive(false);
		}
	}
	
	public void noClicked()
	{
		// Cancel clears both pending flags so a later Yes cannot act on an older choice.
		popUp.SetActive(false);	
		nextMatchClicked = false;
		energyClicked = false;
	}
	
	public void okClicked()
	{
		popUp.SetActive(false);		
	}
	
	/// <summary>
	/// Toggles tutorial mode; while on, the glows use the beep2 trigger and the navigation buttons
	/// explain themselves instead of changing scene.
	/// </summary>
	public void tutorialClicked()
	{
		if (!isTutorialActive) 
		{
		    	CCAnalytics.Instance.logEvent(CC_EVENTS_TUTORIAL.HOMESCENE_TUTORIAL_BUTTON.ToString());
			PlayListManager.getInstance().playFX(PlayListManager.SoundFXType.BTN_TUTORIAL_OPEN);
			
			isTutorialActive = true;
			// Opening panel with no arrows, placed by the pos1 animator trigger.
			tutorialPanelShow (false, false, false, false, false, false, "Tutorial", "Tap the glowing buttons for more information. Tap the tutorial button once again to deactivate tutorial.", "pos1");
			
			tutorialButton.GetComponent<Image> ().sprite = Resources.Load<Sprite> ("Common/tutorial_select");
			
			// The mood widget only takes taps in tutorial mode, through its glow, which
			// moodClicked uses.
			playerMoodGlow.GetComponent<Button> ().interactable = true;
			playerMoodGlow.SetActive (true);
			
			playerMoodGlow.GetComponent<Animator> ().SetTrigger ("beep2");
			playerNextMatch.transform.FindChild ("NextMatchGlow").gameObject.GetComponent<Animator> ().SetTrigger ("beep2");
			playerEnergy.transform.FindChild ("EnergyGlow").gameObject.GetComponent<Animator> ().SetTrigger ("beep2");
			playerSkills.transform.FindChild ("SkillGlow").gameObject.GetComponent<Animator> ().SetTrigger ("beep2");
			shop.transform.FindChild ("ShopGlow").gameObject.GetComponent<Animator> ().SetTrigger ("beep2");
			ach.transform.FindChild ("AchievementGlow").gameObject.GetComponent<Animator> ().SetTrigger ("beep2");
			stats.transform.FindChild ("StatsGlow").gameObject.GetComponent<Animator> ().SetTrigger ("beep2");
			fixtures.transform.FindChild ("StandingsGlow").gameObject.GetComponent<Animator> ().SetTrigger ("beep2");
		}
		else
		{
			PlayListManager.getInstance().playFX(PlayListManager.SoundFXType.BTN_TUTORIAL_CLOSE);
			// Leaving tutorial mode hides the panel and mood glow and sets every glow back to its
			// beep1 trigger.
			isTutorialActive = false;
			
			tutorialPanel.SetActive(false);
			
			tutorialButton.GetComponent<Image>().sprite = Resources.Load<Sprite>("Common/tutorial");
			
			playerMoodGlow.GetComponent<Button>().interactable = false;
			playerMoodGlow.SetActive (false);
			
			playerNextMatch.transform.FindChild("NextMatchGlow").gameObject.GetComponent<Animator>().SetTrigger("beep1");
			playerEnergy.transform.FindChild("EnergyGlow").gameObject.GetComponent<Animator>().SetTrigger("beep1");
			playerSkills.transform.FindChild("SkillGlow").gameObject.GetComponent<Animator>().SetTrigger("beep1");
			
			shop.transform.FindChild("ShopGlow").gameObject.GetComponent<Animator>().SetTrigger("beep1");
			ach.transform.FindChild("AchievementGlow").gameObject.GetComponent<Animator>().SetTrigger("beep1");
			stats.transform.FindChild("StatsGlow").gameObject.GetComponent<Animator>().SetTrigger("beep1");
			fixtures.transform.FindChild("StandingsGlow").gameObject.GetComponent<Animator>().SetTrigger("beep1");
		}
	}
	
	/// <summary>
	/// Flags a1 to a6 switch arrows 1 to 6 on or off in that order; pos is the animator trigger
	/// name that places the panel.
	/// </summary>
	void tutorialPanelShow(bool a1, bool a2, bool a3, bool a4, bool a5, bool a6, string headerTxt, string bodyTxt, string pos)
	{
		arrow1.SetActive(a1);	
		arrow2.SetActive(a2);	
		arrow3.SetActive(a3);	
		arrow4.SetActive(a4);	
		arrow5.SetActive(a5);	
		arrow6.SetActive(a6);
		
		headerText.GetComponent<Text>().text = headerTxt;
		bodyText.GetComponent<Text>().text = bodyTxt;
		
		tutorialPanel.SetActive(true);
		tutorialPanel.GetComponent<Animator>().SetTrigger(pos);
	}
	
	public void skillClicked()
	{
		if (!isTutorialActive) 
		{
			// In World Cup mode the skills button opens a training scene instead of the career
			// skills scene.
			if (DataManager.instance.isWorldCup) 
			{
                            Application.LoadLevel ("Training 1");    
			} 
			else 
			{
                            Application.LoadLevel ("Skills");
			}
		    	CCAnalytics.Instance.logEvent(CC_EVENTS_HOMESCENE.HOMESCENE_SKILLS.ToString());
		    
		}
		else
		{
			tutorialPanel.SetActive(false);
			tutorialPanelShow(false, true, false, false, false, false, "Skills page", skillTutText, "pos2");
			CCAnalytics.Instance.logEvent(CC_EVENTS_TUTORIAL.HOMESCENE_TUTORIAL_BUTTON_SKILLS.ToString());
		}
	}
	
	public void shopClicked()
	{
		if (!isTutorialActive) 
		{
			// World Cup mode has its own shop scene.
			if(DataManager.instance.isWorldCup)
			{
				Application.LoadLevel("WorldCupShopScene");    
			}
			else
			{
				Application.LoadLevel("Shop2");
			}
		    CCAnalytics.Instance.logEvent(CC_EVENTS_HOMESCENE.HOMESCENE_SHOP.ToString());
		}
		else
		{
			tutorialPanel.SetActive(false);
			tutorialPanelShow(false, false, true, false, false, false, "Shop Page", shopTutText, "pos3");
			CCAnalytics.Instance.logEvent(CC_EVENTS_TUTORIAL.HOMESCENE_TUTORIAL_BUTTON_SHOP.ToString());
		}
	}
		
	public void fixtureClicked()
	{
		if (!isTutorialActive)
		{
			// Marks that standings were opened from home before the scene loads.
			DataManager.instance.goingToStandingsFromHome = true;
			Application.LoadLevel("Standings");
			CCAnalytics.Instance.logEvent(CC_EVENTS_HOMESCENE.HOMESCENE_FIXTURE.ToString());
		}
		else
		{
			tutorialPanel.SetActive(false);
			tutorialPanelShow(false, true, false, false, false, false, "Fixtures & Standings page", fixTutText, "pos3");
			CCAnalytics.Instance.logEvent(CC_EVENTS_TUTORIAL.HOMESCENE_TUTORIAL_BUTTON_FIXTURE.ToString());
		}
	}
	
	public void statsClicked()
	{
		if (!isTutorialActive) 
		{
			// Sets the same from-home flag as the fixtures button before opening player stats.
			DataManager.instance.goingToStandingsFromHome = true;
			Application.LoadLevel("PlayerStats");
		    CCAnalytics.Instance.logEvent(CC_EVENTS_HOMESCENE.HOMESCENE_STATS.ToString());
		}
		else
		{
			tutorialPanel.SetActive(false);
			tutorialPanelShow(true, false, false, false, false, false, "Statistics page", statsTutText, "pos3");	
			CCAnalytics.Instance.logEvent(CC_EVENTS_TUTORIAL.HOMESCENE_TUTORIAL_BUTTON_STATS.ToString());
		}
	}
	
	/// <summary>
	/// Has no effect outside tutorial mode; the glow it belongs to is only clickable then.
	/// </summary>
	public void moodClicked()
	{
		if (isTutorialActive) 
		{
			tutorialPanel.SetActive(false);
			tutorialPanelShow (false, false, false, false, false, true, "Mood Indicator", moodTutText, "pos1");
			CCAnalytics.Instance.logEvent(CC_EVENTS_TUTORIAL.HOMESCENE_TUTORIAL_BUTTON_MOOD.ToString());
		}
	}
	
	//Gift Codes
	
	void checkForGifts()
	{		
		// Collects every gift to show into one list so they play back in a single sequence.
		ArrayList gifts = new ArrayList ();
		
		// Keeps asking for career gifts and appending them until a call returns none; only then
		// are per-match gifts considered.
		while (!giftCheckDoneCareer)
		{
			ArrayList careerGifts = CareerGifts.getCareerGifts();
			if (careerGifts.Count>0)
			{
				for(int i=0; i<careerGifts.Count; i++)
				{
					gifts.Add(careerGifts[i]);
				}
			}
			else
			{			
				giftCheckDoneCareer=true;
				
				// Per-match gifts apply only when a player match is recorded and the player was
				// selected for it.
				if (DataManager.instance.matchManger.playerMatch != null && DataManager.instance.playerCareer.playingNextMatch) 
				{
					ArrayList perMatchGifts = PerMatchGifts.getPerMatchGifts();
					if (perMatchGifts.Count > 0)
					{
						for(int i=0; i<perMatchGifts.Count; i++)
						{
							gifts.Add(perMatchGifts[i]);
						}
					}
					
					// Clearing the recorded match keeps the same match's gifts from being granted
					// again on a later visit.
					DataManager.instance.matchManger.playerMatch=null;
				}
			}
		}	
		
		if (gifts.Count > 0) 
		{       
			giftShown = false;
			StartCoroutine (showGifts (gifts));
		}
	}
	
	bool giftShown;
	/// <summary>
	/// Needs a non-empty list and giftShown cleared by the caller. Each gift takes about 3.4 s (0.2
	/// + 0.1 + 0.2 + 0.1 + 2.5 + 0.3), so two gifts run about 7.4 s with the 0.1 s opening and 0.5
	/// s closing waits.
	/// </summary>
	IEnumerator showGifts(ArrayList list)
	{
		int listNum = 0;
		
		gift.GetComponent<Animator>().SetTrigger("active");
		
		yield return new WaitForSeconds(0.1f);
		
		gift.GetComponent<Animator>().SetTrigger("stay");
		
		PlayListManager.getInstance().playFX(PlayListManager.SoundFXType.FX_CHEER);
		
		while(!giftShown)
		{
			// Entries are cast to Gift, so the list may only hold Gift objects.
			Gift aGift = (Gift) list[listNum];
			reward.transform.FindChild("Text").gameObject.GetComponent<Text>().text = "+" + aGift.reward;
			giftText.GetComponent<Text>().text = aGift.name;
			
			if(aGift.coin)
			{								
				reward.transform.FindChild("Image").gameObject.GetComponent<Image>().sprite = coinImage;				
				// Refreshes the money label from the career balance; this coroutine does not add
				// the reward, it only shows the current total.
				playerMoney.GetComponentInChildren<Text>().text = DataManager.instance.playerCareer.money.ToString();
			}
			else if (aGift.sp)
			{
				reward.transform.FindChild("Image").gameObject.GetComponent<Image>().sprite = spImage;
			}
			else if (aGift.card)
			{	
				// Batting cards and bowling cards load their images from separate Resources
				// folders by card name; a card matching neither keeps the previous image.
				if(aGift.cardName.Equals(Cards.ActiveCards.CONTACT_BOOST_BATTING) || aGift.cardName.Equals(Cards.ActiveCards.GAP_FINDER_BATTING) ||aGift.cardName.Equals(Cards.ActiveCards.NOTOUT_BATTING))
				{
					reward.transform.FindChild("Image").gameObject.GetComponent<Image>().sprite = Resources.Load<Sprite> ("Shop/ShopCard/Battingcards/ActiveCard/"+aGift.cardName);
				}
				else if(aGift.cardName.Equals(Cards.ActiveCards.NO_BOUNDARIES_BOWLING) ||aGift.cardName.Equals(Cards.ActiveCards.PERFECT_ACCURACY_METER_BOWLING) ||aGift.cardName.Equals(Cards.ActiveCards.SWING_BOOST_BOWLING))
				{
					reward.transform.FindChild("Image").gameObject.GetComponent<Image>().sprite = Resources.Load<Sprite> ("Shop/ShopCard/Bowlingcards/ActiveCard/"+aGift.cardName);
				}
			}
			
			yield return new WaitForSeconds(0.2f);
			
			giftText.GetComponent<Animator>().SetTrigger("active");
			
			yield return new WaitForSeconds(0.1f);
			
			PlayListManager.getInstance().playFX(PlayListManager.SoundFXType.FX_GAIN_DISPLAY);
			giftText.GetComponent<Animator>().SetTrigger("stay");			
			
			yield return new WaitForSeconds(0.2f);
			
			// Card rewards use their own animator triggers, active1 and stay1, because the card
			// image has a different layout from coins and skill points.
			if(aGift.card)
			{
				reward.GetComponent<Animator>().SetTrigger("active1");
			}
			else
			{
				reward.GetComponent<Animator>().SetTrigger("active");
			}
			
			yield return new WaitForSeconds(0.1f);
			
			if(aGift.card)
			{
				reward.GetComponent<Animator>().SetTrigger("stay1");
			}
			else
			{
				reward.GetComponent<Animator>().SetTrigger("stay");
			}
			
			yield return new WaitForSeconds(2.5f);
			
			giftText.GetComponent<Animator>().SetTrigger("deactive");
			reward.GetComponent<Animator>().SetTrigger("deactive");
			
			PlayListManager.getInstance().playFX(PlayListManager.SoundFXType.FX_WHIP);
			
			listNum++;
			
			// Marks the end when the index passes the last gift, so the loop exits after that
			// gift's exit animation.
			if(listNum==list.Count)
			{
				giftShown=true;
			}
			
			yield return new WaitForSeconds(0.3f);
		}
		
		yield return new WaitForSeconds (0.5f);
		
		gift.GetComponent<Animator>().SetTrigger("deactive");
		
		// Once the gifts are shown, the coin carry-over and the career data are saved again so any
		// rewards are stored.
		setCarryOvers ();
 
		DataManager.instance.SavePlayerSeasonStats();
		DataManager.instance.SavePlayerHistoryStats();
		DataManager.instance.SavePlayerCareerStats();
	}
}
