// Minigames and the tutorial match (issue 8): the first match of a new career is the tutorial; the minigames
// start their UI and wait for the player's touch (the stand-in has none).
using UnityEngine;
using Xunit;

public class MinigameTutorialTests
{
	// a new bowler's career, the practice (tutorial) match from the home screen: his team fields first, so the
	// first user turn is the run-out throw (after the continue button), which opens with its explanation
	static Game TutorialMatch ()
	{
		var game = new Game ();
		game.Do ("call StartScene.playClicked", "call CountrySelection.ContinueButton", "call PlayerInfo_WC.rightClicked",
			"input InputField Ravi", "call ButtonClickEvents.initializePlayer", "call PlayerInfo_WC.continueClicked",
			"call NewsShowController.closeClicked", "call Home.playButtonClicked", "call AllWeekMatchDisplay_WC.continueClicked");
		Assert.Equal ("MatchSim", game.Scene);
		Assert.True (MatchSim.Instance.isTutorialOn);
		game.Do ("call MatchSim.btnContinuePressed");	// the continue button before a user turn
		return game;
	}

	[Fact]
	public void TutorialShowsItsFirstExplanationAndNextMovesOn ()
	{
		var game = TutorialMatch ();
		Assert.Equal ("Tap when the marker with the stump is smallest", game.Text ("Tutorial/infoText"));
		Assert.Equal (0f, Time.timeScale);
		game.Do ("call TutorialV1.NextButtonPressed");
		TutorialV1 tut = TutorialV1.getInstance ();
		Assert.True (tut.done);
		Assert.False (tut.infoText.enabled || tut.NextButton.activeSelf);
		Assert.NotEqual (0f, Time.timeScale);
		Assert.Equal ("0", game.Text ("Tutorial/successCoutText"));
	}

	[Fact]
	public void TheCatchMeterWaitsForTheTouchUntilTheRingCloses ()
	{
		var game = TutorialMatch ();
		game.Do ("call TutorialV1.NextButtonPressed");
		Assert.True (Minigame.Instance.routineFieldingThrow.gameObject.activeSelf);
		CircularOneTimeMeter m = Minigame.Instance.routineFieldingLongCatch.uiFieldingLongCatch.circularMeter;
		m.totalTime = 2f; m.catchPerformance = CircularOneTimeMeter.CatchPerformance.GOOD;
		m.eventFinished.triggered = false;
		m.gameObject.SetActive (true);
		m.StartCoroutine (m.startMeter ());
		game.Do ("wait 1");
		Assert.False (m.eventFinished.triggered);
		Assert.InRange (m.ring.fillAmount, 0.4f, 0.6f);
		game.Do ("wait 2");
		Assert.True (m.eventFinished.triggered);
		Assert.Equal (CircularOneTimeMeter.CatchPerformance.RUN_OUT, m.catchPerformance);
	}
}
