/*
 * Plays the start-screen flows through Game, which runs command strings and reads back the current
 * scene and UI text, with null for text not on screen. The tests cover the menu options, creating
 * a new career, graphics quality, credits, the all-rounder purchase, energy refills and loading a
 * save. NewCareer gives later tests a finished career standing on Home_WC. Tests that build a
 * second Game on an earlier game's data check what was written to disk.
 */
using System.IO;
using Xunit;

public class StartChainTests
{
	/// <summary>
	/// Shortcut to the DataManager singleton holding the career state that several asserts read.
	/// </summary>
	static DataManager DM { get { return DataManager.instance; } }

	// a new World Cup career from the start screen: third team, bowler, named Ravi
	internal static Game NewCareer ()
	{
		var game = new Game ();
		// Order follows the screens: start, two right steps from the first country, role, name,
		// player creation, then the quality and news screens that a fresh data folder shows before
		// Home.
		game.Do ("call StartScene.playClicked", "call CountrySelection.ArrowRightButton", "call CountrySelection.ArrowRightButton",
			"call CountrySelection.ContinueButton", "call PlayerInfo_WC.rightClicked", "input InputField Ravi",
			"call ButtonClickEvents.initializePlayer", "call PlayerInfo_WC.continueClicked", "call QualitySettingsController.continueClicked", "call NewsShowController.closeClicked");
		return game;
	}

	[Fact]
	public void StartMenuOptionsTutorialAndNoContinueWithoutSave ()
	{
		var game = new Game ();
		// A fresh Game opens on the start menu; with no save the Continue text is absent and the
		// tutorial is hidden.
		Assert.Equal ("Start_WC", game.Scene);
		Assert.Equal ("PLAY", game.Text ("Start/Play/Text"));
		Assert.Null (game.Text ("Start/Continue/Text"));
		Assert.Null (game.Text ("Start/tutorialUI/Text"));
		game.Do ("call StartScene.tutorialClicked");
		Assert.StartsWith ("Pick your team", game.Text ("Start/tutorialUI/Text"));
		// Captured before the toggles, so one click each must change both values.
		string music = UnityEngine.PlayerPrefs.GetString ("musicState");
		bool sound = PlayListManager.getInstance ().soundActive;
		game.Do ("call StartScene.tutorialCloseClicked", "call StartScene.musicClicked", "call StartScene.soundClicked", "call StartScene.optionsClicked", "call StartScene.optionsClicked");
		Assert.Null (game.Text ("Start/tutorialUI/Text"));
		Assert.NotEqual (music, UnityEngine.PlayerPrefs.GetString ("musicState"));
		Assert.NotEqual (sound, PlayListManager.getInstance ().soundActive);
		// the options drawer opens and closes
		Assert.Equal (new[] { "active", "deactive" }, UnityEngine.GameObject.Find ("Start").transform.Find ("Options/settings").GetComponent<UnityEngine.Animator> ().triggers);
	}

	[Fact]
	public void NewGameTeamRoleNameNewsAndHome ()
	{
		var game = new Game ();
		game.Do ("call StartScene.playClicked");
		// The list starts at AFGHANISTAN and two right steps reach BANGLADESH, the third team,
		// which squads [2] refers to below.
		Assert.Equal ("AFGHANISTAN", game.Text ("CountrySelection/countryName"));
		game.Do ("call CountrySelection.ArrowRightButton", "call CountrySelection.ArrowRightButton");
		Assert.Equal ("BANGLADESH", game.Text ("CountrySelection/countryName"));
		game.Do ("call CountrySelection.ContinueButton", "call PlayerInfo_WC.leftClicked");
		// the all-rounder is locked until bought: the lock shows and continue hides
		Assert.NotNull (game.Text ("PlayerInfo/lockedAllRounder/Text"));
		Assert.Null (game.Text ("PlayerInfo/Continue/Text"));
		// A second left step reaches the Bowler role; continuing with no name stays on
		// PlayerInfo_WC and shows a prompt.
		game.Do ("call PlayerInfo_WC.leftClicked", "call PlayerInfo_WC.continueClicked");
		Assert.Equal ("PlayerInfo_WC", game.Scene);
		Assert.Equal ("Please enter your name.", game.Text ("PlayerInfo/popUp/Text"));
		// okClicked closes the prompt before the name is typed.
		game.Do ("call PlayerInfo_WC.okClicked", "input InputField Ravi", "call ButtonClickEvents.initializePlayer", "call PlayerInfo_WC.continueClicked");
		// no graphics quality chosen yet: the quality screen comes first
		Assert.Equal ("QualitySettingsScene", game.Scene);
		game.Do ("call QualitySettingsController.qualityClicked 1", "call QualitySettingsController.continueClicked");
		Assert.Equal ("NewsEvent_WC", game.Scene);
		// switchedPlayer is the squad member Ravi replaces; the news header and body are both
		// built from his name.
		string replaced = DM.switchedPlayer.name;
		Assert.Equal (replaced + " injured! Will miss World Cup", game.Text ("News/HeaderText"));
		Assert.StartsWith ("Ravi has been selected for Bangladesh as replacement for " + replaced, game.Text ("News/ContentText"));
		game.Do ("call NewsShowController.closeClicked");
		Assert.Equal ("Home_WC", game.Scene);
		Assert.Equal ("Ravi", game.Text ("Home/Header/playerName"));
		Assert.Equal ("Bowler", game.Text ("Home/Header/playerRole"));
		Assert.Equal ("TeamLogos/WC/bl", UnityEngine.GameObject.Find ("Home").transform.Find ("Header/teamLogo").GetComponent<UnityEngine.UI.Image> ().sprite.name);
		// A new career starts with 50 coins, week 1, full energy and 50% batting form.
		Assert.Equal ("50", game.Text ("Home/Header/playerMoney"));
		Assert.Equal ("1", game.Text ("Home/Header/week"));
		Assert.Equal ("100%", game.Text ("Home/playerEnergy/Text"));
		Assert.Equal ("50%", game.Text ("Home/playerBattingForm/Text"));
		// Ravi stands in the squad of his team in place of the injured player
		Assert.True (((System.Collections.IList)DM.squadManager.squads [2].squad).Contains ((object)DM.playerCareer));
	}

	[Fact]
	public void QualityChosenInTheStartMenuIsSavedAppliedAtTheNextStartAndSkippedInANewCareer ()
	{
		var game = new Game ();
		game.Do ("call StartScene.optionsClicked", "call StartScene.QualityButtonClicked");
		Assert.Equal ("GRAPHICS QUALITY", game.Text ("Start/QualitySettings/Title"));
		// Level 2 is chosen here from the start menu, not from the new-career chain.
		game.Do ("call QualitySettingsController.qualityClicked 2", "call QualitySettingsController.continueClicked");
		Assert.Equal ("Start_WC", game.Scene);
		Assert.Null (game.Text ("Start/QualitySettings/Title"));
		Assert.Contains ("Quality=2", File.ReadAllLines (Path.Combine (game.data, "PlayerPrefs.txt")));
		// Reset to 0, so reading 2 after the restart proves the stored Quality=2 was applied
		// rather than left over.
		UnityEngine.QualitySettings.SetQualityLevel (0, true);
		game = new Game (game.data);
		Assert.Equal (2, UnityEngine.QualitySettings.GetQualityLevel ());
		// With quality already saved, this career goes from player creation straight to the news
		// screen, skipping QualitySettingsScene; it keeps the first team and the default role.
		game.Do ("call StartScene.playClicked", "call CountrySelection.ContinueButton", "input InputField Ravi",
			"call ButtonClickEvents.initializePlayer", "call PlayerInfo_WC.continueClicked");
		Assert.Equal ("NewsEvent_WC", game.Scene);
	}

	[Fact]
	public void CreditsShowTheirTitleAndGoBackToTheStartMenu ()
	{
		var game = new Game ();
		game.Do ("call StartScene.creditsClicked");
		// The credits scene is named credit, and the general sceneChange command brings the menu
		// back.
		Assert.Equal ("credit", game.Scene);
		Assert.Equal ("CREDITS", game.Text ("Credits/Title"));
		game.Do ("call ButtonClickEvents.sceneChange Start_WC");
		Assert.Equal ("Start_WC", game.Scene);
	}

	[Fact]
	public void AllRounderFromPlayerInfoIsOfferedUnpaidAndStaysLocked ()
	{
		var game = new Game ();
		// One left step selects the locked all-rounder, and its buy button opens the premium shop.
		game.Do ("call StartScene.playClicked", "call CountrySelection.ContinueButton", "call PlayerInfo_WC.leftClicked", "call PlayerInfo_WC.buyAllrounderClicked");
		Assert.Equal ("ShopPremium_WC", game.Scene);
		Assert.Equal ("ALL ROUNDER", game.Text ("Premium/Description/Name"));
		Assert.Equal ("$1.99", game.Text ("Premium/Description/Price"));
		game.Do ("call ShopPremium_WC.buyClicked");
		Assert.NotNull (game.Text ("Premium/AllRounderPopUp/Text"));
		// The coins option in the pop-up is disabled, leaving only the store purchase, which the
		// store log reports as not paid.
		Assert.False (UnityEngine.GameObject.Find ("Premium").transform.Find ("AllRounderPopUp/Coins").GetComponent<UnityEngine.UI.Button> ().interactable);
		Assert.Contains ("[store] cc.wc2015.allrounder not paid", game.Do ("call ShopPremium_WC.popUpIAPButtonClicked"));
		// Escape returns to PlayerInfo_WC; careerEnd staying 0 and the lock remaining show the
		// unpaid purchase unlocked nothing.
		game.Do ("key Escape");
		Assert.Equal ("PlayerInfo_WC", game.Scene);
		Assert.Equal (0, DM.careerEnd);
		Assert.NotNull (game.Text ("PlayerInfo/lockedAllRounder/Text"));
		Assert.Null (game.Text ("PlayerInfo/Continue/Text"));
	}

	[Fact]
	public void EnergyRefillCostsThreeCoins ()
	{
		var game = NewCareer ();
		// a new player starts full; training on the career Skills screen costs 30 energy
		game.Do ("add Skills", "call Skills.incTheAccuracy", "load Home_WC");
		Assert.Equal ("70%", game.Text ("Home/playerEnergy/Text"));
		// 2 coins fall short of the 3-coin price, so a warning replaces the offer.
		DM.playerCareer.money = 2;
		game.Do ("call Home.resetEnergy");
		Assert.Equal ("Not sufficient coins available.", game.Text ("Home/popUp/BG/Text"));
		DM.playerCareer.money = 50;
		// okClicked dismisses the warning before the retry with 50 coins; yesClicked then restores
		// 100% and leaves 50 − 3 = 47.
		game.Do ("call Home.okClicked", "call Home.resetEnergy");
		Assert.StartsWith ("Energy refill will cost 3 coins.", game.Text ("Home/popUp/BG/Text"));
		game.Do ("call Home.yesClicked");
		Assert.Equal ("100%", game.Text ("Home/playerEnergy/Text"));
		Assert.Equal ("47", game.Text ("Home/Header/playerMoney"));
	}

	[Fact]
	public void ContinueLoadsTheSaveAndPlayAsksBeforeOverwriting ()
	{
		var first = NewCareer ();
		first.Do ("call Home.resetEnergy");
		// A second Game on the first one's data finds the save, so the menu offers CONTINUE.
		var game = new Game (first.data);
		Assert.Equal ("CONTINUE", game.Text ("Start/Continue/Text"));
		game.Do ("call StartScene.playClicked");
		Assert.StartsWith ("This will remove your current saved data.", game.Text ("Start/popUp/Text"));
		// Declining the overwrite keeps playerInfo.dat, which continueClicked then loads into
		// Home_WC with the saved name, coins and week.
		game.Do ("call StartScene.noClicked");
		Assert.Equal ("Start_WC", game.Scene);
		Assert.True (File.Exists (Path.Combine (game.data, "playerInfo.dat")));
		game.Do ("call StartScene.continueClicked");
		Assert.Equal ("Home_WC", game.Scene);
		Assert.Equal ("Ravi", game.Text ("Home/Header/playerName"));
		Assert.Equal ("50", game.Text ("Home/Header/playerMoney"));
		Assert.Equal ("1", game.Text ("Home/Header/week"));
	}
}
