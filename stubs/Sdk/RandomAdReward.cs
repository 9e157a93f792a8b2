// Stand-in for the game's rewarded-video wrapper (an outside ad network): no ad is ever ready or watched.
// Asking to show one answers at once as closed without watching. matchCounter counts matches played since
// the last offer, as the game keeps it.
using System;
using UnityEngine;

public class RandomAdReward
{
	static readonly RandomAdReward instance = new RandomAdReward ();

	public static RandomAdReward Instance { get { return instance; } }

	public static event Action onAdClosed;

	public int matchCounter;
	public bool videoWatched;

	public bool IsReadyToShowAd { get { return false; } }

	public void fetchNewAd () { Debug.Log ("[ad] no rewarded video available"); }

	public void showGiftOnVideoAd ()
	{
		Debug.Log ("[ad] no rewarded video to show");
		videoWatched = false;
		if (onAdClosed != null) onAdClosed ();
	}
}
