/*
 * Holds the match simulation's scene references and match state as a Unity component that
 * publishes itself through a static Instance when constructed, and drives the minimap and the card
 * widgets around a match. SetMinimap projects every Fielder's world position onto a circular field
 * image, creating the icons on the first call and only moving them afterwards. SetCard runs at
 * match start: it reads the selected match and active cards from the page1Script on
 * MatchPreUIPanel, shows their sprites and counts, hides the minimap and card widgets, and finally
 * resets the active selection to NONE. After that, EquipButton and UnEquipButton write a new
 * active selection back to page1Script and flip the description panel's buttons,
 * DrawerActiveCardSet mirrors that selection onto the drawer and minigame card images, and
 * BuyButton turns the same cardSelected index into a DoBuy call.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using Cricket.Career.Wiki;
using GAF.Core;

public partial class MatchSim : MonoBehaviour {

	/// <summary>
	/// Set only by the constructor below, so Instance returns null until a MatchSim has been
	/// created, and if several are created the last one constructed is the one returned.
	/// </summary>
	private static MatchSim instance = null;
	/// <summary>
	/// Runs whenever Unity creates this component, before Awake or Start, which makes Instance
	/// usable as soon as the object exists.
	/// </summary>
	public MatchSim()
	{
		//Singlton decarlared
		instance = this;

	}
	public static MatchSim Instance { get { return instance; } }

	#region Unity Variables
	//Minitutorial
	public GameObject prefabTutorial;

	//All players
	public GameObject players;

	//Activte canvas
	public GameObject activeCanvases;	//Contains all canvas with active state, allowing to hide all with one trigger.

	//Stadium
	public StadiumManager stadiumManager;	//Reference of the stadiummanager

	//Commentary
	public DisplayCommentary commentaryController;
	public Cutscene_Controller cutscene_Controller;

	//ScoreCard
	public  Canvas canvasScoreCard;					//ScoreCard Reference
	public  GameObject canvasScoreCardPrefab;
	public  DisplayBattingScoreCard displayBattingScoreCard;
	public  DisplayBowlingScoreCard displayBowlingScoreCard;

	public 	GameObject wagon;

	public GameObject canvases;

	//Slider
	public Slider	sliderTeam1;				//Team cost slider
	public Slider 	sliderTeam2;				//Player cost slider

	public Text 	textSliderTeam1;			//Text assoicate with sliderTeam1 to display the remaning value
	public Text		textSliderTeam2;			//Text assoicate with sliderTeam2 to display the remaning value

	//Header display data
	public	Text textTeam1Name;					//Team name display, to change
	public	Text textTeam2Name;					//Team name display, to change
	public	Text textPlayerName;				//Active Player name display, to change
	public	Text textTarget;
	public	Text textSimSpeed;	
	public	Text textTeam1Bat;
	public	Text textTeam2Bat;
	public	Text textTeam1Bowl;
	public	Text textTeam2Bowl;

	//Active player display
	public Text textPlayerBatRun;
	public Text textPlayerBatBall;
	public Text textPlayerBat4;
	public Text textPlayerBat6;
	public Text textPlayerBatSR;

	public Text textPlayerBowlR;
	public Text textPlayerBowlM;
	public Text textPlayerBowlW;
	public Text textPlayerBowlOV;
	public Text textPlayerBowlE;

	public Text textPlayerFieldingC;
	public Text textPlayerFieldingW;
	public Text textPlayerFieldingCC;
	public Text textPlayerFieldingCW;

	public Text textBattingForm;
	public Text textBowlingForm;

	public GameObject goCommentry;
	public Button btnContinue;				//Continue button on match simulation

	public Camera cameraMatchSim;
	public Canvas canvasMatchSim;
	public Canvas canvasMinigame;
	public Canvas canvasMinimap;

	public Image Logo;
	public Text textEventType;
	public GameObject halfTimePrefab;

	//Performance test UI
	public Canvas canvasPerforamance;
	public Slider sliderPrefab;
	public InputField inputRating1;
	public InputField inputRating2;
	public InputField inputTurn;

	/// <summary>
	/// The array itself is allocated here with six slots, but each element stays null until it is
	/// assigned in the Inspector or by code.
	/// </summary>
	public Text[] ballTexts = new Text[6];
	#endregion

	#region Public Variables

	public 	int 	userTeamID;			//TeamID of the user
	[HideInInspector]
	public 	StadiumChanger 		 stadiumChanger;
	[HideInInspector]
	public 	int 	totalBallsToSim;	//No of balls to sim. Used for continue/autosim option
	[HideInInspector]
	public 	bool 	minigamePlayed;		//returns true if any minigame is playedinthe respective innings.
	[HideInInspector]
	public 	Minigame.MinigameType minigameType;
	[HideInInspector]
	public 	bool 	isMatchReady;

	private int tossWinner;
	private bool headOrTail;
	private bool batOrBowl;
	private int batting1;
	private int batting2;
	public int currentBatting;
	public int currentBowling;
	public int inningsNo;
	private bool catchDisabled;
	private bool userToBat;
	private bool userToBowl;

	#endregion

	#region Tutorials
	public GameObject fielderMechanim;
	public Fielder fielderTest;
	public Animator	targetAnim;
	public Animator	playerScoreAnim;
	public GameObject[] achs;

	public TutorialType tutorialType;
	public GameObject unlock;
	public GameObject reward;
	public GameObject rewardText;

	public 	Sprite				homeLogoSprite;
	public 	Sprite				awayLogoSprite;
	public 	bool 				isFielderIconsCreated = false;
	public 	Canvas 				canvasFielders;

	private int 	matchHattrickCount;

	#region Cards Variables
	//minimap changes 

	public GameObject FieldImage;
	public GameObject uiFielder;
	/// <summary>
	/// Index of the card picked on the description panel; EquipButton and BuyButton share the same
	/// mapping, 1 NOTOUT_BATTING, 2 GAP_FINDER_BATTING, 3 CONTACT_BOOST_BATTING, 4
	/// PERFECT_ACCURACY_METER_BOWLING, 5 SWING_BOOST_BOWLING, 6 NO_BOUNDARIES_BOWLING; 0 or any
	/// other value matches no case in either switch.
	/// </summary>
	public int cardSelected = 0;
	/// <summary>
	/// Filled by SetMinimap on its first call, one icon per Fielder found; later calls reuse these
	/// icons by index instead of creating new ones.
	/// </summary>
	public List<GameObject> listFielderIcons = new List<GameObject>();
	[HideInInspector]
	public float widthRatio = 0.45f;

	//Sprites
	public Sprite ActiveCard1;
	public Sprite ActiveCard2;
	public Sprite ActiveCard3;
	public Sprite ActiveCard4;
	public Sprite ActiveCard5;
	public Sprite ActiveCard6;
	public Sprite ActiveCard0;

	public int cardTracker = 0;
	public bool imageglowMatchCard = true;
	public bool matchCardUse = true;
	/// <summary>
	/// Set true by EquipButton and false by UnEquipButton and by SetCard, so after SetCard it
	/// becomes true only once a card is equipped.
	/// </summary>
	public bool activeCardUse = false;

	//PoP Ups
	public GameObject MatchPreUIPanel;
	public GameObject drawerCardA;
	public GameObject drawerCardM;
	public GameObject MinigameActiveCard;

	//Buttons
	public GameObject EquipBtn;
	public GameObject UnEquipBtn;
	public GameObject BuyBtn;
	public GameObject BuyConfirmationPanel;

	//TImers
	private float tempTimescale;

	//BlurrBG
	public GameObject blurrBG;
	#endregion

	//Notification
	private bool notificationActive = false;

	public Sprite MatchCard1;
	public Sprite MatchCard2;
	public Sprite MatchCard3;
	public Sprite MatchCard4;
	public Sprite MatchCard5;
	public Sprite MatchCard6;
	public Sprite MatchCard7;
	public Sprite MatchCard0;

	//Shop Cards---------------
	public GameObject ShopCardCanvas;
	public GameObject Drawer;
	public GameObject MinimapPanel;
	public GameObject buttonShop;

	//ActiveCard Panel
	public GameObject ActiveCard;
	public GameObject MatchCard;
	public GameObject ActiveCardPanel;
	public Cards cards;
	public GameObject DescriptionPanel;
	public GameObject batsmanCardpanelActive;
	public GameObject bowlerCardpanelActive;
	public GameObject allrounderCardPanelActive;
	private bool btnCardpress = false;

	public bool firstTImeDrawer = true;
	public Text playerCoinText;

	//Pop up icon
	public GameObject PopIcon;
	#endregion
	#region Private Variables

	//Speed
	public 	float[] wagonTimeScales = {16, 16, 100};

	//Test variable
	public 	bool enablePerforamceTest = true;
	public 	bool isTutorialOn = true;
	public 	bool isBattingGod = true;

	//TeamInfo
	private 	string nameTeam1 = "Team1";
	private 	string nameTeam2 = "Team2";
	private 	string nameTeam1Full = "Team1";
	private 	string nameTeam2Full = "Team2";

	private 	float team1Rating = 60;
	private 	float team2Rating = 60;

	//Bool value to check if user or auto, and batting/bowling
	private 	bool simUser = true;
	private 	bool simBat = true;
	private 	bool simBowl = true;
	private 	bool simFielding = true;
	private 	bool simRole = true;

	private 	int[] commentryBalls = {12}; //Used for displaying score board after nth ball
	public Dictionary<int,int> dictScore = new Dictionary<int, int>();
	private TeamScore[] teamScores;

	private int maxBallSkipCommentry = 7;

	private int currentSpellID = 0;
	[HideInInspector]
	public int strikeEndID = 0;
	[HideInInspector]
	public int nonStrikeEndID = 1;
	[HideInInspector]
	public int bowlerID = 0;

	public 	UserPlayInfo userPlayInfo;

	public 	GameObject[] canvasScores;

	public 	GameObject MyEventSystems;

	//Head flag to on/off head on review
	public bool wideBall = false;
	public bool noBall = false;
	public bool isRunOut = false;
	public int ballScore = 0;

	public bool headItIs = false;
	private Match aMatch;
	public int dictScoreBallCount;
	private bool userTakenWicketLastBall = false;

	public Cards.MatchCards cardMatchCard = Cards.MatchCards.NONE;
	public Cards.ActiveCards cardActiveCard = Cards.ActiveCards.NONE;

	public Canvas CanvasActiveCardMinigame;
	public RoutineEvent eventContinueCardSelection = new RoutineEvent();

	//To keep the track of num matches palyed by user to release new features
	int numMatches = 0;
	public RoutineEvent eventTutorialGAF = new RoutineEvent();
	public RoutineEvent eventCommon = new RoutineEvent();
	public RoutineEvent eventObjective = new RoutineEvent();

	private int lastScore = 0;
	public float delayObjectiveEnd = 8;
	public bool isObjectiveEnabled = true;

	private GameObject halfTimeInstance = null;
	public GameObject matchSimRunBar;
	private bool halfTime = false;	//to show half time in match sim
	public bool isAchievementEnabled;


	private int currentSpeed;
	private RoutineEvent eventChoose = new RoutineEvent();
	private float timeEachAch = 0.55f;
	private float timeStaticDelayAch = 1.05f;

	private bool autoSim = false;
	private int maxBallAutoSimBowl = 1;
	private int maxBallAutoSimBat = 1;
	private bool checkBatObj = false;
	private bool checkBowlObj = false;

	public GameObject obj;
	private bool bowlObjShowed = false;
	private bool batObjShowed = false;

	public bool achieved50 					= false;
	public bool achieved100 					= false;
	public bool achieved5W						= false;
	public bool achieved10W						= false;
	public bool achieved150						= false;
	public bool achievedHattrick 				= false;
	#endregion
	#region Private Functions

	private int 	totalAch 				= 0;
	private bool 	allAchShownBat 			= false;
	private bool 	allAchShownBowl 			= false;

	private	Country country;

	public ScoreManager scoreManager;

	private int winnerID;
	private bool isContinueScoreCard;
	private bool isContinue;
	private int curBallSkipCommentry;


	private int commentaryPerNOver = 5;

	private Dictionary<int,float> densityTest = new Dictionary<int, float>();
	private Dictionary<int,float> densityBatting1 = new Dictionary<int, float>();
	private Dictionary<int,float> densityBatting2 = new Dictionary<int, float>();
	private Dictionary<int,float> densityUserBatting = new Dictionary<int, float>();
	private Dictionary<int,float> densityUserBowling = new Dictionary<int, float>();

	private List<InningsScore> listInnings = new List<InningsScore>();
	private List<ScoreRange> listScoreRanges = new List<ScoreRange>();
	private List<ScoreRange> listRatingRanges = new List<ScoreRange>();
	private List<Slider> sliders = new List<Slider>();

	//runrate changes according to stats
	private float delSR = 1;
	private float delAvg = 1;

	private float alphaCommentry = 0; 
	private bool fireEventCommentry = false;
	private float delayCommentry = 0; 
	private bool fadeOutCommentry = false;

	public bool isCommentryActive = false;
	private float curCommTime;

	public float delayCommentryStayCommon = 15f;
	public float delayCommentryStay = 0.5f;
	public float delayCommentryInningsEnd = 6f;
	public float delayCommentryAfterMinigame = 3f;
	private RoutineEvent eventCommentry = new RoutineEvent();
	private float delA = 7f;
	private int stateCommentry = -1;
	public List<PlayerData> commentedCenturian = new List<PlayerData>();
	public List<PlayerData> commentedHalfCenturian = new List<PlayerData>();
	private string currentCommentry = string.Empty;

	private System.Collections.ArrayList listCommentryCommon;
	private System.Collections.ArrayList listCommentryWicket;
	private System.Collections.ArrayList listcommentrySix;
	private System.Collections.ArrayList listCommentryUserBeforeMinigame;
	private System.Collections.ArrayList listCommentryUserAfterMinigame;
	private System.Collections.ArrayList listCommentryInningsEnd;
	private System.Collections.ArrayList listCommentryInningsStart;
	public Commentry lastCommentry;

	BowlingSpell[] bowlingSpells = new BowlingSpell[5];
	private int overPerSpell = 5;
	#endregion

	#region Mini Tutorial Functions

	public event TaskShowTutorial ShowTutorial;

	/// <summary>
	/// Yields a single task, CCUtility's skipFrame, run through the given Routine on CCUtility's
	/// own eventCommon, so the coroutine completes when that task does.
	/// </summary>
	public IEnumerator FlowTutorialGAF(Routine r, Minigame.MinigameType minigameType, RoutineEvent eventToTrigger)
	{
		yield return r.runTask(CCUtility.Instance.skipFrame(), CCUtility.Instance.eventCommon);
	}
	#endregion

	/// <summary>
	/// 'CARDS'
	/// </summary>

	#region IENumerators

	//Places the fielder icons on the minimap
	public void SetMinimap()
	{
		// The fielder canvas is switched on before any icon is placed or moved.
		canvasFielders.gameObject.SetActive(true);

		// The field image's screen position, with z dropped, serves as the centre of the minimap.
		Vector3 imgPos = new Vector3(FieldImage.transform.position.x, FieldImage.transform.position.y, 0);
		// World distance from the field centre to the boundary; dividing the pixel radius by it
		// gives the pixels-per-unit scale used for every fielder.
		float radiusIRL = Vector3.Distance(CommonInfo.Instance.fieldCenter.transform.position, CommonInfo.Instance.boundaryPos.position);

		float imgRadius = Screen.width * widthRatio;

		// The fielders are looked up again on every call; the update branch below pairs them with
		// listFielderIcons by index, so it expects the same fielders, in the same order, as when
		// the icons were created.
		Fielder[] fielders = FindObjectsOfType<Fielder>();
		int fielderIdx = 0;
		foreach (Fielder f in fielders)
		{
			Vector3 relPos = f.transform.position;
			// Flattening y to the field centre's height stops a fielder's height from adding to
			// its distance, so only ground-plane offsets reach the minimap.
			relPos.y = CommonInfo.Instance.fieldCenter.transform.position.y;
			relPos -= CommonInfo.Instance.fieldCenter.transform.position;

			// The distance is kept before normalising, because the direction and the length are
			// scaled separately below.
			float rigPosDist = relPos.magnitude;
			relPos.Normalize();
			// World x and z become the image's x and y, mapping the ground plane onto the flat
			// screen image.
			Vector3 imgPosTemp = new Vector3(relPos.x, relPos.z, 0);
			// Pixel distance of this fielder from the image centre; with a 70-unit boundary
			// radius, a 450-pixel image radius and a fielder 35 units out, this gives 450 / 70 *
			// 35 = 225 pixels.
			float distRatio = (imgRadius / radiusIRL) * rigPosDist;
			// Negating the direction flips both axes around the centre; continuing the example, a
			// fielder in world direction (1, 0) lands at 225 pixels to the left of imgPos.
			imgPosTemp = (-imgPosTemp * distRatio) + imgPos;

			// First call: one icon is instantiated at the computed screen point for each fielder
			// and activated explicitly, since the uiFielder template is switched off in SetCard
			// and clones copy that inactive state.
			if (!isFielderIconsCreated)
			{
				GameObject obj = (GameObject)Instantiate(uiFielder, imgPosTemp, Quaternion.identity);
				listFielderIcons.Add(obj);
				obj.SetActive(true);
			}
			else
			{
				// Later calls only move the existing icons, and fielderIdx advances only in this
				// branch.
				listFielderIcons[fielderIdx].transform.position = imgPosTemp;
				fielderIdx++;
			}
		}

		if (!isFielderIconsCreated)
		{
			// The flag is raised after the loop, so the whole first pass creates icons instead of
			// switching to updates partway through.
			isFielderIconsCreated = true;
		}
	}

	//To select the cards in matchsim

	public void SetCard()
	{
		//FOR MATCH CARDS SET
		Cards.MatchCards matchCard = MatchPreUIPanel.GetComponent<page1Script>().GetSelectedMatchCard(); 
		// Each of the eight match card values puts its sprite on MatchCard's child 1; a value not
		// listed here leaves the previous sprite in place.
		switch (matchCard)
		{
		case Cards.MatchCards.CV_BOOST_BATTING: 
			MatchCard.transform.GetChild(1).GetComponent<Image>().sprite = MatchCard1;
			break;
		case Cards.MatchCards.POWER_BOOST_BATTING: 
			MatchCard.transform.GetChild(1).GetComponent<Image>().sprite = MatchCard2;
			break;
		case Cards.MatchCards.CONTACT_BALL_SPEED_BATTING: 
			MatchCard.transform.GetChild(1).GetComponent<Image>().sprite = MatchCard3;
			break;
		case Cards.MatchCards.GREEN_INCREASE_BOWLING: 
			MatchCard.transform.GetChild(1).GetComponent<Image>().sprite = MatchCard4;
			break;
		case Cards.MatchCards.RED_DECREASE_BOWLING: 
			MatchCard.transform.GetChild(1).GetComponent<Image>().sprite = MatchCard5;
			break;
		case Cards.MatchCards.CV_BOOST_BOWLING: 
			MatchCard.transform.GetChild(1).GetComponent<Image>().sprite = MatchCard6;
			break;
		case Cards.MatchCards.ALL_TURN_PLAY: 
			MatchCard.transform.GetChild(1).GetComponent<Image>().sprite = MatchCard7;
			break;
		case Cards.MatchCards.NONE: 
			MatchCard.transform.GetChild(1).GetComponent<Image>().sprite = MatchCard0;
			break;
		}

		//if no match sim card has been set
		if (matchCard == Cards.MatchCards.NONE)
		{
			// Child 2 is shown only when a real match card is selected, and hidden for NONE.
			MatchCard.transform.GetChild(2).gameObject.SetActive(false);
		} else {        
			MatchCard.transform.GetChild(2).gameObject.SetActive(true);                             
		}

		// The count text sits three levels down, child 1 then child 0 then child 0, so this line
		// depends on that exact hierarchy layout in the prefab.
		MatchCard.transform.GetChild(1).transform.GetChild(0).transform.GetChild(0).GetComponent<Text>().text = DataManager.instance.inventory.cards.getMatchCardCount(matchCard).ToString();    

		//FOR ACTIVE CARDS SET
		Cards.ActiveCards activeCard = MatchPreUIPanel.GetComponent<page1Script>().GetSelectedActiveCard(); 
		// Same sprite mapping as for the match card, applied to ActiveCard's child 1 using the
		// active card read from page1Script.
		switch (activeCard)
		{
		case Cards.ActiveCards.NOTOUT_BATTING: 
			ActiveCard.transform.GetChild(1).GetComponent<Image>().sprite = ActiveCard1;
			break;
		case Cards.ActiveCards.GAP_FINDER_BATTING: 
			ActiveCard.transform.GetChild(1).GetComponent<Image>().sprite = ActiveCard2;
			break;
		case Cards.ActiveCards.CONTACT_BOOST_BATTING: 
			ActiveCard.transform.GetChild(1).GetComponent<Image>().sprite = ActiveCard3;
			break;
		case Cards.ActiveCards.PERFECT_ACCURACY_METER_BOWLING: 
			ActiveCard.transform.GetChild(1).GetComponent<Image>().sprite = ActiveCard4;
			break;
		case Cards.ActiveCards.SWING_BOOST_BOWLING: 
			ActiveCard.transform.GetChild(1).GetComponent<Image>().sprite = ActiveCard5;
			break;
		case Cards.ActiveCards.NO_BOUNDARIES_BOWLING: 
			ActiveCard.transform.GetChild(1).GetComponent<Image>().sprite = ActiveCard6;
			break;
		case Cards.ActiveCards.NONE: 
			ActiveCard.transform.GetChild(1).GetComponent<Image>().sprite = ActiveCard0;
			break;
		}

		ActiveCard.transform.GetChild(1).transform.GetChild(1).transform.GetComponent<Text>().text 			= DataManager.instance.inventory.cards.getActiveCardName(Cards.ActiveCards.NONE);  //On starting of each match it should ba none by default there may be chances that card initially is equiped and then un-equiped in match pred
		// Cleared here, so activeCardUse only turns true again when EquipButton runs.
		activeCardUse = false;
		ActiveCard.transform.GetChild(2).gameObject.SetActive(false); //On starting of each match it should ba none by default there may be chances that card initially is equiped and then un-equiped in match pred
		// The count comes from the active card read above, which is read before the selection is
		// reset to NONE at the end of this method.
		ActiveCard.transform.GetChild(1).transform.GetChild(0).transform.GetChild(0).GetComponent<Text>().text 	= DataManager.instance.inventory.cards.getActiveCardCount(activeCard).ToString();    

		MinimapPanel.SetActive(false);
		MinimapPanel.transform.GetChild(0).gameObject.SetActive(false);
		// uiFielder is the template SetMinimap clones; hiding it keeps the template itself off
		// screen, while SetMinimap activates each clone.
		uiFielder.SetActive(false);
		FieldImage.SetActive(false);
		// The minimap, its children 0 and 5, the field image and both card widgets all start
		// hidden; nothing in this method shows them again.
		MinimapPanel.transform.GetChild(5).gameObject.SetActive(false);

		ActiveCard.SetActive(false);
		MatchCard.SetActive(false);

		//Set cards on drawer match_sim
		switch (matchCard)
		{
		case Cards.MatchCards.CV_BOOST_BATTING: 
			drawerCardM.transform.GetChild(0).GetComponent<Image>().sprite = MatchCard1;
			drawerCardM.transform.GetChild(2).gameObject.SetActive(true);
			break;
		case Cards.MatchCards.POWER_BOOST_BATTING: 
			drawerCardM.transform.GetChild(0).GetComponent<Image>().sprite = MatchCard2;
			drawerCardM.transform.GetChild(2).gameObject.SetActive(true);
			break;
		case Cards.MatchCards.CONTACT_BALL_SPEED_BATTING: 
			drawerCardM.transform.GetChild(0).GetComponent<Image>().sprite = MatchCard3;
			drawerCardM.transform.GetChild(2).gameObject.SetActive(true);
			break;
		case Cards.MatchCards.GREEN_INCREASE_BOWLING: 
			drawerCardM.transform.GetChild(0).GetComponent<Image>().sprite = MatchCard4;
			drawerCardM.transform.GetChild(2).gameObject.SetActive(true);
			break;
		case Cards.MatchCards.RED_DECREASE_BOWLING: 
			drawerCardM.transform.GetChild(0).GetComponent<Image>().sprite = MatchCard5;
			drawerCardM.transform.GetChild(2).gameObject.SetActive(true);
			break;
		case Cards.MatchCards.CV_BOOST_BOWLING: 
			drawerCardM.transform.GetChild(0).GetComponent<Image>().sprite = MatchCard6;
			drawerCardM.transform.GetChild(2).gameObject.SetActive(true);
			break;
		case Cards.MatchCards.ALL_TURN_PLAY: 
			drawerCardM.transform.GetChild(0).GetComponent<Image>().sprite = MatchCard7;
			drawerCardM.transform.GetChild(2).gameObject.SetActive(true);
			break;
		case Cards.MatchCards.NONE: 
			drawerCardM.transform.GetChild(0).GetComponent<Image>().sprite = MatchCard0;
			drawerCardM.transform.GetChild(2).gameObject.SetActive(false);
			break;
		}

		// The drawer's active slot always starts empty because the selection is cleared to NONE
		// just below; DrawerActiveCardSet fills it once a card has been equipped.
		drawerCardA.transform.GetChild(0).GetComponent<Image>().sprite = ActiveCard0;
		drawerCardA.transform.GetChild(2).gameObject.SetActive(false);

		MatchPreUIPanel.GetComponent<page1Script>().SetActiveCard(Cards.ActiveCards.NONE);  //In case we willbe allowing PLAYER to use this card to the next match  then we will be commenting off this line
		//In nutshell If user fails to use card in minigame it will be setted to NONE.
	}

	public void DrawerActiveCardSet()
	{
		// Reads the current active selection, which is NONE right after SetCard until EquipButton
		// stores a card, and updates the drawer slot and the minigame card image together so they
		// always show the same card.
		Cards.ActiveCards activeCard = MatchPreUIPanel.GetComponent<page1Script>().GetSelectedActiveCard(); 

		//Set cards on drawer match_sim
		switch (activeCard)
		{
		case Cards.ActiveCards.NOTOUT_BATTING: 
			drawerCardA.transform.GetChild(0).GetComponent<Image>().sprite = ActiveCard1;
			drawerCardA.transform.GetChild(2).gameObject.SetActive(true);
			MinigameActiveCard.GetComponent<Image>().sprite = ActiveCard1;
			break;
		case Cards.ActiveCards.GAP_FINDER_BATTING: 
			drawerCardA.transform.GetChild(0).GetComponent<Image>().sprite = ActiveCard2;
			drawerCardA.transform.GetChild(2).gameObject.SetActive(true);
			MinigameActiveCard.GetComponent<Image>().sprite = ActiveCard2;
			break;
		case Cards.ActiveCards.CONTACT_BOOST_BATTING: 
			drawerCardA.transform.GetChild(0).GetComponent<Image>().sprite = ActiveCard3;
			drawerCardA.transform.GetChild(2).gameObject.SetActive(true);
			MinigameActiveCard.GetComponent<Image>().sprite = ActiveCard3;
			break;
		case Cards.ActiveCards.PERFECT_ACCURACY_METER_BOWLING: 
			drawerCardA.transform.GetChild(0).GetComponent<Image>().sprite = ActiveCard4;
			drawerCardA.transform.GetChild(2).gameObject.SetActive(true);
			MinigameActiveCard.GetComponent<Image>().sprite = ActiveCard4;
			break;
		case Cards.ActiveCards.SWING_BOOST_BOWLING: 
			drawerCardA.transform.GetChild(0).GetComponent<Image>().sprite = ActiveCard5;
			drawerCardA.transform.GetChild(2).gameObject.SetActive(true);
			MinigameActiveCard.GetComponent<Image>().sprite = ActiveCard5;
			break;
		case Cards.ActiveCards.NO_BOUNDARIES_BOWLING: 
			drawerCardA.transform.GetChild(0).GetComponent<Image>().sprite = ActiveCard6;
			drawerCardA.transform.GetChild(2).gameObject.SetActive(true);
			MinigameActiveCard.GetComponent<Image>().sprite = ActiveCard6;
			break;
		case Cards.ActiveCards.NONE: 
			drawerCardA.transform.GetChild(0).GetComponent<Image>().sprite = ActiveCard0;
			drawerCardA.transform.GetChild(2).gameObject.SetActive(false);
			MinigameActiveCard.GetComponent<Image>().sprite = ActiveCard0;
			break;
		}	
	}

	public void CanvasActiveCardMiniGameCardImageSet(Cards.ActiveCards Acard)
	{
		// Same sprite mapping as DrawerActiveCardSet, but it takes the card from the argument and
		// touches only the minigame card image, leaving the drawer unchanged.
		switch (Acard)
		{
		case Cards.ActiveCards.NOTOUT_BATTING: 
			MinigameActiveCard.GetComponent<Image>().sprite = ActiveCard1;
			break;
		case Cards.ActiveCards.GAP_FINDER_BATTING: 
			MinigameActiveCard.GetComponent<Image>().sprite = ActiveCard2;
			break;
		case Cards.ActiveCards.CONTACT_BOOST_BATTING: 
			MinigameActiveCard.GetComponent<Image>().sprite = ActiveCard3;
			break;
		case Cards.ActiveCards.PERFECT_ACCURACY_METER_BOWLING: 
			MinigameActiveCard.GetComponent<Image>().sprite = ActiveCard4;
			break;
		case Cards.ActiveCards.SWING_BOOST_BOWLING: 
			MinigameActiveCard.GetComponent<Image>().sprite = ActiveCard5;
			break;
		case Cards.ActiveCards.NO_BOUNDARIES_BOWLING: 
			MinigameActiveCard.GetComponent<Image>().sprite = ActiveCard6;
			break;
		case Cards.ActiveCards.NONE: 
			MinigameActiveCard.GetComponent<Image>().sprite = ActiveCard0;
			break;
		}	
	}

	//Buttons on DESCRIPTION PANEL
	public void EquipButton()
	{
		// Using the shared cardSelected mapping, each case sets ActiveCard's sprite and writes the
		// matching card into page1Script, where SetCard and DrawerActiveCardSet read it back.
		switch (cardSelected)
		{
		case 1:
			ActiveCard.transform.GetChild(1).GetComponent<Image>().sprite = ActiveCard1;
			MatchPreUIPanel.GetComponent<page1Script>().SetActiveCard(Cards.ActiveCards.NOTOUT_BATTING);
			break;
		case 2:
			ActiveCard.transform.GetChild(1).GetComponent<Image>().sprite = ActiveCard2;
			MatchPreUIPanel.GetComponent<page1Script>().SetActiveCard(Cards.ActiveCards.GAP_FINDER_BATTING);
			break;
		case 3:
			ActiveCard.transform.GetChild(1).GetComponent<Image>().sprite = ActiveCard3;
			MatchPreUIPanel.GetComponent<page1Script>().SetActiveCard(Cards.ActiveCards.CONTACT_BOOST_BATTING);
			break;
		case 4:
			ActiveCard.transform.GetChild(1).GetComponent<Image>().sprite = ActiveCard4;
			MatchPreUIPanel.GetComponent<page1Script>().SetActiveCard(Cards.ActiveCards.PERFECT_ACCURACY_METER_BOWLING);
			break;
		case 5:
			ActiveCard.transform.GetChild(1).GetComponent<Image>().sprite = ActiveCard5;
			MatchPreUIPanel.GetComponent<page1Script>().SetActiveCard(Cards.ActiveCards.SWING_BOOST_BOWLING);
			break;
		case 6:
			ActiveCard.transform.GetChild(1).GetComponent<Image>().sprite = ActiveCard6;
			MatchPreUIPanel.GetComponent<page1Script>().SetActiveCard(Cards.ActiveCards.NO_BOUNDARIES_BOWLING);
			break;
		}  

		// Called after the selection is stored; while Equip is visible it swaps the panel to show
		// UnEquip.
		Buttons_Equip_UnEquip_Buy_Reset();
		activeCardUse = true;
	}

	public void UnEquipButton()
	{
		// Clears both the displayed sprite and the stored selection, so a later
		// DrawerActiveCardSet shows the empty card.
		ActiveCard.transform.GetChild(1).GetComponent<Image>().sprite = ActiveCard0;
		MatchPreUIPanel.GetComponent<page1Script>().SetActiveCard(Cards.ActiveCards.NONE);

		Buttons_Equip_UnEquip_Buy_Reset();
		activeCardUse = false;
	}

	public void BuyButton()
	{
		// Uses the same 1 to 6 mapping as EquipButton and hands the matching card to DoBuy; any
		// other value buys nothing.
		switch (cardSelected)
		{
		case 1:
			DoBuy(Cards.ActiveCards.NOTOUT_BATTING);
			break;
		case 2:
			DoBuy(Cards.ActiveCards.GAP_FINDER_BATTING);
			break;
		case 3:
			DoBuy(Cards.ActiveCards.CONTACT_BOOST_BATTING);
			break;
		case 4:
			DoBuy(Cards.ActiveCards.PERFECT_ACCURACY_METER_BOWLING);
			break;
		case 5:
			DoBuy(Cards.ActiveCards.SWING_BOOST_BOWLING);
			break;
		case 6:
			DoBuy(Cards.ActiveCards.NO_BOUNDARIES_BOWLING);
			break;
		}  
	}

	// Reset Buttons
	public void Buttons_Equip_UnEquip_Buy_Reset()
	{
		// If Equip is visible, the panel switches to UnEquip; otherwise, if UnEquip is visible, it
		// switches back to Equip; Buy is hidden in both cases. activeInHierarchy is also false
		// when a parent is inactive, so if neither button counts as visible, nothing changes.
		if (EquipBtn.activeInHierarchy == true) 
		{
			EquipBtn.SetActive(false);
			UnEquipBtn.SetActive(true);
			BuyBtn.SetActive(false);
		} 
		else if (UnEquipBtn.activeInHierarchy == true)
		{
			EquipBtn.SetActive(true);
			UnEquipBtn.SetActive(false);
			BuyBtn.SetActive(false);
		}
	}
	#endregion
}
