/*
 * Runs the in-match active card drawer. Awake caches the player's card inventory, writes each
 * card's count onto its slot and hides the Equip, UnEquip and Buy buttons. Each tap handler then
 * stores a card index in MatchSim.cardSelected, fills the description panel and price, moves the
 * slot highlight, and shows one action button based on ownership and on the card page1Script
 * reports as selected. The none handler clears the equipped card in page1Script and MatchSim.
 * Slots are found by child index (child n of this transform is slot n), and
 * MatchSim.checkUserBatting, read at each call, decides whether batting or bowling cards fill the
 * first three slots.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

/// <summary>
/// Must sit on the drawer root, whose direct children are the card slots in order. Inside each
/// slot, child 0 is a count badge whose child 0 holds the Text, and child 3 is the highlight
/// object.
/// </summary>
public class ActiveCardSelection : MonoBehaviour
{
	//UI Interaction
	public GameObject activeCard;
	/// <summary>
	/// Child 0 holds the description Text and child 1 holds the header Text. Tap handlers show the
	/// panel and the none handler hides it.
	/// </summary>
	public GameObject descriptionPanel;
	/// <summary>
	/// Carries the page1Script component. Its GetSelectedActiveCard result decides Equip versus
	/// UnEquip, and the none handler sets it to NONE.
	/// </summary>
	public GameObject MatchPreUIPanel;
	/// <summary>
	/// Carries the MatchSim component. This class writes its cardSelected and activeCardUse fields
	/// and reads checkUserBatting to pick the batting or bowling slot layout.
	/// </summary>
	public GameObject Matchsim;

	//Button Sprite
	public Sprite ButtonSprite1;
	public Sprite ButtonSprite2;
	public Sprite ButtonSprite3;
	public Sprite ButtonSprite4;
	public Sprite ButtonSprite5;
	public Sprite ButtonSprite6;
	/// <summary>
	/// Of these sprites, this class reads only ButtonSprite7, which the none handler puts on the
	/// equipped-card image.
	/// </summary>
	public Sprite ButtonSprite7;
	/// <summary>
	/// After a tap, SetButtons_Equip_UnEquip_Buy shows exactly one of these three buttons. Awake
	/// hides all of them.
	/// </summary>
	public GameObject EquipButton;
	public GameObject UnEquipButton;

	public GameObject BuyButton;

	/// <summary>
	/// Receives the tapped card's price from getActiveCardPrice, converted to text.
	/// </summary>
	public Text cardPriceText;

	//Card DataBase
	public Cards cards;

	private int playingRole;



	void Awake()
	{
		// Starts with no card selected. The none handler writes the same value, 0.
		Matchsim.transform.GetComponent<MatchSim> ().cardSelected = 0;
		// The cache must be set before the two calls below, because both call getActiveCardCount
		// on it.
		cards = DataManager.instance.inventory.cards;
		playingRole = DataManager.instance.playerCareer.playingRole;
		CheckActiveCardAvailability ();
		ActiveCardCountTextSet ();
		Buttons_Equip_UnEquip_Buy_Initialize ();
	}

	/// <summary>
	/// Hides all three action buttons, so none is offered until a slot tap runs
	/// SetButtons_Equip_UnEquip_Buy.
	/// </summary>
	public void Buttons_Equip_UnEquip_Buy_Initialize ()
	{
		EquipButton.SetActive (false);
		UnEquipButton.SetActive (false);
		BuyButton.SetActive (false);
	}


	/// <summary>
	/// Writes each card's owned count into its slot badge, then hides the badge when the count is
	/// below 1. For example, NOTOUT_BATTING with count 0 puts "0" into slot 0's badge and then
	/// hides it, while a count of 2 shows "2".
	/// </summary>
	public void ActiveCardCountTextSet()
	{
		int role = DataManager.instance.playerCareer.playingRole;
		// Batting maps to layout 0 and anything else maps to layout 1, so the layout follows the
		// match state at call time.
		if (Matchsim.GetComponent<MatchSim> ().checkUserBatting () == true)
			role = 0;
		else
			role = 1;
		
		switch (role) {
		// Slots 0, 1 and 2 hold NOTOUT, GAP_FINDER and CONTACT_BOOST, matching tap handlers 1 to
		// 3.
		case 0: //batting active cards
            transform.GetChild(0).transform.GetChild(0).transform.GetChild(0).GetComponent<Text>().text = cards.getActiveCardCount(Cards.ActiveCards.NOTOUT_BATTING).ToString();
            transform.GetChild(1).transform.GetChild(0).transform.GetChild(0).GetComponent<Text>().text = cards.getActiveCardCount(Cards.ActiveCards.GAP_FINDER_BATTING).ToString();
            transform.GetChild(2).transform.GetChild(0).transform.GetChild(0).GetComponent<Text>().text = cards.getActiveCardCount(Cards.ActiveCards.CONTACT_BOOST_BATTING).ToString();
			// The text is set before this visibility check, so a hidden badge still holds the
			// count, for example "0".
			if (cards.getActiveCardCount (Cards.ActiveCards.NOTOUT_BATTING) < 1)
				transform.GetChild (0).transform.GetChild (0).gameObject.SetActive (false);
			else
				transform.GetChild (0).transform.GetChild (0).gameObject.SetActive (true);
			if (cards.getActiveCardCount (Cards.ActiveCards.GAP_FINDER_BATTING) < 1)
				transform.GetChild (1).transform.GetChild (0).gameObject.SetActive (false);
			else
				transform.GetChild (1).transform.GetChild (0).gameObject.SetActive (true);
			if (cards.getActiveCardCount (Cards.ActiveCards.CONTACT_BOOST_BATTING) < 1)
				transform.GetChild (2).transform.GetChild (0).gameObject.SetActive (false);
			else
				transform.GetChild (2).transform.GetChild (0).gameObject.SetActive (true);
			break;
		// Slots 0, 1 and 2 hold PERFECT_ACCURACY_METER, SWING_BOOST and NO_BOUNDARIES, matching
		// tap handlers 4 to 6.
		case 1: //bowling active cards
            transform.GetChild(0).transform.GetChild(0).transform.GetChild(0).GetComponent<Text>().text = cards.getActiveCardCount(Cards.ActiveCards.PERFECT_ACCURACY_METER_BOWLING).ToString();
            transform.GetChild(1).transform.GetChild(0).transform.GetChild(0).GetComponent<Text>().text = cards.getActiveCardCount(Cards.ActiveCards.SWING_BOOST_BOWLING).ToString();
            transform.GetChild(2).transform.GetChild(0).transform.GetChild(0).GetComponent<Text>().text = cards.getActiveCardCount(Cards.ActiveCards.NO_BOUNDARIES_BOWLING).ToString();
            if (cards.getActiveCardCount(Cards.ActiveCards.PERFECT_ACCURACY_METER_BOWLING) < 1)
                transform.GetChild(0).transform.GetChild(0).gameObject.SetActive(false);
            else
                transform.GetChild(0).transform.GetChild(0).gameObject.SetActive(true);
            if (cards.getActiveCardCount(Cards.ActiveCards.SWING_BOOST_BOWLING) < 1)
                transform.GetChild(1).transform.GetChild(0).gameObject.SetActive(false);
            else
                transform.GetChild(1).transform.GetChild(0).gameObject.SetActive(true);
            if (cards.getActiveCardCount(Cards.ActiveCards.NO_BOUNDARIES_BOWLING) < 1)
                transform.GetChild(2).transform.GetChild(0).gameObject.SetActive(false);
            else
                transform.GetChild(2).transform.GetChild(0).gameObject.SetActive(true);
            break;
		// Six-slot layout: slots 0 to 2 hold the batting cards and slots 3 to 5 hold the bowling
		// cards, in the same order as tap handlers 1 to 6.
		case 2: //All rounder
                //batting active cards
            transform.GetChild(0).transform.GetChild(0).transform.GetChild(0).GetComponent<Text>().text = cards.getActiveCardCount(Cards.ActiveCards.NOTOUT_BATTING).ToString();
            transform.GetChild(1).transform.GetChild(0).transform.GetChild(0).GetComponent<Text>().text = cards.getActiveCardCount(Cards.ActiveCards.GAP_FINDER_BATTING).ToString();
            transform.GetChild(2).transform.GetChild(0).transform.GetChild(0).GetComponent<Text>().text = cards.getActiveCardCount(Cards.ActiveCards.CONTACT_BOOST_BATTING).ToString();
            transform.GetChild(3).transform.GetChild(0).transform.GetChild(0).GetComponent<Text>().text = cards.getActiveCardCount(Cards.ActiveCards.PERFECT_ACCURACY_METER_BOWLING).ToString();
            transform.GetChild(4).transform.GetChild(0).transform.GetChild(0).GetComponent<Text>().text = cards.getActiveCardCount(Cards.ActiveCards.SWING_BOOST_BOWLING).ToString();
            transform.GetChild(5).transform.GetChild(0).transform.GetChild(0).GetComponent<Text>().text = cards.getActiveCardCount(Cards.ActiveCards.NO_BOUNDARIES_BOWLING).ToString();
			if (cards.getActiveCardCount (Cards.ActiveCards.NOTOUT_BATTING) < 1)
				transform.GetChild (0).transform.GetChild (0).gameObject.SetActive (false);
			else
				transform.GetChild (0).transform.GetChild (0).gameObject.SetActive (true);
			if (cards.getActiveCardCount (Cards.ActiveCards.GAP_FINDER_BATTING) < 1)
				transform.GetChild (1).transform.GetChild (0).gameObject.SetActive (false);
			else
				transform.GetChild (1).transform.GetChild (0).gameObject.SetActive (true);
			if (cards.getActiveCardCount (Cards.ActiveCards.CONTACT_BOOST_BATTING) < 1)
				transform.GetChild (2).transform.GetChild (0).gameObject.SetActive (false);
			else
				transform.GetChild (2).transform.GetChild (0).gameObject.SetActive (true);
			if (cards.getActiveCardCount (Cards.ActiveCards.PERFECT_ACCURACY_METER_BOWLING) < 1)
				transform.GetChild (3).transform.GetChild (0).gameObject.SetActive (false);
			else
				transform.GetChild (3).transform.GetChild (0).gameObject.SetActive (true);
			if (cards.getActiveCardCount (Cards.ActiveCards.SWING_BOOST_BOWLING) < 1)
				transform.GetChild (4).transform.GetChild (0).gameObject.SetActive (false);
			else
				transform.GetChild (4).transform.GetChild (0).gameObject.SetActive (true);
			if (cards.getActiveCardCount (Cards.ActiveCards.NO_BOUNDARIES_BOWLING) < 1)
				transform.GetChild (5).transform.GetChild (0).gameObject.SetActive (false);
			else
				transform.GetChild (5).transform.GetChild (0).gameObject.SetActive (true);
			break;

		}
	}

	/// <summary>
	/// Sets the Button.interactable flag on each slot for the current side, using the same
	/// slot-to-card mapping as ActiveCardCountTextSet.
	/// </summary>
	public void CheckActiveCardAvailability()
	{
		int role = DataManager.instance.playerCareer.playingRole;
		if (Matchsim.GetComponent<MatchSim> ().checkUserBatting () == true)
			role = 0;
		else
			role = 1;
		
		// Each branch tests whether the card is owned, meaning its count is above 0, before
		// setting the slot button's flag.
		switch (role) {
		case 0: //Batting Active Cards
			if (cards.getActiveCardCount (Cards.ActiveCards.NOTOUT_BATTING) > 0)
                transform.GetChild(0).GetComponent<Button>().interactable = true;
			else
                transform.GetChild(0).GetComponent<Button>().interactable = true;

			if (cards.getActiveCardCount (Cards.ActiveCards.GAP_FINDER_BATTING) > 0)
				transform.GetChild (1).GetComponent<Button> ().interactable = true;
			else
				transform.GetChild (1).GetComponent<Button> ().interactable = true;

			if (cards.getActiveCardCount (Cards.ActiveCards.CONTACT_BOOST_BATTING) > 0)
				transform.GetChild (2).GetComponent<Button> ().interactable = true;
			else
				transform.GetChild (2).GetComponent<Button> ().interactable = true;
			break;
		case 1: //Bowling Active Cards
			if (cards.getActiveCardCount (Cards.ActiveCards.PERFECT_ACCURACY_METER_BOWLING) > 0)
                transform.GetChild(0).GetComponent<Button>().interactable = true;
			else
                transform.GetChild(0).GetComponent<Button>().interactable = true;

			if (cards.getActiveCardCount (Cards.ActiveCards.SWING_BOOST_BOWLING) > 0)
				transform.GetChild (1).GetComponent<Button> ().interactable = true;
			else
				transform.GetChild (1).GetComponent<Button> ().interactable = true;
			if (cards.getActiveCardCount (Cards.ActiveCards.NO_BOUNDARIES_BOWLING) > 0)
				transform.GetChild (2).GetComponent<Button> ().interactable = true;
			else
				transform.GetChild (2).GetComponent<Button> ().interactable = true;
			break;
		case 2://All Rounder
                //Batting Active Cards
			if (cards.getActiveCardCount (Cards.ActiveCards.NOTOUT_BATTING) > 0)
                transform.GetChild(0).GetComponent<Button>().interactable = true;
			else
                transform.GetChild(0).GetComponent<Button>().interactable = true;

			if (cards.getActiveCardCount (Cards.ActiveCards.GAP_FINDER_BATTING) > 0)
				transform.GetChild (1).GetComponent<Button> ().interactable = true;
			else
				transform.GetChild (1).GetComponent<Button> ().interactable = true;

			if (cards.getActiveCardCount (Cards.ActiveCards.CONTACT_BOOST_BATTING) > 0)
				transform.GetChild (2).GetComponent<Button> ().interactable = true;
			else
				transform.GetChild (2).GetComponent<Button> ().interactable = true;
                //Bowling Active Cards
			if (cards.getActiveCardCount (Cards.ActiveCards.PERFECT_ACCURACY_METER_BOWLING) > 0)
				transform.GetChild (3).GetComponent<Button> ().interactable = true;
			else
				transform.GetChild (3).GetComponent<Button> ().interactable = true;
			if (cards.getActiveCardCount (Cards.ActiveCards.SWING_BOOST_BOWLING) > 0)
				transform.GetChild (4).GetComponent<Button> ().interactable = true;
			else
				transform.GetChild (4).GetComponent<Button> ().interactable = true;
			if (cards.getActiveCardCount (Cards.ActiveCards.NO_BOUNDARIES_BOWLING) > 0)
				transform.GetChild (5).GetComponent<Button> ().interactable = true;
			else
				transform.GetChild (5).GetComponent<Button> ().interactable = true;
			break;

		}

	}

	/// <summary>
	/// Upper-cases the card's name into description header child 1. It reads the inventory through
	/// DataManager rather than the cached cards field, so it works even before Awake has run.
	/// </summary>
	public void SetActiveCardDescriptionHeader(Cards.ActiveCards Acard)
	{
		descriptionPanel.transform.GetChild (1).transform.GetComponent<Text> ().text = DataManager.instance.inventory.cards.getActiveCardName(Acard).ToUpper();
	}

	/// <summary>
	/// Upper-cases the card's description into descriptionPanel child 0. The none handler calls
	/// this with NONE to refill the text.
	/// </summary>
	public void SetActiveCardDescription(Cards.ActiveCards Acard)
	{
		descriptionPanel.transform.GetChild (0).transform.GetComponent<Text> ().text = DataManager.instance.inventory.cards.getActiveCardDescription(Acard).ToUpper();
	}

	/// <summary>
	/// Turns off the highlight (child 3) on each slot of the current layout. Tap handlers call this
	/// before SelectedActiveCardGlowSet so only one slot ends up lit.
	/// </summary>
	public void SelectedActiveCardGlowReset()
	{
		int role;

		// Uses the same batting-or-bowling rule as the count and availability methods, so the
		// highlights line up with the slots those methods filled.
		if (Matchsim.GetComponent<MatchSim> ().checkUserBatting () == true)
			role = 0;
		else
			role = 1;

		switch (role) {
		case 0: //Batting Role
			transform.GetChild (0).transform.GetChild(3).gameObject.SetActive(false);
			transform.GetChild (1).transform.GetChild(3).gameObject.SetActive(false);
			transform.GetChild (2).transform.GetChild(3).gameObject.SetActive(false);
			break;
		case 1://Bowling Role
			transform.GetChild (0).transform.GetChild(3).gameObject.SetActive(false);
			transform.GetChild (1).transform.GetChild(3).gameObject.SetActive(false);
			transform.GetChild (2).transform.GetChild(3).gameObject.SetActive(false);
			break;
		case 2://All Rounder
			transform.GetChild (0).transform.GetChild(3).gameObject.SetActive(false);
			transform.GetChild (1).transform.GetChild(3).gameObject.SetActive(false);
			transform.GetChild (2).transform.GetChild(3).gameObject.SetActive(false);
			transform.GetChild (3).transform.GetChild(3).gameObject.SetActive(false);
			transform.GetChild (4).transform.GetChild(3).gameObject.SetActive(false);
			transform.GetChild (5).transform.GetChild(3).gameObject.SetActive(false);
			break;
		
		}
	}

	/// <summary>
	/// Lights the highlight on the slot that holds the given card in the current layout. A card
	/// outside that layout, such as a bowling card while batting, matches no inner case and nothing
	/// is lit.
	/// </summary>
	public void SelectedActiveCardGlowSet(Cards.ActiveCards activeCard)
	{
		int role;

		if (Matchsim.GetComponent<MatchSim> ().checkUserBatting () == true)
			role = 0;
		else
			role = 1;

		switch (role) {
		
		case 0: //Batting Role
			// The inner switch maps a card to its slot index. Its enum order must match the child
			// order used in ActiveCardCountTextSet.
			switch (activeCard) {
			case Cards.ActiveCards.NOTOUT_BATTING:
				transform.GetChild (0).transform.GetChild(3).gameObject.SetActive (true);
				break;
			case Cards.ActiveCards.GAP_FINDER_BATTING:
				transform.GetChild (1).transform.GetChild(3).gameObject.SetActive (true);
				break;
			case Cards.ActiveCards.CONTACT_BOOST_BATTING:
				transform.GetChild (2).transform.GetChild(3).gameObject.SetActive (true);
				break;
			}
			break;
		
		case 1://Bowling Role
			switch (activeCard) {
			case Cards.ActiveCards.PERFECT_ACCURACY_METER_BOWLING:
				transform.GetChild (0).transform.GetChild(3).gameObject.SetActive (true);
				break;
			case Cards.ActiveCards.SWING_BOOST_BOWLING:
				transform.GetChild (1).transform.GetChild(3).gameObject.SetActive (true);
				break;
			case Cards.ActiveCards.NO_BOUNDARIES_BOWLING:
				transform.GetChild (2).transform.GetChild(3).gameObject.SetActive (true);
				break;

			}
			break;
		
		case 2://All Rounder
			// In the six-slot layout each card has its own slot, so any of the six cards finds its
			// highlight here.
			switch (activeCard) {
			case Cards.ActiveCards.NOTOUT_BATTING:
				transform.GetChild (0).transform.GetChild(3).gameObject.SetActive (true);
				break;
			case Cards.ActiveCards.GAP_FINDER_BATTING:
				transform.GetChild (1).transform.GetChild(3).gameObject.SetActive (true);
				break;
			case Cards.ActiveCards.CONTACT_BOOST_BATTING:
				transform.GetChild (2).transform.GetChild(3).gameObject.SetActive (true);
				break;
			case Cards.ActiveCards.PERFECT_ACCURACY_METER_BOWLING:
				transform.GetChild (3).transform.GetChild(3).gameObject.SetActive (true);
				break;
			case Cards.ActiveCards.SWING_BOOST_BOWLING:
				transform.GetChild (4).transform.GetChild(3).gameObject.SetActive (true);
				break;
			case Cards.ActiveCards.NO_BOUNDARIES_BOWLING:
				transform.GetChild (5).transform.GetChild(3).gameObject.SetActive (true);
				break;

			}
			break;
		}


	}

	/// <summary>
	/// A card counts as owned when getActiveCardCount returns above 0. A count of 0, or any lower
	/// value, reports it as not owned.
	/// </summary>
	public bool CheckIfActiveCardAvailable(Cards.ActiveCards activeCard)
	{
		if (cards.getActiveCardCount (activeCard) > 0) //Returns the number of active cards
			return true;
		return false;
	}

	/// <summary>
	/// Chooses the action button. If the card is owned and is not the selected card, Equip is
	/// shown. If it is owned and is the selected card, UnEquip is shown. If it is not owned, Buy is
	/// shown. For example, owning 3 GAP_FINDER cards while NOTOUT is selected shows Equip.
	/// </summary>
	public void SetButtons_Equip_UnEquip_Buy(Cards.ActiveCards activeCard)
	{
		if (CheckIfActiveCardAvailable (activeCard)) { //Card is already bought
			// Compares against the card page1Script holds right now, so a later change there only
			// shows up on the next tap.
			if(MatchPreUIPanel.GetComponent<page1Script>().GetSelectedActiveCard() != (activeCard)) {
				EquipButton.SetActive (true);
				UnEquipButton.SetActive (false);
				BuyButton.SetActive (false);
				Debug.Log("equip..");
			} else {
				EquipButton.SetActive (false);
				UnEquipButton.SetActive (true);
				BuyButton.SetActive (false);
				Debug.Log("Un equip..");
			}
		} else { //Card not bought
			EquipButton.SetActive (false);
			UnEquipButton.SetActive (false);
			BuyButton.SetActive (true);
			Debug.Log("Buy..");
		}
	}

	/// <summary>
	/// Tap handler for NOTOUT_BATTING. It stores 1 in cardSelected, shows the panel with the card's
	/// description, header and price, moves the highlight, picks the action button, then logs two
	/// analytics events.
	/// </summary>
	public void ActiveCardSelectButton1Action()
	{
		// Lets the player use the equipped-card button again after the none handler disabled it.
		activeCard.GetComponent<Button>().interactable = true;
		Matchsim.transform.GetComponent<MatchSim> ().cardSelected = 1;
		descriptionPanel.SetActive (true);
		SetActiveCardDescription(Cards.ActiveCards.NOTOUT_BATTING);
		SetActiveCardDescriptionHeader (Cards.ActiveCards.NOTOUT_BATTING);
		// The price is converted to text and upper-cased before display.
		cardPriceText.text = DataManager.instance.inventory.cards.getActiveCardPrice(Cards.ActiveCards.NOTOUT_BATTING).ToString().ToUpper();
		// Reset must run before Set. In the other order the new highlight would be switched off
		// again.
		SelectedActiveCardGlowReset();
		SelectedActiveCardGlowSet(Cards.ActiveCards.NOTOUT_BATTING);
		SetButtons_Equip_UnEquip_Buy (Cards.ActiveCards.NOTOUT_BATTING);

		// The CARD_TAP_DRAWER event carries the enum name as a fixed string. The Cards event
		// carries the display name from getActiveCardName, prefixed with a space.
		CCAnalytics.Instance.logEventWithParams(CC_EVENTS_CARDS.CARD_TAP_DRAWER.ToString(), new Dictionary<string, string> {
			{"Active Card Name", "NOTOUT_BATTING"},
		});

		CCAnalytics.Instance.logEventWithParams(CC_EVENTS.Cards.ToString(), new Dictionary<string, string> {
			{"Active Card Selection Drawer-> Card Tap on", " " + DataManager.instance.inventory.cards.getActiveCardName(Cards.ActiveCards.NOTOUT_BATTING)},
		});
	}

	/// <summary>
	/// Same sequence as ActiveCardSelectButton1Action for GAP_FINDER_BATTING with index 2, except
	/// the Cards event is logged before CARD_TAP_DRAWER.
	/// </summary>
	public void ActiveCardSelectButton2Action()
	{
		activeCard.GetComponent<Button>().interactable = true;
		Matchsim.transform.GetComponent<MatchSim> ().cardSelected = 2;
		descriptionPanel.SetActive (true);
		SetActiveCardDescription(Cards.ActiveCards.GAP_FINDER_BATTING);
		SetActiveCardDescriptionHeader (Cards.ActiveCards.GAP_FINDER_BATTING);
		cardPriceText.text = DataManager.instance.inventory.cards.getActiveCardPrice(Cards.ActiveCards.GAP_FINDER_BATTING).ToString().ToUpper();
		SelectedActiveCardGlowReset();
		SelectedActiveCardGlowSet(Cards.ActiveCards.GAP_FINDER_BATTING);
		SetButtons_Equip_UnEquip_Buy (Cards.ActiveCards.GAP_FINDER_BATTING);

		CCAnalytics.Instance.logEventWithParams(CC_EVENTS.Cards.ToString(), new Dictionary<string, string> {
			{"Active Card Selection Drawer-> Card Tap on", " " + DataManager.instance.inventory.cards.getActiveCardName(Cards.ActiveCards.GAP_FINDER_BATTING)},
		});

		CCAnalytics.Instance.logEventWithParams(CC_EVENTS_CARDS.CARD_TAP_DRAWER.ToString(), new Dictionary<string, string> {
			{"Active Card Name", "GAP_FINDER_BATTING"},
		});
	}

	/// <summary>
	/// Same sequence for CONTACT_BOOST_BATTING with index 3, with the Cards event logged first.
	/// </summary>
	public void ActiveCardSelectButton3Action()
	{
		activeCard.GetComponent<Button>().interactable = true;
		Matchsim.transform.GetComponent<MatchSim> ().cardSelected = 3;
		descriptionPanel.SetActive (true);
		SetActiveCardDescription(Cards.ActiveCards.CONTACT_BOOST_BATTING);
		SetActiveCardDescriptionHeader (Cards.ActiveCards.CONTACT_BOOST_BATTING);
		cardPriceText.text = DataManager.instance.inventory.cards.getActiveCardPrice(Cards.ActiveCards.CONTACT_BOOST_BATTING).ToString().ToUpper();
		SelectedActiveCardGlowReset();
		SelectedActiveCardGlowSet(Cards.ActiveCards.CONTACT_BOOST_BATTING);
		SetButtons_Equip_UnEquip_Buy (Cards.ActiveCards.CONTACT_BOOST_BATTING);

		CCAnalytics.Instance.logEventWithParams(CC_EVENTS.Cards.ToString(), new Dictionary<string, string> {
			{"Active Card Selection Drawer-> Card Tap on", " " + DataManager.instance.inventory.cards.getActiveCardName(Cards.ActiveCards.CONTACT_BOOST_BATTING)},
		});

		CCAnalytics.Instance.logEventWithParams(CC_EVENTS_CARDS.CARD_TAP_DRAWER.ToString(), new Dictionary<string, string> {
			{"Active Card Name", "CONTACT_BOOST_BATTING"},
		});
	}

	/// <summary>
	/// Same sequence for PERFECT_ACCURACY_METER_BOWLING with index 4. Its highlight and button
	/// choices follow the layout from checkUserBatting, not the index.
	/// </summary>
	public void ActiveCardSelectButton4Action()
	{
		activeCard.GetComponent<Button>().interactable = true;
		Matchsim.transform.GetComponent<MatchSim> ().cardSelected = 4;
		descriptionPanel.SetActive (true);
		SetActiveCardDescription(Cards.ActiveCards.PERFECT_ACCURACY_METER_BOWLING);
		SetActiveCardDescriptionHeader (Cards.ActiveCards.PERFECT_ACCURACY_METER_BOWLING);
		cardPriceText.text = DataManager.instance.inventory.cards.getActiveCardPrice(Cards.ActiveCards.PERFECT_ACCURACY_METER_BOWLING).ToString().ToUpper();
		SelectedActiveCardGlowReset();
		SelectedActiveCardGlowSet(Cards.ActiveCards.PERFECT_ACCURACY_METER_BOWLING);
		SetButtons_Equip_UnEquip_Buy (Cards.ActiveCards.PERFECT_ACCURACY_METER_BOWLING);

		CCAnalytics.Instance.logEventWithParams(CC_EVENTS.Cards.ToString(), new Dictionary<string, string> {
			{"Active Card Selection Drawer-> Card Tap on", " " + DataManager.instance.inventory.cards.getActiveCardName(Cards.ActiveCards.PERFECT_ACCURACY_METER_BOWLING)},
		});

		CCAnalytics.Instance.logEventWithParams(CC_EVENTS_CARDS.CARD_TAP_DRAWER.ToString(), new Dictionary<string, string> {
			{"Active Card Name", "PERFECT_ACCURACY_METER_BOWLING"},
		});
	}

	/// <summary>
	/// Same sequence for SWING_BOOST_BOWLING with index 5, with the Cards event logged first.
	/// </summary>
	public void ActiveCardSelectButton5Action()
	{
		activeCard.GetComponent<Button>().interactable = true;
		Matchsim.transform.GetComponent<MatchSim> ().cardSelected = 5;
		descriptionPanel.SetActive (true);
		SetActiveCardDescription(Cards.ActiveCards.SWING_BOOST_BOWLING);
		SetActiveCardDescriptionHeader (Cards.ActiveCards.SWING_BOOST_BOWLING);
		cardPriceText.text = DataManager.instance.inventory.cards.getActiveCardPrice(Cards.ActiveCards.SWING_BOOST_BOWLING).ToString().ToUpper();
		SelectedActiveCardGlowReset();
		SelectedActiveCardGlowSet(Cards.ActiveCards.SWING_BOOST_BOWLING);
		SetButtons_Equip_UnEquip_Buy (Cards.ActiveCards.SWING_BOOST_BOWLING);

		CCAnalytics.Instance.logEventWithParams(CC_EVENTS.Cards.ToString(), new Dictionary<string, string> {
			{"Active Card Selection Drawer-> Card Tap on", " " + DataManager.instance.inventory.cards.getActiveCardName(Cards.ActiveCards.SWING_BOOST_BOWLING)},
		});

		CCAnalytics.Instance.logEventWithParams(CC_EVENTS_CARDS.CARD_TAP_DRAWER.ToString(), new Dictionary<string, string> {
			{"Active Card Name", "SWING_BOOST_BOWLING"},
		});
	}

	/// <summary>
	/// Same sequence for NO_BOUNDARIES_BOWLING with index 6, with the Cards event logged first.
	/// </summary>
	public void ActiveCardSelectButton6Action()
	{
		activeCard.GetComponent<Button>().interactable = true;
		Matchsim.transform.GetComponent<MatchSim> ().cardSelected = 6;
		descriptionPanel.SetActive (true);
		SetActiveCardDescription(Cards.ActiveCards.NO_BOUNDARIES_BOWLING);
		SetActiveCardDescriptionHeader (Cards.ActiveCards.NO_BOUNDARIES_BOWLING);
		cardPriceText.text = DataManager.instance.inventory.cards.getActiveCardPrice(Cards.ActiveCards.NO_BOUNDARIES_BOWLING).ToString().ToUpper();
		SelectedActiveCardGlowReset();
		SelectedActiveCardGlowSet(Cards.ActiveCards.NO_BOUNDARIES_BOWLING);
		SetButtons_Equip_UnEquip_Buy (Cards.ActiveCards.NO_BOUNDARIES_BOWLING);

		CCAnalytics.Instance.logEventWithParams(CC_EVENTS.Cards.ToString(), new Dictionary<string, string> {
			{"Active Card Selection Drawer-> Card Tap on", " " + DataManager.instance.inventory.cards.getActiveCardName(Cards.ActiveCards.NO_BOUNDARIES_BOWLING)},
		});

		CCAnalytics.Instance.logEventWithParams(CC_EVENTS_CARDS.CARD_TAP_DRAWER.ToString(), new Dictionary<string, string> {
			{"Active Card Name", "NO_BOUNDARIES_BOWLING"},
		});
	}

	/// <summary>
	/// Handles the none tap. It disables the equipped-card button, gives it ButtonSprite7, resets
	/// cardSelected to 0, sets page1Script's card to NONE, hides the button's child 2, sets
	/// activeCardUse to false and hides the description panel.
	/// </summary>
	public void ActiveCardSelectButtonNoneAction()
	{
        activeCard.GetComponent<Button>().interactable = false;
        activeCard.transform.GetChild(1).GetComponent<Image>().sprite = ButtonSprite7;
		Matchsim.transform.GetComponent<MatchSim> ().cardSelected = 0;
		// This must run before GetSelectedActiveCard below, whose result sets the count shown on
		// the equipped-card button.
		MatchPreUIPanel.GetComponent<page1Script>().SetActiveCard(Cards.ActiveCards.NONE); 
        activeCard.transform.GetChild(2).gameObject.SetActive(false);
		Matchsim.transform.GetComponent<MatchSim> ().activeCardUse = false;
		descriptionPanel.SetActive (false);
		// The hidden panel is refilled with NONE's description and name, so the next time it opens
		// it does not show the previous card's text.
		SetActiveCardDescription (Cards.ActiveCards.NONE);
		SetActiveCardDescriptionHeader (Cards.ActiveCards.NONE);
        // Puts NONE's name into the equipped-card button's label (child 1 of its child 1).
        activeCard.transform.GetChild(1).transform.GetChild(1).transform.GetComponent<Text>().text =  DataManager.instance.inventory.cards.getActiveCardName(Cards.ActiveCards.NONE);
		// Read after SetActiveCard(NONE) above, so the count written next reflects page1Script's
		// selection after that change.
		Cards.ActiveCards selectedActiveCard = MatchPreUIPanel.GetComponent<page1Script>().GetSelectedActiveCard();
        activeCard.transform.GetChild(1).transform.GetChild(0).transform.GetChild(0).GetComponent<Text>().text = DataManager.instance.inventory.cards.getActiveCardCount(selectedActiveCard).ToString();


		// Unlike the slot handlers, only the CARD_TAP_DRAWER event is logged here, with the fixed
		// name "NONE".
		CCAnalytics.Instance.logEventWithParams(CC_EVENTS_CARDS.CARD_TAP_DRAWER.ToString(), new Dictionary<string, string> {
			{"Active Card Name", "NONE"},
		});

	}

}
