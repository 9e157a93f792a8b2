/*
 * Runs a pre-match card screen. It shows the match-card panel for the player's playing role, lets
 * the player buy the selected card with coins after a confirmation popup, and lets them equip or
 * unequip it, passing each choice on to MatchSim. Most actions depend on matchCardSelected: 0
 * means no card and 1 to 7 name the seven match cards, always in the same order in
 * BuyButtonAction, PopUpOkButton and EquipButton. The buy path is BuyButtonAction, then DoBuy,
 * then either the confirmation panel (whose OK button runs PopUpOkButton) or the timed "Not Enough
 * Coin" notification. Other scripts reach the component through the static Instance.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;

public class page1Script : MonoBehaviour {

    /// <summary>
    /// Assigned in the constructor and exposed through Instance.
    /// </summary>
    private static page1Script instance;
    /// <summary>
    /// The Batsman and Bowler panel variants are used for roles 0 and 1, and MatchCardPanel and
    /// ActiveCardPanel for role 2.
    /// </summary>
    public GameObject ActiveCard,MatchCard,CardPanel,MatchCardPanel,ActiveCardPanel,MatchCardPanelBatsman,MatchCardPanelBowler,ActiveCardPanelBatsman,ActiveCardPanelBowler;
    /// <summary>
    /// Makes the slide-in animator triggers in ActiveCardButtonAction fire only on the first press
    /// after InitialSetUp.
    /// </summary>
    bool buttonPressFirstTime;
    /// <summary>
    /// ButtonSprite1 to ButtonSprite7 match matchCardSelected values 1 to 7 in EquipButton, and
    /// ButtonSpriteNone is shown for 0 and after unequipping.
    /// </summary>
    public Sprite ButtonSprite1,ButtonSprite2, ButtonSprite3, ButtonSprite4, ButtonSprite5, ButtonSprite6, ButtonSprite7, ButtonSpriteNone;
    /// <summary>
    /// These three buttons are switched as a group, so at most one of them is shown after any
    /// method here runs.
    /// </summary>
    public GameObject EquipBtn,UnEquipBtn,BuyBtn;
    public Text playerCoinText;
    /// <summary>
    /// Shows the sprite of the currently equipped match card.
    /// </summary>
    public Image MatchCardImage;
    /// <summary>
    /// GetMatchCardUseInfo and GetActiveCardUseInfo read the third child of these buttons.
    /// </summary>
    public GameObject MatchCardButton,ActiveCardButton;

    bool slideInDone;
    public bool activeCardUsing;

    /// <summary>
    /// Cached from the career in InitialSetUp: 0 picks the batsman panels, 1 the bowler panels, 2
    /// the combined panels, and any other value shows none of them.
    /// </summary>
    int playingRole;
    /// <summary>
    /// 0 means no card and 1 to 7 map to CV_BOOST_BATTING, POWER_BOOST_BATTING,
    /// CONTACT_BALL_SPEED_BATTING, GREEN_INCREASE_BOWLING, RED_DECREASE_BOWLING, CV_BOOST_BOWLING
    /// and ALL_TURN_PLAY. This class only resets it to 0, so the card buttons outside this class
    /// set it.
    /// </summary>
    public int matchCardSelected;
    public Cards.ActiveCards selectedActiveCard=Cards.ActiveCards.NONE;
    /// <summary>
    /// Written only through SetMatchCard and read back through GetSelectedMatchCard.
    /// </summary>
    public Cards.MatchCards selectedMatchCard= Cards.MatchCards.NONE;

    float tempTimeScale;

    /// <summary>
    /// Taken from the DataManager inventory in InitialSetUp, so purchases made through it change
    /// the inventory's card counts.
    /// </summary>
    public Cards cards;

    public static page1Script Instance
    {
        get
        {
            return instance;
        }
    }

    /// <summary>
    /// Setting the field here rather than in Awake makes Instance point at the most recently
    /// constructed component, before Start has run.
    /// </summary>
    public page1Script()
    {
        instance = this;
    }

    // Use this for initialization
    void Start () {
        // All screen state is reset here, once, when the component starts.
        InitialSetUp();
    }

    void InitialSetUp()
    {
        cards = DataManager.instance.inventory.cards;
        buttonPressFirstTime=false;
        notificationActive = false;
        slideInDone=false;
        playingRole = DataManager.instance.playerCareer.playingRole;
        selectedMatchCard = Cards.MatchCards.NONE;
        selectedActiveCard = Cards.ActiveCards.NONE;
        matchCardSelected = 0;
        // All six panels are hidden first so that, after the role switch, exactly one match panel
        // is visible for roles 0 to 2.
        MatchCardPanel.SetActive(false);
        ActiveCardPanel.SetActive(false);
        MatchCardPanelBatsman.SetActive(false);
        ActiveCardPanelBatsman.SetActive(false);
        MatchCardPanelBowler.SetActive(false);
        ActiveCardPanelBowler.SetActive(false);

        // Shows the current coin balance. The same line is repeated after each purchase.
        playerCoinText.text = DataManager.instance.playerCareer.money.ToString().ToUpper();
        switch (playingRole)
        {
            case 0:
                MatchCardPanelBatsman.SetActive(true);
                ActiveCardPanelBatsman.SetActive(false);
                break;
            case 1:
                MatchCardPanelBowler.SetActive(true);
                ActiveCardPanelBowler.SetActive(false);
                break;
            case 2:
                MatchCardPanel.SetActive(true);
                ActiveCardPanel.SetActive(false);
                break;
        }
        
        // Hides the description box, which is the first child of this object's third child, and
        // fills its Text child with the NONE match-card description. This depends on the child
        // order in the scene hierarchy.
        transform.GetChild(2).transform.GetChild(0).gameObject.SetActive(false);
        transform.GetChild(2).transform.GetChild(0).transform.GetChild(0).GetComponent<Text>().text = DataManager.instance.inventory.cards.getMatchCardDescription(Cards.MatchCards.NONE);
        // The screen opens with no Equip, UnEquip or Buy button until a card is chosen.
        Buttons_Equip_UnEquip_Buy_Initialize();
    }

    // Equip - UnEquip - Buy Behavior
    public void Buttons_Equip_UnEquip_Buy_Initialize()
    {
        // Hides all three buttons. Buttons_Equip_UnEquip_Buy_Reset then has nothing to toggle
        // until one of them is shown again.
        EquipBtn.SetActive(false);
        UnEquipBtn.SetActive(false);
        BuyBtn.SetActive(false);
    }

    public void Buttons_Equip_UnEquip_Buy_Reset()
    {
        // Swaps Equip and UnEquip: a visible Equip becomes UnEquip, and a visible UnEquip becomes
        // Equip. If neither is active in the hierarchy (for example only Buy is showing, or the
        // parent is inactive), nothing changes.
        if (EquipBtn.activeInHierarchy)
        {
            EquipBtn.SetActive(false);
            UnEquipBtn.SetActive(true);
            BuyBtn.SetActive(false);
        }
        else if(UnEquipBtn.activeInHierarchy)
        {
            EquipBtn.SetActive(true);
            UnEquipBtn.SetActive(false);
            BuyBtn.SetActive(false);
        }
    }

    public void MatchCardButtonAction()
    {
    }

    public void ActiveCardButtonAction()
    {
        // The three animator triggers slide the card UI into place. Later presses skip them and
        // only swap the panels below.
        if (!buttonPressFirstTime)
        {
            buttonPressFirstTime = true;
            ActiveCard.GetComponent<Animator>().SetTrigger("ActiveCardTrigger");
            MatchCard.GetComponent<Animator>().SetTrigger("MatchCardTrigger");
            CardPanel.GetComponent<Animator>().SetTrigger("CardPanelTrigger");
        }

        // For the cached role, hides the match panel and shows the active panel instead.
        switch(playingRole)
        {
            case 0:
                MatchCardPanelBatsman.SetActive(false);
                ActiveCardPanelBatsman.SetActive(true);
                break;
            case 1:
                MatchCardPanelBowler.SetActive(false);
                ActiveCardPanelBowler.SetActive(true);
                break;
            case 2:
                MatchCardPanel.SetActive(false);
                ActiveCardPanel.SetActive(true);
                break;
        }
        // Clears the description box the same way InitialSetUp does, but with the NONE active-card
        // description.
        transform.GetChild(2).transform.GetChild(0).gameObject.SetActive(false);
        transform.GetChild(2).transform.GetChild(0).transform.GetChild(0).GetComponent<Text>().text = DataManager.instance.inventory.cards.getActiveCardDescription(Cards.ActiveCards.NONE);
    }

    public void ShopButtonAction()
    {
        // The canvas is shown before its ShopCardScript is touched. cardTracker is set to 1 before
        // CardCountTextSet runs, so the counts are drawn for that tracker value.
        ShopCardCanvas.SetActive(true);
        ShopCardCanvas.transform.GetChild(0).GetComponent<ShopCardScript>().cardTracker = 1;
        ShopCardCanvas.transform.GetChild(0).GetComponent<ShopCardScript>().CardCountTextSet();
        CCAnalytics.Instance.logEvent(CC_EVENTS_CARDS.SHOP_BUTTON_PRE_MATCH_SHOP.ToString());
    }

    public GameObject ShopCardCanvas;

    /// <summary>
    /// Holds the time scale that was in effect before ShowNotification set it to 1, so Notification
    /// can restore it.
    /// </summary>
    float tempTimescale;

    public void ShowNotification()
    {
        // While a notification is running, further calls do nothing, so rapid repeated buys do not
        // stack coroutines or overwrite the saved time scale.
        if (!notificationActive)
        {
            tempTimescale = Time.timeScale;
            // WaitForSeconds runs on scaled time, so forcing the scale to 1 keeps the notification
            // timing working even if the game is paused at 0.
            Time.timeScale = 1;
            notificationActive = true;
            blurrBG.SetActive(true);

            StartCoroutine(Notification());
        }
    }

    public GameObject blurrBG;

    bool notificationActive;

    IEnumerator Notification()
    {
        // The timeline is a 0.3 s delay, the message shown for 1.5 s, then 0.5 s after hiding, so
        // the blur clears about 2.3 s after the call. Stopping the coroutine early, for example by
        // disabling the object, leaves notificationActive true and the time scale at 1.
        yield return new WaitForSeconds(0.3f);
        NotificationBarCenter.getInstance().showNotification("Not Enough Coin !");
        yield return new WaitForSeconds(1.5f);
        NotificationBarCenter.getInstance().hideNotification();
        yield return new WaitForSeconds(0.5f);
        // The blur is removed, the guard cleared and the saved time scale restored only at the
        // end, so ShowNotification stays blocked until then.
        blurrBG.SetActive(false);
        notificationActive = false;
        Time.timeScale = tempTimescale;
    }

    public GameObject batsmanCardpanelMatch;
    public GameObject bowlerCardpanelMatch;
    public GameObject allrounderCardPanelMatch;

    /// <summary>
    /// Unlike InitialSetUp, this reads the playing role live from the career rather than from the
    /// cached field. Each card slot is a child of the panel's first child. The slot's first child
    /// is a count badge, and that badge's first child is the count Text.
    /// </summary>
    public void CardCountTextReset()
    {
        switch (DataManager.instance.playerCareer.playingRole)
        {
            // The batsman panel has four slots, in order CV_BOOST_BATTING, POWER_BOOST_BATTING,
            // CONTACT_BALL_SPEED_BATTING and ALL_TURN_PLAY.
            case 0:
                ((batsmanCardpanelMatch.transform.GetChild(0).GetChild(0)).transform.GetChild(0).GetChild(0)).GetComponent<Text>().text = cards.getMatchCardCount(Cards.MatchCards.CV_BOOST_BATTING).ToString();
                ((batsmanCardpanelMatch.transform.GetChild(0).GetChild(1)).transform.GetChild(0).GetChild(0)).GetComponent<Text>().text = cards.getMatchCardCount(Cards.MatchCards.POWER_BOOST_BATTING).ToString();
                ((batsmanCardpanelMatch.transform.GetChild(0).GetChild(2)).transform.GetChild(0).GetChild(0)).GetComponent<Text>().text = cards.getMatchCardCount(Cards.MatchCards.CONTACT_BALL_SPEED_BATTING).ToString();
                ((batsmanCardpanelMatch.transform.GetChild(0).GetChild(3)).transform.GetChild(0).GetChild(0)).GetComponent<Text>().text = cards.getMatchCardCount(Cards.MatchCards.ALL_TURN_PLAY).ToString();

                // The badge is hidden when the count is below 1. A count of 0 still writes "0" to
                // the Text, but the badge holding it is inactive.
                if (cards.getMatchCardCount(Cards.MatchCards.CV_BOOST_BATTING) < 1)
                {
                    ((batsmanCardpanelMatch.transform.GetChild(0).GetChild(0)).transform.GetChild(0)).gameObject.SetActive(false);
                }
                else
                {
                    ((batsmanCardpanelMatch.transform.GetChild(0).GetChild(0)).transform.GetChild(0)).gameObject.SetActive(true);
                }

                if (cards.getMatchCardCount(Cards.MatchCards.POWER_BOOST_BATTING) < 1)
                {
                    ((batsmanCardpanelMatch.transform.GetChild(0).GetChild(1)).transform.GetChild(0)).gameObject.SetActive(false);
                }
                else
                {
                    ((batsmanCardpanelMatch.transform.GetChild(0).GetChild(1)).transform.GetChild(0)).gameObject.SetActive(true);
                }

                if (cards.getMatchCardCount(Cards.MatchCards.CONTACT_BALL_SPEED_BATTING) < 1)
                {
                    ((batsmanCardpanelMatch.transform.GetChild(0).GetChild(2)).transform.GetChild(0)).gameObject.SetActive(false);
                }
                else
                {
                    ((batsmanCardpanelMatch.transform.GetChild(0).GetChild(2)).transform.GetChild(0)).gameObject.SetActive(true);
                }

                if (cards.getMatchCardCount(Cards.MatchCards.ALL_TURN_PLAY) < 1)
                {
                    ((batsmanCardpanelMatch.transform.GetChild(0).GetChild(3)).transform.GetChild(0)).gameObject.SetActive(false);
                }
                else
                {
                    ((batsmanCardpanelMatch.transform.GetChild(0).GetChild(3)).transform.GetChild(0)).gameObject.SetActive(true);
                }
                break;
            // The bowler panel has four slots: GREEN_INCREASE_BOWLING, RED_DECREASE_BOWLING,
            // CV_BOOST_BOWLING and ALL_TURN_PLAY. ALL_TURN_PLAY sits in slot 3 on both single-role
            // panels.
            case 1:
                ((bowlerCardpanelMatch.transform.GetChild(0).GetChild(0)).transform.GetChild(0).GetChild(0)).GetComponent<Text>().text = cards.getMatchCardCount(Cards.MatchCards.GREEN_INCREASE_BOWLING).ToString();
                ((bowlerCardpanelMatch.transform.GetChild(0).GetChild(1)).transform.GetChild(0).GetChild(0)).GetComponent<Text>().text = cards.getMatchCardCount(Cards.MatchCards.RED_DECREASE_BOWLING).ToString();
                ((bowlerCardpanelMatch.transform.GetChild(0).GetChild(2)).transform.GetChild(0).GetChild(0)).GetComponent<Text>().text = cards.getMatchCardCount(Cards.MatchCards.CV_BOOST_BOWLING).ToString();
                ((bowlerCardpanelMatch.transform.GetChild(0).GetChild(3)).transform.GetChild(0).GetChild(0)).GetComponent<Text>().text = cards.getMatchCardCount(Cards.MatchCards.ALL_TURN_PLAY).ToString();
                // The same rule applies: a badge is shown only for a count of 1 or more.
                if (cards.getMatchCardCount(Cards.MatchCards.GREEN_INCREASE_BOWLING) < 1)
                {
                    ((bowlerCardpanelMatch.transform.GetChild(0).GetChild(0)).transform.GetChild(0)).gameObject.SetActive(false);
                }
                else
                {
                    ((bowlerCardpanelMatch.transform.GetChild(0).GetChild(0)).transform.GetChild(0)).gameObject.SetActive(true);
                }

                if (cards.getMatchCardCount(Cards.MatchCards.RED_DECREASE_BOWLING) < 1)
                {
                    ((bowlerCardpanelMatch.transform.GetChild(0).GetChild(1)).transform.GetChild(0)).gameObject.SetActive(false);
                }
                else
                {
                    ((bowlerCardpanelMatch.transform.GetChild(0).GetChild(1)).transform.GetChild(0)).gameObject.SetActive(true);
                }

                if (cards.getMatchCardCount(Cards.MatchCards.CV_BOOST_BOWLING) < 1)
                {
                    ((bowlerCardpanelMatch.transform.GetChild(0).GetChild(2)).transform.GetChild(0)).gameObject.SetActive(false);
                }
                else
                {
                    ((bowlerCardpanelMatch.transform.GetChild(0).GetChild(2)).transform.GetChild(0)).gameObject.SetActive(true);
                }

                if (cards.getMatchCardCount(Cards.MatchCards.ALL_TURN_PLAY) < 1)
                {
                    ((bowlerCardpanelMatch.transform.GetChild(0).GetChild(3)).transform.GetChild(0)).gameObject.SetActive(false);
                }
                else
                {
                    ((bowlerCardpanelMatch.transform.GetChild(0).GetChild(3)).transform.GetChild(0)).gameObject.SetActive(true);
                }
                break;
            // The combined panel has seven slots in the same order as matchCardSelected values 1
            // to 7. For example, slot index 4 shows RED_DECREASE_BOWLING, which is value 5.
            case 2:
                ((allrounderCardPanelMatch.transform.GetChild(0).GetChild(0)).transform.GetChild(0).GetChild(0)).GetComponent<Text>().text = cards.getMatchCardCount(Cards.MatchCards.CV_BOOST_BATTING).ToString();
                ((allrounderCardPanelMatch.transform.GetChild(0).GetChild(1)).transform.GetChild(0).GetChild(0)).GetComponent<Text>().text = cards.getMatchCardCount(Cards.MatchCards.POWER_BOOST_BATTING).ToString();
                ((allrounderCardPanelMatch.transform.GetChild(0).GetChild(2)).transform.GetChild(0).GetChild(0)).GetComponent<Text>().text = cards.getMatchCardCount(Cards.MatchCards.CONTACT_BALL_SPEED_BATTING).ToString();
                ((allrounderCardPanelMatch.transform.GetChild(0).GetChild(3)).transform.GetChild(0).GetChild(0)).GetComponent<Text>().text = cards.getMatchCardCount(Cards.MatchCards.GREEN_INCREASE_BOWLING).ToString();
                ((allrounderCardPanelMatch.transform.GetChild(0).GetChild(4)).transform.GetChild(0).GetChild(0)).GetComponent<Text>().text = cards.getMatchCardCount(Cards.MatchCards.RED_DECREASE_BOWLING).ToString();
                ((allrounderCardPanelMatch.transform.GetChild(0).GetChild(5)).transform.GetChild(0).GetChild(0)).GetComponent<Text>().text = cards.getMatchCardCount(Cards.MatchCards.CV_BOOST_BOWLING).ToString();
                ((allrounderCardPanelMatch.transform.GetChild(0).GetChild(6)).transform.GetChild(0).GetChild(0)).GetComponent<Text>().text = cards.getMatchCardCount(Cards.MatchCards.ALL_TURN_PLAY).ToString();
                
                // Each of the seven badges follows the count-below-1 rule.
                if (cards.getMatchCardCount(Cards.MatchCards.CV_BOOST_BATTING) < 1)
                {
                    ((allrounderCardPanelMatch.transform.GetChild(0).GetChild(0)).transform.GetChild(0)).gameObject.SetActive(false);
                }
                else
                {
                    ((allrounderCardPanelMatch.transform.GetChild(0).GetChild(0)).transform.GetChild(0)).gameObject.SetActive(true);
                }

                if (cards.getMatchCardCount(Cards.MatchCards.POWER_BOOST_BATTING) < 1)
                {
                    ((allrounderCardPanelMatch.transform.GetChild(0).GetChild(1)).transform.GetChild(0)).gameObject.SetActive(false);
                }
                else
                {
                    ((allrounderCardPanelMatch.transform.GetChild(0).GetChild(1)).transform.GetChild(0)).gameObject.SetActive(true);
                }

                if (cards.getMatchCardCount(Cards.MatchCards.CONTACT_BALL_SPEED_BATTING) < 1)
                {
                    ((allrounderCardPanelMatch.transform.GetChild(0).GetChild(2)).transform.GetChild(0)).gameObject.SetActive(false);
                }
                else
                {
                    ((allrounderCardPanelMatch.transform.GetChild(0).GetChild(2)).transform.GetChild(0)).gameObject.SetActive(true);
                }

                if (cards.getMatchCardCount(Cards.MatchCards.GREEN_INCREASE_BOWLING) < 1)
                {
                    ((allrounderCardPanelMatch.transform.GetChild(0).GetChild(3)).transform.GetChild(0)).gameObject.SetActive(false);
                }
                else
                {
                    ((allrounderCardPanelMatch.transform.GetChild(0).GetChild(3)).transform.GetChild(0)).gameObject.SetActive(true);
                }

                if (cards.getMatchCardCount(Cards.MatchCards.RED_DECREASE_BOWLING) < 1)
                {
                    ((allrounderCardPanelMatch.transform.GetChild(0).GetChild(4)).transform.GetChild(0)).gameObject.SetActive(false);
                }
                else
                {
                    ((allrounderCardPanelMatch.transform.GetChild(0).GetChild(4)).transform.GetChild(0)).gameObject.SetActive(true);
                }

                if (cards.getMatchCardCount(Cards.MatchCards.CV_BOOST_BOWLING) < 1)
                {
                    ((allrounderCardPanelMatch.transform.GetChild(0).GetChild(5)).transform.GetChild(0)).gameObject.SetActive(false);
                }
                else
                {
                    ((allrounderCardPanelMatch.transform.GetChild(0).GetChild(5)).transform.GetChild(0)).gameObject.SetActive(true);
                }

                if (cards.getMatchCardCount(Cards.MatchCards.ALL_TURN_PLAY) < 1)
                {
                    ((allrounderCardPanelMatch.transform.GetChild(0).GetChild(6)).transform.GetChild(0)).gameObject.SetActive(false);
                }
                else
                {
                    ((allrounderCardPanelMatch.transform.GetChild(0).GetChild(6)).transform.GetChild(0)).gameObject.SetActive(true);
                }
                break;
        }
    }

    public void PopUpOkButton()
    {
        // The card bought is chosen from matchCardSelected again here, not passed in from DoBuy.
        // The selection must therefore not change while the confirmation panel is open. A value of
        // 0 or outside 1 to 7 buys nothing but still runs the steps below.
        switch (matchCardSelected)
        {
            case 1:
                cards.buyMatchCard(Cards.MatchCards.CV_BOOST_BATTING);
                break;
            case 2:
                cards.buyMatchCard(Cards.MatchCards.POWER_BOOST_BATTING);
                break;
            case 3:
                cards.buyMatchCard(Cards.MatchCards.CONTACT_BALL_SPEED_BATTING);
                break;
            case 4:
                cards.buyMatchCard(Cards.MatchCards.GREEN_INCREASE_BOWLING);
                break;
            case 5:
                cards.buyMatchCard(Cards.MatchCards.RED_DECREASE_BOWLING);
                break;
            case 6:
                cards.buyMatchCard(Cards.MatchCards.CV_BOOST_BOWLING);
                break;
            case 7:
                cards.buyMatchCard(Cards.MatchCards.ALL_TURN_PLAY);
                break;
        }
        BuyConfirmationPanel.SetActive(false);
        // Counts and coins are re-read after the purchase so the panel shows the new inventory and
        // whatever change buyMatchCard made to money.
        CardCountTextReset();
        playerCoinText.text = DataManager.instance.playerCareer.money.ToString().ToUpper();
        // Equip is shown first on purpose. EquipButton ends with Buttons_Equip_UnEquip_Buy_Reset,
        // which sees Equip visible and flips it to UnEquip. A completed purchase therefore leaves
        // the card equipped with UnEquip showing.
        EquipBtn.SetActive(true);
        UnEquipBtn.SetActive(false);
        BuyBtn.SetActive(false);
        EquipButton();
    }

    public void PopUpCancelButton()
    {
        // Closing the popup does not change any selection or buttons.
        BuyConfirmationPanel.SetActive(false);
    }

    public void DoBuy(Cards.MatchCards matchCard)
    {
        // Only checks affordability; the purchase itself happens in PopUpOkButton. The comparison
        // is inclusive: with 100 coins and a price of 100, the confirmation panel opens, while 99
        // coins shows the notification.
        if (DataManager.instance.playerCareer.money >= cards.getMatchCardPrice(matchCard))
        {
            BuyConfirmationPanel.SetActive(true);
        }
        else
        {
            ShowNotification();
        }
    }

    // Buy the Match Card according to Card Button Selected
    public void BuyButtonAction()
    {
        // A value of 0 or outside 1 to 7 does nothing, so no popup or notification appears.
        switch (matchCardSelected)
        {
            case 1:
                DoBuy(Cards.MatchCards.CV_BOOST_BATTING);
                break;
            case 2:
                DoBuy(Cards.MatchCards.POWER_BOOST_BATTING);
                break;
            case 3:
                DoBuy(Cards.MatchCards.CONTACT_BALL_SPEED_BATTING);
                break;
            case 4:
                DoBuy(Cards.MatchCards.GREEN_INCREASE_BOWLING);
                break;
            case 5:
                DoBuy(Cards.MatchCards.RED_DECREASE_BOWLING);
                break;
            case 6:
                DoBuy(Cards.MatchCards.CV_BOOST_BOWLING);
                break;
            case 7:
                DoBuy(Cards.MatchCards.ALL_TURN_PLAY);
                break;
        }
    }

    // Equip the Match Card according to Card Button Selected
    public void EquipButton()
    {
        // In each case the sprite and selectedMatchCard are updated before
        // MatchSim.Instance.SetCard is called, so anything SetCard reads from this component
        // already holds the new card. Values outside 0 to 7 change nothing here but still reach
        // the button toggle below.
        switch (matchCardSelected)
        {
            case 0:
                MatchCardImage.GetComponent<Image>().sprite = ButtonSpriteNone;
                SetMatchCard(Cards.MatchCards.NONE);
                MatchSim.Instance.SetCard();
                break;
            case 1:
                MatchCardImage.GetComponent<Image>().sprite = ButtonSprite1;
                SetMatchCard(Cards.MatchCards.CV_BOOST_BATTING);
                MatchSim.Instance.SetCard();
                break;
            case 2:
                MatchCardImage.GetComponent<Image>().sprite = ButtonSprite2;
                SetMatchCard(Cards.MatchCards.POWER_BOOST_BATTING);
                MatchSim.Instance.SetCard();
                break;
            case 3:
                MatchCardImage.GetComponent<Image>().sprite = ButtonSprite3;
                SetMatchCard(Cards.MatchCards.CONTACT_BALL_SPEED_BATTING);
                MatchSim.Instance.SetCard();
                break;
            case 4:
                MatchCardImage.GetComponent<Image>().sprite = ButtonSprite4;
                SetMatchCard(Cards.MatchCards.GREEN_INCREASE_BOWLING);
                MatchSim.Instance.SetCard();
                break;
            case 5:
                MatchCardImage.GetComponent<Image>().sprite = ButtonSprite5;
                SetMatchCard(Cards.MatchCards.RED_DECREASE_BOWLING);
                MatchSim.Instance.SetCard();
                break;
            case 6:
                MatchCardImage.GetComponent<Image>().sprite = ButtonSprite6;
                SetMatchCard(Cards.MatchCards.CV_BOOST_BOWLING);
                MatchSim.Instance.SetCard();
                break;
            case 7:
                MatchCardImage.GetComponent<Image>().sprite = ButtonSprite7;
                SetMatchCard(Cards.MatchCards.ALL_TURN_PLAY);
                MatchSim.Instance.SetCard();
                break;
        }
        // Flips Equip to UnEquip, or UnEquip to Equip, depending on which button was visible.
        Buttons_Equip_UnEquip_Buy_Reset();
    }

    public void UnEquipButton()
    {
        // Does the same as EquipButton with matchCardSelected 0, but leaves matchCardSelected
        // unchanged, so Equip can re-equip the same card.
        MatchCardImage.GetComponent<Image>().sprite = ButtonSpriteNone;
        SetMatchCard(Cards.MatchCards.NONE);
        MatchSim.Instance.SetCard();
        Buttons_Equip_UnEquip_Buy_Reset();
    }

    public void ContinueButtonAction()
    {
        // The match continues through MatchSim. This component does not hide or reset itself here.
        MatchSim.Instance.onContinueCardSelection();
    }

    public void SetActiveCard(Cards.ActiveCards selectedACard)
    {
        selectedActiveCard = selectedACard;
    }

    public void SetMatchCard(Cards.MatchCards selectedMCard)
    {
        selectedMatchCard = selectedMCard;
    }

    public Cards.ActiveCards GetSelectedActiveCard()
    {
        return selectedActiveCard;
    }

    public Cards.MatchCards GetSelectedMatchCard()
    {
        return selectedMatchCard;
    }

    public bool GetMatchCardUseInfo()
    {
        // Returns true only when the third child of MatchCardButton is active in the hierarchy. It
        // is therefore false whenever the button or any of its parents is inactive, even if that
        // child is enabled.
        if (MatchCardButton.transform.GetChild(2).gameObject.activeInHierarchy)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    public bool GetActiveCardUseInfo()
    {
        // Applies the same third-child rule to ActiveCardButton.
        if (ActiveCardButton.transform.GetChild(2).gameObject.activeInHierarchy)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// Opened by DoBuy when the player can afford the card and closed by both popup buttons.
    /// </summary>
    public GameObject BuyConfirmationPanel;


    // Update is called once per frame
    void Update () {

    }
}
