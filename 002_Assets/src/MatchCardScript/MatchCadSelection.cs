/*
 * Runs the pre-match card drawer. It shows how many of each match card the player owns, lights the
 * glow on the tapped card, and fills a description panel with that card's name, text and price. It
 * also decides whether the equip, unequip or buy button appears. Awake reads the playing role and
 * card inventory from DataManager, and the methods that touch card slots branch on that role:
 * roles 0 and 1 use four child slots under this transform, and role 2 uses seven. Each tap handler
 * writes a slot value into page1Script.matchCardSelected on MatchPreUIPanel, fills the panel,
 * resets the glow and then sets it, and picks the buttons; most handlers then log analytics
 * events. Slots and their parts are found by child index, so the order of the scene hierarchy is
 * part of how this code works.
 */
using UnityEngine;
using UnityEngine.UI;

public class MatchCadSelection : MonoBehaviour
{
	/// <summary>
	/// Holds the most recently constructed MatchCadSelection. It is assigned in the constructor, so
	/// it exists before Awake runs, and a second instance replaces the first.
	/// </summary>
	private static MatchCadSelection instance;
	public Image MatchCard;
	public GameObject descriptionPanel;
	public GameObject MatchPreUIPanel;
	public GameObject Matchsim;
	/// <summary>
	/// Copied once in Awake from the player career. The values 0, 1 and 2 select the slot layouts
	/// below; any other value makes every role switch do nothing. Changes to the career after Awake
	/// are not picked up here.
	/// </summary>
	int playingRole;
	
	public Sprite ButtonSprite1;
	public Sprite ButtonSprite2;
	public Sprite ButtonSprite3;
	public Sprite ButtonSprite4;
	public Sprite ButtonSprite5;
	public Sprite ButtonSprite6;
	public Sprite ButtonSprite7;
	
	public Sprite ButtonSpriteNone;
	
	/// <summary>
	/// Result of the last CheckIfMatchCardAvailable call; Awake clears it to false.
	/// </summary>
	bool isMatchCardAvailable;
	
	/// <summary>
	/// Set by SetButtons_Equip_UnEquip_Buy. It is true only when the card passed in is both owned
	/// and equal to the card page1Script reports as selected.
	/// </summary>
	bool isMatchCardEquiped;

	/// <summary>
	/// EquipButton, UnEquipButton and BuyButton are switched together, so exactly one of the three
	/// is active after SetButtons_Equip_UnEquip_Buy runs.
	/// </summary>
	public GameObject EquipButton;

	public GameObject UnEquipButton;

	public GameObject BuyButton;
	
	/// <summary>
	/// Shows the tapped card's price, upper-cased. The None handler does not clear it, so it keeps
	/// the last card's price.
	/// </summary>
	public Text cardPriceText;

    /// <summary>
    /// Cached in Awake from DataManager's inventory. All count reads in this class go through this
    /// reference, while name, description and price reads go through DataManager on every call.
    /// </summary>
    public Cards cards;
	
	
	/// <summary>
	/// Read-only access to the last constructed instance. It is null until one has been created,
	/// because the static field starts as null.
	/// </summary>
	public static MatchCadSelection Instance
	{
		get
		{
			return instance;
		}
	}

	/// <summary>
	/// Registers this object as the shared instance at construction time, before Unity calls Awake
	/// on it.
	/// </summary>
	public MatchCadSelection ()
	{
		instance = this;
	}


	
	/// <summary>
	/// Order matters here: playingRole and cards must be set before MatchCardCountTextSet and
	/// SelectedMatchCardGlowReset run, because both read them. Writing 0 to matchCardSelected
	/// starts the drawer with no card chosen, the same value the None handler writes.
	/// </summary>
	void Awake ()
	{
		MatchPreUIPanel.GetComponent<page1Script> ().matchCardSelected = 0;
		this.isMatchCardAvailable = false;
		this.playingRole = DataManager.instance.playerCareer.playingRole;
        cards = DataManager.instance.inventory.cards;
		// CheckMatchCardAvailability is not called here, so each slot Button's interactable flag
		// keeps its scene value until that method is called.
		this.MatchCardCountTextSet ();
		this.SelectedMatchCardGlowReset ();
	}

	/// <summary>
	/// Writes each slot's owned count into the Text found at slot → child 0 → child 0. It shows the
	/// slot's badge (slot child 0) only when the count is at least 1. Example: role 1 with 2
	/// RED_DECREASE_BOWLING cards sets slot 1's text to "2" and shows the badge. With 0 cards the
	/// text becomes "0", but the badge that contains the text is hidden.
	/// </summary>
	public void MatchCardCountTextSet ()
	{
		switch (this.playingRole) {
		// Role 0 uses four slots: the three batting cards in slots 0 to 2 and ALL_TURN_PLAY in
		// slot 3.
		case 0:
                transform.GetChild(0).transform.GetChild(0).transform.GetChild(0).GetComponent<Text>().text = cards.getMatchCardCount(Cards.MatchCards.CV_BOOST_BATTING).ToString();
                transform.GetChild(1).transform.GetChild(0).transform.GetChild(0).GetComponent<Text>().text = cards.getMatchCardCount(Cards.MatchCards.POWER_BOOST_BATTING).ToString();
                transform.GetChild(2).transform.GetChild(0).transform.GetChild(0).GetComponent<Text>().text = cards.getMatchCardCount(Cards.MatchCards.CONTACT_BALL_SPEED_BATTING).ToString();
                transform.GetChild(3).transform.GetChild(0).transform.GetChild(0).GetComponent<Text>().text = cards.getMatchCardCount(Cards.MatchCards.ALL_TURN_PLAY).ToString();
                // A count below 1, including any negative value, hides the badge. The text above
                // is still written first, so it is already correct when the badge reappears.
                if (cards.getMatchCardCount(Cards.MatchCards.CV_BOOST_BATTING) < 1)
                {
					this.transform.GetChild (0).transform.GetChild (0).gameObject.SetActive (false);
				} 
				else
                {

                    this.transform.GetChild(0).transform.GetChild(0).gameObject.SetActive(true);
                }
                //POWER_BOOST_BATTING
                if (cards.getMatchCardCount(Cards.MatchCards.POWER_BOOST_BATTING) < 1)
                {
                    this.transform.GetChild(1).transform.GetChild(0).gameObject.SetActive(false);
                } 
				else
                {

                    this.transform.GetChild(1).transform.GetChild(0).gameObject.SetActive(true);
                }
                //Contact BallSpeed
                if (cards.getMatchCardCount(Cards.MatchCards.CONTACT_BALL_SPEED_BATTING) < 1)
                {
                    this.transform.GetChild(2).transform.GetChild(0).gameObject.SetActive(false);
                } 
				else
                {
                    this.transform.GetChild(2).transform.GetChild(0).gameObject.SetActive(true);
                }

                if (cards.getMatchCardCount(Cards.MatchCards.ALL_TURN_PLAY) < 1)
                {
                    this.transform.GetChild(3).transform.GetChild(0).gameObject.SetActive(false);
                } 
				else
                {
                    this.transform.GetChild(3).transform.GetChild(0).gameObject.SetActive(true);
                }
                break;
		// Role 1 reuses slots 0 to 3 for the three bowling cards and ALL_TURN_PLAY, so the same
		// child index holds a different card than in role 0.
		case 1:
                transform.GetChild(0).transform.GetChild(0).transform.GetChild(0).GetComponent<Text>().text = cards.getMatchCardCount(Cards.MatchCards.GREEN_INCREASE_BOWLING).ToString();
                transform.GetChild(1).transform.GetChild(0).transform.GetChild(0).GetComponent<Text>().text = cards.getMatchCardCount(Cards.MatchCards.RED_DECREASE_BOWLING).ToString();
                transform.GetChild(2).transform.GetChild(0).transform.GetChild(0).GetComponent<Text>().text = cards.getMatchCardCount(Cards.MatchCards.CV_BOOST_BOWLING).ToString();
                // ALL_TURN_PLAY appears in every role, always in the last slot that role uses:
                // slot 3 for roles 0 and 1, slot 6 for role 2.
                transform.GetChild(3).transform.GetChild(0).transform.GetChild(0).GetComponent<Text>().text = cards.getMatchCardCount(Cards.MatchCards.ALL_TURN_PLAY).ToString();
                if (cards.getMatchCardCount(Cards.MatchCards.GREEN_INCREASE_BOWLING) < 1)
                {
					this.transform.GetChild (0).transform.GetChild (0).gameObject.SetActive (false);
				} 
				else
                {

                    this.transform.GetChild(0).transform.GetChild(0).gameObject.SetActive(true);
                }

                if (cards.getMatchCardCount(Cards.MatchCards.RED_DECREASE_BOWLING) < 1)
                {
                    this.transform.GetChild(1).transform.GetChild(0).gameObject.SetActive(false);
                } 
				else
                {

                    this.transform.GetChild(1).transform.GetChild(0).gameObject.SetActive(true);
                }

                if (cards.getMatchCardCount(Cards.MatchCards.CV_BOOST_BOWLING) < 1)
                {
                    this.transform.GetChild(2).transform.GetChild(0).gameObject.SetActive(false);
                } 
				else
                {
                    this.transform.GetChild(2).transform.GetChild(0).gameObject.SetActive(true);
                }

                if (cards.getMatchCardCount(Cards.MatchCards.ALL_TURN_PLAY) < 1)
                {
                    this.transform.GetChild(3).transform.GetChild(0).gameObject.SetActive(false);
                } 
				else
                {
                    this.transform.GetChild(3).transform.GetChild(0).gameObject.SetActive(true);
                }  break;
		// Role 2 uses all seven slots in this order: batting cards, bowling cards, then
		// ALL_TURN_PLAY. In this role a slot's index plus one equals the matchCardSelected value
		// written by that card's tap handler; for example, GREEN_INCREASE_BOWLING sits in slot 3
		// and its handler writes 4.
		case 2:
                transform.GetChild(0).transform.GetChild(0).transform.GetChild(0).GetComponent<Text>().text = cards.getMatchCardCount(Cards.MatchCards.CV_BOOST_BATTING).ToString();
                transform.GetChild(1).transform.GetChild(0).transform.GetChild(0).GetComponent<Text>().text = cards.getMatchCardCount(Cards.MatchCards.POWER_BOOST_BATTING).ToString();
                transform.GetChild(2).transform.GetChild(0).transform.GetChild(0).GetComponent<Text>().text = cards.getMatchCardCount(Cards.MatchCards.CONTACT_BALL_SPEED_BATTING).ToString();
                transform.GetChild(3).transform.GetChild(0).transform.GetChild(0).GetComponent<Text>().text = cards.getMatchCardCount(Cards.MatchCards.GREEN_INCREASE_BOWLING).ToString();
                transform.GetChild(4).transform.GetChild(0).transform.GetChild(0).GetComponent<Text>().text = cards.getMatchCardCount(Cards.MatchCards.RED_DECREASE_BOWLING).ToString();
                transform.GetChild(5).transform.GetChild(0).transform.GetChild(0).GetComponent<Text>().text = cards.getMatchCardCount(Cards.MatchCards.CV_BOOST_BOWLING).ToString();
                transform.GetChild(6).transform.GetChild(0).transform.GetChild(0).GetComponent<Text>().text = cards.getMatchCardCount(Cards.MatchCards.ALL_TURN_PLAY).ToString();
                if (cards.getMatchCardCount(Cards.MatchCards.CV_BOOST_BATTING) < 1)
                {
					this.transform.GetChild (0).transform.GetChild (0).gameObject.SetActive (false);
				} 
				else
                {

                    this.transform.GetChild(0).transform.GetChild(0).gameObject.SetActive(true);
                }
                //POWER_BOOST_BATTING
                if (cards.getMatchCardCount(Cards.MatchCards.POWER_BOOST_BATTING) < 1)
                {
                    this.transform.GetChild(1).transform.GetChild(0).gameObject.SetActive(false);
                } 
				else
                {

                    this.transform.GetChild(1).transform.GetChild(0).gameObject.SetActive(true);
                }
                //Contact BallSpeed
                if (cards.getMatchCardCount(Cards.MatchCards.CONTACT_BALL_SPEED_BATTING) < 1)
                {
                    this.transform.GetChild(2).transform.GetChild(0).gameObject.SetActive(false);
                } 
				else
                {
                    this.transform.GetChild(2).transform.GetChild(0).gameObject.SetActive(true);
                }

                if (cards.getMatchCardCount(Cards.MatchCards.GREEN_INCREASE_BOWLING) < 1)
                {
                    this.transform.GetChild(3).transform.GetChild(0).gameObject.SetActive(false);
                } 
				else
                {
                    this.transform.GetChild(3).transform.GetChild(0).gameObject.SetActive(true);
                }

                if (cards.getMatchCardCount(Cards.MatchCards.RED_DECREASE_BOWLING) < 1)
                {
                    this.transform.GetChild(4).transform.GetChild(0).gameObject.SetActive(false);
                } 
				else
                {
                    this.transform.GetChild(4).transform.GetChild(0).gameObject.SetActive(true);
                }

                if (cards.getMatchCardCount(Cards.MatchCards.CV_BOOST_BOWLING) < 1)
                {
                    this.transform.GetChild(5).transform.GetChild(0).gameObject.SetActive(false);
                } 
				else
                {
                    this.transform.GetChild(5).transform.GetChild(0).gameObject.SetActive(true);
                }

                if (cards.getMatchCardCount(Cards.MatchCards.ALL_TURN_PLAY) < 1)
                {
                    this.transform.GetChild(6).transform.GetChild(0).gameObject.SetActive(false);
                } 
				else
                {
                    this.transform.GetChild(6).transform.GetChild(0).gameObject.SetActive(true);
                }
                break;
		}
	}


	
	/// <summary>
	/// Makes a slot's Button interactable only when at least one of its card is owned. It uses the
	/// same role-to-slot mapping as MatchCardCountTextSet and reads the Button on the slot itself,
	/// not on the badge. Example: role 0 with zero POWER_BOOST_BATTING cards makes slot 1
	/// non-interactable.
	/// </summary>
	public void CheckMatchCardAvailability ()
	{
		switch (this.playingRole) {
		case 0:
                // The greater-than-0 test matches the badge's below-1 test for whole-number
                // counts. So once both methods have run, a visible badge and an interactable
                // button go together.
                if (cards.getMatchCardCount(Cards.MatchCards.CV_BOOST_BATTING) > 0)
                {
                    transform.GetChild(0).transform.GetComponent<Button>().interactable = true;
				} 
				else
                {
                    transform.GetChild(0).transform.GetComponent<Button>().interactable = false;
				}
	

                if (cards.getMatchCardCount(Cards.MatchCards.POWER_BOOST_BATTING) > 0)
                {
                    transform.GetChild(1).transform.GetComponent<Button>().interactable = true;
				} 
				else
                {
                    transform.GetChild(1).transform.GetComponent<Button>().interactable = false;
				}

                if (cards.getMatchCardCount(Cards.MatchCards.CONTACT_BALL_SPEED_BATTING) > 0)
                {
                    transform.GetChild(2).transform.GetComponent<Button>().interactable = true;
				} 
				else
                {
                    transform.GetChild(2).transform.GetComponent<Button>().interactable = false;
				}

                if (cards.getMatchCardCount(Cards.MatchCards.ALL_TURN_PLAY) > 0)
                {
                    transform.GetChild(3).transform.GetComponent<Button>().interactable = true;
				} 
				else
                {
                    transform.GetChild(3).transform.GetComponent<Button>().interactable = false;
				}

                break;
		// The bowling layout has the same slot order as role 1 in MatchCardCountTextSet.
		case 1:

                if (cards.getMatchCardCount(Cards.MatchCards.GREEN_INCREASE_BOWLING) > 0)
                {
                    transform.GetChild(0).transform.GetComponent<Button>().interactable = true;
				} 
				else
                {
                    transform.GetChild(0).transform.GetComponent<Button>().interactable = false;
				}

                if (cards.getMatchCardCount(Cards.MatchCards.RED_DECREASE_BOWLING) > 0)
                {
                    transform.GetChild(1).transform.GetComponent<Button>().interactable = true;
				} 
				else
                {
                    transform.GetChild(1).transform.GetComponent<Button>().interactable = false;
				}

                if (cards.getMatchCardCount(Cards.MatchCards.CV_BOOST_BOWLING) > 0)
                {
                    transform.GetChild(2).transform.GetComponent<Button>().interactable = true;
				} 
				else
                {
                    transform.GetChild(2).transform.GetComponent<Button>().interactable = false;
				}

                if (cards.getMatchCardCount(Cards.MatchCards.ALL_TURN_PLAY) > 0)
                {
                    transform.GetChild(3).transform.GetComponent<Button>().interactable = true;
				} 
				else
                {
                    transform.GetChild(3).transform.GetComponent<Button>().interactable = false;
				}
                break;

		// All seven slots, with the same card order as the role 2 branch of MatchCardCountTextSet.
		case 2:

                if (cards.getMatchCardCount(Cards.MatchCards.CV_BOOST_BATTING) > 0)
                {
                    transform.GetChild(0).transform.GetComponent<Button>().interactable = true;
				} 
				else
                {
                    transform.GetChild(0).transform.GetComponent<Button>().interactable = false;
				}

                if (cards.getMatchCardCount(Cards.MatchCards.POWER_BOOST_BATTING) > 0)
                {
                    transform.GetChild(1).transform.GetComponent<Button>().interactable = true;
				} 
				else
                {
                    transform.GetChild(1).transform.GetComponent<Button>().interactable = false;
				}

                if (cards.getMatchCardCount(Cards.MatchCards.CONTACT_BALL_SPEED_BATTING) > 0)
                {
                    transform.GetChild(2).transform.GetComponent<Button>().interactable = true;
				} 
				else
                {
                    transform.GetChild(2).transform.GetComponent<Button>().interactable = false;
				}

                if (cards.getMatchCardCount(Cards.MatchCards.GREEN_INCREASE_BOWLING) > 0)
                {
                    transform.GetChild(3).transform.GetComponent<Button>().interactable = true;
				} 
				else
                {
                    transform.GetChild(3).transform.GetComponent<Button>().interactable = false;
				}

                if (cards.getMatchCardCount(Cards.MatchCards.RED_DECREASE_BOWLING) > 0)
                {
                    transform.GetChild(4).transform.GetComponent<Button>().interactable = true;
				} 
				else
                {
                    transform.GetChild(4).transform.GetComponent<Button>().interactable = false;
				}

                if (cards.getMatchCardCount(Cards.MatchCards.CV_BOOST_BOWLING) > 0)
                {
                    transform.GetChild(5).transform.GetComponent<Button>().interactable = true;
				} 
				else
                {
                    transform.GetChild(5).transform.GetComponent<Button>().interactable = false;
				}

                if (cards.getMatchCardCount(Cards.MatchCards.ALL_TURN_PLAY) > 0)
                {
                    transform.GetChild(6).transform.GetComponent<Button>().interactable = true;
				} 
				else
                {
                    transform.GetChild(6).transform.GetComponent<Button>().interactable = false;
				}
                break;
		}
	}

	/// <summary>
	/// Fills the header Text at descriptionPanel child 1 with the card's name in upper case. The
	/// body Text at child 0 is filled separately by SetMatchCardDescription.
	/// </summary>
	public void SetMatchCardDescriptionHeader (Cards.MatchCards Mcard)
	{
		descriptionPanel.transform.GetChild (1).transform.GetComponent <Text> ().text =
				DataManager.instance.inventory.cards.getMatchCardName (Mcard).ToUpper ();
	}

	/// <summary>
	/// Fills the body Text at descriptionPanel child 0. The None handler also calls this with NONE,
	/// so this lookup is reached with that value too.
	/// </summary>
	public void SetMatchCardDescription (Cards.MatchCards Mcard)
	{
		descriptionPanel.transform.GetChild (0).transform.GetComponent <Text> ().text =
				DataManager.instance.inventory.cards.getMatchCardDescription (Mcard);
	}

	/// <summary>
	/// Returns true when at least one of the card is owned and stores the same answer in
	/// isMatchCardAvailable. A count of 0 or less gives false.
	/// </summary>
	public bool CheckIfMatchCardAvailable (Cards.MatchCards matchCard)
	{
        if (cards.getMatchCardCount(matchCard) > 0)
        {
			this.isMatchCardAvailable = true;
			return true;
		}
		this.isMatchCardAvailable = false;
		return false;
	}

	/// <summary>
	/// Chooses one of three button states. An owned card that page1Script does not report as
	/// selected shows Equip, an owned card that is already selected shows UnEquip, and an unowned
	/// card shows Buy.
	/// </summary>
	public void SetButtons_Equip_UnEquip_Buy (Cards.MatchCards matchCard)
	{
		// Ownership is checked first, so an unowned card shows Buy even when it is the selected
		// one.
		if (CheckIfMatchCardAvailable (matchCard)) {
			// The comparison uses the enum value returned by page1Script's GetSelectedMatchCard,
			// not the matchCardSelected integer this class writes.
			if (this.MatchPreUIPanel.GetComponent<page1Script> ().GetSelectedMatchCard () != matchCard) {
				this.isMatchCardEquiped = false;
				this.EquipButton.SetActive (true);
				this.UnEquipButton.SetActive (false);
				this.BuyButton.SetActive (false);
			} else {
				this.isMatchCardEquiped = true;
				this.EquipButton.SetActive (false);
				this.UnEquipButton.SetActive (true);
				this.BuyButton.SetActive (false);
			}
		} else {
			this.isMatchCardEquiped = false;
			this.EquipButton.SetActive (false);
			this.UnEquipButton.SetActive (false);
			this.BuyButton.SetActive (true);
		}
	}

	/// <summary>
	/// Hides the glow (slot child 3) of every slot the role uses: roles 0 and 1 clear the same four
	/// slots, and role 2 clears all seven. The tap handlers call this before
	/// SelectedMatchCardGlowSet so that only the new glow stays lit.
	/// </summary>
	public void SelectedMatchCardGlowReset ()
	{
		switch (this.playingRole) {
		case 0:
                transform.GetChild(0).transform.GetChild(3).gameObject.SetActive(false);
                transform.GetChild(1).transform.GetChild(3).gameObject.SetActive(false);
                transform.GetChild(2).transform.GetChild(3).gameObject.SetActive(false);
                transform.GetChild(3).transform.GetChild(3).gameObject.SetActive(false);
				break;
		case 1:
                transform.GetChild(0).transform.GetChild(3).gameObject.SetActive(false);
                transform.GetChild(1).transform.GetChild(3).gameObject.SetActive(false);
                transform.GetChild(2).transform.GetChild(3).gameObject.SetActive(false);
                transform.GetChild(3).transform.GetChild(3).gameObject.SetActive(false);
				break;
		case 2:
                transform.GetChild(0).transform.GetChild(3).gameObject.SetActive(false);
                transform.GetChild(1).transform.GetChild(3).gameObject.SetActive(false);
                transform.GetChild(2).transform.GetChild(3).gameObject.SetActive(false);
                transform.GetChild(3).transform.GetChild(3).gameObject.SetActive(false);
                transform.GetChild(4).transform.GetChild(3).gameObject.SetActive(false);
                transform.GetChild(5).transform.GetChild(3).gameObject.SetActive(false);
                transform.GetChild(6).transform.GetChild(3).gameObject.SetActive(false);
				break;
		}
	}

	/// <summary>
	/// Lights the glow on the slot that holds the given card in the current role's layout. A card
	/// outside that layout lights nothing; for example, GREEN_INCREASE_BOWLING in role 0, or NONE
	/// in any role.
	/// </summary>
	public void SelectedMatchCardGlowSet (Cards.MatchCards matchCard)
	{
		switch (this.playingRole) {
		case 0:
			switch (matchCard) {
			case Cards.MatchCards.CV_BOOST_BATTING:
                    transform.GetChild(0).transform.GetChild(3).gameObject.SetActive(true);
					break;
			case Cards.MatchCards.POWER_BOOST_BATTING:
                    transform.GetChild(1).transform.GetChild(3).gameObject.SetActive(true);
					break;
			case Cards.MatchCards.CONTACT_BALL_SPEED_BATTING:
                    transform.GetChild(2).transform.GetChild(3).gameObject.SetActive(true);
					break;
			// ALL_TURN_PLAY is in slot 3 here and in role 1, but in slot 6 in role 2.
			case Cards.MatchCards.ALL_TURN_PLAY:
					transform.GetChild (3).transform.GetChild (3).gameObject.SetActive (true);
					break;
			}
			break;
		case 1:
			switch (matchCard) {
			case Cards.MatchCards.GREEN_INCREASE_BOWLING:
                    transform.GetChild(0).transform.GetChild(3).gameObject.SetActive(true);
					break;
			case Cards.MatchCards.RED_DECREASE_BOWLING:
                    transform.GetChild(1).transform.GetChild(3).gameObject.SetActive(true);
					break;
			case Cards.MatchCards.CV_BOOST_BOWLING:
                    transform.GetChild(2).transform.GetChild(3).gameObject.SetActive(true);
					break;
			case Cards.MatchCards.ALL_TURN_PLAY:
					transform.GetChild (3).transform.GetChild (3).gameObject.SetActive (true);
					break;
			}
			break;
		case 2:
			switch (matchCard) {
			case Cards.MatchCards.CV_BOOST_BATTING:
                    transform.GetChild(0).transform.GetChild(3).gameObject.SetActive(true);
					break;
			case Cards.MatchCards.POWER_BOOST_BATTING:
                    transform.GetChild(1).transform.GetChild(3).gameObject.SetActive(true);
					break;
			case Cards.MatchCards.CONTACT_BALL_SPEED_BATTING:
                    transform.GetChild(2).transform.GetChild(3).gameObject.SetActive(true);
					break;
			case Cards.MatchCards.GREEN_INCREASE_BOWLING:
                    transform.GetChild(3).transform.GetChild(3).gameObject.SetActive(true);
					break;
			case Cards.MatchCards.RED_DECREASE_BOWLING:
                    transform.GetChild(4).transform.GetChild(3).gameObject.SetActive(true);
					break;
			case Cards.MatchCards.CV_BOOST_BOWLING:
                    transform.GetChild(5).transform.GetChild(3).gameObject.SetActive(true);
					break;
			case Cards.MatchCards.ALL_TURN_PLAY:
					transform.GetChild (6).transform.GetChild (3).gameObject.SetActive (true);
					break;
			}
			break;
		}
	}
	/// <summary>
	/// Tap handler for CV_BOOST_BATTING. It stores the value 1 on page1Script, opens and fills the
	/// description panel, shows the price, moves the glow, chooses the equip, unequip or buy
	/// button, and then logs. The stored value is fixed for each handler and does not depend on
	/// playingRole.
	/// </summary>
	public void MatchCardSelectButton1Action ()
	{
		this.MatchPreUIPanel.GetComponent<page1Script> ().matchCardSelected = 1;
		this.descriptionPanel.SetActive (true);
		this.SetMatchCardDescription (Cards.MatchCards.CV_BOOST_BATTING);
		this.SetMatchCardDescriptionHeader (Cards.MatchCards.CV_BOOST_BATTING);
		// Price is read through DataManager rather than the cached cards; ToUpper affects only
		// letters in the formatted price.
		cardPriceText.text = DataManager.instance.inventory.cards.
				getMatchCardPrice (Cards.MatchCards.CV_BOOST_BATTING).ToString ().ToUpper ();
		// Reset must come before set; reversing the two calls would clear the glow that was just
		// lit.
		this.SelectedMatchCardGlowReset ();
		this.SelectedMatchCardGlowSet (Cards.MatchCards.CV_BOOST_BATTING);
		this.SetButtons_Equip_UnEquip_Buy (Cards.MatchCards.CV_BOOST_BATTING);
                // Logs two events per tap. The first is a general Cards event whose value is the
                // card's display name with a leading space. The second is a CARD_TAP_DRAWER event
                // whose value is the enum name as a fixed string, so renaming an enum member does
                // not change that logged value.
                CCAnalytics.Instance.logEventWithParams(CC_EVENTS.Cards.ToString(), new System.Collections.Generic.Dictionary<string, string>() { { "Match Card Selection Drawer->Card Tap on", " " + DataManager.instance.inventory.cards.getMatchCardName(Cards.MatchCards.CV_BOOST_BATTING) } });
        CCAnalytics.Instance.logEventWithParams(CC_EVENTS_CARDS.CARD_TAP_DRAWER.ToString(), new System.Collections.Generic.Dictionary<string, string>() { { "Match Card Name", "CV_BOOST_BATTING" } });

	}
		

	/// <summary>
	/// Same sequence as the CV_BOOST_BATTING handler, for POWER_BOOST_BATTING with the value 2.
	/// </summary>
	public void MatchCardSelectButton2Action ()
	{
		this.MatchPreUIPanel.GetComponent<page1Script> ().matchCardSelected = 2;
		this.descriptionPanel.SetActive (true);
		this.SetMatchCardDescription (Cards.MatchCards.POWER_BOOST_BATTING);
		this.SetMatchCardDescriptionHeader (Cards.MatchCards.POWER_BOOST_BATTING);
		cardPriceText.text = DataManager.instance.inventory.cards.
				getMatchCardPrice (Cards.MatchCards.POWER_BOOST_BATTING).ToString ().ToUpper ();
		this.SelectedMatchCardGlowReset ();
		this.SelectedMatchCardGlowSet (Cards.MatchCards.POWER_BOOST_BATTING);
		this.SetButtons_Equip_UnEquip_Buy (Cards.MatchCards.POWER_BOOST_BATTING);
                CCAnalytics.Instance.logEventWithParams(CC_EVENTS.Cards.ToString(), new System.Collections.Generic.Dictionary<string, string>() { { "Match Card Selection Drawer->Card Tap on", " " + DataManager.instance.inventory.cards.getMatchCardName(Cards.MatchCards.POWER_BOOST_BATTING) } });
        CCAnalytics.Instance.logEventWithParams(CC_EVENTS_CARDS.CARD_TAP_DRAWER.ToString(), new System.Collections.Generic.Dictionary<string, string>() { { "Match Card Name", "POWER_BOOST_BATTING" } });

	}

	/// <summary>
	/// Same sequence for CONTACT_BALL_SPEED_BATTING with the value 3, ending at the button choice.
	/// </summary>
	public void MatchCardSelectButton3Action ()
	{
		this.MatchPreUIPanel.GetComponent<page1Script> ().matchCardSelected = 3;
		this.descriptionPanel.SetActive (true);
		this.SetMatchCardDescription (Cards.MatchCards.CONTACT_BALL_SPEED_BATTING);
		this.SetMatchCardDescriptionHeader (Cards.MatchCards.CONTACT_BALL_SPEED_BATTING);
        cardPriceText.text = DataManager.instance.inventory.cards.
               getMatchCardPrice(Cards.MatchCards.CONTACT_BALL_SPEED_BATTING).ToString().ToUpper();
		this.SelectedMatchCardGlowReset ();
		this.SelectedMatchCardGlowSet (Cards.MatchCards.CONTACT_BALL_SPEED_BATTING);
		this.SetButtons_Equip_UnEquip_Buy (Cards.MatchCards.CONTACT_BALL_SPEED_BATTING);
	}

	/// <summary>
	/// Same sequence for GREEN_INCREASE_BOWLING with the value 4. In role 0 no slot holds this
	/// card, so the glow reset leaves nothing lit.
	/// </summary>
	public void MatchCardSelectButton4Action ()
	{
		this.MatchPreUIPanel.GetComponent<page1Script> ().matchCardSelected = 4;
		this.descriptionPanel.SetActive (true);
		this.SetMatchCardDescription (Cards.MatchCards.GREEN_INCREASE_BOWLING);
		this.SetMatchCardDescriptionHeader (Cards.MatchCards.GREEN_INCREASE_BOWLING);
		cardPriceText.text = DataManager.instance.inventory.cards.
				getMatchCardPrice (Cards.MatchCards.GREEN_INCREASE_BOWLING).ToString ().ToUpper ();
		this.SelectedMatchCardGlowReset ();
		this.SelectedMatchCardGlowSet (Cards.MatchCards.GREEN_INCREASE_BOWLING);
		this.SetButtons_Equip_UnEquip_Buy (Cards.MatchCards.GREEN_INCREASE_BOWLING);
                CCAnalytics.Instance.logEventWithParams(CC_EVENTS.Cards.ToString(), new System.Collections.Generic.Dictionary<string, string>() { { "Match Card Selection Drawer->Card Tap on", " " + DataManager.instance.inventory.cards.getMatchCardName(Cards.MatchCards.GREEN_INCREASE_BOWLING) } });
        CCAnalytics.Instance.logEventWithParams(CC_EVENTS_CARDS.CARD_TAP_DRAWER.ToString(), new System.Collections.Generic.Dictionary<string, string>() { { "Match Card Name", "GREEN_INCREASE_BOWLING" } });

	}

	/// <summary>
	/// Same sequence for RED_DECREASE_BOWLING with the value 5; its glow is slot 1 in role 1 and
	/// slot 4 in role 2.
	/// </summary>
	public void MatchCardSelectButton5Action ()
	{
		this.MatchPreUIPanel.GetComponent<page1Script> ().matchCardSelected = 5;
		this.descriptionPanel.SetActive (true);
		this.SetMatchCardDescription (Cards.MatchCards.RED_DECREASE_BOWLING);
		this.SetMatchCardDescriptionHeader (Cards.MatchCards.RED_DECREASE_BOWLING);
		cardPriceText.text = DataManager.instance.inventory.cards.
				getMatchCardPrice (Cards.MatchCards.RED_DECREASE_BOWLING).ToString ().ToUpper ();
		this.SelectedMatchCardGlowReset ();
		this.SelectedMatchCardGlowSet (Cards.MatchCards.RED_DECREASE_BOWLING);
		this.SetButtons_Equip_UnEquip_Buy (Cards.MatchCards.RED_DECREASE_BOWLING);
                CCAnalytics.Instance.logEventWithParams(CC_EVENTS.Cards.ToString(), new System.Collections.Generic.Dictionary<string, string>() { { "Match Card Selection Drawer->Card Tap on", " " + DataManager.instance.inventory.cards.getMatchCardName(Cards.MatchCards.RED_DECREASE_BOWLING) } });
        CCAnalytics.Instance.logEventWithParams(CC_EVENTS_CARDS.CARD_TAP_DRAWER.ToString(), new System.Collections.Generic.Dictionary<string, string>() { { "Match Card Name", "RED_DECREASE_BOWLING" } });

	}

	/// <summary>
	/// Same sequence for CV_BOOST_BOWLING with the value 6; its glow is slot 2 in role 1 and slot 5
	/// in role 2.
	/// </summary>
	public void MatchCardSelectButton6Action ()
	{
		this.MatchPreUIPanel.GetComponent<page1Script> ().matchCardSelected = 6;
		
            this.descriptionPanel.SetActive (true);
		this.SetMatchCardDescription (Cards.MatchCards.CV_BOOST_BOWLING);
		this.SetMatchCardDescriptionHeader (Cards.MatchCards.CV_BOOST_BOWLING);
		cardPriceText.text = DataManager.instance.inventory.cards.
				getMatchCardPrice (Cards.MatchCards.CV_BOOST_BOWLING).ToString ().ToUpper ();
		this.SelectedMatchCardGlowReset ();
		this.SelectedMatchCardGlowSet (Cards.MatchCards.CV_BOOST_BOWLING);
		this.SetButtons_Equip_UnEquip_Buy (Cards.MatchCards.CV_BOOST_BOWLING);
                CCAnalytics.Instance.logEventWithParams(CC_EVENTS.Cards.ToString(), new System.Collections.Generic.Dictionary<string, string>() { { "Match Card Selection Drawer->Card Tap on", " " + DataManager.instance.inventory.cards.getMatchCardName(Cards.MatchCards.CV_BOOST_BOWLING) } });
        CCAnalytics.Instance.logEventWithParams(CC_EVENTS_CARDS.CARD_TAP_DRAWER.ToString(), new System.Collections.Generic.Dictionary<string, string>() { { "Match Card Name", "CV_BOOST_BOWLING" } });

	}

	/// <summary>
	/// Same sequence for ALL_TURN_PLAY with the value 7; its glow is slot 3 in roles 0 and 1 and
	/// slot 6 in role 2.
	/// </summary>
	public void MatchCardSelectButton7Action ()
	{
		this.MatchPreUIPanel.GetComponent<page1Script> ().matchCardSelected = 7;
		this.descriptionPanel.SetActive (true);
		this.SetMatchCardDescription (Cards.MatchCards.ALL_TURN_PLAY);
		this.SetMatchCardDescriptionHeader (Cards.MatchCards.ALL_TURN_PLAY);
		cardPriceText.text = DataManager.instance.inventory.cards.
				getMatchCardPrice (Cards.MatchCards.ALL_TURN_PLAY).ToString ().ToUpper ();
		this.SelectedMatchCardGlowReset ();
		this.SelectedMatchCardGlowSet (Cards.MatchCards.ALL_TURN_PLAY);
		this.SetButtons_Equip_UnEquip_Buy (Cards.MatchCards.ALL_TURN_PLAY);
                CCAnalytics.Instance.logEventWithParams(CC_EVENTS.Cards.ToString(), new System.Collections.Generic.Dictionary<string, string>() { { "Match Card Selection Drawer->Card Tap on", " " + DataManager.instance.inventory.cards.getMatchCardName(Cards.MatchCards.ALL_TURN_PLAY) } });
        CCAnalytics.Instance.logEventWithParams(CC_EVENTS_CARDS.CARD_TAP_DRAWER.ToString(), new System.Collections.Generic.Dictionary<string, string>() { { "Match Card Name", "ALL_TURN_PLAY" } });
	}

	/// <summary>
	/// Clears the choice by writing 0, the same value Awake sets, then hides the description panel
	/// and fills its texts for NONE. The glow, price text and the three action buttons keep their
	/// previous state, and only the CARD_TAP_DRAWER event is logged.
	/// </summary>
	public void MatchCardSelectButtonNoneAction ()
	{
		this.MatchPreUIPanel.GetComponent<page1Script> ().matchCardSelected = 0;
		this.descriptionPanel.SetActive (false);
		this.SetMatchCardDescription (Cards.MatchCards.NONE);
		this.SetMatchCardDescriptionHeader (Cards.MatchCards.NONE);
       CCAnalytics.Instance.logEventWithParams(CC_EVENTS_CARDS.CARD_TAP_DRAWER.ToString(), new System.Collections.Generic.Dictionary<string, string>() { { "Match Card Name", "NONE" } });

	}
}
