using UnityEngine;

// Music and UI sounds of the whole game. It sits on the persistent object of the Splash scene, so the
// music goes on across scenes. Music plays while both music and sound are on (the start screen has a
// button for each, the other screens one sound button that silences everything); the UI sounds play
// while sound is on. The choices are the PlayerPrefs "musicState" and "soundState" ("On"/"Off").
public class PlayListManager : MonoBehaviour {

	public enum MusicType {
		COMMON_BG,
		MATCH_SIM_BG
	}

	public enum SoundFXType {
		BTN_BACK,
		BTN_BUY,
		BTN_CONTINUE,
		BTN_NAVIGATE2,
		BTN_SELECT_ROLE,
		BTN_TUTORIAL_CLOSE,
		BTN_TUTORIAL_OPEN,
		ENERGY_BAR_RECHARGE,
		EQUIP,
		FX_BUZZER,
		FX_CHEER,
		FX_CIRCLE_WHOOSH,
		FX_FIRE_WORKS,
		FX_GAIN_DISPLAY,
		FX_HEALTH_DECREASE,
		FX_IMPACT,
		FX_SIMULATE_BEEP1,
		FX_SIMULATE_BEEP2,
		FX_SIMULATE_WHOOSH,
		FX_WHIP,
		INTRO_COIN_REVEAL,
		ITEM_SELECT,
		SMALL_TRANSITION,
		START_ANIMATION
	}

	public AudioSource commonBGMusic;
	public AudioSource matchSimBGMusic;
	public AudioSource fxSource;
	public AudioClip[] fxClips;	// one per SoundFXType, in its order

	public bool musicActive;
	public bool soundActive;

	private AudioSource currentMusic;

	private static PlayListManager instance;

	public static PlayListManager getInstance()
	{
		return instance;
	}

	void Awake ()
	{
		instance = this;
		DontDestroyOnLoad (gameObject);
		//first start: music and sound on
		if (!PlayerPrefs.HasKey ("musicState"))
			PlayerPrefs.SetString ("musicState", "On");
		if (!PlayerPrefs.HasKey ("soundState"))
			PlayerPrefs.SetString ("soundState", "On");
		musicActive = PlayerPrefs.GetString ("musicState") == "On";
		soundActive = PlayerPrefs.GetString ("soundState") == "On";
	}

	void Start ()
	{
		playMusic (MusicType.COMMON_BG);
	}

	public void playMusic(MusicType music)
	{
		AudioSource source = music == MusicType.MATCH_SIM_BG ? matchSimBGMusic : commonBGMusic;
		if (currentMusic != null && currentMusic != source)
			currentMusic.Stop ();
		currentMusic = source;
		if (!musicActive || !soundActive || source.isPlaying)
			return;
		source.loop = true;
		source.Play ();
		Debug.Log ("Music playing: " + music);
	}

	public void stopCurrentMusic()
	{
		if (currentMusic == null || !currentMusic.isPlaying)
			return;
		currentMusic.Stop ();
		Debug.Log ("Music stopped");
	}

	public void playFX(SoundFXType fx)
	{
		if (!soundActive || fxClips == null || (int)fx >= fxClips.Length)
			return;
		fxSource.PlayOneShot (fxClips [(int)fx]);
	}
}
