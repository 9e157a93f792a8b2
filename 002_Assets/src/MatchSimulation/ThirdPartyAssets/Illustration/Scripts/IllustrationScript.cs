/*
 * Plays full-screen illustrations for match events such as boundaries, wickets, milestones and
 * misses. playIllustrationRoutine runs playAnimationWC as a task on the caller's Routine together
 * with eventCommon; playAnim is an alternative that adds per-character art, particles and a
 * text-holder animation. Each play saves the time scale and forces it to 1, turns on renderCamera,
 * picks a positive or negative background, hides the panels and shows the ones for the type. It
 * then waits until animFinished is called, which restores the saved time scale. Finally it hides
 * the camera, clears the flag and triggers eventCommon.
 */
using UnityEngine;
using System;
using System.Collections;
using UnityEngine.UI;
public class IllustrationScript : MonoBehaviour
{
	public Animation characterAnim;
	public Animation bgAnim;
	public Animation textHolderAnim;
	/// <summary>
	/// Six values count as negative outcomes (MISS_FIELD, CATCH_MISS, PLAYER_OUT, RUN_OUT_MISS,
	/// BOWLED_PLAYER, SAFE) and five as celebrations (HALF_CENTURY, CENTURY, RUN_150, WICKET_5,
	/// WICKET_10). The negative set is repeated in backgroundAnim, illustrationSound and playAnim,
	/// and the celebration set in illustrationSound and playAnim, so a new value must be placed in
	/// each.
	/// </summary>
	public enum IllustrationType {
		FOUR,SIX,RUNOUT,CATCHOUT,RUN_150,CENTURY,HALF_CENTURY,
		MISS_FIELD,CATCH_MISS,RUN_OUT_MISS,PLAYER_OUT,HATTRICK,BOWLED,NO_BALL,WICKET_5,WICKET_10,BOWLED_PLAYER,SAFE
	};
	static IllustrationScript instance;
	public Color[] bgColors;
	public GameObject fourText;
	public GameObject sixText;
	public GameObject outText;
	public GameObject missText;
	public GameObject centuryText;
	public GameObject halfCenturyText;
	public GameObject hattrickText;
	public GameObject noBallText;
	public GameObject wick5Text;
	public GameObject wick10Text;
	public GameObject run150Text;
	public GameObject bowledOutText;
	public GameObject caughtOutText;
	public GameObject safeText;
	public GameObject charCatch;
	public GameObject charRunOut;
	public GameObject charFour;
	public GameObject charSix;
	public GameObject charCentury;
	public GameObject charHalfCentury;
	public GameObject charMissField;
	public GameObject charCatchMiss;
	public GameObject charRunOutMiss;
	public GameObject charPlayerOut;
	public GameObject charHattrick;
	public GameObject charBowled;
	public GameObject charNoBall;
	public GameObject charWicket5;
	public GameObject charWicket10;
	public GameObject charBowledPlayer;

	public GameObject FiveTenWicketsPanel;
	public GameObject FourSixPanel;
	public GameObject FiftyHundredPanel;
	public GameObject OutPanel;
	public GameObject SafePanel;
	public GameObject noBallPanel;
	public GameObject caughtOutPanel;
	public GameObject bowledOutPanel;
	public GameObject hattrickPanel;

	public GameObject FiveWicketsImage;
	public GameObject TenWicketsImage;
	public GameObject FiftyImage;
	public GameObject HundredImage;
	public GameObject OneFiftyImage;
	public GameObject FourImage;
	public GameObject SixImage;

    public ParticleSystem[] particles;
	public UnityEngine.UI.Image horizontalBG;
	public UnityEngine.UI.Image verticalBG;

	public Camera renderCamera;
	public ParticleSystem centerParticle;
	public ParticleSystem fireWork;

    public GameObject bg2Panel;
    public GameObject circle;
	public Animator bgAnimator;
	/// <summary>
	/// Triggered at the end of each play method; playIllustrationRoutine passes it to
	/// routine.runTask together with the animation coroutine.
	/// </summary>
	private RoutineEvent eventCommon = new RoutineEvent();
	/// <summary>
	/// Time scale in effect before the illustration started, put back by animFinished.
	/// </summary>
	private float timeScale;

	private int bgAnimType = 2;
	public Text illustrationRunText;
	public IllustrationType testIllustrationType;
	public bool testMode;
	/// <summary>
	/// Sets the static Instance whenever Unity constructs this component, so the most recently
	/// constructed one is returned.
	/// </summary>
	public IllustrationScript(){
		instance = this;
	}
	public static IllustrationScript Instance {
		get{
			return instance;
		}
	}

	// Use this for initialization
	void Start ()
	{
		// The render camera stays off until an illustration plays.
		renderCamera.gameObject.SetActive (false);
	}
	
	/// <summary>
	/// Hides the panels and number images; the character and text objects that playAnim switches on
	/// are not changed here.
	/// </summary>
	void resetVisibility()
	{
		FiveTenWicketsPanel.SetActive(false);
		FourSixPanel.SetActive(false);
		FiftyHundredPanel.SetActive(false);
		OutPanel.SetActive(false);
		SafePanel.SetActive(false);
		noBallPanel.SetActive(false);
		caughtOutPanel.SetActive(false);
		bowledOutPanel.SetActive(false); 
		hattrickPanel.SetActive(false);
		FiveWicketsImage.SetActive(false);
		TenWicketsImage.SetActive(false);
		FiftyImage.SetActive(false);
		HundredImage.SetActive(false);
		OneFiftyImage.SetActive(false);
		FourImage.SetActive(false);
		SixImage.SetActive(false);
	}


	void Update () {
	}
	
	public IEnumerator playIllustrationRoutine(Routine routine, IllustrationType type)
	{
		// In testMode every call shows testIllustrationType regardless of the type requested.
		if(testMode)
			type = testIllustrationType;
		yield return routine.runTask(playAnimationWC(type),eventCommon);
	}
	/// <summary>
	/// Index into bgColors, advanced on each positive background.
	/// </summary>
	int cI;
	public IEnumerator playAnimationWC(IllustrationType type)
	{
		illustrationSound(type);
		// Forcing time scale 1 lets the illustration animate even while gameplay is paused or
		// slowed; animFinished restores the saved value.
		timeScale = Time.timeScale;
		Time.timeScale = 1;
		renderCamera.gameObject.SetActive (true);
		backgroundAnim(type);
		resetVisibility();
		switch(type)
		{
		case IllustrationType.FOUR:
		{
			FourSixPanel.SetActive(true);
			FourImage.SetActive(true);
			break;
		}
		case IllustrationType.CATCHOUT:
		{
			caughtOutPanel.SetActive(true);
			break;
		}
		case IllustrationType.SIX:
		{
			FourSixPanel.SetActive(true);
			SixImage.SetActive(true);
			break;
		}		
		case IllustrationType.RUNOUT:
		{
			OutPanel.SetActive(true);
			break;
		}
		case IllustrationType.RUN_150:
		{
			FiftyHundredPanel.SetActive(true);
			break;
		}
		case IllustrationType.CENTURY:
		{
			FiftyHundredPanel.SetActive(true);
			// Rounds the batter's runs down to a multiple of 50; for example, 137 becomes 100 and
			// 163 becomes 150. Only this case writes illustrationRunText.
			int run = (MatchSim.Instance.userPlayInfo.playerBatRun / 50) * 50;
			illustrationRunText.text = run.ToString();
			break;
		}
		case IllustrationType.HALF_CENTURY:
		{
			FiftyHundredPanel.SetActive(true);
			break;
		}
		case IllustrationType.HATTRICK:
		{
			hattrickPanel.SetActive(true);
			break;
		}
		case IllustrationType.CATCH_MISS:
		{
			SafePanel.SetActive(true);
			break;
		}
		case IllustrationType.RUN_OUT_MISS:
		{
			SafePanel.SetActive(true);
			break;
		}
		case IllustrationType.SAFE:
		{
			SafePanel.SetActive(true);
			break;
		}
		case IllustrationType.MISS_FIELD:
		{
			SafePanel.SetActive(true);
			break;
		}
		case IllustrationType.PLAYER_OUT:
		{
			OutPanel.SetActive(true);
			break;
		}
		case IllustrationType.BOWLED:
		{
			bowledOutPanel.SetActive(true);
			break;
		}
		case IllustrationType.BOWLED_PLAYER:
		{
			OutPanel.SetActive(true);
			break;
		}
		case IllustrationType.NO_BALL:
		{
			noBallPanel.SetActive(true);
			break;
		}
		case IllustrationType.WICKET_5:
		{
			FiveTenWicketsPanel.SetActive(true);
			FiveWicketsImage.SetActive(true);
			break;
		}
		case IllustrationType.WICKET_10:
		{
			FiveTenWicketsPanel.SetActive(true);
			TenWicketsImage.SetActive(true);
			break;
		}
		}

		// Polls once per frame until animFinished sets isAnimFinished; if it is never called, this
		// coroutine never ends and eventCommon is never triggered.
		while(!isAnimFinished)
		{
			yield return new WaitForEndOfFrame();
		}

		yield return 0;
		renderCamera.gameObject.SetActive (false);
		

		// The flag is cleared before triggering so the next illustration waits again.
		isAnimFinished = false;
		eventCommon.trigger ();
	}
	public IEnumerator playAnim(IllustrationType type)
	{

		illustrationSound(type);


		timeScale = Time.timeScale;
		Time.timeScale = 1;
		renderCamera.gameObject.SetActive (true);
		backgroundAnim(type);
		resetVisibility();
		switch(type)
		{
		// Each case switches on one text object and one character object and plays one of the
		// named clips on characterAnim.
		case IllustrationType.FOUR:
			{
				fourText.SetActive(true);
				charFour.SetActive(true);
				characterAnim.Play("CharacterTransition");
				break;
			}
		case IllustrationType.CATCHOUT:
			{
				outText.SetActive(true);
				charCatch.SetActive(true);
				characterAnim.Play("CharacterTransition");
				break;
			}
		case IllustrationType.SIX:
			{
				sixText.SetActive(true);
				charSix.SetActive(true);
				characterAnim.Play("CharacterTransition");
				break;
			}		
		case IllustrationType.RUNOUT:
			{
				outText.SetActive(true);
				charRunOut.SetActive(true);
				characterAnim.Play("CenterSplash");
				break;
			}
		case IllustrationType.RUN_150:
		{
			run150Text.SetActive(true);
			charCentury.SetActive(true);
			characterAnim.Play("CenterSplash");
			break;
		}
		case IllustrationType.CENTURY:
			{
				centuryText.SetActive(true);
				charCentury.SetActive(true);
				characterAnim.Play("CenterSplash");
				break;
			}
		case IllustrationType.HALF_CENTURY:
			{
				halfCenturyText.SetActive(true);
				charHalfCentury.SetActive(true);
				characterAnim.Play("CenterSplash");
				break;
			}
		case IllustrationType.HATTRICK:
			{
				hattrickText.SetActive(true);
				charHattrick.SetActive(true);
				characterAnim.Play("CharacterTransition");
				break;
			}
		case IllustrationType.CATCH_MISS:
			{
				missText.SetActive(true);
				charCatchMiss.SetActive(true);
				characterAnim.Play("UpToDown");
				break;
			}
		case IllustrationType.RUN_OUT_MISS:
			{
				missText.SetActive(true);
				charRunOutMiss.SetActive(true);
				characterAnim.Play("RightToLeft");
				break;
			}
		case IllustrationType.SAFE:
		{
			safeText.SetActive(true);
			charRunOutMiss.SetActive(true);
			characterAnim.Play("RightToLeft");
			break;
		}
		case IllustrationType.MISS_FIELD:
			{
				missText.SetActive(true);
				charMissField.SetActive(true);
				characterAnim.Play("RightToLeft");
				break;
			}
		case IllustrationType.PLAYER_OUT:
			{
				charPlayerOut.SetActive(true);
				caughtOutText.SetActive(true);
				characterAnim.Play("CharacterTransition");
				break;
			}
		case IllustrationType.BOWLED:
			{
				charBowled.SetActive(true);
				outText.SetActive(true);
				characterAnim.Play("LeftToRight");
				break;
			}
		case IllustrationType.BOWLED_PLAYER:
			{
				charBowledPlayer.SetActive(true);
				bowledOutText.SetActive(true);
				characterAnim.Play("RightToLeft");
				break;
			}
		case IllustrationType.NO_BALL:
			{
				charNoBall.SetActive(true);
				noBallText.SetActive(true);
				characterAnim.Play("LeftToRight");
				break;
			}
		case IllustrationType.WICKET_5:
			{
				charWicket5.SetActive(true);
				wick5Text.SetActive(true);
				characterAnim.Play("CenterSplash");
				break;
			}
		case IllustrationType.WICKET_10:
			{
				charWicket10.SetActive(true);
				wick10Text.SetActive(true);
				characterAnim.Play("CenterSplash");
				break;
			}
		}

		// No centre burst for the six negative outcomes; fireworks only for the five milestone
		// types.
		if(type != IllustrationType.PLAYER_OUT && type != IllustrationType.CATCH_MISS && type != IllustrationType.MISS_FIELD && type != IllustrationType.BOWLED_PLAYER && type != IllustrationType.RUN_OUT_MISS 
		   && type != IllustrationType.SAFE)
		{
			centerParticle.Play();
		}

		if(type == IllustrationType.HALF_CENTURY || type == IllustrationType.CENTURY || type == IllustrationType.WICKET_5 || type == IllustrationType.WICKET_10 || type == IllustrationType.RUN_150)
		{
			fireWork.Play();
		}

		textHolderAnim.Play("TextHolderAnimation");

		while(!isAnimFinished)
		{
			yield return new WaitForEndOfFrame();
		}

		yield return 0;
		renderCamera.gameObject.SetActive (false);

		for (int i = 0; i < particles.Length; i++) {
			particles[i].Stop();
		}

		isAnimFinished = false;
		eventCommon.trigger ();
	}

	void backgroundAnim(IllustrationType type)
	{
		// Negative outcomes get the "negative" trigger, a white background and no circle; all
		// other types get the "positive" trigger, the circle and the next colour in rotation.
		if(type == IllustrationType.MISS_FIELD || type == IllustrationType.CATCH_MISS || type == IllustrationType.PLAYER_OUT || type == IllustrationType.RUN_OUT_MISS 
		   || type == IllustrationType.BOWLED_PLAYER || type == IllustrationType.SAFE)
		{
			bgAnimator.SetTrigger("negative");
			bgAnimator.gameObject.GetComponent<Image>().color = Color.white;
			circle.SetActive(false);
		}
		else
		{
			bgAnimator.SetTrigger("positive");
			circle.SetActive(true);
			int i = UnityEngine.Random.Range(0, bgColors.Length);
			// Colours are taken in turn: with three colours, successive positive backgrounds use
			// indices 0, 1, 2, 0. bgColors must be non-empty, or the modulo divides by zero.
			bgAnimator.gameObject.GetComponent<Image>().color = bgColors[cI++%(bgColors.Length)];
		}
	}

	private static void illustrationSound(IllustrationScript.IllustrationType type)
	{
		// The crowd cheer plays for every type, followed by one more sound: the start sound
		// flagged true for negative outcomes, the celebration sound for milestones, the no-ball
		// sound, or otherwise the start sound flagged false.
		AudioManagerTest.getInstance().crowdCheer();
		if(type == IllustrationScript.IllustrationType.PLAYER_OUT || type == IllustrationScript.IllustrationType.MISS_FIELD ||
		   type == IllustrationScript.IllustrationType.CATCH_MISS || type == IllustrationScript.IllustrationType.RUN_OUT_MISS ||
		   type == IllustrationScript.IllustrationType.BOWLED_PLAYER || type == IllustrationScript.IllustrationType.SAFE)
		{
			AudioManagerTest.getInstance().playIllustrationSoundStart(true);
		}
		else if(type == IllustrationScript.IllustrationType.CENTURY || type == IllustrationScript.IllustrationType.HALF_CENTURY ||
		        type == IllustrationScript.IllustrationType.WICKET_5 || type == IllustrationScript.IllustrationType.WICKET_10 || type == IllustrationScript.IllustrationType.RUN_150)
		{
			AudioManagerTest.getInstance().playIllustrationSoundCelebration();
		}
		else if(type == IllustrationScript.IllustrationType.NO_BALL)
		{
			AudioManagerTest.getInstance().playIllustrationSoundNoBall();
		}
		else
		{
			AudioManagerTest.getInstance().playIllustrationSoundStart(false);
		}
	}

	private bool isAnimFinished;
	/// <summary>
	/// Sets the flag both play methods wait on and restores the time scale saved when the
	/// illustration began.
	/// </summary>
	public void animFinished()
	{
		isAnimFinished = true;
		Time.timeScale = timeScale;
	}
}
