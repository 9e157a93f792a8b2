using UnityEngine;
using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using CC;

//The game's state, kept across scenes on the Splash scene's object (with TimerHandler and CountryColors).
//Each part is saved to its own file in Application.persistentDataPath; the career player to playerInfo.dat,
//the file whose presence means "a saved game exists". Purchases that outlive a career are PlayerPrefs.
public class DataManager : MonoBehaviour
{
	public static DataManager instance;

	public bool isWorldCup;

	//before a career is created: a blank player with no coins (the premium shop, reached from PlayerInfo_WC, reads his money)
	public Player playerCareer = new Player ();
	public Player switchedPlayer;
	public Player manOfTheSeries;
	public PlayerHistory playerHistory = new PlayerHistory ();
	public PlayerSeason playerSeason = new PlayerSeason ();
	public CountryManager countryManager = new CountryManager ();
	public SquadManager squadManager = new SquadManager ();
	public Calender calender = new Calender ();
	public MatchManager matchManger = new MatchManager ();
	public WeldaRel weldaRel;
	public Inventory inventory;
	public AchievementManager achievements = new AchievementManager ();
	public EventManager eventManager = new EventManager ();
	public RecordManager recordManager = new RecordManager ();
	public InGameObjectives inGameObjectives;
	public OtherAttrOfWC otherAttrs = new OtherAttrOfWC ();
	public WC_UserStats wc_user_stats = new WC_UserStats ();
	public NewsShowController.NewsTypes newsType;

	public bool startSceneTransitions = true;
	public bool QualityCurrentSceneStart;
	//the quality screen comes in a new career until a level has been chosen
	public bool QualitySettingsinitial { get { return !PlayerPrefs.HasKey ("Quality"); } }
	public bool goingToStandingsFromHome;
	public bool gotToAllrounderBuyFromPlayerInfo;
	public bool viewAchFromHome;
	public bool achUnlocked;
	public bool careerEnded;
	public bool isPlayerMOTS;
	public bool isPlayersMatchThisDay;
	public int selectedAch;
	public int tempTeamId;
	public int objectiveCompleteVal;
	public string otherTeamWinnerName;
	//bought for life: coin doubler, all-rounder role (ShopPremium reads them as 0 = not bought)
	public int doubler;
	public int careerEnd;

	//coins a brand-new career starts with
	const int STARTING_COINS = 50;

	void Awake ()
	{
		// A second copy, made when the Splash scene loads again, destroys itself before it can
		// overwrite the live one.
		if (instance != null && instance != this) {
			Destroy (gameObject);
			return;
		}
		instance = this;
		DontDestroyOnLoad (gameObject);
		// Lifetime purchases come from PlayerPrefs, not from a save file, so they hold with no
		// career at all. careerEnd holds the all-rounder.
		doubler = PlayerPrefs.GetInt ("doubler", 0);
		careerEnd = PlayerPrefs.GetInt ("allrounder", 0);
		weldaRel = new WeldaRel ();
		inventory = new Inventory ();
		inGameObjectives = new InGameObjectives ();
		//the teams are there before a game is created or loaded (country selection shows them)
		createWorld ();
	}

	void OnDestroy ()
	{
		if (instance == this)
			instance = null;
	}

	//a new game: the world, its squads and fixtures, empty stats; purchases and carried-over coins stay
	public void initalize ()
	{
		// old is the game in memory and saved is the one on disk (old again when the file is
		// missing or unreadable). The purchase flags are ORed from both; coins, practice and skill
		// points come from memory only.
		PlayerHistory old = playerHistory;
		//purchases of a saved game that is overwritten stay bought
		PlayerHistory saved = load<PlayerHistory> ("playerHistory.dat", null) ?? old;
		playerHistory = new PlayerHistory ();
		playerHistory.coinsCarryOver = old.coinsCarryOver;
		playerHistory.practicePlayed = old.practicePlayed;
		playerHistory.skillPoints = old.skillPoints;
		playerHistory.removeAds = old.removeAds || saved.removeAds;
		playerHistory.autosimPurchased = old.autosimPurchased || saved.autosimPurchased;
		playerHistory.skillBoost = old.skillBoost || saved.skillBoost;
		playerCareer = new Player ();
		weldaRel = new WeldaRel ();
		inventory = new Inventory ();
		achievements = new AchievementManager ();
		createWorld ();
	}

	void createWorld ()
	{
		switchedPlayer = null;
		manOfTheSeries = null;
		careerEnded = false;
		isPlayerMOTS = false;
		otherTeamWinnerName = null;
		playerSeason = new PlayerSeason ();
		squadManager = new SquadManager ();
		countryManager = new CountryManager ();
		calender = new Calender ();
		matchManger = new MatchManager ();
		otherAttrs = new OtherAttrOfWC ();
		wc_user_stats = new WC_UserStats ();
		eventManager = new EventManager ();
		countryManager.createCountries ();
		countryManager.initializeAllCountryGames ();
	}

	//the career player joins his national team (in the World Cup in place of an injured squad member)
	public void createPlayer (string name, int role, int gender, int teamId)
	{
		playerCareer = new Player ();
		playerCareer.creatingPlayer (name, 0, 0);
		playerCareer.setNational (0, teamId);
		playerCareer.playingRole = role;
		playerCareer.setSkills ();
		// Any carried-over coins replace the 50 rather than being added to them: 30 carried over
		// starts the player on 30.
		playerCareer.money = playerHistory.coinsCarryOver > 0 ? playerHistory.coinsCarryOver : STARTING_COINS;
		joinTeam ();
		saveAll ();
	}

	void joinTeam ()
	{
		Squad squad;
		// With no squad for his team, he is not put in a starting eleven, but the rest goes ahead.
		if (squadManager.squads.TryGetValue (playerCareer.nationalTeamId, out squad))
			squad.insertOurPlayerInStarting11 (playerCareer.playingRole);
		Country country = countryManager.getCountry (playerCareer.countryId);
		// The practice opponent is the other of the country's first two teams, so a country needs
		// at least two.
		int opponent = ((Team)country.teams [playerCareer.nationalTeamId == ((Team)country.teams [0]).id ? 1 : 0]).id;
		calender.practiceMatch = new Match (playerCareer.nationalTeamId, opponent, 2);
		calender.PracticePlayed = false;
		calender.setPlayersWeeklyMatches ();
		if (calender.playerCurrentTournament != null)
			calender.playerCurrentTournament.setTheStanding ();
		calender.setPlayerMatchType ();
		// Last, so the new player's money is written into the carry-over straight away.
		setCarryOvers ();
	}

	//the same player plays a new World Cup: new world and stats, his money is the carried-over coins
	public void restartWorldCup ()
	{
		Player player = playerCareer;
		createWorld ();
		playerCareer = new Player ();
		playerCareer.creatingPlayer (player.name, player.countryId, player.nationalLeagueOrTournamentId);
		playerCareer.setNational (player.nationalLeagueOrTournamentId, player.nationalTeamId);
		playerCareer.playingRole = player.playingRole;
		playerCareer.placementSkill = player.placementSkill;
		playerCareer.contactSkill = player.contactSkill;
		playerCareer.accuracySkill = player.accuracySkill;
		playerCareer.swingSkill = player.swingSkill;
		playerCareer.catchSkill = player.catchSkill;
		playerCareer.throwSkill = player.throwSkill;
		playerCareer.setSkills ();
		// Unlike createPlayer, there is no fallback to STARTING_COINS: with nothing carried over,
		// he starts on 0.
		playerCareer.money = playerHistory.coinsCarryOver;
		weldaRel.reinitAfterNewGame ();
		joinTeam ();
		saveAll ();
	}

	//before a load: fresh objects, so nothing of the running game stays behind
	public void resetDataManager ()
	{
		playerCareer = null;
		playerHistory = new PlayerHistory ();
		weldaRel = new WeldaRel ();
		inventory = new Inventory ();
		achievements = new AchievementManager ();
		switchedPlayer = null;
		manOfTheSeries = null;
		careerEnded = false;
		playerSeason = new PlayerSeason ();
		squadManager = new SquadManager ();
		countryManager = new CountryManager ();
		calender = new Calender ();
		matchManger = new MatchManager ();
		eventManager = new EventManager ();
		wc_user_stats = new WC_UserStats ();
		// Read from disk here, since it has no Load method of its own; the rest comes from the
		// Load methods.
		otherAttrs = load ("otherAttrs.dat", new OtherAttrOfWC ());
	}

	//what goes on to the next career: the coins and whether a practice match was ever played
	public void setCarryOvers ()
	{
		if (playerCareer != null)
			playerHistory.coinsCarryOver = playerCareer.money;
		if (calender.PracticePlayed)
			playerHistory.practicePlayed = true;
	}

	//after the final: the winner, and the man of the series (most runs plus 20 a wicket over all squads)
	public void tournamentEnded (string winnerName)
	{
		otherTeamWinnerName = winnerName;
		manOfTheSeries = null;
		int best = -1;
		foreach (Player p in squadManager.GetAllPlayer ()) {
			// A wicket is worth 20 runs, so 150 runs and 8 wickets (310) beat 300 runs and none.
			// On a tie the first player found keeps it; with no players, there is no man of the
			// series.
			int points = p.playerBatStats.runs + 20 * p.playerBowlStats.wickets;
			if (points > best) {
				best = points;
				manOfTheSeries = p;
			}
		}
		// Reference equality, so the career player must be the very object in his squad (see
		// LoadPlayerCareerStats).
		isPlayerMOTS = manOfTheSeries != null && manOfTheSeries == playerCareer;
	}

	void saveAll ()
	{
		SavePlayerCareerStats ();
		SavePlayerHistoryStats ();
		SavePlayerSeasonStats ();
		SaveCalender ();
		SaveCountryManager ();
		SaveSquadManager ();
		SaveInventory ();
		SaveAchievements ();
		SaveWeldaRel ();
		SaveOtherAttrs ();
	}

	//---- saving: one BinaryFormatter file each

	static string path (string file)
	{
		return Application.persistentDataPath + "/" + file;
	}

	static void save (string file, object data)
	{
		// A null part leaves its old file as it is. File.Create below replaces any existing file
		// whole.
		if (data == null)
			return;
		using (FileStream stream = File.Create (path (file))) {
			new BinaryFormatter ().Serialize (stream, data);
		}
	}

	/// <summary>
	/// A missing or unreadable file gives the fallback. The Load methods pass the current object,
	/// so a failed load keeps what is in memory.
	/// </summary>
	static T load<T> (string file, T fallback)
	{
		if (!File.Exists (path (file)))
			return fallback;
		try {
			using (FileStream stream = File.OpenRead (path (file))) {
				return (T)new BinaryFormatter ().Deserialize (stream);
			}
		} catch (Exception e) {
			Debug.LogError ("Could not read " + file + ": " + e.Message);
			return fallback;
		}
	}

	public void SavePlayerCareerStats () { save ("playerInfo.dat", playerCareer); }
	public void SavePlayerHistoryStats () { save ("playerHistory.dat", playerHistory); }
	public void SavePlayerSeasonStats () { save ("playerSeason.dat", playerSeason); }
	public void SaveCalender () { save ("calender.dat", calender); }
	public void SaveCountryManager () { save ("countryManager.dat", countryManager); }
	public void SaveSquadManager () { save ("squadManager.dat", squadManager); }
	public void SaveInventory () { save ("inventory.dat", inventory); }
	public void SaveAchievements () { save ("achievements.dat", achievements); }
	public void SaveWeldaRel () { save ("weldaRel.dat", weldaRel); }
	public void SaveOtherAttrs () { save ("otherAttrs.dat", otherAttrs); }

	//the squad of the player's team holds the career player himself: it is linked again after loading
	public void LoadPlayerCareerStats ()
	{
		// Needs LoadSquadManager first. The squad entry matching name, role and country is
		// replaced by the loaded object, so the squad and playerCareer are one player again.
		playerCareer = load ("playerInfo.dat", playerCareer);
		if (playerCareer == null)
			return;
		Squad squad;
		if (squadManager.squads != null && squadManager.squads.TryGetValue (playerCareer.nationalTeamId, out squad) && squad.squad != null) {
			for (int i = 0; i < squad.squad.Count; i++) {
				Player p = (Player)squad.squad [i];
				if (p.name == playerCareer.name && p.playingRole == playerCareer.playingRole && p.countryId == playerCareer.countryId)
					squad.squad [i] = playerCareer;
			}
		}
	}

	public void LoadPlayerHistoryStats () { playerHistory = load ("playerHistory.dat", playerHistory); }
	public void LoadPlayerSeasonStats () { playerSeason = load ("playerSeason.dat", playerSeason); }
	public void LoadCalender () { calender = load ("calender.dat", calender); }
	public void LoadCountryManager () { countryManager = load ("countryManager.dat", countryManager); }
	public void LoadSquadManager () { squadManager = load ("squadManager.dat", squadManager); }
	public void LoadInventory () { inventory = load ("inventory.dat", inventory); }
	public void LoadAchievements () { achievements = load ("achievements.dat", achievements); }
	public void LoadWeldaRel () { weldaRel = load ("weldaRel.dat", weldaRel); }

	//---- in-app purchases: each grants what its name says, then saves

	void bought (string what)
	{
		Debug.Log ("Purchase granted: " + what);
		SavePlayerCareerStats ();
		SavePlayerHistoryStats ();
	}

	void coins (int amount)
	{
		// With no career yet, the coins go to the carry-over, which createPlayer turns into
		// starting money.
		if (playerCareer != null)
			playerCareer.increaseMoney (amount);
		else
			playerHistory.coinsCarryOver += amount;
		bought (amount + " coins");
	}

	void skillPoints (int amount)
	{
		playerHistory.skillPoints += amount;
		bought (amount + " skill points");
	}

	public void coinPack500Bought () { coins (500); }
	public void coinPack1100Bought () { coins (1100); }
	public void coinPack1800Bought () { coins (1800); }
	public void coinPack6500Bought () { coins (6500); }
	public void coinPack15000Bought () { coins (15000); }
	public void skillPoints50Bought () { skillPoints (50); }
	public void skillPoints100Bought () { skillPoints (100); }
	public void skillPoints200Bought () { skillPoints (200); }
	public void skillPoints500Bought () { skillPoints (500); }

	public void doublerBought ()
	{
		doubler = 1;
		PlayerPrefs.SetInt ("doubler", 1);
		// Written to disk now rather than left for quit.
		PlayerPrefs.Save ();
		bought ("coin doubler");
	}

	public void allrounderBought ()
	{
		careerEnd = 1;
		PlayerPrefs.SetInt ("allrounder", 1);
		PlayerPrefs.Save ();
		bought ("all-rounder");
	}

	public void removeAdsBought ()
	{
		playerHistory.removeAds = true;
		bought ("no ads");
	}

	public void autosimBought ()
	{
		playerHistory.autosimPurchased = true;
		bought ("auto-sim");
	}

	public void skillBoostBought ()
	{
		playerHistory.skillBoost = true;
		bought ("skill boost");
	}

	public void starterPackBought ()
	{
		weldaRel.setStarterPack ();
		SaveWeldaRel ();
		bought ("starter pack");
	}

	public void worldCupPackBought ()
	{
		weldaRel.setWorldCupPack ();
		SaveWeldaRel ();
		bought ("world cup pack");
	}

	//one of every active card
	public void cardSharkBought ()
	{
		foreach (Cards.ActiveCards card in Enum.GetValues (typeof(Cards.ActiveCards))) {
			// NONE is not a card.
			if (card != Cards.ActiveCards.NONE)
				inventory.cards.addActiveCard (card, 1);
		}
		SaveInventory ();
		bought ("card shark");
	}
}
