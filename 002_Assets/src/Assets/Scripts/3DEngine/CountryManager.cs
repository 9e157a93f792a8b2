/*
 * Builds and holds the game's country data. createCountries adds one Country to countries, and
 * DataManager.instance.isWorldCup decides which kind. In World Cup mode it holds 14 national teams
 * with full squads. Otherwise it is a "Beginings" set of 8 teams. World Cup creation registers
 * each squad with the shared squad manager under its team's id and sets fixed team ratings. The
 * other mode shuffles its teams and builds a league and a tournament from their ids.
 * initializeAllCountryGames only acts on countries already created, and getCountry looks one up by
 * id for callers such as the selection screen.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class CountryManager  {

	/// <summary>
	/// Holds Country objects as plain objects, so every read casts them back; each createCountries
	/// call appends one more.
	/// </summary>
	public ArrayList countries = new ArrayList();

	public CountryManager(){

	}

	/// <summary>
	/// The flag must be set before this call. Each call adds a new Country without clearing earlier
	/// ones.
	/// </summary>
	public void createCountries(){
		if (!DataManager.instance.isWorldCup) {
			createBeginings ();
		} else {
			createWorldCup ();
		}
	}

	/// <summary>
	/// createWorldCup assigns tRating itself, so in World Cup mode initalizeTeamRating is skipped.
	/// Games are initialized for every country in both modes. With an empty list nothing happens.
	/// </summary>
	public void initializeAllCountryGames(){
		if (countries.Count > 0) {
			for (int i = 0; i < countries.Count; i++) {
				if(!DataManager.instance.isWorldCup){
					((Country)countries [i]).initalizeTeamRating();
				}
				((Country)countries [i]).initalizeAllGame ();
			}
		}
	}



	/// <summary>
	/// Creates one Country holding 14 teams with ids 0 to 13. Every team follows the same steps: a
	/// 15-name squad and a role code of 0, 1 or 2 for each player. The captain is at index 0, and
	/// each team sets a keeper index and a starting eleven of 11 indices into the 15 names. It also
	/// gets a five-entry bowling line-up whose values all fall in 0 to 10. Finally the squad is
	/// registered under the team id and the team gets a fixed tRating.
	/// </summary>
	private void createWorldCup(){
		Country country = new Country ();
		country.initializeCountry ("World Cup", 0, 80.0f);
		ArrayList countryTeams = new ArrayList ();

		//creating team afghanis
		int countryId = 0;
		Team team = new Team ("Afghanistan", countryId, 0, "TeamLogos/WC/af");
		Squad squad = new Squad ();
		squad.initz(0, countryId);
		squad.createPlayers (new string[]{"Nabi", "Afsar", "Alam", "Stanikzai", "Dawlat", "Naib", "Hassan", "Ahmadi", "Ashraf",
			"Najibullah", "Jamal", "Mangal", "Shenwari", "Shapoor", "Ghani"});
		squad.setPlayersRole (new int[]{2, 0, 1, 2, 1, 1, 1, 2, 1, 0, 0, 2, 0, 1, 0});
		squad.setCaptain (0);
		squad.setKeeper (1);
		squad.setStarting11 (new ArrayList(){7,1,11,3,12,0,9,8,2,6,13});
		squad.setBowlingLineUp (new ArrayList(){ 10, 9, 8, 7, 0 });
		// The squad key is the same countryId given to the Team above, so team and squad share one
		// id.
		DataManager.instance.squadManager.squads.Add(countryId, squad);
		// Ratings are fixed per team, ranging from 20 for UAE to 120 for Australia.
		team.tRating = 41.0f;
		countryTeams.Add (team);
		// countryId serves as both the team id and the squad key. It must advance after every team
		// so that no two teams share an id.
		countryId++;

		//creating team australia
		team = new Team ("Australia", countryId, 0, "TeamLogos/WC/au");
		squad = new Squad ();
		squad.initz(0, countryId);
		squad.createPlayers (new string[]{"Clarke", "Baily", "Cummins", "Doherty", "Faulkner", "Finch", "Haddin", "Hazlewood", "Johnson",
			"Marsh", "Maxwell", "Smith", "Starc", "Warner", "Watson"});
		squad.setPlayersRole (new int[]{0, 0, 1, 1, 2, 0, 0, 1, 1, 2, 2, 2, 1, 0, 2});
		squad.setCaptain (0);
		squad.setKeeper (6);
		squad.setStarting11 (new ArrayList(){5,13,11,0,10,14,6,4,8,12,2});
		squad.setBowlingLineUp (new ArrayList(){ 10, 9, 8, 7, 5 });
		DataManager.instance.squadManager.squads.Add(countryId, squad);
		team.tRating = 120.0f;
		countryTeams.Add (team);
		countryId++;


		//creating team bangladesh
		team = new Team ("Bangladesh", countryId, 0, "TeamLogos/WC/bl");
		squad = new Squad ();
		squad.initz(0, countryId);
		squad.createPlayers (new string[]{"Mortaza", "Shakib", "Mushfiq", "Tamim", "Anamul", "Mominul", "Sarkar", "Mahmudullah", "Nasir",
			"Sabbir", "Taskin", "Rubel", "Shafiul", "Sunny", "Taijul"});
		squad.setPlayersRole (new int[]{1, 2, 0, 0, 0, 0, 2, 2, 2, 2, 1, 1, 1, 1, 1});
		squad.setCaptain (0);
		squad.setKeeper (2);
		squad.setStarting11 (new ArrayList(){3,4,6,7,1,2,9,8,0,11,10});
		squad.setBowlingLineUp (new ArrayList(){ 8, 9, 10, 4, 3 });
		DataManager.instance.squadManager.squads.Add(countryId, squad);
		team.tRating = 75.0f;
		countryTeams.Add (team);
		countryId++;

		//creating teamengland
		team = new Team ("England", countryId, 0, "TeamLogos/WC/eng");
		squad = new Squad ();
		squad.initz(0, countryId);
		squad.createPlayers (new string[]{"Morgan", "Ali", "Anderson", "Ballance", "Bell", "Bopara", "Broad", "Buttler", "Finn", "Hales",
			"Jordan", "Root", "Taylor", "Tredwell", "Woakes"});
		squad.setPlayersRole (new int[]{0, 2, 1, 0, 0, 2, 1, 0, 1, 0, 1, 0, 0, 1, 1});
		squad.setCaptain (0);
		squad.setKeeper (7);
		squad.setStarting11 (new ArrayList(){1,4,9,11,0,12,7,14,6,8,2});
		squad.setBowlingLineUp (new ArrayList(){ 10, 8, 9, 7, 0 });
		DataManager.instance.squadManager.squads.Add(countryId, squad);
		team.tRating = 104.0f;
		countryTeams.Add (team);
		countryId++;

		//creating team india
		team = new Team ("India", countryId, 0, "TeamLogos/WC/ind");
		squad = new Squad ();
		squad.initz(0, countryId);
		squad.createPlayers (new string[]{"Dhoni", "Ashwin", "Binny", "Dhawan", "Jadeja", "Kohli", "Kumar", "Shami", "Patel", "Rahane",
			"Raina", "Rayadu", "Sharma", "Rohit", "Umesh"});
		squad.setPlayersRole (new int[]{0, 1, 2, 0, 2, 0, 1, 1, 1, 0, 2, 0, 1, 0, 1});
		squad.setCaptain (0);
		squad.setKeeper (0);
		squad.setStarting11 (new ArrayList(){3,13,5,9,10,0,4,1,7,14,12});
		squad.setBowlingLineUp (new ArrayList(){ 10, 9, 6, 8, 7 });
		DataManager.instance.squadManager.squads.Add(countryId, squad);
		team.tRating = 114.0f;
		countryTeams.Add (team);
		countryId++;

		//creating team ireland
		team = new Team ("Ireland", countryId, 0, "TeamLogos/WC/ire");
		squad = new Squad ();
		squad.initz(0, countryId);
		squad.createPlayers (new string[]{"William", "Andy", "Chase", "Cusack", "Dockrell", "Joyce", "McBrine", "Mooney", "O'Brien", "Niall",
			"Sorensen", "Stirling", "Thompson", "Wilson", "Craig"});
		squad.setPlayersRole (new int[]{0, 2, 1, 1, 1, 0, 1, 2, 2, 0, 2, 2, 2, 0, 1});
		squad.setCaptain (0);
		squad.setKeeper (13);
		squad.setStarting11 (new ArrayList(){0,11,5,9,1,13,8,12,7,4,3});
		squad.setBowlingLineUp (new ArrayList(){ 10, 9, 8, 7, 6 });
		DataManager.instance.squadManager.squads.Add(countryId, squad);
		team.tRating = 34.0f;
		countryTeams.Add (team);
		countryId++;

		//creating team newzealand
		team = new Team ("NewZealand", countryId, 0, "TeamLogos/WC/nz");
		squad = new Squad ();
		squad.initz(0, countryId);
		squad.createPlayers (new string[]{"McCullum", "Anderson", "Boult", "Elliott", "Guptil", "Latham", "McClenaghan", "Nathan", "Mills",
			"Milne", "Ronchi", "Southee", "Taylor", "Vettori", "Williamson"});
		squad.setPlayersRole (new int[]{0, 2, 1, 2, 0, 0, 1, 2, 1, 1, 0, 1, 0, 2, 0});
		squad.setCaptain (0);
		squad.setKeeper (10);
		squad.setStarting11 (new ArrayList(){0,4,14,12,3,1,10,13,9,11,2});
		squad.setBowlingLineUp (new ArrayList(){ 10, 9, 8, 7, 5 });
		DataManager.instance.squadManager.squads.Add(countryId, squad);
		team.tRating = 103.0f;
		countryTeams.Add (team);
		countryId++;

		//creating team pakistan
		team = new Team ("Pakistan", countryId, 0, "TeamLogos/WC/pak");
		squad = new Squad ();
		squad.initz(0, countryId);
		squad.createPlayers (new string[]{"Misbah", "Ahmed", "Adil", "Haris", "Jamshed", "Irfan", "Sarfraz", "Afridi", "Maqsood",
			"Sohail", "Akmal", "Riaz", "Shah", "Khan", "Ali"});
		squad.setPlayersRole (new int[]{0, 2, 1, 2, 0, 1, 0, 2, 0, 1, 0, 1, 1, 0, 1});
		squad.setCaptain (0);
		squad.setKeeper (6);
		squad.setStarting11 (new ArrayList(){1,6,13,0,8,10,7,11,9,14,5});
		squad.setBowlingLineUp (new ArrayList(){ 10, 9, 8, 6, 7 });
		DataManager.instance.squadManager.squads.Add(countryId, squad);
		team.tRating = 95.0f;
		countryTeams.Add (team);
		countryId++;

		//creating team scotland
		team = new Team ("Scotland", countryId, 0, "TeamLogos/WC/sct");
		squad = new Squad ();
		squad.initz(0, countryId);
		squad.createPlayers (new string[]{"Mommsen", "Coetzer", "Berrington", "Coleman", "Cross", "Davey", "Evans", "Gardiner", "Haq",
			"Leask", "Machan", "MacLeod", "Sharif", "Taylor", "Wardlaw"});
		squad.setPlayersRole (new int[]{2, 2, 2, 0, 0, 2, 2, 0, 1, 0, 2, 2, 1, 2, 1});
		squad.setCaptain (0);
		squad.setKeeper (4);
		squad.setStarting11 (new ArrayList(){1,11,7,10,0,2,4,5,8,6,14});
		squad.setBowlingLineUp (new ArrayList(){ 10, 9, 8, 7, 3 });
		DataManager.instance.squadManager.squads.Add(countryId, squad);
		team.tRating = 26.0f;
		countryTeams.Add (team);
		countryId++;

		//creating team south africs
		team = new Team ("SouthAfrica", countryId, 0, "TeamLogos/WC/sou");
		squad = new Squad ();
		squad.initz(0, countryId);
		squad.createPlayers (new string[]{ "AB", "Amla", "Abbott", "Behardien", "DeKock", "Duminy", "Plessis", "Tahir", "Miller",
			"Morkel", "Parnell", "Phangiso", "Philander", "Rossouw", "Steyn" });
		squad.setPlayersRole (new int[]{0, 0, 1, 2, 0, 2, 0, 1, 0, 1, 1, 1, 1, 0, 1});
		squad.setCaptain (0);
		squad.setKeeper (4);
		squad.setStarting11 (new ArrayList(){1,4,6,13,0,8,5,12,14,9,7});
		squad.setBowlingLineUp (new ArrayList(){ 10, 9, 8, 7, 6 });
		DataManager.instance.squadManager.squads.Add(countryId, squad);
		team.tRating = 113.0f;
		countryTeams.Add (team);
		countryId++;

		//creating team sri lanks
		team = new Team ("SriLanka", countryId, 0, "TeamLogos/WC/sri");
		squad = new Squad ();
		squad.initz(0, countryId);
		squad.createPlayers (new string[]{"Mathews", "Thirimanne", "Tharanga", "Dilshan", "Herath", "Mahela", "Kusal", "Kulasekra", "Lakmal",
			"Malinga", "Prasanna", "Perera", "Chameera", "Sanga", "Senanayake"});
		squad.setPlayersRole (new int[]{2, 0, 0, 2, 1, 0, 0, 1, 1, 1, 2, 2, 1, 0, 1});
		squad.setCaptain (0);
		squad.setKeeper (13);
		squad.setStarting11 (new ArrayList(){1,3,13,5,0,2,11,10,7,4,9});
		squad.setBowlingLineUp (new ArrayList(){ 10, 9, 8, 6, 4 });
		DataManager.instance.squadManager.squads.Add(countryId, squad);
		team.tRating = 108.0f;
		countryTeams.Add (team);
		countryId++;

		//creating team uae
		team = new Team ("UAE", countryId, 0, "TeamLogos/WC/uae");
		squad = new Squad ();
		squad.initz(0, countryId);
		squad.createPlayers (new string[]{"Tauqir", "Khan", "Ali", "Javed", "Berenger", "Alhashmi", "Guruge", "Shazad", "Chandran",
			"Naveed", "Aziz", "Patil", "Mustafa", "Haider", "Anwar"});
		squad.setPlayersRole (new int[]{1, 2, 0, 2, 0, 1, 1, 2, 2, 2, 2, 0, 1, 0, 0});
		squad.setCaptain (0);
		squad.setKeeper (11);
		squad.setStarting11 (new ArrayList(){2,4,8,1,14,11,3,10,9,0,6});
		squad.setBowlingLineUp (new ArrayList(){ 10, 9, 8, 7, 6 });
		DataManager.instance.squadManager.squads.Add(countryId, squad);
		team.tRating = 20.0f;
		countryTeams.Add (team);
		countryId++;

		//creating team west indies
		team = new Team ("WestIndies", countryId, 0, "TeamLogos/WC/west");
		squad = new Squad ();
		squad.initz(0, countryId);
		squad.createPlayers (new string[]{ "Holder", "Samuels", "Benn", "Charles", "Carter", "Cottrell", "Gayle", "Miller", "Ramdin",
			"Roach", "Russell", "Sammy", "Simmons", "Smith", "Taylor" });
		squad.setPlayersRole (new int[]{1, 2, 1, 0, 0, 1, 2, 1, 0, 1, 2, 2, 0, 2, 1});
		squad.setCaptain (0);
		squad.setKeeper (8);
		squad.setStarting11 (new ArrayList(){6,13,1,4,8,12,11,10,0,14,9});
		squad.setBowlingLineUp (new ArrayList(){ 8, 9, 10, 7, 6 });
		DataManager.instance.squadManager.squads.Add(countryId, squad);
		team.tRating = 94.0f;
		countryTeams.Add (team);
		countryId++;

		//creating team zimbabwe
		team = new Team ("Zimbabwe", countryId, 0, "TeamLogos/WC/zw");
		squad = new Squad ();
		squad.initz(0, countryId);
		squad.createPlayers (new string[]{"Chigumbura", "Chakabva", "Chatara", "Chibhabha", "Ervine", "Kamungozi", "Masakadza", "Matsikenyeri", "Mire",
			"Mupariwa", "Panyangara", "Raza", "Taylor", "Utseya", "Williams"});
		squad.setPlayersRole (new int[]{2, 0, 1, 2, 0, 1, 2, 0, 2, 1, 1, 2, 0, 1, 2});
		squad.setCaptain (0);
		squad.setKeeper (12);
		squad.setStarting11 (new ArrayList(){3,11,6,12,14,4,8,0,9,10,2});
		squad.setBowlingLineUp (new ArrayList(){ 10, 9, 4, 8, 7 });
		DataManager.instance.squadManager.squads.Add(countryId, squad);
		team.tRating = 53.0f;
		countryTeams.Add (team);
		countryId++;

		// Teams are appended in creation order, so their order follows ids 0 to 13.
		for (int i = 0; i < countryTeams.Count; i++) {
			country.teams.Add ((Team)countryTeams [i]);
		}

		// Lists each of the 14 ids exactly once, but not in id order. 0, 1, 2, 3, 6, 8 and 10 come
		// before 4, 5, 7, 9, 11, 12 and 13, and the tournament receives this order.
		ArrayList wcIdList = new ArrayList () { 0, 1, 2, 3, 6, 8, 10, 4, 5, 7, 9, 11, 12, 13 };

		Tournament wctournament = new Tournament ();
		wctournament.initalizeTournament ("Group Stage", 0, 0, wcIdList, 1, 1);
		country.tournaments.Add (wctournament);

		countries.Add (country);
	}

	/// <summary>
	/// Creates one Country of 8 teams with ids 0 to 7 and logo paths, but no squads or ratings.
	/// Their order is then randomized, and one league and one tournament are built from the
	/// shuffled ids.
	/// </summary>
	private void createBeginings(){
		Country country = new Country ();
		country.initializeCountry ("Beginings", 0, 80.0f);
		ArrayList countryTeams = new ArrayList ();

		//creating team beamer
		int countryId = 0;
		Team team = new Team ("Beamer", countryId, 0, "TeamLogos/beamer");
		countryTeams.Add (team);
		countryId++;

		//creating team central
		team = new Team ("Central", countryId, 0, "TeamLogos/central");
		countryTeams.Add (team);
		countryId++;

		//creating team east_land
		team = new Team ("East Land", countryId, 0, "TeamLogos/east_land");
		countryTeams.Add (team);
		countryId++;

		//creating team forest_park
		team = new Team ("Forest Park", countryId, 0, "TeamLogos/forest_park");
		countryTeams.Add (team);
		countryId++;

		//creating team glendale
		team = new Team ("Glendale", countryId, 0, "TeamLogos/glendale");
		countryTeams.Add (team);
		countryId++;

		//creating team ocen_view
		team = new Team ("Ocean View", countryId, 0, "TeamLogos/ocean_view");
		countryTeams.Add (team);
		countryId++;

		//creating team pgs
		team = new Team ("PGS", countryId, 0, "TeamLogos/pgs");
		countryTeams.Add (team);
		countryId++;

		//creating team regent
		team = new Team ("Regent", countryId, 0, "TeamLogos/regent");
		countryTeams.Add (team);
		countryId++;


		// Ids are assigned before the shuffle, so afterwards a team's position no longer equals
		// its id. Beamer, for example, keeps id 0 but may end up at any index.
		reshuffle (countryTeams);
		ArrayList teamsIdList = new ArrayList();
		// teamsIdList records the ids in the shuffled order, and country.teams gets the teams in
		// that same order.
		for (int i = 0; i < countryTeams.Count; i++) {
			country.teams.Add ((Team)countryTeams [i]);
			teamsIdList.Add (((Team)countryTeams[i]).id);
		}

		// Plain reference assignment: both names point to one ArrayList, so the league and the
		// tournament are handed the same list object.
		ArrayList leagueIdList = teamsIdList;
		ArrayList tournamentIdList = teamsIdList;

		League league = new League ();
		league.initalizeLeague ("League", 0, 0, leagueIdList, 1, 2);
		country.leagues.Add (league);

		Tournament tournament = new Tournament ();
		tournament.initalizeTournament ("Tournament", 0, 0, tournamentIdList, 11, 2);
		country.tournaments.Add (tournament);


		countries.Add (country);
	}

	/// <summary>
	/// Linear search by id. If no country matches, the loop still leaves the last country checked
	/// in country, and that one is returned; only an empty list gives null. With the single country
	/// created here, getCountry(5) returns it just as getCountry(0) does.
	/// </summary>
	public Country getCountry(int countryId){
		Country country = null; 
		for (int i = 0; i < countries.Count; i++) {
			country = (Country)countries [i];
			if (country.id.Equals (countryId)) {
				return country;
			}
		}
		return country;
	}

	/// <summary>
	/// In-place Fisher–Yates shuffle. Random.Range with int arguments excludes its upper bound, so
	/// randomIndex lies in i to Count - 1 and each element swaps with itself or a later one. For 8
	/// teams, step 0 picks from 0 to 7 and step 7 can only pick 7. Every element is cast to Team,
	/// so the list must hold only Team objects; an empty list is left unchanged.
	/// </summary>
	void reshuffle(ArrayList arrayList){
		for (int i = 0; i < arrayList.Count; i++) {
			Team temp = (Team)arrayList [i];
			int randomIndex = UnityEngine.Random.Range (i, arrayList.Count);
			arrayList[i] = arrayList[randomIndex];
			arrayList [randomIndex] = temp;
		}
	}



}
