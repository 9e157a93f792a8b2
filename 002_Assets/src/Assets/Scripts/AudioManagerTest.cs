using UnityEngine;
using System.Collections;

// The match sounds: the crowd (a loop that the minigames quieten while the player plays them, cheers and
// boos), the minigame sounds and the illustration stings. It sits beside PlayListManager on the persistent
// object of the Splash scene and plays only while sound is on.
public class AudioManagerTest : MonoBehaviour {

	public enum MinigameSounds {
		ACHIEVEMENT_UNLOCK,
		BALL_THROW,
		BAT_HIT,
		BAT_MISS,
		BOUNDARY,
		CAPTAIN_ENTRY,
		CATCH_TAKEN,
		COMMENTRY_ENTRY,
		INTERRACTION_DONE,
		PLAYER_RUN,
		RUN_DISPLAY,
		STUMP_BREAK
	}

	public AudioSource crowdSource;
	public AudioSource fxSource;
	public AudioClip[] minigameClips;	// one per MinigameSounds, in its order
	public AudioClip crowdLoop, crowdCheerClip, crowdBooClip, batHitClip, outClip, minigameStartClip;
	public AudioClip illustrationGoodClip, illustrationBadClip, celebrationClip, noBallClip;

	public float crowdVolume = 1f;
	public float focusVolume = 0.3f;
	public float focusTime = 0.5f;

	private static AudioManagerTest instance;

	public static AudioManagerTest getInstance()
	{
		return instance;
	}

	void Awake ()
	{
		instance = this;
		DontDestroyOnLoad (gameObject);
	}

	bool soundOn()
	{
		return PlayListManager.getInstance () == null || PlayListManager.getInstance ().soundActive;
	}

	void play(AudioClip clip)
	{
		if (soundOn () && clip != null)
			fxSource.PlayOneShot (clip);
	}

	public void inningsStart()
	{
		if (!soundOn ())
			return;
		crowdSource.clip = crowdLoop;
		crowdSource.loop = true;
		crowdSource.volume = crowdVolume;
		crowdSource.Play ();
	}

	public void crowdCheer()
	{
		play (crowdCheerClip);
	}

	public void playCrowdBoo()
	{
		play (crowdBooClip);
	}

	public void playBatHitSound()
	{
		play (batHitClip);
	}

	public void playOutSound()
	{
		play (outClip);
	}

	public void playMinigameStartSound()
	{
		play (minigameStartClip);
	}

	public void playMinigameSound(MinigameSounds sound)
	{
		if (minigameClips != null && (int)sound < minigameClips.Length)
			play (minigameClips [(int)sound]);
	}

	//bad: out, miss, dropped catch; otherwise a good ball for the crowd
	public void playIllustrationSoundStart(bool bad)
	{
		play (bad ? illustrationBadClip : illustrationGoodClip);
	}

	public void playIllustrationSoundCelebration()
	{
		play (celebrationClip);
	}

	public void playIllustrationSoundNoBall()
	{
		play (noBallClip);
	}

	//the crowd quietens while the player plays a minigame
	public IEnumerator focusStart()
	{
		return fadeCrowd (focusVolume);
	}

	public IEnumerator focusRelease()
	{
		return fadeCrowd (crowdVolume);
	}

	IEnumerator fadeCrowd(float target)
	{
		float from = crowdSource.volume;
		for (float t = 0; t < focusTime; t += Time.deltaTime) {
			crowdSource.volume = Mathf.Lerp (from, target, t / focusTime);
			yield return null;
		}
		crowdSource.volume = target;
	}
}
