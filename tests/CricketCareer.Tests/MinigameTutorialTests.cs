// Minigames and the tutorial match: the first match of a new career is the tutorial; the minigames
// start their UI and wait for the player's touch (the stand-in has none).
using UnityEngine;
using Xunit;

public class MinigameTutorialTests
{
	// a new batsman's career with Australia, the practice (tutorial) match from the home screen: he opens the
	// batting, so the first user turn (after the continue button) is the batting placement, opened by its explanation
	static Game TutorialMatch ()
	{
		var game = new Game ();
		game.Do ("call StartScene.playClicked", "call CountrySelection.ArrowRightButton", "call CountrySelection.ContinueButton",
			"input InputField Ravi", "call ButtonClickEvents.initializePlayer", "call PlayerInfo_WC.continueClicked", "call QualitySettingsController.continueClicked",
			"call NewsShowController.closeClicked", "call Home.playButtonClicked");
		// A new career's first play offers only continue: the practice match is the tutorial.
		Assert.Contains (Engine.AllActive (), t => t.path == "AllWeekMatchDisplay/continueBtn");
		game.Do ("call AllWeekMatchDisplay_WC.continueClicked");
		Assert.Equal ("MatchSim", game.Scene);
		Assert.True (MatchSim.Instance.isTutorialOn);
		game.Do ("call MatchSim.btnContinuePressed");
		return game;
	}

	[Fact]
	public void TutorialShowsItsFirstExplanationAndNextMovesOn ()
	{
		var game = TutorialMatch ();
		Assert.Equal ("Tap anywhere on the screen to select the dircetion of the shot", game.Text ("Tutorial/infoText"));
		// The game stays paused while the explanation shows; Next resumes it.
		Assert.Equal (0f, Time.timeScale);
		game.Do ("call TutorialV1.NextButtonPressed");
		TutorialV1 tut = TutorialV1.getInstance ();
		Assert.True (tut.done && tut.battingSuccessMode);
		Assert.False (tut.infoText.enabled || tut.NextButton.activeSelf);
		Assert.NotEqual (0f, Time.timeScale);
	}

	[Fact]
	public void TheBattingPlacementWaitsForTheTouch ()
	{
		var game = TutorialMatch ();
		// The wait lets the placement minigame start after the explanation closes.
		game.Do ("call TutorialV1.NextButtonPressed", "wait 5");
		PlacementListener pl = Minigame.Instance.routinePlacement.uiContact.placementListener;
		Assert.True (Minigame.Instance.routinePlacement.gameObject.activeSelf && pl.gameObject.activeSelf && pl.enabled);
		Assert.Equal (pl.trafficLight.green, pl.trafficLight.image.sprite);	// the light turned green: tap now
		// Without a touch the placement never finishes, and no swipe is recorded.
		Assert.False (pl.eventFinished.triggered);
		Assert.False (pl.didUserSwipe);
	}
}
