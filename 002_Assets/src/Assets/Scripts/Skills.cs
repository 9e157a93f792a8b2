/*
 * Drives a skills training screen: it shows a player's energy, overall skill and six individual
 * skill bars read from DataManager, and raises one skill when its button is tapped. A tap with no
 * skill points trains at once for 30 energy with a random gain; a tap with skill points first
 * opens a two-panel chooser to train normally or to spend a chosen number of points. Each raise
 * writes the player career values, recomputes overall skills, animates the bars with coroutines
 * and saves career, history and season stats. A paged tutorial overlay and a hidden tap counter
 * that forces a larger gain share the same component state.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Skills : MonoBehaviour {

	/// <summary>
	/// Each bar object here (energy, skills and the six skill objects) is looked up by child name
	/// at runtime, so its prefab must keep children called "Slider"/"Text" or
	/// "txtValue"/"SliderBg".
	/// </summary>
	public GameObject energy;
	public GameObject skills;
	public GameObject placement;
	public GameObject accuracy;
	public GameObject swing;
	public GameObject throwObj;
	public GameObject playerName;
	public GameObject contact;
	public GameObject theCatch;
	public GameObject skillIncreaseAnimation;
	public GameObject battingLocked;
	public GameObject bowlingLocked;
	public GameObject battingObj;
	public GameObject bowlingObj;
	public GameObject fieldingObj;
	public GameObject tutorialPanel;
	public GameObject headerText;
	public GameObject bodyText;
	public GameObject arrow1;
	public GameObject tutorialButton;
	public string batTutText;
	public string bowlTutText;
	public string fieldTutText;
	public GameObject glow1;
	public GameObject glow2;
	public GameObject glow3;
	public GameObject footer;
	public string batTutText2;
	public string bowlTutText2;
	public string fieldTutText2;
	public GameObject popUp;
	public GameObject spUI;
	public GameObject spPanel1;
	public GameObject spPanel2;
	public Text spPanel1HeaderText;
	public Text spPanel2HeaderText;	
	public Text panel2SpAvailableText;	
	public Text panel2SPText;
	public GameObject spUIOKButton;
	public Text spTextMain;
	public RuntimeAnimatorController bowlingWide;
	public RuntimeAnimatorController fieldingWide;	
	public RuntimeAnimatorController bowlingNormal;
	public RuntimeAnimatorController fieldingNormal;
	
	/// <summary>
	/// Children of skillIncreaseAnimation, cached once in Start; showIncrementAnimation uses them
	/// and fails if it runs before Start.
	/// </summary>
	private GameObject name, disk, result, bg, trainingTxt, outerDisk, diskText;
	private bool isTutorialActive = false;
	private bool cheatActivated = false;
	/// <summary>
	/// Tap counters for the batting and bowling images; five taps on either sets cheatActivated,
	/// which the next animated training spends.
	/// </summary>
	private int imgBatClicked = 0; 
	private int imgBallClicked = 0;
	/// <summary>
	/// Which skill the chooser acts on: 1 placement, 2 contact, 3 accuracy, 4 swing, 5 throw, 6
	/// catch; 0 until a skill button opens the chooser.
	/// </summary>
	private int selectedId = 0;
	/// <summary>
	/// Number of skill points picked on the second chooser panel; the OK path adds it to the skill
	/// and subtracts it from the saved points.
	/// </summary>
	private int incSkillBonusNum = 0;
	/// <summary>
	/// Tutorial page shown, toggled between 1 and 2; selectedPanel is -1 until a batting, bowling
	/// or fielding panel is picked, and 1, 2 or 3 after.
	/// </summary>
	private int pageNum = 1;
	private int selectedPanel = -1;
	private string headerTextSP = "Quabetia";
	/// <summary>
	/// Runs before Start so the bowling and fielding animators have their controllers before Start
	/// fires "up" triggers on them.
	/// </summary>
	void Awake(){
		setAnimatorController ();
	}

	/// <summary>
	/// Picks wide or normal animator controllers from the screen aspect; only a width/height ratio
	/// within 0.749 to 0.751 counts as wide, e.g. 768x1024 gives 0.75 while 1080x1920 gives 0.5625
	/// and takes the normal controllers.
	/// </summary>
	private void setAnimatorController(){		
		float width = Screen.width;
		float height = Screen.height;
		float ratio = width / height;
		Debug.LogError("Ratio: " + ratio);
		if (ratio >= 0.749f && ratio <= 0.751f) {
			bowlingObj.GetComponent<Animator>().runtimeAnimatorController = bowlingWide;
			fieldingObj.GetComponent<Animator>().runtimeAnimatorController = fieldingWide;
		} else {
			bowlingObj.GetComponent<Animator>().runtimeAnimatorController = bowlingNormal;
			fieldingObj.GetComponent<Animator>().runtimeAnimatorController = fieldingNormal;				
		}
	}

	// Use this for initialization
	void Start () {

		// WaitForSeconds runs on scaled time, so a timeScale left at 0 by another scene would
		// freeze every bar and gain coroutine here.
		Time.timeScale = 1;
		popUp.SetActive (false);
		spUI.SetActive (false);
		pageNum = 1;		
		selectedPanel = -1;
		glow1.SetActive (false);
		glow2.SetActive (false);
		glow3.SetActive (false);
		tutorialPanel.SetActive(false);
		// These lookups need skillIncreaseAnimation active or inactive but present with these
		// exact child names; it is hidden only after all are found.
		name = skillIncreaseAnimation.transform.FindChild ("trainingName").gameObject;
		disk = skillIncreaseAnimation.transform.FindChild ("disk").gameObject;
		diskText = disk.transform.FindChild ("text").gameObject;
		result = skillIncreaseAnimation.transform.FindChild ("result").gameObject;
		outerDisk = skillIncreaseAnimation.transform.FindChild ("outerDisk").gameObject;
		trainingTxt = skillIncreaseAnimation.transform.FindChild ("training").gameObject;
		bg = skillIncreaseAnimation.transform.FindChild ("bg").gameObject;
		
		skillIncreaseAnimation.SetActive (false);
		// playingRole 0 hides the bowling object and shows its lock, 1 hides the batting object
		// and shows its lock, 2 shows both; any other value leaves the scene layout unchanged.
		if (DataManager.instance.playerCareer.playingRole == 0) {
			battingLocked.SetActive(false);
			bowlingLocked.SetActive(true);
			fieldingObj.GetComponent<Animator>().SetTrigger("up");
			bowlingObj.SetActive(false);
		} else if(DataManager.instance.playerCareer.playingRole == 1){
			battingLocked.SetActive(true);
			bowlingLocked.SetActive(false);
			fieldingObj.GetComponent<Animator>().SetTrigger("up");
			bowlingObj.GetComponent<Animator>().SetTrigger("up");
			battingObj.SetActive(false);
		} else if(DataManager.instance.playerCareer.playingRole == 2){
			battingObj.SetActive(true);
			bowlingObj.SetActive(true);
			battingLocked.SetActive(false);
			bowlingLocked.SetActive(false);
		}

		// Initial values are drawn without animation; setSkill with false sets both text and fill
		// at once.
		playerName.GetComponent<Text> ().text = DataManager.instance.playerCareer.name;		
		
		spTextMain.text = "SP: " + DataManager.instance.playerHistory.skillPoints;
		setEnergyValueStart (energy, DataManager.instance.playerCareer.energy);
		setValueStart (skills, DataManager.instance.playerCareer.skills);
		setSkill (placement, DataManager.instance.playerCareer.getPlacementSkill (), false);
		setSkill (contact, DataManager.instance.playerCareer.getContactSkill (), false);
		setSkill (accuracy, DataManager.instance.playerCareer.getAccuracySkill (), false);
		setSkill (swing, DataManager.instance.playerCareer.getSwingSkill (), false);
		setSkill (throwObj, DataManager.instance.playerCareer.getThrowSkill (), false);
		setSkill (theCatch, DataManager.instance.playerCareer.getCatchSkill (), false);
	}
	
	/// <summary>
	/// Sets a bar directly: values are percentages, so val 65 gives fillAmount 0.65 and the text
	/// "65%".
	/// </summary>
	private void setValueStart(GameObject go, float val){
		Transform slider = go.transform.FindChild("Slider");
		slider.gameObject.GetComponent<Image>().fillAmount = val / 100;
		Transform text = go.transform.FindChild("Text");
		text.gameObject.GetComponent<Text>().text = string.Format("{0:0}%",Mathf.Round(val));
	}
	
	/// <summary>
	/// Same as setValueStart but also turns the energy bar red below 30, which is the energy one
	/// animated training costs.
	/// </summary>
	private void setEnergyValueStart(GameObject go, float val){
		Transform slider = go.transform.FindChild("Slider");
		slider.gameObject.GetComponent<Image>().fillAmount = val / 100;
		Transform text = go.transform.FindChild("Text");
		text.gameObject.GetComponent<Text>().text = string.Format("{0:0}%",Mathf.Round(val));
		if(val < 30.0f){
			slider.gameObject.GetComponent<Animator>().SetTrigger("red");
		}
	}
	
	/// <summary>
	/// Text updates at once while the fill is animated; inc picks the rising or falling coroutine,
	/// and rising with a lower target snaps the fill down on the first step because the overshoot
	/// test passes at once.
	/// </summary>
	private void setValue(GameObject go, float val, bool inc){
		Transform slider = go.transform.FindChild("Slider");
		Transform text = go.transform.FindChild("Text");
		text.gameObject.GetComponent<Text>().text = string.Format("{0:0}%",Mathf.Round(val));
		if (inc) {
			StartCoroutine(incAnim(slider, val));
		} else {
			StartCoroutine(decAnim(slider, val));
		}
		
	}
	
	/// <summary>
	/// Fill rises at 1.0 per second, so going from 0.40 to 0.60 takes about 0.2 s, then is clamped
	/// to exactly val/100 and the bar blinks white and green three times before ending white.
	/// </summary>
	private IEnumerator incAnim(Transform slider, float val){			
		yield return new WaitForSeconds (0.2f);
		slider.gameObject.GetComponent<Animator>().SetTrigger("green");
		yield return new WaitForSeconds (0.1f);
		while (true) {
			slider.GetComponent<Image>().fillAmount += 1.0f * Time.deltaTime;
			
			if (slider.GetComponent<Image>().fillAmount > val/100) {
				slider.GetComponent<Image>().fillAmount = val/100;
				break;
			}			
			
			yield return new WaitForEndOfFrame ();
		}
		slider.gameObject.GetComponent<Animator>().SetTrigger("white");
		yield return new WaitForSeconds (0.5f);
		slider.gameObject.GetComponent<Animator>().SetTrigger("green");
		yield return new WaitForSeconds (0.5f);
		slider.gameObject.GetComponent<Animator>().SetTrigger("white");
		yield return new WaitForSeconds (0.5f);
		slider.gameObject.GetComponent<Animator>().SetTrigger("green");
		yield return new WaitForSeconds (0.5f);
		slider.gameObject.GetComponent<Animator>().SetTrigger("white");
		yield return new WaitForSeconds (0.5f);
		slider.gameObject.GetComponent<Animator>().SetTrigger("green");
		yield return new WaitForSeconds (0.5f);
		slider.gameObject.GetComponent<Animator>().SetTrigger("white");
		yield return new WaitForSeconds (1f);
	}

	/// <summary>
	/// Falls at 1.0 per second with a sound, clamps to the target, then stays red if the new value
	/// is 20 or less, e.g. energy 50 to 20 ends red, 80 to 50 ends white.
	/// </summary>
	private IEnumerator decAnim(Transform slider, float val){	
		slider.gameObject.GetComponent<Animator>().SetTrigger("white");
		yield return new WaitForSeconds (0.2f);
		slider.gameObject.GetComponent<Animator>().SetTrigger("red");
		yield return new WaitForSeconds (0.1f);
		PlayListManager.getInstance().playFX(PlayListManager.SoundFXType.FX_HEALTH_DECREASE);
		while (true) {
			slider.GetComponent<Image>().fillAmount -= 1.0f * Time.deltaTime;
			
			if (slider.GetComponent<Image>().fillAmount <= val/100) {
				slider.GetComponent<Image>().fillAmount = val/100;
				break;
			}
			yield return new WaitForEndOfFrame ();
		}
		if(val <= 20.0f){
			slider.gameObject.GetComponent<Animator>().SetTrigger("red");
		}else{
			slider.gameObject.GetComponent<Animator>().SetTrigger("white");
		}
		
		yield return new WaitForSeconds (0.1f);
	}
	
	/// <summary>
	/// Refills energy to 100 only when it is below 100 and money is at least 7, taking 3 money; the
	/// bar animates upward from its current fill.
	/// </summary>
	public void increaseEnergy(){
		if (DataManager.instance.playerCareer.energy < 100 && DataManager.instance.playerCareer.money >= 7) {
			DataManager.instance.playerCareer.energy = 100;
			DataManager.instance.playerCareer.money -= 3;
			setValue(energy, DataManager.instance.playerCareer.energy, true);
		}
	}
	
	/// <summary>
	/// inc true updates only the text, leaving the fill for incTheSkill to animate; inc false also
	/// sets the fill directly.
	/// </summary>
	private void setSkill(GameObject theSkill, float skillVal, bool inc){
		Transform skillText = theSkill.transform.FindChild("txtValue");
		skillText.gameObject.GetComponent<Text>().text = string.Format("{0:0}%",Mathf.Round(skillVal));
		
		if (!inc)
		{
			Transform thisSkill = theSkill.transform.FindChild("SliderBg");
			thisSkill.gameObject.GetComponent<Image>().fillAmount = skillVal / 100;
		}
		
	}
	
	/// <summary>
	/// Same rise-and-blink sequence as incAnim but on a skill's "SliderBg" child; skillVal is a
	/// percentage.
	/// </summary>
	private IEnumerator incTheSkill(GameObject theSkill, float skillVal){
		GameObject slider = theSkill.transform.FindChild("SliderBg").gameObject;
		yield return new WaitForSeconds (0.2f);
		slider.gameObject.GetComponent<Animator> ().SetTrigger ("green");
		yield return new WaitForSeconds (0.1f);
		while (true) {
			slider.GetComponent<Image>().fillAmount += 1.0f * Time.deltaTime;
			
			if (slider.GetComponent<Image>().fillAmount > skillVal/100) {
				slider.GetComponent<Image>().fillAmount = skillVal/100;
				break;
			}			
			
			yield return new WaitForEndOfFrame ();
		}
		slider.gameObject.GetComponent<Animator>().SetTrigger("white");
		yield return new WaitForSeconds (0.5f);
		slider.gameObject.GetComponent<Animator>().SetTrigger("green");
		yield return new WaitForSeconds (0.5f);
		slider.gameObject.GetComponent<Animator>().SetTrigger("white");
		yield return new WaitForSeconds (0.5f);
		slider.gameObject.GetComponent<Animator>().SetTrigger("green");
		yield return new WaitForSeconds (0.5f);
		slider.gameObject.GetComponent<Animator>().SetTrigger("white");
		yield return new WaitForSeconds (0.5f);
		slider.gameObject.GetComponent<Animator>().SetTrigger("green");
		yield return new WaitForSeconds (0.5f);
		slider.gameObject.GetComponent<Animator>().SetTrigger("white");
		yield return new WaitForSeconds (1f);
	}
	
	/// <summary>
	/// Plays the gain overlay: the disk counts up from +0 by one per step, each step about 1.15 s,
	/// so a +3 gain takes roughly 3.5 s before the result shows.
	/// </summary>
	private IEnumerator showIncrementAnimation(float incVal, float incVal2, string trainingName, GameObject theSkill){
		skillIncreaseAnimation.SetActive(true);
		diskText.SetActive (true);
		disk.GetComponent<Image> ().sprite = Resources.Load<Sprite>("Skill/SkillIncrease/disk");
		
		name.GetComponent<Text>().text = trainingName;
		// The disk text starts at +0 while the result already reads the full gain, e.g. "+2
		// Gained!", revealed later by its "active" trigger.
		disk.GetComponentInChildren<Text>().text = "+"+0;
		result.GetComponentInChildren<Text>().text = "+"+incVal+" Gained!";
		bg.GetComponent<Animator>().SetTrigger("active");
		name.GetComponent<Animator>().SetTrigger("active");
		trainingTxt.GetComponent<Animator>().SetTrigger("active");
		disk.GetComponent<Animator>().SetTrigger("active");
		yield return new WaitForSeconds(0.4f);
		// incVal comes from an int roll of 1, 2, 3 or 5, so this loop runs that many times.
		for(int i=0;i<incVal;i++){
			outerDisk.GetComponent<Animator>().SetTrigger("active");
			PlayListManager.getInstance().playFX(PlayListManager.SoundFXType.FX_CIRCLE_WHOOSH);
			yield return new WaitForSeconds(1);
			outerDisk.GetComponent<Animator>().SetTrigger("deactive");
			disk.GetComponent<Animator>().SetTrigger("blinkText");
			yield return new WaitForSeconds(0.05f);
			disk.GetComponentInChildren<Text>().text = "+"+(i+1);
			yield return new WaitForSeconds(0.1f);
			disk.GetComponent<Animator>().SetTrigger("stay");				
		}
		yield return new WaitForSeconds(0.1f);
		result.GetComponent<Animator>().SetTrigger("active");
		outerDisk.GetComponent<Animator>().SetTrigger("go");
		disk.GetComponent<Animator>().SetTrigger("flip");
		PlayListManager.getInstance().playFX(PlayListManager.SoundFXType.FX_GAIN_DISPLAY);
		yield return new WaitForSeconds(0.5f);
		diskText.SetActive (false);
		// The disk sprite is swapped after the flip and reset to "disk" at the next start, so each
		// run begins from the same image.
		disk.GetComponent<Image> ().sprite = Resources.Load<Sprite>("Skill/SkillIncrease/disk_1");
		yield return new WaitForSeconds(0.4f);
		outerDisk.GetComponent<Animator>().SetTrigger("deactive");
		yield return new WaitForSeconds(0.1f);
		disk.GetComponent<Animator>().SetTrigger("stay");
		yield return new WaitForSeconds(1f);
		bg.GetComponent<Animator>().SetTrigger("deactive");
		name.GetComponent<Animator>().SetTrigger("deactive");
		trainingTxt.GetComponent<Animator>().SetTrigger("deactive");
		disk.GetComponent<Animator>().SetTrigger("deactive");
		result.GetComponent<Animator>().SetTrigger("deactive");		
		
		// The overlay closes before the skill bar rises, then energy drains to its new value and
		// overall skills are recomputed and saved; the skill value itself was already written by
		// the caller.
		skillIncreaseAnimation.SetActive(false);
		StartCoroutine(incTheSkill(theSkill, incVal2));
		resetEnergy(false);
		resetSkills();
		
	}
	
	// Update is called once per frame
	void Update () {
		// Escape leaves the screen at once, even mid-animation; values already written by a
		// training stay in memory, and resetSkills saves them only when the gain overlay finishes.
		if (Input.GetKeyDown (KeyCode.Escape)) {
			Application.LoadLevel("Home");
		}
	}	
	
	/// <summary>
	/// Shared pattern of the six increase methods: incAnim true is paid training costing 30 energy,
	/// false spends incSkillBonusNum skill points and skips the energy check; the event skillBonus
	/// flag overrides both with a flat +5.
	/// </summary>
	private void increasePlacement(bool incAnim){
		if (!DataManager.instance.eventManager.skillBonus) {
			// Paid training needs 30 energy or more, so energy 29.5 opens the popup instead; point
			// spending always passes this test.
			if (DataManager.instance.playerCareer.energy >= 30.0f || !incAnim) {
				// A skill already at 100 does nothing here, with no energy or point cost and no
				// popup.
				if (DataManager.instance.playerCareer.placementSkill < 100.0f) {
					// Random.Range with ints excludes the max, so the roll is 1 to 100: 1-75 gives
					// +1, 76-95 gives +2, 96-100 gives +3, i.e. 75%, 20% and 5%.
					int incSkillVal = Random.Range (1, 101);
					if (incAnim) {
						if (incSkillVal <= 75) {
							incSkillVal = 1;
						} else if (incSkillVal > 75 && incSkillVal <= 95) {
							incSkillVal = 2;
						} else {
							incSkillVal = 3;
						}
					
						// A pending tap-counter bonus forces +3 once and clears both counters so
						// it cannot carry to a later training.
						if (cheatActivated) {
							incSkillVal = 3;
							cheatActivated = false;
							imgBatClicked = 0;
							imgBallClicked = 0;
						}
					
						// skillBoost is checked last and wins over the roll and the tap bonus,
						// always giving +5.
						if (DataManager.instance.playerHistory.skillBoost) {
							incSkillVal = 5;
						}
					} else {
						// Point spending adds exactly the chosen count, e.g. 4 points give +4.
						incSkillVal = incSkillBonusNum;
					}
				
					DataManager.instance.playerCareer.placementSkill += incSkillVal;				
				
				
				
					// Skills are capped at 100, so 98 plus 3 stores 100, but the form bonus below
					// still uses the full 3.
					if (DataManager.instance.playerCareer.placementSkill > 100) {
						DataManager.instance.playerCareer.placementSkill = 100;
					}
					
					// Batting form grows by twice the gain, e.g. +2 placement adds 4, capped at
					// 100.
					DataManager.instance.playerCareer.battingForm += (incSkillVal * 2);
					if (DataManager.instance.playerCareer.battingForm > 100) {
						DataManager.instance.playerCareer.battingForm = 100;
					}
				
					// Recomputes the overall skills value before any bar reads it.
					DataManager.instance.playerCareer.setSkills ();			
				
				
					if (incAnim) {
						// Energy is taken only after the gain is applied, and the energy bar is
						// redrawn at the end of showIncrementAnimation.
						DataManager.instance.playerCareer.energy -= 30.0f;
						StartCoroutine (showIncrementAnimation (incSkillVal, DataManager.instance.playerCareer.getPlacementSkill (), "Power", placement));
					} else {
						StartCoroutine (incTheSkill (placement, DataManager.instance.playerCareer.getPlacementSkill ()));
						resetSkills ();
					}
				
					setSkill (placement, DataManager.instance.playerCareer.getPlacementSkill (), true);
				}
			} else {
				activatePopup();
			}
		} else {
			// The skillBonus event path adds 5 with no energy or points spent, no form bonus and
			// no cap check before adding; the cap applies afterwards.
			DataManager.instance.playerCareer.placementSkill += 5;

			if (DataManager.instance.playerCareer.placementSkill > 100) {
				DataManager.instance.playerCareer.placementSkill = 100;
			}
			
			// resetEnergy(false) here runs the falling animation even though energy did not
			// change, so the bar redraws at its current value.
			setSkill (placement, DataManager.instance.playerCareer.getPlacementSkill (), true);
			resetEnergy(false);
			resetSkills ();
		}
	}
	
	/// <summary>
	/// Same flow as increasePlacement applied to accuracy, feeding bowling form.
	/// </summary>
	private void increaseAccuracy(bool incAnim){
		if (!DataManager.instance.eventManager.skillBonus) {
			if (DataManager.instance.playerCareer.energy >= 30.0f || !incAnim) {
				if (DataManager.instance.playerCareer.accuracySkill < 100.0f) {
					int incSkillVal = Random.Range (1, 101);
					if (incAnim) {
						if (incSkillVal <= 75) {
							incSkillVal = 1;
						} else if (incSkillVal > 75 && incSkillVal <= 95) {
							incSkillVal = 2;
						} else {
							incSkillVal = 3;
						}
					
						if (cheatActivated) {
							incSkillVal = 3;
							cheatActivated = false;
							imgBatClicked = 0;
							imgBallClicked = 0;
						}
					
						if (DataManager.instance.playerHistory.skillBoost) {
							incSkillVal = 5;
						}
					} else {
						incSkillVal = incSkillBonusNum;
					}
				
					DataManager.instance.playerCareer.accuracySkill += incSkillVal;				
				
				
				
					if (DataManager.instance.playerCareer.accuracySkill > 100) {
						DataManager.instance.playerCareer.accuracySkill = 100;
					}
					
					DataManager.instance.playerCareer.bowlingForm += (incSkillVal * 2);
					if (DataManager.instance.playerCareer.bowlingForm > 100) {
						DataManager.instance.playerCareer.bowlingForm = 100;
					}
				
					DataManager.instance.playerCareer.setSkills ();
				
				
					if (incAnim) {
						DataManager.instance.playerCareer.energy -= 30.0f;
						StartCoroutine (showIncrementAnimation (incSkillVal, DataManager.instance.playerCareer.getAccuracySkill (), "Accuracy", accuracy));
					} else {
						StartCoroutine (incTheSkill (accuracy, DataManager.instance.playerCareer.getAccuracySkill ()));
						resetSkills ();
					}
				
					setSkill (accuracy, DataManager.instance.playerCareer.getAccuracySkill (), true);
				}
			} else {
				activatePopup();
			}
		} else {
			DataManager.instance.playerCareer.accuracySkill += 5;
			
			if (DataManager.instance.playerCareer.accuracySkill > 100) {
				DataManager.instance.playerCareer.accuracySkill = 100;
			}
			
			setSkill (accuracy, DataManager.instance.playerCareer.getAccuracySkill (), true);
			resetEnergy(false);
			resetSkills ();
		}
	}
	
	/// <summary>
	/// Same flow as increasePlacement applied to swing, feeding bowling form.
	/// </summary>
	private void increaseSwing(bool incAnim){
		if (!DataManager.instance.eventManager.skillBonus) {
			if (DataManager.instance.playerCareer.energy >= 30.0f || !incAnim) {
				if (DataManager.instance.playerCareer.swingSkill < 100.0f) {
					int incSkillVal = Random.Range (1, 101);
					if (incAnim) {
						if (incSkillVal <= 75) {
							incSkillVal = 1;
						} else if (incSkillVal > 75 && incSkillVal <= 95) {
							incSkillVal = 2;
						} else {
							incSkillVal = 3;
						}
					
						if (cheatActivated) {
							incSkillVal = 3;
							cheatActivated = false;
							imgBatClicked = 0;
							imgBallClicked = 0;
						}
					
						if (DataManager.instance.playerHistory.skillBoost) {
							incSkillVal = 5;
						}
					} else {
						incSkillVal = incSkillBonusNum;
					}
				
					DataManager.instance.playerCareer.swingSkill += incSkillVal;				
				
				
				
					if (DataManager.instance.playerCareer.swingSkill > 100) {
						DataManager.instance.playerCareer.swingSkill = 100;
					}
					
					DataManager.instance.playerCareer.bowlingForm += (incSkillVal * 2);
					if (DataManager.instance.playerCareer.bowlingForm > 100) {
						DataManager.instance.playerCareer.bowlingForm = 100;
					}
				
					DataManager.instance.playerCareer.setSkills ();
				
				
					if (incAnim) {
						DataManager.instance.playerCareer.energy -= 30.0f;
						StartCoroutine (showIncrementAnimation (incSkillVal, DataManager.instance.playerCareer.getSwingSkill (), "Swing", swing));
					} else {
						StartCoroutine (incTheSkill (swing, DataManager.instance.playerCareer.getSwingSkill ()));
						resetSkills ();
					}
				
					setSkill (swing, DataManager.instance.playerCareer.getSwingSkill (), true);
				}
			} else {
				activatePopup();
			}
		} else {
			DataManager.instance.playerCareer.swingSkill += 5;
			
			if (DataManager.instance.playerCareer.swingSkill > 100) {
				DataManager.instance.playerCareer.swingSkill = 100;
			}
			
			setSkill (swing, DataManager.instance.playerCareer.getSwingSkill (), true);
			resetEnergy(false);
			resetSkills ();
		}
	}
	
	/// <summary>
	/// Same flow as increasePlacement applied to throwing; no form value changes.
	/// </summary>
	private void increaseThrow(bool incAnim){
		if (!DataManager.instance.eventManager.skillBonus) {
			if (DataManager.instance.playerCareer.energy >= 30.0f || !incAnim) {
				if (DataManager.instance.playerCareer.throwSkill < 100.0f) {
					int incSkillVal = Random.Range (1, 101);
					if (incAnim) {
						if (incSkillVal <= 75) {
							incSkillVal = 1;
						} else if (incSkillVal > 75 && incSkillVal <= 95) {
							incSkillVal = 2;
						} else {
							incSkillVal = 3;
						}
					
						if (cheatActivated) {
							incSkillVal = 3;
							cheatActivated = false;
							imgBatClicked = 0;
							imgBallClicked = 0;
						}
					
						if (DataManager.instance.playerHistory.skillBoost) {
							incSkillVal = 5;
						}
					} else {
						incSkillVal = incSkillBonusNum;
					}
				
					DataManager.instance.playerCareer.throwSkill += incSkillVal;				
				
				
				
					if (DataManager.instance.playerCareer.throwSkill > 100) {
						DataManager.instance.playerCareer.throwSkill = 100;
					}				
				
					DataManager.instance.playerCareer.setSkills ();
				
				
					if (incAnim) {
						DataManager.instance.playerCareer.energy -= 30.0f;
						StartCoroutine (showIncrementAnimation (incSkillVal, DataManager.instance.playerCareer.getThrowSkill (), "Throwing", throwObj));
					} else {
						StartCoroutine (incTheSkill (throwObj, DataManager.instance.playerCareer.getThrowSkill ()));
						resetSkills ();
					}
				
					setSkill (throwObj, DataManager.instance.playerCareer.getThrowSkill (), true);
				}
			} else {
				activatePopup();
			}
		} else {
			DataManager.instance.playerCareer.throwSkill += 5;
			
			if (DataManager.instance.playerCareer.throwSkill > 100) {
				DataManager.instance.playerCareer.throwSkill = 100;
			}
			
			setSkill (throwObj, DataManager.instance.playerCareer.getThrowSkill (), true);
			resetEnergy(false);
			resetSkills ();
		}
	}
	
	/// <summary>
	/// Same flow as increasePlacement applied to catching; no form value changes.
	/// </summary>
	private void increaseCatch(bool incAnim){
		if (!DataManager.instance.eventManager.skillBonus) {
			if (DataManager.instance.playerCareer.energy >= 30.0f || !incAnim) {
				if (DataManager.instance.playerCareer.catchSkill < 100.0f) {
					int incSkillVal = Random.Range (1, 101);
					if (incAnim) {
						if (incSkillVal <= 75) {
							incSkillVal = 1;
						} else if (incSkillVal > 75 && incSkillVal <= 95) {
							incSkillVal = 2;
						} else {
							incSkillVal = 3;
						}
					
						if (cheatActivated) {
							incSkillVal = 3;
							cheatActivated = false;
							imgBatClicked = 0;
							imgBallClicked = 0;
						}
						
						if (DataManager.instance.playerHistory.skillBoost) {
							incSkillVal = 5;
						}
					} else {
						incSkillVal = incSkillBonusNum;
					}
				
					DataManager.instance.playerCareer.catchSkill += incSkillVal;				
				
				
				
					if (DataManager.instance.playerCareer.catchSkill > 100) {
						DataManager.instance.playerCareer.catchSkill = 100;
					}		
				
					DataManager.instance.playerCareer.setSkills ();
				
				
					if (incAnim) {
						DataManager.instance.playerCareer.energy -= 30.0f;
						StartCoroutine (showIncrementAnimation (incSkillVal, DataManager.instance.playerCareer.getCatchSkill (), "Catching", theCatch));
					} else {
						StartCoroutine (incTheSkill (theCatch, DataManager.instance.playerCareer.getCatchSkill ()));
						resetSkills ();
					}
				
					setSkill (theCatch, DataManager.instance.playerCareer.getCatchSkill (), true);
				}
			} else {				
				activatePopup();
			}
		} else {
			DataManager.instance.playerCareer.catchSkill += 5;
			
			if (DataManager.instance.playerCareer.catchSkill > 100) {
				DataManager.instance.playerCareer.catchSkill = 100;
			}
			
			setSkill (theCatch, DataManager.instance.playerCareer.getCatchSkill (), true);
			resetEnergy(false);
			resetSkills ();
		}
	}
	
	/// <summary>
	/// Same flow as increasePlacement applied to contact, feeding batting form.
	/// </summary>
	private void increaseContact(bool incAnim){
		if (!DataManager.instance.eventManager.skillBonus) {
			if (DataManager.instance.playerCareer.energy >= 30.0f || !incAnim) {
				if (DataManager.instance.playerCareer.contactSkill < 100.0f) {
					int incSkillVal = Random.Range (1, 101);
					if (incAnim) {
						if (incSkillVal <= 75) {
							incSkillVal = 1;
						} else if (incSkillVal > 75 && incSkillVal <= 95) {
							incSkillVal = 2;
						} else {
							incSkillVal = 3;
						}
					
						if (cheatActivated) {
							incSkillVal = 3;
							cheatActivated = false;
							imgBatClicked = 0;
							imgBallClicked = 0;
						}
					
						if (DataManager.instance.playerHistory.skillBoost) {
							incSkillVal = 5;
						}
					} else {
						incSkillVal = incSkillBonusNum;
					}
				
					DataManager.instance.playerCareer.contactSkill += incSkillVal;				
				
				
				
					if (DataManager.instance.playerCareer.contactSkill > 100) {
						DataManager.instance.playerCareer.contactSkill = 100;
					}
					
					DataManager.instance.playerCareer.battingForm += (incSkillVal * 2);
					if (DataManager.instance.playerCareer.battingForm > 100) {
						DataManager.instance.playerCareer.battingForm = 100;
					}
				
					DataManager.instance.playerCareer.setSkills ();
				
				
					if (incAnim) {
						DataManager.instance.playerCareer.energy -= 30.0f;
						StartCoroutine (showIncrementAnimation (incSkillVal, DataManager.instance.playerCareer.getContactSkill (), "Timing", contact));
					} else {
						StartCoroutine (incTheSkill (contact, DataManager.instance.playerCareer.getContactSkill ()));
						resetSkills ();
					}
				
					setSkill (contact, DataManager.instance.playerCareer.getContactSkill (), true);
				}
			} else {
				activatePopup();
			}
		} else {
			DataManager.instance.playerCareer.contactSkill += 5;
			
			if (DataManager.instance.playerCareer.contactSkill > 100) {
				DataManager.instance.playerCareer.contactSkill = 100;
			}
			
			setSkill (contact, DataManager.instance.playerCareer.getContactSkill (), true);
			resetEnergy(false);
			resetSkills ();
		}
	}
	
	/// <summary>
	/// Shown when paid training is tapped with under 30 energy; okClicked hides it again.
	/// </summary>
	public void activatePopup(){
		popUp.SetActive (true);
	}

	public void okClicked(){
		popUp.SetActive(false);
	}
	
	public void resetEnergy(bool inc){
		setValue (energy, DataManager.instance.playerCareer.energy, inc);
	}
	
	/// <summary>
	/// Recomputes overall skills, animates its bar with the rising coroutine and writes career,
	/// history and season stats, so every completed raise is saved here.
	/// </summary>
	public void resetSkills(){
		DataManager.instance.playerCareer.setSkills ();
		setValue (skills, DataManager.instance.playerCareer.skills, true);
		DataManager.instance.SavePlayerCareerStats ();	
		DataManager.instance.SavePlayerHistoryStats ();	
		DataManager.instance.SavePlayerSeasonStats ();
	}
	
	/// <summary>
	/// Each tap below five clears cheatActivated, so the bonus is only armed right after the fifth
	/// tap; the counter then restarts at 0.
	/// </summary>
	public void battingImgClicked(){
		imgBatClicked++;
		if (imgBatClicked >= 5) {
			cheatActivated = true;
			imgBatClicked = 0;
		} else {
			cheatActivated = false;
		}
	}
	
	/// <summary>
	/// Shares cheatActivated with the batting counter, so a single tap on this image disarms a
	/// bonus armed from the batting image.
	/// </summary>
	public void bowlingImgClicked(){
		imgBallClicked++;
		if (imgBallClicked >= 5) {
			cheatActivated = true;
			imgBallClicked = 0;
		} else {
			cheatActivated = false;
		}
	}
	
	/// <summary>
	/// Toggles tutorial mode; opening shows the intro text with no arrow and hides the page footer
	/// until a panel is picked.
	/// </summary>
	public void tutorialClicked(){		
		if (!isTutorialActive) {
			PlayListManager.getInstance().playFX(PlayListManager.SoundFXType.BTN_TUTORIAL_OPEN);
			isTutorialActive = true;
			footer.SetActive(false);
			tutorialPanelShow(false, "Tutorial", "Tap the glowing buttons for more information. Tap the tutorial button once again to deactivate tutorial.", "spos1");
			tutorialButton.GetComponent<Image>().sprite = Resources.Load<Sprite>("Common/tutorial_select");
			// Role 2 has three visible panels, so three glows pulse; other roles pulse only the
			// first two.
			if(DataManager.instance.playerCareer.playingRole == 2){
				glow1.SetActive(true);
				glow2.SetActive(true);
				glow3.SetActive(true);
				glow1.GetComponent<Animator>().SetTrigger("beep2");
				glow2.GetComponent<Animator>().SetTrigger("beep2");
				glow3.GetComponent<Animator>().SetTrigger("beep2");
			}else{
				glow1.SetActive(true);
				glow2.SetActive(true);
				glow1.GetComponent<Animator>().SetTrigger("beep2");
				glow2.GetComponent<Animator>().SetTrigger("beep2");
			}
		} else {
			PlayListManager.getInstance().playFX(PlayListManager.SoundFXType.BTN_TUTORIAL_CLOSE);
			isTutorialActive = false;
			tutorialPanel.SetActive(false);
			tutorialButton.GetComponent<Image>().sprite = Resources.Load<Sprite>("Common/tutorial");
			glow1.SetActive(false);
			glow2.SetActive(false);
			glow3.SetActive(false);
		}
	}
	
	/// <summary>
	/// The animator trigger pos places the panel next to the tapped section, and the footer always
	/// reads page n of 2.
	/// </summary>
	private void tutorialPanelShow(bool a1, string headerTxt, string bodyTxt, string pos){
		arrow1.SetActive (a1);		
		headerText.GetComponent<Text> ().text = headerTxt;
		bodyText.GetComponent<Text> ().text = bodyTxt;
		tutorialPanel.SetActive(true);
		tutorialPanel.GetComponent<Animator> ().SetTrigger (pos);
		footer.GetComponent<Text> ().text = "page: " + pageNum + "/2";
	}
	
	/// <summary>
	/// Picks the first panel and restarts at page 1; panelXClicked then renders text from pageNum.
	/// </summary>
	public void batClicked(){
		selectedPanel = 1;
		pageNum = 1;
		footer.SetActive (true);
		panel1Clicked ();
	}
	
	private void panel1Clicked(){
		// Role 1 has its batting object hidden, so the first glowing slot shows bowling help
		// instead of batting.
		if (DataManager.instance.playerCareer.playingRole == 1) {
			tutorialPanel.SetActive(false);
			if(pageNum == 1){
				tutorialPanelShow(true, "Bowling Skills", bowlTutText, "spos2");
			}else{
				tutorialPanelShow(true, "Bowling Skills", bowlTutText2, "spos2");
			}
			
		} else {
			tutorialPanel.SetActive(false);
			if(pageNum == 1){
				tutorialPanelShow(true, "Batting Skills", batTutText, "spos2");
			}else{
				tutorialPanelShow(true, "Batting Skills", batTutText2, "spos2");
			}
		}
	}
	
	public void bowlClicked(){
		selectedPanel = 2;
		pageNum = 1;
		footer.SetActive (true);
		panel2Clicked ();
	}
	
	private void panel2Clicked(){
		// In role 2 the second slot is bowling; in other roles the second slot gets fielding help.
		if (DataManager.instance.playerCareer.playingRole == 2) {
			tutorialPanel.SetActive (false);			
			if(pageNum == 1){
				tutorialPanelShow(true, "Bowling Skills", bowlTutText, "spos3");
			}else{
				tutorialPanelShow(true, "Bowling Skills", bowlTutText2, "spos3");
			}
		} else {
			tutorialPanel.SetActive (false);			
			if(pageNum == 1){
				tutorialPanelShow(true, "Fielding Skills", fieldTutText, "spos3");
			}else{
				tutorialPanelShow(true, "Fielding Skills", fieldTutText2, "spos3");
			}
		}
	}
	
	public void fieldClicked(){
		selectedPanel = 3;
		pageNum = 1;
		footer.SetActive (true);
		panel3Clicked ();
	}
	
	private void panel3Clicked(){
		tutorialPanel.SetActive (false);
		
		if(pageNum == 1){
			tutorialPanelShow(true, "Fielding Skills", fieldTutText, "spos4");
		}else{
			tutorialPanelShow(true, "Fielding Skills", fieldTutText2, "spos4");
		}
	}
	
	/// <summary>
	/// Flips between pages 1 and 2 and redraws the selected panel; with selectedPanel still -1 the
	/// page flips but nothing is redrawn.
	/// </summary>
	public void tutorialPageClicked(){
		if (pageNum == 1) {
			pageNum ++;
			if(selectedPanel == 1){
				panel1Clicked();
			}else if(selectedPanel == 2){
				panel2Clicked();
			}else if(selectedPanel == 3){
				panel3Clicked();
			}
			
		} else if (pageNum == 2) {
			pageNum --;
			if(selectedPanel == 1){
				panel1Clicked();
			}else if(selectedPanel == 2){
				panel2Clicked();
			}else if(selectedPanel == 3){
				panel3Clicked();
			}
		}
	}
	
	public void spUIBackClicked(){
		showSPPanel1 ();
	}
	
	public void spUICloseClicked(){
		hideSPUI ();
	}
	
	public void skillBonusBtnClicked(){
		showSPPanel2 ();
	}
	
	/// <summary>
	/// Closes the chooser and runs a paid training for the skill set by the last incTheX tap, so
	/// the 30-energy check and random roll apply.
	/// </summary>
	public void skillRegBtnClicked(){
		hideSPUI ();
		if (selectedId == 1) {
			increasePlacement(true);
		} else if (selectedId == 2) {
			increaseContact(true);
		} else if (selectedId == 3) {
			increaseAccuracy(true);
		} else if (selectedId == 4) {
			increaseSwing(true);
		} else if (selectedId == 5) {
			increaseThrow(true);
		} else if (selectedId == 6) {
			increaseCatch(true);
		}
	}
	
	public void skillBonusIncBtnClicked(){
		hideSPUI ();
		// Checked before the raise so that points are spent when the raise lifts the skill to 100,
		// but not when the skill was already at 100 and nothing happened.
		bool canSpend = selectedSkillBelowMax ();
		if (selectedId == 1) {
			increasePlacement(false);
		} else if (selectedId == 2) {
			increaseContact(false);
		} else if (selectedId == 3) {
			increaseAccuracy(false);
		} else if (selectedId == 4) {
			increaseSwing(false);
		} else if (selectedId == 5) {
			increaseThrow(false);
		} else if (selectedId == 6) {
			increaseCatch(false);
		}
		
		// Example: 10 points and 3 chosen leave 7 after the raise adds 3; incSkillBonusNum keeps 3
		// until showSPPanel2 resets it to 0.
		if (canSpend) {
			DataManager.instance.playerHistory.skillPoints -= incSkillBonusNum;
		}
		spTextMain.text = "SP: " + DataManager.instance.playerHistory.skillPoints;
	}

	/// <summary>
	/// Mirrors the below-100 guards of the increase methods; an unset selectedId of 0 returns false
	/// so no points are taken.
	/// </summary>
	private bool selectedSkillBelowMax(){
		switch (selectedId) {
		case 1: return DataManager.instance.playerCareer.placementSkill < 100.0f;
		case 2: return DataManager.instance.playerCareer.contactSkill < 100.0f;
		case 3: return DataManager.instance.playerCareer.accuracySkill < 100.0f;
		case 4: return DataManager.instance.playerCareer.swingSkill < 100.0f;
		case 5: return DataManager.instance.playerCareer.throwSkill < 100.0f;
		case 6: return DataManager.instance.playerCareer.catchSkill < 100.0f;
		}
		return false;
	}
	
	/// <summary>
	/// Always opens on the first panel, which offers regular training or switching to the points
	/// panel.
	/// </summary>
	private void showSPUI(){
		showSPPanel1 ();
		spUI.SetActive (true);
	}
	
	private void hideSPUI(){
		spUI.SetActive (false);
	}
	
	private void showSPPanel1(){
		spPanel1.SetActive (true);
		spPanel2.SetActive (false);
	}
	
	/// <summary>
	/// Every entry to the points panel restarts the count at 0 with OK hidden, so a leftover count
	/// from an earlier choice is never reused.
	/// </summary>
	private void showSPPanel2(){
		incSkillBonusNum = 0;
		spUIOKButton.SetActive (false);
		setPanel2SPAvailableText ();
		setPanel2SPText ();
		spPanel1.SetActive (false);
		spPanel2.SetActive (true);
	}
	
	private void setPanel2SPText(){
		panel2SPText.text = incSkillBonusNum.ToString();
	}
	
	private void setPanel2SPAvailableText(){
		// Shows what would remain after spending, e.g. 10 points with 3 chosen reads "SP: 7".
		panel2SpAvailableText.text = "SP: " + (DataManager.instance.playerHistory.skillPoints - incSkillBonusNum);
	}
	
	public void plusClicked(){		
		// The count cannot exceed the saved points, so the remaining display never goes negative;
		// OK appears once at least one point is chosen.
		if(incSkillBonusNum < DataManager.instance.playerHistory.skillPoints){
			incSkillBonusNum ++;
			setPanel2SPText();
			setPanel2SPAvailableText();
			spUIOKButton.SetActive(true);
		}
	}
	
	public void minusClicked(){		
		if(incSkillBonusNum > 0){
			incSkillBonusNum --;
			setPanel2SPText();
			setPanel2SPAvailableText();
			// OK is hidden again at zero, so a spend of 0 points cannot be confirmed.
			if(incSkillBonusNum == 0){
				spUIOKButton.SetActive(false);
			}
		}
	}
	
	/// <summary>
	/// Both chooser panels share one header string, set from the skill name by the incTheX method
	/// that opened them.
	/// </summary>
	private void setHeaderText(){
		spPanel1HeaderText.text = headerTextSP;
		spPanel2HeaderText.text = headerTextSP;
	}
	
	/// <summary>
	/// With skill points the tap only opens the chooser and the raise happens later from its
	/// buttons; without points it trains immediately. The analytics event is logged either way.
	/// </summary>
	public void incThePlacement(){		
		if (DataManager.instance.playerHistory.skillPoints > 0) {
			selectedId = 1;
			headerTextSP = "Placement";
			setHeaderText();
			showSPUI ();
		} else {
			increasePlacement(true);
		}
		
		CCAnalytics.Instance.logEvent(CC_EVENTS_SKILLS.CC_EVENTS_SKILLS_PLACEMENT.ToString());
	}
	
	/// <summary>
	/// Same chooser-or-train flow as incThePlacement for contact, id 2.
	/// </summary>
	public void incTheContact(){
		if (DataManager.instance.playerHistory.skillPoints > 0) {
			selectedId = 2;
			headerTextSP = "Contact";
			setHeaderText();
			showSPUI ();
		} else {
			increaseContact(true);
		}
		CCAnalytics.Instance.logEvent(CC_EVENTS_SKILLS.CC_EVENTS_SKILLS_CONTACT.ToString());
	}
	
	/// <summary>
	/// Same chooser-or-train flow as incThePlacement for accuracy, id 3.
	/// </summary>
	public void incTheAccuracy(){
		if (DataManager.instance.playerHistory.skillPoints > 0) {
			selectedId = 3;
			headerTextSP = "Accuracy";
			setHeaderText();
			showSPUI ();
		} else {
			increaseAccuracy(true);
		}
		
		CCAnalytics.Instance.logEvent(CC_EVENTS_SKILLS.CC_EVENTS_SKILLS_ACCURACY.ToString());
	}
	
	/// <summary>
	/// Same chooser-or-train flow as incThePlacement for swing, id 4.
	/// </summary>
	public void incTheSwing(){
		if (DataManager.instance.playerHistory.skillPoints > 0) {
			selectedId = 4;
			headerTextSP = "Swing";
			setHeaderText();
			showSPUI ();
		} else {
			increaseSwing(true);
		}
		
		CCAnalytics.Instance.logEvent(CC_EVENTS_SKILLS.CC_EVENTS_SKILLS_SWING.ToString());
	}
	
	/// <summary>
	/// Same chooser-or-train flow as incThePlacement for throwing, id 5.
	/// </summary>
	public void incTheThrow(){
		if (DataManager.instance.playerHistory.skillPoints > 0) {
			selectedId = 5;
			headerTextSP = "Throwing";
			setHeaderText();
			showSPUI ();
		} else {
			increaseThrow(true);
		}
		CCAnalytics.Instance.logEvent(CC_EVENTS_SKILLS.CC_EVENTS_SKILLS_THROW.ToString());
	}
	
	/// <summary>
	/// Same chooser-or-train flow as incThePlacement for catching, id 6.
	/// </summary>
	public void incTheCatch(){
		if (DataManager.instance.playerHistory.skillPoints > 0) {
			selectedId = 6;
			headerTextSP = "Catching";
			setHeaderText();
			showSPUI ();
		} else {
			increaseCatch(true);
		}
		CCAnalytics.Instance.logEvent(CC_EVENTS_SKILLS.CC_EVENTS_SKILLS_CATCH.ToString());
	}
}
