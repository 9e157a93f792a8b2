// Stand-in for the game's interstitial-ad wrapper (an outside ad network): no ad is ever ready, so showing
// one prints a line and shows nothing.
using UnityEngine;

public class CCAd
{
	static readonly CCAd instance = new CCAd ();

	public static CCAd Instance { get { return instance; } }

	public void showBigAd () { Debug.Log ("[ad] no interstitial ad ready"); }
}
