/*
 * Checks that SoundController's button switches the button sprite, the background music and
 * PlayListManager's soundActive flag together. It also checks that the Off choice, stored under
 * the PlayerPrefs key soundState, is kept when a second game starts on the same data.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SoundTests
{
	static bool MusicPlaying () { return PlayListManager.getInstance ().commonBGMusic.isPlaying; }
	/// <summary>
	/// Reads the sprite name of the Image on the SoundController object, which shows the current
	/// state.
	/// </summary>
	static string Button () { return Object.FindObjectOfType<SoundController> ().GetComponent<Image> ().sprite.name; }

	[Fact]
	public void SoundButtonFlipsSoundAndMusicAndTheChoiceOutlivesARestart ()
	{
		var game = new Game ();
		game.Do ("add SoundController");
		Assert.True (MusicPlaying ());
		Assert.Equal ("onImage", Button ());

		game.Do ("call SoundController.changeSoundState");
		Assert.Equal ("Off", PlayerPrefs.GetString ("soundState"));
		Assert.Equal ("offImage", Button ());
		Assert.False (MusicPlaying ());
		Assert.False (PlayListManager.getInstance ().soundActive);

		// Same data folder, so the stored soundState is what makes the new button start Off.
		var again = new Game (game.data);
		again.Do ("add SoundController");
		Assert.Equal ("offImage", Button ());
		Assert.False (MusicPlaying ());

		again.Do ("call SoundController.changeSoundState");
		Assert.Equal ("On", PlayerPrefs.GetString ("soundState"));
		Assert.Equal ("onImage", Button ());
		Assert.True (MusicPlaying ());
	}
}
