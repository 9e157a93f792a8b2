/*
 * Drives the in-match card and minimap screens and builds the ball-outcome weights used by the
 * match simulation. The card side reads counts from the `cards` inventory, which ButtonCard
 * assigns before refreshing any panel. It shows them in per-role panels. Buying runs in two steps:
 * DoBuy checks coins and opens a confirmation, then PopUpOkButton buys the card chosen by
 * `cardSelected` and refreshes the labels. ButtonCard and ButtonMiniMap open the shared
 * MinimapPanel in card or field mode, and ButtonClose or ButtonContinue restore the drawer. On the
 * scoring side, initDensity turns a rating difference into a strike rate and average, then fills a
 * dictionary keyed by outcome with relative weights.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine.UI;
using UnityEngine.SocialPlatforms;
using UnityEngine.EventSystems;

public partial class MatchSim : MonoBehaviour {



    /// <summary>
    /// Rewrites the count label and badge of every card slot in one role panel. Each panel's child
    /// 0 holds the slots in card order. In each slot, child 0 is the badge and its child 0 is the
    /// Text. The label is written first, and a count below one then hides the badge. For example, a
    /// Not Out count of 0 leaves "0" in a hidden badge.
    /// </summary>
    public void CardCountTextReset()
    {
        int role = DataManager.instance.playerCareer.playingRole;
        // The panel is chosen only by checkUserBatting: 0 when the user bats, 1 when the user
        // bowls.
        if(checkUserBatting() == true)
        {
            role = 0;
        }
        else
        {
            role = 1;
        }

        switch(role)
        {
            // Batting slots 0, 1 and 2 hold Not Out, Gap Finder and Contact Boost.
            case 0:
                
                batsmanCardpanelActive.transform.GetChild(0).transform.GetChild(0).transform.GetChild(0).transform.GetChild(0)
                    .GetComponent<Text>().text = cards.getActiveCardCount(Cards.ActiveCards.NOTOUT_BATTING).ToString();

                batsmanCardpanelActive.transform.GetChild(0).transform.GetChild(1).transform.GetChild(0).transform.GetChild(0).
                GetComponent<Text>().text = cards.getActiveCardCount(Cards.ActiveCards.GAP_FINDER_BATTING).ToString();

                batsmanCardpanelActive.transform.GetChild(0).transform.GetChild(2).transform.GetChild(0).transform.GetChild(0).
                  GetComponent<Text>().text = cards.getActiveCardCount(Cards.ActiveCards.CONTACT_BOOST_BATTING).ToString();



                if (cards.getActiveCardCount(Cards.ActiveCards.NOTOUT_BATTING) < 1)
                {
                    batsmanCardpanelActive.transform.GetChild(0).transform.GetChild(0).transform.GetChild(0).gameObject.SetActive(false);
                }
                else
                {
                    batsmanCardpanelActive.transform.GetChild(0).transform.GetChild(0).transform.GetChild(0).gameObject.SetActive(true);
                }

                if (cards.getActiveCardCount(Cards.ActiveCards.GAP_FINDER_BATTING) < 1)
                {
                    batsmanCardpanelActive.transform.GetChild(0).transform.GetChild(1).transform.GetChild(0).gameObject.SetActive(false);
                }
                else
                {
                    batsmanCardpanelActive.transform.GetChild(0).transform.GetChild(1).transform.GetChild(0).gameObject.SetActive(true);
                }

                if (cards.getActiveCardCount(Cards.ActiveCards.CONTACT_BOOST_BATTING) < 1)
                {
                    batsmanCardpanelActive.transform.GetChild(0).transform.GetChild(2).transform.GetChild(0).gameObject.SetActive(false);
                }
                else
                {
                    batsmanCardpanelActive.transform.GetChild(0).transform.GetChild(2).transform.GetChild(0).gameObject.SetActive(true);
                }



                            break;

            // Bowling slots 0, 1 and 2 hold Perfect Accuracy Meter, Swing Boost and No Boundaries.
            case 1:


                bowlerCardpanelActive.transform.GetChild(0).transform.GetChild(0).transform.GetChild(0).transform.GetChild(0).
                    GetComponent<Text>().text = cards.getActiveCardCount(Cards.ActiveCards.PERFECT_ACCURACY_METER_BOWLING).ToString();

                bowlerCardpanelActive.transform.GetChild(0).transform.GetChild(1).transform.GetChild(0).transform.GetChild(0).
                    GetComponent<Text>().text = cards.getActiveCardCount(Cards.ActiveCards.SWING_BOOST_BOWLING).ToString();

                bowlerCardpanelActive.transform.GetChild(0).transform.GetChild(2).transform.GetChild(0).transform.GetChild(0).
                   GetComponent<Text>().text = cards.getActiveCardCount(Cards.ActiveCards.NO_BOUNDARIES_BOWLING).ToString();



                if (cards.getActiveCardCount(Cards.ActiveCards.PERFECT_ACCURACY_METER_BOWLING) < 1)
                {
                    bowlerCardpanelActive.transform.GetChild(0).transform.GetChild(0).transform.GetChild(0).gameObject.SetActive(false);
                }
                else
                {
                    bowlerCardpanelActive.transform.GetChild(0).transform.GetChild(0).transform.GetChild(0).gameObject.SetActive(true);
                }

                if (cards.getActiveCardCount(Cards.ActiveCards.SWING_BOOST_BOWLING) < 1)
                {
                    bowlerCardpanelActive.transform.GetChild(0).transform.GetChild(1).transform.GetChild(0).gameObject.SetActive(false);
                }
                else
                {
                    bowlerCardpanelActive.transform.GetChild(0).transform.GetChild(1).transform.GetChild(0).gameObject.SetActive(true);
                }

                if (cards.getActiveCardCount(Cards.ActiveCards.NO_BOUNDARIES_BOWLING) < 1)
                {
                    bowlerCardpanelActive.transform.GetChild(0).transform.GetChild(2).transform.GetChild(0).gameObject.SetActive(false);
                }
                else
                {
                    bowlerCardpanelActive.transform.GetChild(0).transform.GetChild(2).transform.GetChild(0).gameObject.SetActive(true);
                }
                            break;

            // The all-rounder panel carries all six cards: the batting cards in slots 0 to 2 and
            // the bowling cards in slots 3 to 5.
            case 2:

                allrounderCardPanelActive.transform.GetChild(0).transform.GetChild(0).transform.GetChild(0).transform.GetChild(0).
                    GetComponent<Text>().text = cards.getActiveCardCount(Cards.ActiveCards.NOTOUT_BATTING).ToString();

                allrounderCardPanelActive.transform.GetChild(0).transform.GetChild(1).transform.GetChild(0).transform.GetChild(0).
                GetComponent<Text>().text = cards.getActiveCardCount(Cards.ActiveCards.GAP_FINDER_BATTING).ToString();

                allrounderCardPanelActive.transform.GetChild(0).transform.GetChild(2).transform.GetChild(0).transform.GetChild(0).
                  GetComponent<Text>().text = cards.getActiveCardCount(Cards.ActiveCards.CONTACT_BOOST_BATTING).ToString();

                allrounderCardPanelActive.transform.GetChild(0).transform.GetChild(3).transform.GetChild(0).transform.GetChild(0).
                    GetComponent<Text>().text = cards.getActiveCardCount(Cards.ActiveCards.PERFECT_ACCURACY_METER_BOWLING).ToString();

                allrounderCardPanelActive.transform.GetChild(0).transform.GetChild(4).transform.GetChild(0).transform.GetChild(0).
                    GetComponent<Text>().text = cards.getActiveCardCount(Cards.ActiveCards.SWING_BOOST_BOWLING).ToString();

                allrounderCardPanelActive.transform.GetChild(0).transform.GetChild(5).transform.GetChild(0).transform.GetChild(0).
                   GetComponent<Text>().text = cards.getActiveCardCount(Cards.ActiveCards.NO_BOUNDARIES_BOWLING).ToString();



                if (cards.getActiveCardCount(Cards.ActiveCards.NOTOUT_BATTING) < 1)
                {
                    allrounderCardPanelActive.transform.GetChild(0).transform.GetChild(0).transform.GetChild(0).gameObject.SetActive(false);
                }
                else
                {
                    allrounderCardPanelActive.transform.GetChild(0).transform.GetChild(0).transform.GetChild(0).gameObject.SetActive(true);
                }

                if (cards.getActiveCardCount(Cards.ActiveCards.GAP_FINDER_BATTING) < 1)
                {
                    allrounderCardPanelActive.transform.GetChild(0).transform.GetChild(1).transform.GetChild(0).gameObject.SetActive(false);
                }
                else
                {
                    allrounderCardPanelActive.transform.GetChild(0).transform.GetChild(1).transform.GetChild(0).gameObject.SetActive(true);
                }

                if (cards.getActiveCardCount(Cards.ActiveCards.CONTACT_BOOST_BATTING) < 1)
                {
                    allrounderCardPanelActive.transform.GetChild(0).transform.GetChild(2).transform.GetChild(0).gameObject.SetActive(false);
                }
                else
                {
                    allrounderCardPanelActive.transform.GetChild(0).transform.GetChild(2).transform.GetChild(0).gameObject.SetActive(true);
                }
                if (cards.getActiveCardCount(Cards.ActiveCards.PERFECT_ACCURACY_METER_BOWLING) < 1)
                {
                    allrounderCardPanelActive.transform.GetChild(0).transform.GetChild(3).transform.GetChild(0).gameObject.SetActive(false);
                }
                else
                {
                    allrounderCardPanelActive.transform.GetChild(0).transform.GetChild(3).transform.GetChild(0).gameObject.SetActive(true);
                }

                if (cards.getActiveCardCount(Cards.ActiveCards.SWING_BOOST_BOWLING) < 1)
                {
                    allrounderCardPanelActive.transform.GetChild(0).transform.GetChild(4).transform.GetChild(0).gameObject.SetActive(false);
                }
                else
                {
                    allrounderCardPanelActive.transform.GetChild(0).transform.GetChild(4).transform.GetChild(0).gameObject.SetActive(true);
                }

                if (cards.getActiveCardCount(Cards.ActiveCards.NO_BOUNDARIES_BOWLING) < 1)
                {
                    allrounderCardPanelActive.transform.GetChild(0).transform.GetChild(5).transform.GetChild(0).gameObject.SetActive(false);
                }
                else
                {
                    allrounderCardPanelActive.transform.GetChild(0).transform.GetChild(5).transform.GetChild(0).gameObject.SetActive(true);
                }
                            break;
        }
    }

    /// <summary>
    /// Completes a purchase that DoBuy opened. `cardSelected` values 1 to 6 map to the six active
    /// cards in the same order as the panel slots. Any other value, including the 0 that Start
    /// sets, buys nothing, but the rest of the method still runs. The buy call comes before
    /// CardCountTextReset and the coin read, so both show the state after the purchase.
    /// </summary>
    public void PopUpOkButton()
    {
        switch (cardSelected)
        {
            case 1:cards.buyActiveCard(Cards.ActiveCards.NOTOUT_BATTING);
                break;
            case 2:cards.buyActiveCard(Cards.ActiveCards.GAP_FINDER_BATTING);
                break;
            case 3:cards.buyActiveCard(Cards.ActiveCards.CONTACT_BOOST_BATTING);
                break;
            case 4:cards.buyActiveCard(Cards.ActiveCards.PERFECT_ACCURACY_METER_BOWLING);
                break;
            case 5:cards.buyActiveCard(Cards.ActiveCards.SWING_BOOST_BOWLING);
                break;
            case 6:cards.buyActiveCard(Cards.ActiveCards.NO_BOUNDARIES_BOWLING);
                break;
        }
        BuyConfirmationPanel.SetActive(false);
        CardCountTextReset();
        playerCoinText.text = DataManager.instance.playerCareer.money.ToString().ToUpper();
        // Leaves only the Equip button visible, then runs EquipButton so the bought card is
        // equipped straight away.
        EquipBtn.SetActive(true);
        UnEquipBtn.SetActive(false);
        BuyBtn.SetActive(false);
        EquipButton();
        
    }
    public void PopUpCancelButton()
    {
        BuyConfirmationPanel.SetActive(false);
    }


    /// <summary>
    /// Only opens the confirmation when the player can afford the card; an equal amount is enough,
    /// so 100 coins covers a price of 100. The `activeCard` argument is used only for the price
    /// check. The purchase itself is made later from `cardSelected`.
    /// </summary>
    public void DoBuy(Cards.ActiveCards activeCard)
    {
        if(DataManager.instance.playerCareer.money >=cards.getActiveCardPrice(activeCard))
        {
            BuyConfirmationPanel.SetActive(true);
        }
        else
        {
            ShowNotification();
        }
    }


    /// <summary>
    /// The `notificationActive` guard stops repeated taps from starting a second coroutine and from
    /// overwriting the saved time scale. Time scale is forced to 1 because WaitForSeconds counts
    /// scaled time, so a paused match at scale 0 would never finish the waits.
    /// </summary>
    public void ShowNotification()
    {
        if (notificationActive == false)
        {
            tempTimescale = Time.timeScale;
            Time.timeScale = 1.0f;
            notificationActive = true;
            blurrBG.SetActive(true);
            StartCoroutine(Notification());
        }
        
    }

    /// <summary>
    /// At time scale 1 this takes about 2.3 seconds: a 0.3 second delay, 1.5 seconds with the
    /// message shown, and 0.5 seconds before the blur clears. Time scale is restored only at the
    /// very end.
    /// </summary>
    private IEnumerator Notification()
    {
        yield return new WaitForSeconds(0.3f);
        NotificationBarCenter.getInstance().showNotification("Not Enough Coin !");
        yield return new WaitForSeconds(1.5f);
        NotificationBarCenter.getInstance().hideNotification();
        yield return new WaitForSeconds(0.5f);
        blurrBG.SetActive(false);
        notificationActive = false;
        Time.timeScale = tempTimescale;
    }

    public void ButtonActiveCard()
    {
       Cards.ActiveCards selectedActiveCard = MatchPreUIPanel.GetComponent<page1Script>().GetSelectedActiveCard();
    }

    /// <summary>
    /// MatchCard child 2 acts as a selected marker, shown only while page1Script reports a match
    /// card other than NONE.
    /// </summary>
    public void ButtonMatchCard()
    {
        Cards.MatchCards selectedMatchCard = MatchPreUIPanel.GetComponent<page1Script>().GetSelectedMatchCard();
        
        if (selectedMatchCard != Cards.MatchCards.NONE)
        {
            MatchCard.transform.GetChild(2).gameObject.SetActive(true);
        }
        else
        {
            MatchCard.transform.GetChild(2).gameObject.SetActive(false);
        }

    }

    /// <summary>
    /// `cardTracker` is set to 2 before CardCountTextSet so the shop's count refresh runs with that
    /// value.
    /// </summary>
    public void ButtonShopCard()
    {
        ShopCardCanvas.SetActive(true);
        ShopCardCanvas.transform.GetChild(0).GetComponent<ShopCardScript>().cardTracker = 2;
        ShopCardCanvas.transform.GetChild(0).GetComponent<ShopCardScript>().CardCountTextSet();
        CCAnalytics.Instance.logEvent(CC_EVENTS_CARDS.SHOP_BUTTON_IN_MATCH_SHOP.ToString());
    }

    /// <summary>
    /// Field mode of the shared MinimapPanel. SetMinimap runs before the panel is shown, then the
    /// fielder and field image plus child 5 are enabled while the drawer and all card controls are
    /// hidden.
    /// </summary>
    public void ButtonMiniMap()
    {
        SetMinimap();
        MinimapPanel.SetActive(true);
        MinimapPanel.transform.GetChild(0).gameObject.SetActive(true);
        uiFielder.SetActive(true);
        FieldImage.SetActive(true);
        MinimapPanel.transform.GetChild(5).gameObject.SetActive(true);
        Drawer.SetActive(false);
        ActiveCard.SetActive(false);
        MatchCard.SetActive(false);
        ActiveCardPanel.SetActive(false);
        buttonShop.SetActive(false);

        CCAnalytics.Instance.logEvent(CC_EVENTS_CARDS.DRAWER_MINIMAP_BUTTON.ToString());
    }



    /// <summary>
    /// Card mode of the shared MinimapPanel. It sets `btnCardpress` so ButtonClose knows to discard
    /// the card choice, and assigns `cards` from the inventory for the count helpers. It also
    /// resets the active-card selection to NONE with the empty sprite, then shows the batting or
    /// bowling selector for the user's current role.
    /// </summary>
    public void ButtonCard()
    {
        // Clearing this flag lets a new coin warning appear after the card screen is reopened.
        notificationActive = false;
        playerCoinText.text = DataManager.instance.playerCareer.money.ToString().ToUpper();
        CCAnalytics.Instance.logEvent(CC_EVENTS_CARDS.DRAWER_CARD_BUTTON.ToString());
        CCAnalytics.Instance.logEventWithParams(CC_EVENTS.Cards.ToString(), new Dictionary<string, string> {
          { "Drawer Panel", "Active Card Selection Button" }
        });
        btnCardpress = true;
        cards = DataManager.instance.inventory.cards;

        MinimapPanel.SetActive(true);
        MinimapPanel.transform.GetChild(0).gameObject.SetActive(true);
        uiFielder.SetActive(false);
        FieldImage.SetActive(false);
        MinimapPanel.transform.GetChild(4).gameObject.SetActive(false);
        // Raises the drag threshold while card selection is open. ButtonClose and ButtonContinue
        // put it back to 5.
        MyEventSystems.GetComponent<EventSystem>().pixelDragThreshold = DragThresholdSet();
        Drawer.SetActive(false);
        ActiveCard.SetActive(true);
        MatchCard.GetComponent<Button>().interactable = true;
        ActiveCard.transform.GetChild(2).gameObject.SetActive(activeCardUse);

        Cards.MatchCards selectedMatchCard = MatchPreUIPanel.GetComponent<page1Script>().GetSelectedMatchCard();
        if (selectedMatchCard != Cards.MatchCards.NONE)
        {
            MatchCard.transform.GetChild(2).gameObject.SetActive(false);
        }
        else
        {
            MatchCard.transform.GetChild(2).gameObject.SetActive(false);
        }
        MatchCard.GetComponent<Button>().interactable = true;
        // Clears the in-use flag and hides its marker, so the screen always opens with no active
        // card marked as used.
        activeCardUse = false;
        ActiveCard.transform.GetChild(2).gameObject.SetActive(false);

        Cards.ActiveCards selectedActiveCard =  MatchPreUIPanel.GetComponent<page1Script>().GetSelectedActiveCard();
        if (selectedActiveCard != Cards.ActiveCards.NONE && DataManager.instance.inventory.cards.getActiveCardCount(selectedActiveCard) > 0)
        {
            ActiveCard.GetComponent<Button>().interactable = true;
        }
        else
        {
            ActiveCard.GetComponent<Button>().interactable = true;
        }

        // Any earlier active-card choice is dropped. The player must pick again, or ButtonContinue
        // will carry NONE to the drawer.
        MatchPreUIPanel.GetComponent<page1Script>().SetActiveCard(Cards.ActiveCards.NONE);

        ActiveCard.transform.GetChild(1).GetComponent<Image>().sprite = ActiveCard0;


        ActiveCardPanel.SetActive(true);

        // Both role selectors and child 1 are hidden first, so only the selector switched on below
        // stays visible when the role has changed since the last opening.
        ActiveCardPanel.transform.GetChild(1).transform.GetChild(0).transform.GetChild(3).gameObject.SetActive(false);
        ActiveCardPanel.transform.GetChild(1).transform.GetChild(0).transform.GetChild(4).gameObject.SetActive(false);
        ActiveCardPanel.transform.GetChild(1).transform.GetChild(0).transform.GetChild(1).gameObject.SetActive(false);

        int role = 0;
        if (checkUserBatting() == true)
        {
            role = 0;
        }
        else
        {
            role = 1;
        }

        // Child 3 is the batting selector and child 4 the bowling one. Each gets fresh counts and
        // an empty description.
        switch (role)
        {
            case 0:
                ActiveCardPanel.transform.GetChild(1).transform.GetChild(0).transform.GetChild(3).gameObject.SetActive(true);
                ActiveCardPanel.transform.GetChild(1).transform.GetChild(0).transform.GetChild(3).transform.GetChild(0)
                    .GetComponent<ActiveCardSelection>().ActiveCardCountTextSet();
                ActiveCardPanel.transform.GetChild(1).transform.GetChild(0).transform.GetChild(3).transform.GetChild(0)
                    .GetComponent<ActiveCardSelection>().SetActiveCardDescription(Cards.ActiveCards.NONE);
                break;
                
            case 1:
                ActiveCardPanel.transform.GetChild(1).transform.GetChild(0).transform.GetChild(4).gameObject.SetActive(true);
                ActiveCardPanel.transform.GetChild(1).transform.GetChild(0).transform.GetChild(4).transform.GetChild(0)
                    .GetComponent<ActiveCardSelection>().ActiveCardCountTextSet();
                ActiveCardPanel.transform.GetChild(1).transform.GetChild(0).transform.GetChild(4).transform.GetChild(0)
                    .GetComponent<ActiveCardSelection>().SetActiveCardDescription(Cards.ActiveCards.NONE);
                break;
        }
        ActiveCardPanel.transform.GetChild(0).gameObject.SetActive(false);
        // The count refresh runs last, after `cards` has been assigned above.
        CardCountTextReset();
    }

    /// <summary>
    /// The threshold is 2.5% of the screen width, truncated to int; a 1080 pixel wide screen gives
    /// 27 and a 720 pixel one gives 18.
    /// </summary>
    static int DragThresholdSet()
    {
        return (int)(0.025f * Screen.width);
    }

    /// <summary>
    /// Undoes either mode and restores the drawer and default drag threshold. When the panel was
    /// opened through ButtonCard, closing also throws away the active-card choice. The drawer icon
    /// is reset to the empty sprite with its marker hidden, and the selection goes to NONE before
    /// DrawerActiveCardSet redraws.
    /// </summary>
    public void ButtonClose()
    {
        MinimapPanel.SetActive(false);
        MinimapPanel.transform.GetChild(0).gameObject.SetActive(false);
        uiFielder.SetActive(false);
        FieldImage.SetActive(false);
        MinimapPanel.transform.GetChild(5).gameObject.SetActive(false);
        MyEventSystems.GetComponent<EventSystem>().pixelDragThreshold = 5;
        Drawer.SetActive(true);
        ActiveCard.SetActive(false);
        MatchCard.SetActive(false);
        ActiveCardPanel.SetActive(false);
        
        if (btnCardpress == true)
        {
            btnCardpress = false;

            drawerCardA.transform.GetChild(0).GetComponent<Image>().sprite = ActiveCard0;
            drawerCardA.transform.GetChild(2).gameObject.SetActive(false);

            MatchPreUIPanel.GetComponent<page1Script>().SetActiveCard(Cards.ActiveCards.NONE);
            DrawerActiveCardSet();
        }
    }

    /// <summary>
    /// Unlike ButtonClose, this keeps the active-card choice made on the card screen. It clears
    /// `btnCardpress` so a later close does not reset it, then redraws the drawer card and the
    /// prompt icon.
    /// </summary>
    public void ButtonContinue()
    {
        btnCardpress = false;
        MinimapPanel.SetActive(false);
        MinimapPanel.transform.GetChild(0).gameObject.SetActive(false);
        uiFielder.SetActive(false);
        FieldImage.SetActive(false);
        MinimapPanel.transform.GetChild(5).gameObject.SetActive(false);
        Drawer.SetActive(true);
        ActiveCard.SetActive(false);
        MatchCard.SetActive(false);
        ActiveCardPanel.SetActive(false);
        MyEventSystems.GetComponent<EventSystem>().pixelDragThreshold = 5;

        DrawerActiveCardSet();
        DrawerPopIconSet();
        
    }

    /// <summary>
    /// The prompt icon is shown only while no active card is selected, and hidden as soon as one
    /// is.
    /// </summary>
    public void DrawerPopIconSet()
    {
        Cards.ActiveCards selectedActiveCard = MatchPreUIPanel.GetComponent<page1Script>().GetSelectedActiveCard();
        if (selectedActiveCard != Cards.ActiveCards.NONE)
        {
            PopIcon.SetActive(false);
        }
        else
        {
            PopIcon.SetActive(true);
        }
    }

    /// <summary>
    /// Consumes one copy of `cardMatchCard` only if the inventory holds at least one, so this call
    /// never takes the count below zero. The label shows the count read after that step. The
    /// analytics event is logged even when nothing was consumed.
    /// </summary>
    public void ConsumeMatchCard()
    {
        if (DataManager.instance.inventory.cards.getMatchCardCount(cardMatchCard) > 0)
        {
            DataManager.instance.inventory.cards.consumeMatchCard(cardMatchCard);
        }
            
        Text MatchcardText = MatchCard.transform.GetChild(1).gameObject.transform.GetChild(0).gameObject
            .transform.GetChild(0).transform.GetComponent<Text>();
        int matchcardCount = DataManager.instance.inventory.cards.getMatchCardCount(cardMatchCard);
        MatchcardText.text = matchcardCount.ToString();

        CCAnalytics.Instance.logEventWithParams(CC_EVENTS_CARDS.CONSUME_CARD.ToString(), new Dictionary<string, string> {
          { "Match Card Name",
          DataManager.instance.inventory.cards.getMatchCardName(cardMatchCard) }
        });
    }


    /// <summary>
    /// Same guarded consume for `cardActiveCard`, with the event and label update following it.
    /// Using a card ends its selection: the in-use flag and marker are cleared, the selection is
    /// set to NONE, and the drawer is redrawn.
    /// </summary>
    public void ConsumeActiveCard()
    {
        if (DataManager.instance.inventory.cards.getActiveCardCount(cardActiveCard) > 0)
        {
            DataManager.instance.inventory.cards.consumeActiveCard(cardActiveCard);
        }

        CCAnalytics.Instance.logEventWithParams(CC_EVENTS_CARDS.CONSUME_CARD.ToString(), new Dictionary<string, string> {
          { "Active Card Name",
          DataManager.instance.inventory.cards.getActiveCardName(cardActiveCard) }
        });

        Text ActiveCardText = ActiveCard.transform.GetChild(1).gameObject.transform.GetChild(0).gameObject
            .transform.GetChild(0).transform.GetComponent<Text>();
        ActiveCardText.text = DataManager.instance.inventory.cards.getActiveCardCount(cardActiveCard).ToString();

        activeCardUse = false;
        ActiveCard.transform.GetChild(2).gameObject.SetActive(false);

        MatchPreUIPanel.GetComponent<page1Script>().SetActiveCard(Cards.ActiveCards.NONE);
        DrawerActiveCardSet();
    }

    /// <summary>
    /// Unless the performance test is enabled, setup runs in one fixed order: role, minimap, cards,
    /// sounds and commentary, with startNewMatch last. `cardSelected` starts at 0, which
    /// PopUpOkButton treats as no card.
    /// </summary>
    private void Start()
    {
        if (!enablePerforamceTest)
        {
            if(isTutorialOn == false)
            {
                applyRole();
                SetMinimap();
                
                SetCard();
                
                initSounds();
                initCommentry();
                startNewMatch();
                cardSelected = 0;
            }
            else
            {
                applyRole();
                SetMinimap();
                SetCard();
                initSounds();
                initCommentry();
                startNewMatch();
                cardSelected = 0;
            }
        }
        else
        {
            startPerforamanceTest();
        }
    }

    /// <summary>
    /// Runs per over: the batting team's runs divided by the balls bowled, times 6; for example 45
    /// runs off 30 balls gives 9.0. It returns 0 before the first ball to avoid dividing by zero.
    /// </summary>
    public float getRunRate()
    {
      

        if (getBowlingScore().bowlBall != 0)
        {
            return (float)Instance.getBattingScore().batRun
                / (float)Instance.getBowlingScore().bowlBall * 6.0f;
        }
        return 0;
    }

    /// <summary>
    /// Only computed when `inningsNo` is 1. The target is the bowling team's runs plus one. For
    /// example, 150 against 100 with 60 of 120 balls bowled gives 51 / 60 * 6 = 5.1. It returns -1
    /// in any other innings or when no balls remain.
    /// </summary>
    public float getRequiredRunRate()
    {
        if (inningsNo == 1)
        {
            int balls = totalBallsToSim - getBowlingScore().bowlBall;
            if (balls != 0)
            {
                return (float)(Instance.getBowlingScore().batRun + 1 - Instance.getBattingScore().batRun) /
                    (float)balls
                    * 6.0f;
            }
        }
        return -1;
    }


    /// <summary>
    /// `teamScores` is indexed directly, so `teamID`, `currentBatting` and `currentBowling` must be
    /// valid indices into it.
    /// </summary>
    public TeamScore getScore(int teamID)
    {
        return (teamScores[teamID]);
    }

    public TeamScore getBattingScore()
    {
        return (teamScores[currentBatting]);
    }

    public TeamScore getBowlingScore()
    {
        return (teamScores[currentBowling]);
    }

    /// <summary>
    /// Scales the rating difference `delR` by a coefficient that Utility.range derives from
    /// `numMatches`, called with match endpoints 0 and 20 and outputs 0.5 and 1. It then picks
    /// strike rate and average for the match type and writes the weights. The ODI profile is also
    /// used when no match is set.
    /// </summary>
    public void initDensity(ref Dictionary<int, float> density, float delR)
    {
        float aggressionCoefficient = Utility.range(0, 20f, 0.5f, 1f, numMatches);
        delR *= aggressionCoefficient;


        // The fill methods use Dictionary.Add, which throws on a duplicate key, so the dictionary
        // must be emptied before every refill.
        density.Clear();
        if (aMatch != null)
        {
            if (aMatch.matchType == Match.MatchType.T20)
            {
                float SR, AVG;
                get_SR_AVG_T20(delR, out SR, out AVG);
                setScoreDensity(ref density, SR, AVG);
            }
            else
            {
                float SR, AVG;
                get_SR_AVG_ODI(delR, out SR, out AVG);
                setScoreDensity(ref density, SR, AVG);
            }
        }
        else
        {
            float SR, AVG;
            get_SR_AVG_ODI(delR, out SR, out AVG);
            setScoreDensity(ref density, SR, AVG);
        }
    }

    /// <summary>
    /// Positive or zero `delR` uses endpoints 0 to 50, mapping to strike rate 100 to 150 and
    /// average 20 to 60. Negative `delR` uses 0 to -50, mapping to 100 to 70 and 20 to 10. Both
    /// branches share the values at 0: strike rate 100 and average 20.
    /// </summary>
    private static void get_SR_AVG_T20(float delR, out float sr, out float avg)
    {
        if (delR >= 0)
        {
            sr = Utility.range(0, 50f, 100, 150, delR);
            avg = Utility.range(0, 50f, 20, 60, delR);
        }
        else
        {
            sr = Utility.range(0, -50f, 100, 70, delR);
            avg = Utility.range(0, -50f, 20, 10, delR);
        }
    }

    /// <summary>
    /// The endpoints are drawn with the integer Random.Range overload, whose upper bound is
    /// exclusive, so 40 to 50 yields 40 to 49. Fresh draws happen on every call, so the same `delR`
    /// can give different profiles from call to call.
    /// </summary>
    private static void get_SR_AVG_ODI(float delR, out float sr, out float avg)
    {
        if (delR >= 0)
        {
            sr = Utility.range(0, 50f,
                UnityEngine.Random.Range(40,50),
                UnityEngine.Random.Range(60, 80), delR);
            
            avg = Utility.range(0, 50f,
                UnityEngine.Random.Range(30,40),
                UnityEngine.Random.Range(50,60), delR);
          

          
        }
        else
        {
            sr = Utility.range(0, -50f, UnityEngine.Random.Range(40, 50), UnityEngine.Random.Range(30,20), delR);
            avg = Utility.range(0, -50f, UnityEngine.Random.Range(30, 40), UnityEngine.Random.Range(20, 25), delR);
        }
    }

    /// <summary>
    /// Builds relative weights for run outcomes from `targetScore`, which setScoreDensity passes as
    /// the strike rate. For each run value r, `balls` is 0.58·target/r and `ballCoeff` is that over
    /// r again. With target 100 this gives 58, 14.5, 3.625 and 1.611 for 1, 2, 4 and 6.
    /// </summary>
    public void fillDensityForRun(ref Dictionary<int, float> density, float targetScore, int numBalls)
    {
        float[] runs = { 1, 2, 4, 6 };
        float[] balls = { 1, 2, 4, 6 };

        
        float[] ballCoeff = { 1, 2, 4, 6 };

        float runOneThree = targetScore * 0.58f;
        int total = 0;
        for (int i = 0; i < runs.Length; ++i)
        {
            balls[i] = runOneThree / runs[i];
            ballCoeff[i] = balls[i] / runs[i];
            total += (int)ballCoeff[i];
        }
        
        // Dots get a fixed weight of 25, and 25 is taken from `numBalls` before the four and six
        // weights are scaled; 100 becomes 75. A `numBalls` of 25 would make that divisor zero and
        // the float weights infinite.
        int dots = 25;
        numBalls -= dots;
      
        float r1 = ballCoeff[0] / (float)numBalls * 100;
        float r2 = ballCoeff[1] / (float)numBalls * 100;

        float refactorCoeff = 1.38f;

        // With target 100, this gives 100 - 3.625·14.5·1.38 + 1.611·9.667·1.38 ≈ 48.95. That makes
        // the weights about 24.48 for singles and 12.24 for twos. These replace the values
        // computed a few lines above.
        float remScore = (targetScore - ballCoeff[2] * balls[2] * refactorCoeff + ballCoeff[3] * balls[3] * refactorCoeff);
        r1 = remScore / 2.0f;
        r2 = remScore / 4.0f;
        
        density.Add(0, dots);
        density.Add(1, r1);
        density.Add(2, r2);
        // With target 100, fours get 3.625 / 75 · 100 · 1.38 ≈ 6.67 and sixes 1.611 / 75 · 100 ·
        // 1.38 ≈ 2.96. Keys -2 and -3 get small fixed weights. None of the weights are normalised
        // to a total here.
        density.Add(4, ballCoeff[2] / (float)numBalls * 100 * refactorCoeff);
        density.Add(6, ballCoeff[3] / (float)numBalls * 100 * refactorCoeff);
        density.Add(-2, 0.05f);
        density.Add(-3, 0.1f);
    }

    /// <summary>
    /// Stores the wicket weight under key -1 as wickets per ball in percent. From setScoreDensity,
    /// `targetWicket` is 1 and `targetBall` is balls per wicket, so average 20 at strike rate 100
    /// gives 20 balls and a weight of 5.
    /// </summary>
    public void fillDensityForWicket(ref Dictionary<int, float> density, float targetWicket, float targetBall)
    {
        density.Add(-1, (targetWicket / targetBall) * 100.0f);
    }

    /// <summary>
    /// Fills the run weights first, treating `strikeRate` as runs per 100 balls, then adds the
    /// wicket weight. The balls-per-wicket value computed here equals the `targetBall` passed to
    /// fillDensityForWicket.
    /// </summary>
    public void setScoreDensity(ref Dictionary<int, float> densityMatrix, float strikeRate, float avg)
    {
        // A non-positive average is raised to 0.01 so balls per wicket stays positive. At strike
        // rate 100 that gives 0.01 balls and a wicket weight of 10000.
        if (avg <= 0)
        {
            avg = 0.01f;
        }

        float ballsPerWicket = avg / strikeRate * 100.0f;

        fillDensityForRun(ref densityMatrix, strikeRate, 100);
        fillDensityForWicket(ref densityMatrix, 1.0f, avg * (100.0f / strikeRate));

        

    }
}
