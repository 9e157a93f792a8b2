// Stand-in for the game's SDK hub and its Facebook wrapper (Facebook.Unity FeedShare/AppRequest): there is
// no Facebook here, so a post or an invite is printed and never shared; the game's share callbacks are not
// called, as when the player cancels the Facebook dialog (no reward without Facebook).
using UnityEngine;

public class CCSdk
{
	static readonly CCSdk instance = new CCSdk ();

	public static CCSdk Instance { get { return instance; } }

	public readonly CCFacebook fb = new CCFacebook ();
}

public class CCFacebook
{
	public void PostInFB () { NotShared ("post", null); }
	public void AppRequestFB () { NotShared ("invite", null); }
	public void PostInFB_NEWS (string message) { NotShared ("post", message); }
	public void AppRequestFB_NEWS (string message) { NotShared ("invite", message); }

	static void NotShared (string what, string message)
	{
		Debug.Log ("[facebook] " + what + " not shared (no Facebook)" + (message == null ? "" : ": " + message));
	}
}
