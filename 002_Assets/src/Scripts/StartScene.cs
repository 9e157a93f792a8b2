/*
 * Drives the title screen. Start decides from the save file and calendar whether Continue is
 * shown. It then either plays the intro, which is the GAF animation followed by the timed logo and
 * button sequence, or jumps the animators straight to their resting "stay" state. Button handlers
 * load the next scene by mode (World Cup scenes when DataManager.instance.isWorldCup is set),
 * confirm overwriting a save through the popup, or toggle options, music, sound, tutorial and
 * Facebook actions. Each handler logs through CCAnalytics. Music and sound state lives in
 * PlayerPrefs as the strings "On" and "Off".
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.IO;

public class StartScene : MonoBehaviour 
{
	public Camera mainCamera;
	public Camera cameraGAF;
	public GraphicRaycaster raycasterCanvas;
	public GameObject continueButton;
	/// <summary>
	/// The timeScale to restore when LogoAnimations ends; it is set only on the intro path, which
	/// is also the only path that starts LogoAnimations.
	/// </summary>
	float tempTimescale;
	public GameObject popUp;
	public GameObject popUpText;
	public GameObject popUpBtnL;
	public GameObject popUpBtnR;
	public GameObject popUpBtnM;
	public GameObject Logo1;
	public GameObject Logo2;
	public GameObject Logo3;
	public GameObject PlayBtn;
	public GameObject ContinueBtn;
	public GameObject OptionBtn;
	public GameObject AchievementBtn;
	public GameObject BG1;
	public GameObject BG2;
	public GameObject Cup1;
	public GameObject Cup2;
	public GameObject FireUp;
	/// <summary>
	/// Cached in Start from the matching GameObjects and triggered by both the intro and the
	/// instant path.
	/// </summary>
	Animator logo1;
	Animator logo2;
	Animator logo3;
	Animator playBtn;
	Animator continueBtn;
	Animator optionBtn;
	Animator achievementBtn;
	Animator faceBook;

	/// <summary>
	/// Whether the options panel is open, so optionsClicked alternates between the active and
	/// deactive triggers.
	/// </summary>
	bool optionsButtonClicked;
	public GameObject arrow;
	public GameObject settings;
	public Sprite musicOnSprite;
	public Sprite musicOffSprite;
	public Sprite soundOnSprite;
	public Sprite soundOffSprite;
	public Image musicBtn;
	public Image soundBtn;
	public GameObject CanvasQualitySettings;

	public GameObject faceBookBtn;
	public GameObject FbPanel;
	public GameObject post;
	public GameObject invite;
	public GameObject tutorialUI;

	public GameObject theCanvas;
	public GameObject tutorialCloseBtn;

	public PlayWithGAF gaf;

	void Start() 
	{
		Time.timeScale = 1;
		optionsButtonClicked = false;
		popUp.SetActive(false);
		tutorialUI.SetActive (false);
		// Continue is offered only when a save file exists and the calendar hasn't run past its
		// limit. In World Cup mode the limit is year 1, so yearNumber 2 hides it. Otherwise it
		// hides once yearNumber exceeds maxYearNumber, e.g. 6 with a max of 5.
		if(File.Exists(Application.persistentDataPath + "/playerInfo.dat")){
			DataManager.instance.LoadCalender();
			if(DataManager.instance.isWorldCup){
				if(DataManager.instance.calender.yearNumber>1){
					continueButton.SetActive (false);
				}else{
					continueButton.SetActive (true);
				}
			}else if(DataManager.instance.calender.yearNumber>DataManager.instance.calender.maxYearNumber){
				continueButton.SetActive (false);
			}else{
				continueButton.SetActive (true);
			}
		} else {
			continueButton.SetActive (false);
		}	

		logo1 = Logo1.GetComponent<Animator>();
		logo2 = Logo2.GetComponent<Animator>();
		logo3 = Logo3.GetComponent<Animator>();
		playBtn = PlayBtn.GetComponent<Animator>();
		continueBtn = ContinueBtn.GetComponent<Animator>();
		optionBtn = OptionBtn.GetComponent<Animator>();
		achievementBtn = AchievementBtn.GetComponent<Animator>();
		faceBook = faceBookBtn.GetComponent<Animator>();

		// The flag is cleared at once, so the full intro plays only when something sets it again;
		// later visits take the instant branch.
		if (DataManager.instance.startSceneTransitions == true) 
		{
			DataManager.instance.startSceneTransitions = false;
			// Start already set timeScale to 1, so this captures 1, and LogoAnimations ends by
			// restoring 1.
			tempTimescale = Time.timeScale;
			Time.timeScale = 1;
			BG1.GetComponent<Animator>().SetTrigger("stay");
			Cup1.GetComponent<Animator>().SetTrigger("stay");

			playStartGaf ();

			StartCoroutine(startSound());
		} 
		else
		{
			//switch to states instantaneously
			if(DataManager.instance.isWorldCup){
				Cup1.GetComponent<Animator>().SetTrigger("stay");
				FireUp.GetComponent<Animator>().SetTrigger("stay");
				BG1.GetComponent<Animator>().SetTrigger("stay");
				BG2.SetActive(true);
			}
			logo1.SetTrigger("stay");
			logo2.SetTrigger("stay");
			logo3.SetTrigger("stay");
			playBtn.SetTrigger("stay");
			continueBtn.SetTrigger("stay");
			optionBtn.SetTrigger("stay");
			achievementBtn.SetTrigger("stay");
			faceBook.SetTrigger("stay");
		}
		//set music and sound buttons
		if(PlayerPrefs.GetString("soundState") == "On")
		{
			soundBtn.sprite = soundOnSprite;
		}
		else
		{
			soundBtn.sprite = soundOffSprite;
		}
		if(PlayerPrefs.GetString("musicState") == "On")
		{
			musicBtn.sprite = musicOnSprite;
		}
		else
		{
			musicBtn.sprite = musicOffSprite;
		}
	}

	/// <summary>
	/// Waits 0.2 seconds of scaled time, which Start set to run at normal speed, before the intro
	/// sound.
	/// </summary>
	IEnumerator startSound() {
		yield return new WaitForSeconds (0.2f);
		PlayListManager.getInstance ().playFX (PlayListManager.SoundFXType.START_ANIMATION);
	}

	void LogoTransitions() 
	{
		StartCoroutine(LogoAnimations());
	}

	/// <summary>
	/// Staggered reveal of the logos and then the buttons. Outside World Cup mode it includes
	/// Logo3, and the waits total 0.2+0.5+0.7+0.4+0.5 = 2.3 seconds. In World Cup mode the
	/// background is set at once and Logo3 is skipped; the waits total 0.5+0.4+1 = 1.9 seconds
	/// before BG2 appears.
	/// </summary>
	IEnumerator LogoAnimations() 
	{
		if(DataManager.instance.isWorldCup){
			BG1.GetComponent<Animator>().SetTrigger("stay");
			Cup1.GetComponent<Animator>().SetTrigger("stay");
		}else{
			yield return new WaitForSeconds(0.2f);
		}

		PlayListManager.getInstance ().playFX (PlayListManager.SoundFXType.FX_WHIP);
		logo1.SetTrigger("Logo1");

		logo2.SetTrigger("Logo2");

		yield return new WaitForSeconds(0.5f);
		if(!DataManager.instance.isWorldCup){
			logo3.SetTrigger("Logo3");

			PlayListManager.getInstance ().playFX (PlayListManager.SoundFXType.FX_GAIN_DISPLAY);
			yield return new WaitForSeconds(0.7f);
		}
		playBtn.SetTrigger("Btn1Trigger");
		continueBtn.SetTrigger("Btn1Trigger");
		
		PlayListManager.getInstance ().playFX (PlayListManager.SoundFXType.FX_WHIP);
		yield return new WaitForSeconds(0.4f);

		optionBtn.SetTrigger("Button2Trigger");

		achievementBtn.SetTrigger("Button2Trigger");

		faceBook.SetTrigger ("Button2Trigger");
		
		PlayListManager.getInstance().playFX(PlayListManager.SoundFXType.FX_WHIP);
		if(DataManager.instance.isWorldCup) {
			yield return new WaitForSeconds(1f);
			BG2.SetActive(true);
		}else{
			yield return new WaitForSeconds(0.5f);
		}
		Time.timeScale = tempTimescale;
	}

	void Update() 
	{
		// Escape quits the application from the title screen.
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			Application.Quit();
		}
	}

	/// <summary>
	/// Rebuilds DataManager from disk, one part after another. resetDataManager runs first to drop
	/// in-memory state, and the loads must finish before the calendar calls below read them.
	/// </summary>
	public void continueClicked()
	{
		DataManager.instance.resetDataManager();
		DataManager.instance.LoadSquadManager();
		DataManager.instance.LoadCountryManager();
		DataManager.instance.LoadCalender();
		DataManager.instance.LoadPlayerCareerStats();
		DataManager.instance.LoadPlayerHistoryStats();
		DataManager.instance.LoadPlayerSeasonStats();
		DataManager.instance.LoadInventory();
		DataManager.instance.LoadAchievements ();
		DataManager.instance.LoadWeldaRel ();

		//complete weeks first
		DataManager.instance.calender.setPlayersWeeklyMatches();
		DataManager.instance.calender.increaseWeek();
		DataManager.instance.calender.setPlayerMatchType();
		CCAnalytics.Instance.logEvent(CC_EVENTS_STARTSCENE.STARTSCENE_BUTTON_CONTINUE.ToString());
		if(DataManager.instance.isWorldCup){
			Application.LoadLevel("Home_WC");
		}else{
			Application.LoadLevel("Home");
		}
	}

	/// <summary>
	/// With a save present, this only opens a two-button confirmation popup and waits. yesClicked
	/// then loads the same scene that this method loads when no save exists.
	/// </summary>
	public void playClicked()
	{	
		if(File.Exists(Application.persistentDataPath + "/playerInfo.dat")){
			activatePopup("This will remove your current saved data.\n Do you want to continue?",true);
		} else {
			if(DataManager.instance.isWorldCup){
				Application.LoadLevel("CountrySelection_WC");
			}else{
				Application.LoadLevel("PlayerInfo");
			}
			CCAnalytics.Instance.logEvent(CC_EVENTS_STARTSCENE.STARTSCENE_BUTTON_NEWGAME.ToString());
		}
	}

	/// <summary>
	/// twoButtons shows the left and right buttons; otherwise only the middle button appears, which
	/// okClicked closes.
	/// </summary>
	public void activatePopup(string txt, bool twoButtons)
	{
		popUpText.GetComponent<Text>().text = txt;
		if(twoButtons)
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
		popUp.SetActive(true);
	}

	public void yesClicked()
	{
		popUp.SetActive(false);
		if(DataManager.instance.isWorldCup){
			Application.LoadLevel("CountrySelection_WC");
		}else{
			Application.LoadLevel("PlayerInfo");
		}
		
		CCAnalytics.Instance.logEvent(CC_EVENTS_STARTSCENE.STARTSCENE_BUTTON_NEWGAME.ToString());
	}

	public void noClicked()
	{
		popUp.SetActive(false);
	}

	public void okClicked()
	{
		popUp.SetActive(false);
	}

	/// <summary>
	/// Analytics are logged only when the panel opens, not when it closes.
	/// </summary>
	public void optionsClicked()
	{
		if(optionsButtonClicked == false)
		{
			arrow.GetComponent<Animator>().SetTrigger("active");
			settings.GetComponent<Animator>().SetTrigger("active");
			optionsButtonClicked = true;
			CCAnalytics.Instance.logEvent(CC_EVENTS_STARTSCENE.STARTSCENE_BUTTON_OPTION.ToString());
		}
		else
		{
			arrow.GetComponent<Animator>().SetTrigger("deactive");
			settings.GetComponent<Animator>().SetTrigger("deactive");
			optionsButtonClicked = false;
		}
	}

	public void creditsClicked()
	{
		Time.timeScale = 1;
		CCAnalytics.Instance.logEvent(CC_EVENTS_STARTSCENE.STARTSCENE_BUTTON_OPTION_CREDIT.ToString());
		Application.LoadLevel("credit");
	}

	/// <summary>
	/// The toggle reads the stored string, not the sprite, so PlayerPrefs decides the state.
	/// Turning music on also starts COMMON_BG, and turning it off stops the current track.
	/// </summary>
	public void musicClicked()
	{
		if(PlayerPrefs.GetString("musicState") == "On")
		{
			musicBtn.sprite = musicOffSprite;
			PlayerPrefs.SetString("musicState", "Off");
			PlayListManager.getInstance().stopCurrentMusic();
			PlayListManager.getInstance().musicActive = false;
		}
		else
		{
			musicBtn.sprite = musicOnSprite;
			PlayerPrefs.SetString("musicState", "On");
			PlayListManager.getInstance().musicActive = true;
			PlayListManager.getInstance().playMusic(PlayListManager.MusicType.COMMON_BG);
		}
		CCAnalytics.Instance.logEvent(CC_EVENTS_STARTSCENE.STARTSCENE_BUTTON_OPTION_MUSIC.ToString());
	}
	
	/// <summary>
	/// Only the flag, sprite and stored string change here; no playing sound is stopped.
	/// </summary>
	public void soundClicked()
	{
		if(PlayerPrefs.GetString("soundState") == "On")
		{
			soundBtn.sprite = soundOffSprite;
			PlayerPrefs.SetString("soundState", "Off");
			PlayListManager.getInstance().soundActive = false;
		}
		else
		{
			soundBtn.sprite = soundOnSprite;
			PlayerPrefs.SetString("soundState", "On");
			PlayListManager.getInstance().soundActive = true;
		}
		CCAnalytics.Instance.logEvent(CC_EVENTS_STARTSCENE.STARTSCENE_BUTTON_OPTION_MUSIC.ToString());
	}

	/// <summary>
	/// The DataManager flag is set before the quality canvas is shown.
	/// </summary>
	public void QualityButtonClicked()
	{
		DataManager.instance.QualityCurrentSceneStart = true;
		CanvasQualitySettings.SetActive (true);
		CCAnalytics.Instance.logEvent(CC_EVENTS_STARTSCENE.STARTSCENE_QUALITY_BUTTON.ToString());
	}

	/// <summary>
	/// Opens a timed analytics span that tutorialCloseClicked ends, so each open is paired with a
	/// close.
	/// </summary>
	public void tutorialClicked()
	{
		theCanvas.GetComponent<Animator>().SetTrigger("active");
		tutorialUI.SetActive (true);
		CCAnalytics.Instance.logEvent(CC_EVENTS_STARTSCENE.STARTSCENE_BUTTON_OPTION_TUTORIAL.ToString());
		CCAnalytics.Instance.logTimedEventStart (CC_EVENTS_STARTSCENE.STARTSCENE_TUTORIAL_TIMESPAN.ToString());
	}

	public void tutorialCloseClicked()
	{
		theCanvas.GetComponent<Animator>().SetTrigger("deactive");
		tutorialUI.SetActive (false);
		CCAnalytics.Instance.logTimedEventEnd (CC_EVENTS_STARTSCENE.STARTSCENE_TUTORIAL_TIMESPAN.ToString());
	}

	public void facebookClicked()
	{
		FbPanel.GetComponent<Animator>().SetTrigger("Fb");
		CCAnalytics.Instance.logEvent(CC_EVENTS_STARTSCENE.STARTSCENE_BUTTON_FB.ToString());
	}

	public void facebook_post()
	{
		CCSdk.Instance.fb.PostInFB();
		CCAnalytics.Instance.logEvent(CC_EVENTS_STARTSCENE.STARTSCENE_BUTTON_FB_POST.ToString());
	}
	
	public void facebook_invite()
	{
		CCSdk.Instance.fb.AppRequestFB();
		CCAnalytics.Instance.logEvent(CC_EVENTS_STARTSCENE.STARTSCENE_BUTTON_FB_INVITE.ToString());
	}

	/// <summary>
	/// Reveals the post object; nothing in this class hides it again.
	/// </summary>
	public void facebook_post_callback()
	{
		post.SetActive(true);
	}
	
	public void facebook_invite_callback()
	{
		invite.SetActive(true);
	}

	/// <summary>
	/// The scene timing span covers the period while this component is enabled.
	/// </summary>
	void OnEnable()
	{
		CCAnalytics.Instance.logTimedEventStart(CC_EVENTS_STARTSCENE.STARTSCENE_TIMESPAN.ToString());
	}

	void OnDisable()
	{
		CCAnalytics.Instance.logTimedEventEnd(CC_EVENTS_STARTSCENE.STARTSCENE_TIMESPAN.ToString());
	}

	/// <summary>
	/// Hides the main camera and disables the canvas raycaster so the menu can't be clicked during
	/// the GAF animation. The callback is subscribed before Play and undoes both.
	/// </summary>
	public void playStartGaf()
	{
		mainCamera.gameObject.SetActive (false);
		raycasterCanvas.enabled = false;
		gaf.CallBackAnimFinished += callBackGafFinished;
		gaf.Play ();
	}

	/// <summary>
	/// Restores the main camera and input first, and only then starts the logo sequence, so the
	/// buttons animate in on the visible camera.
	/// </summary>
	public void callBackGafFinished()
	{
		cameraGAF.gameObject.SetActive (false);
		mainCamera.gameObject.SetActive (true);
		raycasterCanvas.enabled = true;

		LogoTransitions ();
	}
}
