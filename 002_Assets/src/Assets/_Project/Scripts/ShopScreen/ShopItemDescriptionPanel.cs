/*
 * Shows one shop or inventory item in a detail panel and handles the buy, equip, unequip and close
 * buttons for it. populateDescriptionPanel fills the texts and switches the buttons according to
 * whether the panel was opened from the shop. It also draws at most two attribute boxes and one
 * row per card effect, then remembers the item in displayItem. The button handlers act on that
 * remembered item, so populateDescriptionPanel must run before any of them. A purchase charges the
 * player's money, registers and equips the item through DataManager's weldaRel, and saves both
 * stores.
 */
using UnityEngine;
using UnityEngine.UI;
using SolredexInteractive;
using System.Collections.Generic;
using ExtensionMethods;

public class ShopItemDescriptionPanel : MonoBehaviour {

    public Text textName;
    public Text textAttribute;
    public Text textCardEffect;
    public Text textCoinPrice;
    public Text textIAPPrice;

    /// <summary>
    /// Item last shown; every button handler reads it, so it is null until populateDescriptionPanel
    /// has run once.
    /// </summary>
    WorldCupItems displayItem;

    public Image soldImage;
    public Button buyButton;
    public Button unequipButton;
    /// <summary>
    /// Only the first two entries are used; populateDescriptionPanel hides both and then fills them
    /// in order.
    /// </summary>
    public GameObject[] attributeBoxes;
    public Text textMathcRemaining;
    public GameObject cardEffectPanel;
	public GameObject popup;
	public Image coinImage;

    /// <summary>
    /// Needs at least as many rows as the longest itemCardEffects array shown, since row i is taken
    /// for effect i.
    /// </summary>
    public SingleCardEffect[] cardEffectRows;

    public Sprite contactBoostSprite;
    public Sprite gapFinderSprite;
    public Sprite notOutSprite;
    public Sprite noBoundariesSprite;
    public Sprite perfectAccuracySprite;
    public Sprite swingBoostSprite;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// fromShop decides both which buttons show and whose icon set, shop or inventory, the
    /// attribute boxes use. From the shop, unequipButton is left as it was; otherwise soldImage is
    /// hidden, and buy or unequip shows according to the equipped state.
    /// </summary>
    public void populateDescriptionPanel(WorldCupItems item, bool fromShop)
    {
        textName.text = item.itemName.ToUpper();
		// Price text is made visible again on every call, since showing a bought item hides it.
		textCoinPrice.gameObject.SetActive (true);
		textCoinPrice.text = item.cost + "";

        if (fromShop)
        {
            if (item.bought)
            {
                soldImage.gameObject.SetActive(true);
                buyButton.gameObject.SetActive(false);
				textCoinPrice.gameObject.SetActive(false);
				coinImage.enabled=false;
            }
            else
            {
                soldImage.gameObject.SetActive(false);
                buyButton.gameObject.SetActive(true);
				textCoinPrice.gameObject.SetActive(true);
				coinImage.enabled=true;
            }
        }
        else
        {
            if(WorldCupInventory.getInstance().isEquipped(item.itemId))
            {
                soldImage.gameObject.SetActive(false);
                buyButton.gameObject.SetActive(false);
                unequipButton.gameObject.SetActive(true);
            }
            else
            {
                soldImage.gameObject.SetActive(false);
                buyButton.gameObject.SetActive(true);
                unequipButton.gameObject.SetActive(false);
            }
        }


        attributeBoxes[0].SetActive(false);
        attributeBoxes[1].SetActive(false);

        // Attributes are checked in a fixed order (contact, power, accuracy, swing, catch, throw),
        // and the first two positive ones fill boxes 0 and 1. For example, an item with power 10,
        // swing 5 and catch 8 shows power and swing, and catch is not shown.
        int count = 0;
        if (item.contact>0)
        {
            attributeBoxes[0].SetActive(true);
            attributeBoxes[0].GetComponent<AttributeDisplay>().displayAttribute(fromShop? WorldCupShop.getInstance().iconTiming :WorldCupInventory.getInstance().iconTiming ,"+" + item.contact);
            count++;
        }
        if (item.power>0 && count < 2)
        {
            int index = 0;
            if (count == 0) index = 0;
            else if (count == 1) index = 1;
            else return;
            attributeBoxes[index].SetActive(true);
            attributeBoxes[index].GetComponent<AttributeDisplay>().displayAttribute(fromShop ? WorldCupShop.getInstance().iconPower : WorldCupInventory.getInstance().iconPower, "+" + item.power);
            count++;
        }
        if (item.accuracy>0 && count < 2)
        {
            int index = 0;
            if (count == 0) index = 0;
            else if (count == 1) index = 1;
            else return;
            attributeBoxes[index].SetActive(true);
            attributeBoxes[index].GetComponent<AttributeDisplay>().displayAttribute(fromShop ? WorldCupShop.getInstance().iconAcc : WorldCupInventory.getInstance().iconAcc, "+" + item.accuracy);
            count++;
        }
        if (item.swing>0 && count < 2)
        {
            int index = 0;
            if (count == 0) index = 0;
            else if (count == 1) index = 1;
            else return;
            attributeBoxes[index].SetActive(true);
            attributeBoxes[index].GetComponent<AttributeDisplay>().displayAttribute(fromShop ? WorldCupShop.getInstance().iconSwing : WorldCupInventory.getInstance().iconSwing, "+" + item.swing);
            count++;
        }
        if (item.fieldingCatch>0 && count < 2)
        {
            int index = 0;
            if (count == 0) index = 0;
            else if (count == 1) index = 1;
            else return;
            attributeBoxes[index].SetActive(true);
            attributeBoxes[index].GetComponent<AttributeDisplay>().displayAttribute(fromShop ? WorldCupShop.getInstance().iconCatch : WorldCupInventory.getInstance().iconCatch, "+" + item.fieldingCatch);
            count++;
        }
        if (item.fieldingThrow>0 && count < 2)
        {
            int index = 0;
            if (count == 0) index = 0;
            else if (count == 1) index = 1;
            else return;
            attributeBoxes[index].SetActive(true);
            attributeBoxes[index].GetComponent<AttributeDisplay>().displayAttribute(fromShop ? WorldCupShop.getInstance().iconThrow : WorldCupInventory.getInstance().iconThrow, "+" + item.fieldingThrow);
            count++;
        }

        // A null or empty effect array shows the plain text instead of the panel. Otherwise all
        // rows are hidden first so rows from a previously shown item do not linger, and then one
        // row per effect is filled with its sprite, name and chance.
        if(item.itemCardEffects!=null)
        {
            if(item.itemCardEffects.Length>0)
            {
                textCardEffect.gameObject.SetActive(false);
                cardEffectPanel.SetActive(true);
            }
            else
            {
                textCardEffect.gameObject.SetActive(true);
                cardEffectPanel.SetActive(false);
            }

            for (int i=0;i<cardEffectRows.Length; i++)
            {
                cardEffectRows[i].gameObject.SetActive(false);
            }
            for (int i =0;i<item.itemCardEffects.Length;i++)
            {
                cardEffectRows[i].gameObject.SetActive(true);
                      cardEffectRows[i].populateCardEffectRow( getCardImage(item.itemCardEffects[i].activeCardName), getCardName(item.itemCardEffects[i].activeCardName), item.itemCardEffects[i].activeCardEffect);
            }
        }
        else
        {
            textCardEffect.gameObject.SetActive(true);
            cardEffectPanel.SetActive(false);
        }

        // With an inventory instance present, the remaining count comes from the bought-item table
        // by itemId. Otherwise the item's own matchCount is shown, e.g. x3 for a generated item or
        // x5 for a premium one with the designer's default counts.
        if (WorldCupInventory.getInstance() != null)
        {
            textMathcRemaining.text = "x"+ DataManager.instance.weldaRel.boughtItemTable[item.itemId];
        }
        else
        {
            textMathcRemaining.text = "x"+item.matchCount;
        }
        displayItem = item;
    }


    /// <summary>
    /// Maps each card member to its sprite; any other value falls back to the contact boost sprite.
    /// </summary>
    public Sprite getCardImage(Cards.ActiveCards cardName)
    {
        Sprite image;
        switch (cardName)
        {
            case Cards.ActiveCards.CONTACT_BOOST_BATTING:
                image = contactBoostSprite;
                break;
            case Cards.ActiveCards.GAP_FINDER_BATTING:
                image = gapFinderSprite;
                break;
            case Cards.ActiveCards.NOTOUT_BATTING:
                image = notOutSprite;
                break;
            case Cards.ActiveCards.NO_BOUNDARIES_BOWLING:
                image = noBoundariesSprite;
                break;
            case Cards.ActiveCards.PERFECT_ACCURACY_METER_BOWLING:
                image = perfectAccuracySprite;
                break;
            case Cards.ActiveCards.SWING_BOOST_BOWLING:
                image = swingBoostSprite;
                break;
            default:
                image = contactBoostSprite;
                break;
        }
        return image;
    }

    /// <summary>
    /// Display names for the same card members; other values get an empty string rather than a
    /// fallback name.
    /// </summary>
    public string getCardName(Cards.ActiveCards cardName)
    {
       string name ;
        switch (cardName)
        {
            case Cards.ActiveCards.CONTACT_BOOST_BATTING:
                name = "Contact Boost";
                break;
            case Cards.ActiveCards.GAP_FINDER_BATTING:
                name = "Gap Finder";
                break;
            case Cards.ActiveCards.NOTOUT_BATTING:
                name = "Not out";
                break;
            case Cards.ActiveCards.NO_BOUNDARIES_BOWLING:
                name = "No Boundary";
                break;
            case Cards.ActiveCards.PERFECT_ACCURACY_METER_BOWLING:
                name = "Perfect Accuracy";
                break;
            case Cards.ActiveCards.SWING_BOOST_BOWLING:
                name = "Swing Boost";
                break;
            default:
                name = string.Empty;
                break;
        }
        return name;
    }

    /// <summary>
    /// Buys only when cost does not exceed money; e.g. cost 80 with 100 coins leaves 20. The career
    /// is saved right after the deduction. Then the item is marked bought and the shop is told, and
    /// weldaRel registers the item with its matchCount, equips it, recalculates skills and is
    /// saved.
    /// </summary>
    public void ItemBought()
    {
        if (displayItem.cost <= DataManager.instance.playerCareer.money)
        {
            // cost is a float, so the deduction casts it; CalculatePriceOfItem already returns
            // whole values.
            DataManager.instance.playerCareer.money -= (int)displayItem.cost;
            DataManager.instance.SavePlayerCareerStats();
            displayItem.bought = true;
            soldImage.gameObject.SetActive(true);
            buyButton.gameObject.SetActive(false);
			textCoinPrice.gameObject.SetActive(false);
			coinImage.enabled=false;
            WorldCupShop.getInstance().selectedItemBought();
            PlayListManager.getInstance().playFX(PlayListManager.SoundFXType.BTN_BUY);
            PlayListManager.getInstance().playFX(PlayListManager.SoundFXType.FX_CHEER);

            DataManager.instance.weldaRel.buyItem(displayItem.itemId, displayItem.matchCount);

			DataManager.instance.weldaRel.equipItem(displayItem);

            DataManager.instance.weldaRel.calculateSkillWeldaRel();

            DataManager.instance.SaveWeldaRel();

			CCAnalytics.Instance.logEventWithParams(CC_EVENTS.Shop_WC.ToString(), new Dictionary<string,string>{{"Buy", "" + displayItem.itemType.ToString()+" "+displayItem.itemName.ToString()}},(long)displayItem.cost);
        }
		else
		{
			// With too little money nothing is charged or saved; a buzzer plays and the popup is
			// shown.
			PlayListManager.getInstance().playFX(PlayListManager.SoundFXType.FX_BUZZER);
			popup.SetActive(true);
		}
    }

    /// <summary>
    /// Swaps the buttons and hands the equip to the inventory; the analytics value logged is the
    /// item's matchCount, not its price.
    /// </summary>
    public void EquipButtonClicked()
    {
        buyButton.gameObject.SetActive(false);
        unequipButton.gameObject.SetActive(true);

        WorldCupInventory.getInstance().EquipItem(displayItem);

		CCAnalytics.Instance.logEventWithParams(CC_EVENTS.Shop_WC.ToString(), new Dictionary<string,string>{{"Equip", "" + displayItem.itemType.ToString()+" "+displayItem.itemName.ToString()}},displayItem.matchCount);

    }

    /// <summary>
    /// Reverses the button state set by EquipButtonClicked, then hands the unequip to the
    /// inventory.
    /// </summary>
    public void UnEquipButtonClicked()
    {
        buyButton.gameObject.SetActive(true);
        unequipButton.gameObject.SetActive(false);

        WorldCupInventory.getInstance().UnEquipItem(displayItem);

		CCAnalytics.Instance.logEventWithParams(CC_EVENTS.Shop_WC.ToString(), new Dictionary<string,string>{{"UnEquip", "" + displayItem.itemType.ToString()+" "+displayItem.itemName.ToString()}},displayItem.matchCount);

    }

    /// <summary>
    /// Hides the panel without clearing displayItem, which stays set until the next populate.
    /// </summary>
    public void CancelClicked()
    {
        gameObject.SetActive(false);
    }
}
