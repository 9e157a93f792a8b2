/*
 * Runs the inventory screen where the player equips bought items, one per slot (bat, helmet, ball,
 * cap, shoe, sunglass), and shows the resulting skill totals. On Start it reads the bought and
 * equipped ids from DataManager.instance.weldaRel and matches them against the ShopDesigner
 * catalogue. The result goes into per-type tables, and the equipped items go into the six slot
 * boxes. Tapping a slot opens an animated panel of bought items of that type, and clicking an
 * entry previews the skill change. EquipItem and UnEquipItem then write to weldaRel, recompute the
 * skills and save. currentSelectedItemType, set when the panel opens, decides which slot those
 * calls change.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine.UI;
using UnityEngine;

public class WorldCupInventory : MonoBehaviour  {

    public ItemImageBox batBox;
    public ItemImageBox helmetBox;
    public ItemImageBox ballBox;
    public ItemImageBox capBox;
    public ItemImageBox shoeBox;
    public ItemImageBox sunglassBox;

    /// <summary>
    /// Item ids taken from the keys of the saved bought table, used to match catalogue entries by
    /// itemId.
    /// </summary>
    ArrayList boughtItemList;
    /// <summary>
    /// Ids of equipped items, taken from the values of the saved equipped table; isEquipped reads
    /// it and updateDataLists rebuilds it after every change.
    /// </summary>
    ArrayList equippedItemList;
    /// <summary>
    /// The full shop catalogue grouped by type; its ArrayLists hold WorldCupItems and are cast on
    /// each read.
    /// </summary>
    Dictionary<ShopDesigner.ShopItemType, ArrayList> itemTable = new Dictionary<ShopDesigner.ShopItemType, ArrayList>();
    /// <summary>
    /// Bought items per type, after the playing-role filter in populateBoughtItemTable; these lists
    /// fill the selection panel.
    /// </summary>
    Dictionary<ShopDesigner.ShopItemType, ArrayList> boughtItemTable = new Dictionary<ShopDesigner.ShopItemType, ArrayList>(); 
    /// <summary>
    /// One equipped item per type; InitData seeds every type with null, and a null value means an
    /// empty slot.
    /// </summary>
    Dictionary<ShopDesigner.ShopItemType, WorldCupItems> equippedItemTable = new Dictionary<ShopDesigner.ShopItemType, WorldCupItems>();
    Dictionary<ShopDesigner.ShopItemType, ItemImageBox> inventoryItemBoxes = new Dictionary<ShopDesigner.ShopItemType, ItemImageBox>();
    /// <summary>
    /// Entry objects instantiated into the holder, kept so clearHolder can destroy them before the
    /// next type is shown.
    /// </summary>
    ArrayList currentHolderItems = new ArrayList();

    /// <summary>
    /// Slot that EquipItem and UnEquipItem act on; placeBoughtItemInPanelOfType sets it.
    /// </summary>
    ShopDesigner.ShopItemType currentSelectedItemType;

    public GameObject holder;
    public GameObject boughtItemPrefab;
    public Animator animEquippedPanel;
    public Animator animBoughtPanel;
    public Text boughtPanelHeader;
    public Text suggestionText;
    public ScrollRect boughtItemScroller;
    public GameObject noItemAvailablePanel;
    /// <summary>
    /// True from the moment a type's panel is filled until closeBoughtPanel, even when the type has
    /// no items; LoadItemsOfType uses it to toggle.
    /// </summary>
    bool boughtPanelActive;

    public ShopItemDescriptionPanel descriptionPanel;
    public GameObject boughtItemGlow;

    Dictionary<int, int> dataBoughtItemTable = new Dictionary<int, int>();
    Dictionary<ShopDesigner.ShopItemType, int> dataEquippedItemTable = new Dictionary<ShopDesigner.ShopItemType, int>();

    public Text[] textCardGap, textCardContact, textCardNotout, textCardSwing, textCardNoboundary, textCardAccuracy;
    public Animator skillHolderAnimator;
    /// <summary>
    /// Set in Awake, so getInstance returns null until this component has woken.
    /// </summary>
    static WorldCupInventory instance;

    #region SKILLS

    public Sprite iconPower, iconTiming, iconAcc, iconSwing, iconCatch, iconThrow;

    public SkillBarSlider powerBar, contactBar, accuracyBar, swingBar, catchBar, throwBar;
    public Text powerText, timingText, accuracyText, swingText, catchText, throwText;
    public Color textIncreasedColor, textDecreaseColor, normalTextYellow;

    #endregion

    public static WorldCupInventory getInstance()
    {
        return instance;
    }

    void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// The order matters: the id lists must exist before populateBoughtItemTable calls isEquipped,
    /// and InitData must create the per-type lists and boxes before they are indexed.
    /// CalculateSkill reads the boxes, so it runs after populateInventoryUI has filled them.
    /// </summary>
    void Start () 
    {
        dataBoughtItemTable = DataManager.instance.weldaRel.boughtItemTable;
        dataEquippedItemTable = DataManager.instance.weldaRel.equippedItemTable;

        boughtItemList = new ArrayList();
        equippedItemList = new ArrayList();
        foreach (int item in dataBoughtItemTable.Keys)
        {
            boughtItemList.Add(item);
        }
        foreach (int item in dataEquippedItemTable.Values)
        {
            equippedItemList.Add(item);
        }
        itemTable = ShopDesigner.getInstance().getShopItems();
        InitData();
        populateBoughtItemTable();
        populateInventoryUI();
        CalculateSkill();
	}

    /// <summary>
    /// Adds up the stats of the item placed in each of the six boxes. For example, a bat with power
    /// 3 and a shoe with power 2 give powerSkill 5. Card effects are added only for card names the
    /// new skill's bat or bowl dictionary already holds, and a card found in both gets added to
    /// both. The total replaces weldaRel.playerSkillWC, and the bars are then refreshed from
    /// weldaRel's getters.
    /// </summary>
    void CalculateSkill()
    {
        WCShopSkill skill = new WCShopSkill();
        foreach (ShopDesigner.ShopItemType itemType in inventoryItemBoxes.Keys)
        {
            WorldCupItems item = inventoryItemBoxes[itemType].placedItem;
            if (item != null)
            {
                skill.powerSkill += item.power;
                skill.timingSkill += item.contact;
                skill.accuracySkill += item.accuracy;
                skill.swingSkill += item.swing;
                skill.catchSkill += item.fieldingCatch;
                skill.throwSkill += item.fieldingThrow;
                if (item.itemCardEffects != null)
                {
                    for (int j = 0; j < item.itemCardEffects.Length; j++)
                    {
                        if (item.itemCardEffects[j] != null)
                        {
                            if (skill.activeCardEffectBat.ContainsKey(item.itemCardEffects[j].activeCardName))
                                skill.activeCardEffectBat[item.itemCardEffects[j].activeCardName] += item.itemCardEffects[j].activeCardEffect;
                            if (skill.activeCardEffectBowl.ContainsKey(item.itemCardEffects[j].activeCardName))
                                skill.activeCardEffectBowl[item.itemCardEffects[j].activeCardName] += item.itemCardEffects[j].activeCardEffect;
                        }
                    }
                }
            }
        }
        DataManager.instance.weldaRel.playerSkillWC = skill;

        UpdateSkillsUI();
    }

    /// <summary>
    /// Shows the committed skill. Resetting every card text to normalTextYellow clears the increase
    /// or decrease colours left by a preview. Each textCard array is written at indices 0 and 1, so
    /// each needs at least two entries.
    /// </summary>
    void UpdateSkillsUI()
    {
        powerBar.setValue(DataManager.instance.weldaRel.getPowerSkill());
        contactBar.setValue(DataManager.instance.weldaRel.getTimingSkill());
        accuracyBar.setValue(DataManager.instance.weldaRel.getAccuracySkill());
        swingBar.setValue(DataManager.instance.weldaRel.getSwingSkill());
        catchBar.setValue(DataManager.instance.weldaRel.getCatchSkill());
        throwBar.setValue(DataManager.instance.weldaRel.getThrowSkill());

        for (int i = 0; i < 2; i++) {
            textCardGap[i].text = DataManager.instance.weldaRel.getActiveCardEffectsBat()[Cards.ActiveCards.GAP_FINDER_BATTING] + "%";
            textCardContact[i].text = DataManager.instance.weldaRel.getActiveCardEffectsBat()[Cards.ActiveCards.CONTACT_BOOST_BATTING] + "%";
            textCardNotout[i].text = DataManager.instance.weldaRel.getActiveCardEffectsBat()[Cards.ActiveCards.NOTOUT_BATTING] + "%";
            textCardAccuracy[i].text = DataManager.instance.weldaRel.getActiveCardEffectsBowl()[Cards.ActiveCards.PERFECT_ACCURACY_METER_BOWLING] + "%";
            textCardNoboundary[i].text = DataManager.instance.weldaRel.getActiveCardEffectsBowl()[Cards.ActiveCards.NO_BOUNDARIES_BOWLING] + "%";
            textCardSwing[i].text = DataManager.instance.weldaRel.getActiveCardEffectsBowl()[Cards.ActiveCards.SWING_BOOST_BOWLING] + "%";

            textCardGap[i].color = normalTextYellow;
            textCardContact[i].color = normalTextYellow;
            textCardNotout[i].color = normalTextYellow;
            textCardAccuracy[i].color = normalTextYellow;
            textCardNoboundary[i].color = normalTextYellow;
            textCardSwing[i].color = normalTextYellow;
        }
    }

    /// <summary>
    /// Builds a trial skill total in which previewItem replaces whatever sits in its own type's
    /// slot, while every other slot keeps its placed item. Nothing is written back to weldaRel.
    /// Each bar gets both the committed value and the trial value. Card texts show the trial value,
    /// coloured by comparison with the committed one: if gap finder is 5 now and would be 8, it
    /// turns textIncreasedColor.
    /// </summary>
    public void PreviewSkillsUI(WorldCupItems previewItem)
    {
        WCShopSkill skill = new WCShopSkill();
        WCShopSkill currentSkill = DataManager.instance.weldaRel.playerSkillWC;
        foreach (ShopDesigner.ShopItemType itemType in inventoryItemBoxes.Keys)
        {
            // A preview item whose type is not one of the six slot keys is never counted, and the
            // trial total then lacks that slot.
            if(itemType == previewItem.itemType)
            {
                WorldCupItems item = previewItem;
                skill.powerSkill += item.power;
                skill.timingSkill += item.contact;
                skill.accuracySkill += item.accuracy;
                skill.swingSkill += item.swing;
                skill.catchSkill += item.fieldingCatch;
                skill.throwSkill += item.fieldingThrow;
                if (item.itemCardEffects != null)
                {
                    for (int j = 0; j < item.itemCardEffects.Length; j++)
                    {
                        if (item.itemCardEffects[j] != null)
                        {
                            if (skill.activeCardEffectBat.ContainsKey(item.itemCardEffects[j].activeCardName))
                                skill.activeCardEffectBat[item.itemCardEffects[j].activeCardName] += item.itemCardEffects[j].activeCardEffect;
                            if (skill.activeCardEffectBowl.ContainsKey(item.itemCardEffects[j].activeCardName))
                                skill.activeCardEffectBowl[item.itemCardEffects[j].activeCardName] += item.itemCardEffects[j].activeCardEffect;
                        }
                    }
                }
                // Skips the else branch, so the item currently in the previewed slot is never
                // counted.
                continue;
            }
            else if(inventoryItemBoxes[itemType].placedItem != null)
            {
                WorldCupItems item = inventoryItemBoxes[itemType].placedItem;
                skill.powerSkill += item.power;
                skill.timingSkill += item.contact;
                skill.accuracySkill += item.accuracy;
                skill.swingSkill += item.swing;
                skill.catchSkill += item.fieldingCatch;
                skill.throwSkill += item.fieldingThrow;
                if (item.itemCardEffects != null)
                {
                    for (int j = 0; j < item.itemCardEffects.Length; j++)
                    {
                        if (item.itemCardEffects[j] != null)
                        {
                            if (skill.activeCardEffectBat.ContainsKey(item.itemCardEffects[j].activeCardName))
                                skill.activeCardEffectBat[item.itemCardEffects[j].activeCardName] += item.itemCardEffects[j].activeCardEffect;
                            if (skill.activeCardEffectBowl.ContainsKey(item.itemCardEffects[j].activeCardName))
                                skill.activeCardEffectBowl[item.itemCardEffects[j].activeCardName] += item.itemCardEffects[j].activeCardEffect;
                        }
                    }
                }
            }
        }
        powerBar.previewValue(DataManager.instance.weldaRel.getPowerSkill(), skill.powerSkill);
        contactBar.previewValue(DataManager.instance.weldaRel.getTimingSkill(), skill.timingSkill);
        accuracyBar.previewValue(DataManager.instance.weldaRel.getAccuracySkill(), skill.accuracySkill);
        swingBar.previewValue(DataManager.instance.weldaRel.getSwingSkill(), skill.swingSkill);
        catchBar.previewValue(DataManager.instance.weldaRel.getCatchSkill(), skill.catchSkill);
        throwBar.previewValue(DataManager.instance.weldaRel.getThrowSkill(), skill.throwSkill);

        for (int i = 0; i < 2; i++)
        {
            // These card keys are read without a ContainsKey check, so the new skill's
            // dictionaries must already hold them.
            textCardGap[i].text = skill.activeCardEffectBat[Cards.ActiveCards.GAP_FINDER_BATTING] + "%";
            textCardContact[i].text = skill.activeCardEffectBat[Cards.ActiveCards.CONTACT_BOOST_BATTING] + "%";
            textCardNotout[i].text = skill.activeCardEffectBat[Cards.ActiveCards.NOTOUT_BATTING] + "%";
            textCardAccuracy[i].text = skill.activeCardEffectBowl[Cards.ActiveCards.PERFECT_ACCURACY_METER_BOWLING] + "%";
            textCardNoboundary[i].text = skill.activeCardEffectBowl[Cards.ActiveCards.NO_BOUNDARIES_BOWLING] + "%";
            textCardSwing[i].text = skill.activeCardEffectBowl[Cards.ActiveCards.SWING_BOOST_BOWLING] + "%";
        }
        
        if (skill.activeCardEffectBat[Cards.ActiveCards.GAP_FINDER_BATTING] > DataManager.instance.weldaRel.getActiveCardEffectsBat()[Cards.ActiveCards.GAP_FINDER_BATTING])
        {
            textCardGap[0].color = textIncreasedColor;
            textCardGap[1].color = textIncreasedColor;
        }
        else if (skill.activeCardEffectBat[Cards.ActiveCards.GAP_FINDER_BATTING] < DataManager.instance.weldaRel.getActiveCardEffectsBat()[Cards.ActiveCards.GAP_FINDER_BATTING])
        {
            textCardGap[0].color = textDecreaseColor;
            textCardGap[1].color = textDecreaseColor;
        }
        else
        {
            textCardGap[0].color = normalTextYellow;
            textCardGap[1].color = normalTextYellow;
        }

        if (skill.activeCardEffectBat[Cards.ActiveCards.CONTACT_BOOST_BATTING] > DataManager.instance.weldaRel.getActiveCardEffectsBat()[Cards.ActiveCards.CONTACT_BOOST_BATTING])
        {
            textCardContact[0].color = textIncreasedColor;
            textCardContact[1].color = textIncreasedColor;
        }
        else if (skill.activeCardEffectBat[Cards.ActiveCards.CONTACT_BOOST_BATTING] < DataManager.instance.weldaRel.getActiveCardEffectsBat()[Cards.ActiveCards.CONTACT_BOOST_BATTING])
        {
            textCardContact[0].color = textDecreaseColor;
            textCardContact[1].color = textDecreaseColor;
        }
        else
        {
            textCardContact[0].color = normalTextYellow;
            textCardContact[1].color = normalTextYellow;
        }

        if (skill.activeCardEffectBat[Cards.ActiveCards.NOTOUT_BATTING] > DataManager.instance.weldaRel.getActiveCardEffectsBat()[Cards.ActiveCards.NOTOUT_BATTING])
        {
            textCardNotout[0].color = textIncreasedColor;
            textCardNotout[1].color = textIncreasedColor;
        }
        else if (skill.activeCardEffectBat[Cards.ActiveCards.NOTOUT_BATTING] < DataManager.instance.weldaRel.getActiveCardEffectsBat()[Cards.ActiveCards.NOTOUT_BATTING])
        {
            textCardNotout[0].color = textDecreaseColor;
            textCardNotout[1].color = textDecreaseColor;
        }
        else
        {
            textCardNotout[0].color = normalTextYellow;
            textCardNotout[1].color = normalTextYellow;
        }

        if (skill.activeCardEffectBowl[Cards.ActiveCards.PERFECT_ACCURACY_METER_BOWLING] > DataManager.instance.weldaRel.getActiveCardEffectsBowl()[Cards.ActiveCards.PERFECT_ACCURACY_METER_BOWLING])
        {
            textCardAccuracy[0].color = textIncreasedColor;
            textCardAccuracy[1].color = textIncreasedColor;
        }
        else if (skill.activeCardEffectBowl[Cards.ActiveCards.PERFECT_ACCURACY_METER_BOWLING] < DataManager.instance.weldaRel.getActiveCardEffectsBowl()[Cards.ActiveCards.PERFECT_ACCURACY_METER_BOWLING])
        {
            textCardAccuracy[0].color = textDecreaseColor;
            textCardAccuracy[1].color = textDecreaseColor;
        }
        else
        {
            textCardAccuracy[0].color = normalTextYellow;
            textCardAccuracy[1].color = normalTextYellow;
        }

        if (skill.activeCardEffectBowl[Cards.ActiveCards.NO_BOUNDARIES_BOWLING] > DataManager.instance.weldaRel.getActiveCardEffectsBowl()[Cards.ActiveCards.NO_BOUNDARIES_BOWLING])
        {
            textCardNoboundary[0].color = textIncreasedColor;
            textCardNoboundary[1].color = textIncreasedColor;
        }
        else if (skill.activeCardEffectBowl[Cards.ActiveCards.NO_BOUNDARIES_BOWLING] < DataManager.instance.weldaRel.getActiveCardEffectsBowl()[Cards.ActiveCards.NO_BOUNDARIES_BOWLING])
        {
            textCardNoboundary[0].color = textDecreaseColor;
            textCardNoboundary[1].color = textDecreaseColor;
        }
        else
        {
            textCardNoboundary[0].color = normalTextYellow;
            textCardNoboundary[1].color = normalTextYellow;
        }

        if (skill.activeCardEffectBowl[Cards.ActiveCards.SWING_BOOST_BOWLING] > DataManager.instance.weldaRel.getActiveCardEffectsBowl()[Cards.ActiveCards.SWING_BOOST_BOWLING])
        {
            textCardSwing[0].color = textIncreasedColor;
            textCardSwing[1].color = textIncreasedColor;
        }
        else if (skill.activeCardEffectBowl[Cards.ActiveCards.SWING_BOOST_BOWLING] < DataManager.instance.weldaRel.getActiveCardEffectsBowl()[Cards.ActiveCards.SWING_BOOST_BOWLING])
        {
            textCardSwing[0].color = textDecreaseColor;
            textCardSwing[1].color = textDecreaseColor;
        }
        else
        {
            textCardSwing[0].color = normalTextYellow;
            textCardSwing[1].color = normalTextYellow;
        }
    }

    /// <summary>
    /// Writes every slot, including empty ones, for which populateBoxWithItem receives null.
    /// </summary>
    void populateInventoryUI()
    {
        foreach (ShopDesigner.ShopItemType itemType in equippedItemTable.Keys)
        {
            inventoryItemBoxes[itemType].populateBoxWithItem(equippedItemTable[itemType]);
        }
    }

    /// <summary>
    /// Dictionary.Add throws on a duplicate key, so this may run only once per instance. Any type
    /// key in the shop catalogue outside these six would make populateBoughtItemTable fail on its
    /// boughtItemTable lookup.
    /// </summary>
    void InitData()
    {
        boughtItemTable.Add(ShopDesigner.ShopItemType.BAT, new ArrayList());
        boughtItemTable.Add(ShopDesigner.ShopItemType.HELMET, new ArrayList());
        boughtItemTable.Add(ShopDesigner.ShopItemType.BALL, new ArrayList());
        boughtItemTable.Add(ShopDesigner.ShopItemType.CAP, new ArrayList());
        boughtItemTable.Add(ShopDesigner.ShopItemType.SHOE, new ArrayList());
        boughtItemTable.Add(ShopDesigner.ShopItemType.SUNGLASS, new ArrayList());

        equippedItemTable.Add(ShopDesigner.ShopItemType.BAT, null);
        equippedItemTable.Add(ShopDesigner.ShopItemType.HELMET, null);
        equippedItemTable.Add(ShopDesigner.ShopItemType.BALL, null);
        equippedItemTable.Add(ShopDesigner.ShopItemType.CAP, null);
        equippedItemTable.Add(ShopDesigner.ShopItemType.SHOE, null);
        equippedItemTable.Add(ShopDesigner.ShopItemType.SUNGLASS, null);

        inventoryItemBoxes.Add(ShopDesigner.ShopItemType.BAT, batBox);
        inventoryItemBoxes.Add(ShopDesigner.ShopItemType.HELMET, helmetBox);
        inventoryItemBoxes.Add(ShopDesigner.ShopItemType.BALL, ballBox);
        inventoryItemBoxes.Add(ShopDesigner.ShopItemType.CAP, capBox);
        inventoryItemBoxes.Add(ShopDesigner.ShopItemType.SHOE, shoeBox);
        inventoryItemBoxes.Add(ShopDesigner.ShopItemType.SUNGLASS, sunglassBox);
    }

    /// <summary>
    /// Walks the catalogue and keeps each item whose itemId was bought. For a batsman, an item with
    /// zero power, contact, catch and throw is dropped. For a bowler, an item with zero accuracy,
    /// swing, catch and throw is dropped. Any other role keeps every bought item. A kept item that
    /// is also equipped becomes its type's equipped item; if two match, the later one in the
    /// catalogue wins.
    /// </summary>
    void populateBoughtItemTable()
    {
        foreach(ShopDesigner.ShopItemType key in itemTable.Keys)
        {
            ArrayList itemContainer = itemTable[key];
            for (int i = 0; i < itemContainer.Count; i++)
            {
                if (boughtItemList.Contains(((WorldCupItems)(itemContainer[i])).itemId))
                {
                    if (DataManager.instance.playerCareer.playingRole == (int)MultiversalPlayer.PlayingRole.BATSMAN)
                    {
                        if (((WorldCupItems)(itemContainer[i])).power == 0 && ((WorldCupItems)(itemContainer[i])).contact == 0 && ((WorldCupItems)(itemContainer[i])).fieldingCatch == 0 && ((WorldCupItems)(itemContainer[i])).fieldingThrow == 0)
                            continue;
                    }
                    else if(DataManager.instance.playerCareer.playingRole == (int)MultiversalPlayer.PlayingRole.BOWLER)
                    {
                        if (((WorldCupItems)(itemContainer[i])).accuracy == 0 && ((WorldCupItems)(itemContainer[i])).swing == 0 && ((WorldCupItems)(itemContainer[i])).fieldingCatch == 0 && ((WorldCupItems)(itemContainer[i])).fieldingThrow == 0)
                            continue;
                    }
                    boughtItemTable[key].Add(itemContainer[i]);
                    if (isEquipped(((WorldCupItems)(itemContainer[i])).itemId))
                    {
                        equippedItemTable[key] = (WorldCupItems)(itemContainer[i]);
                    }
                }
            }
        }
    }
	
	void Update () 
    {	
	}

    /// <summary>
    /// Works as a toggle. While a panel is open, tapping any slot only closes it and does not open
    /// the tapped type. A second tap is then needed to load that type.
    /// </summary>
    internal void LoadItemsOfType(ShopDesigner.ShopItemType itemType)
    {
        if (boughtPanelActive)
        {
            closeBoughtPanel();
        }
        else
        {
            clearHolder();
            StartCoroutine(LoadItemRoutine(itemType));
        }
    }

    /// <summary>
    /// With no items of the type, shows the empty panel with a message: SUNGLASS reads "SHADES",
    /// and other types use their upper-cased enum name, so BAT gives "NO BAT TO EQUIP". Otherwise
    /// one prefab entry per item is parented to the holder, with its scale reset to 1, and recorded
    /// for clearHolder.
    /// </summary>
    private void placeBoughtItemInPanelOfType(ShopDesigner.ShopItemType itemType)
    {
        currentSelectedItemType = itemType;
        boughtPanelActive = true;
        ArrayList itemsOfType = boughtItemTable[itemType];
        if (itemsOfType.Count == 0)
        {
            if (!noItemAvailablePanel.activeInHierarchy)
            {
                noItemAvailablePanel.SetActive(true);
            }
            suggestionText.text = "NO " + (itemType == ShopDesigner.ShopItemType.SUNGLASS ? "SHADES":itemType.ToString().ToUpper()) + " TO EQUIP";
        }
        else
        {
            if (noItemAvailablePanel.activeInHierarchy)
            {
                noItemAvailablePanel.SetActive(false);
            }
            for (int i = 0; i < itemsOfType.Count; i++)
            {
                GameObject boughtItem = Instantiate(boughtItemPrefab) as GameObject;
                boughtItem.GetComponent<RectTransform>().SetParent(holder.transform);
                boughtItem.transform.localScale = new Vector3(1, 1, 1);
                currentHolderItems.Add(boughtItem);
                boughtItem.GetComponent<ItemImageBox>().populateBoxWithItem((WorldCupItems) itemsOfType[i]);
            }
        }
    }

    /// <summary>
    /// Sets the header and the slot's animator trigger, then plays a sound. It waits 0.2 s before
    /// sliding the bought panel in and another 0.2 s before filling it. It then yields one frame
    /// before scrolling, so the new entries have been in the holder for a frame when the list is
    /// set to its top (a normalized position of 1).
    /// </summary>
    IEnumerator LoadItemRoutine(ShopDesigner.ShopItemType itemType)
    {
        switch (itemType)
        {
            case ShopDesigner.ShopItemType.BAT:
                boughtPanelHeader.text = "AVAILABLE BATS";
                animEquippedPanel.SetTrigger("selectBat");
                break;
            case ShopDesigner.ShopItemType.HELMET:
                boughtPanelHeader.text = "AVAILABLE HELEMETS";
                animEquippedPanel.SetTrigger("selectHelmet");
                break;
            case ShopDesigner.ShopItemType.BALL:
                boughtPanelHeader.text = "AVAILABLE BALLS";
                animEquippedPanel.SetTrigger("selectPad");
                break;
            case ShopDesigner.ShopItemType.CAP:
                boughtPanelHeader.text = "AVAILABLE CAPS";
                animEquippedPanel.SetTrigger("selectGloves");
                break;
            case ShopDesigner.ShopItemType.SHOE:
                boughtPanelHeader.text = "AVAILABLE SHOES";
                animEquippedPanel.SetTrigger("selectShoe");
                break;
            case ShopDesigner.ShopItemType.SUNGLASS:
                boughtPanelHeader.text = "AVAILABLE SHADES";
                animEquippedPanel.SetTrigger("selectGlass");
                break;
        }
        PlayListManager.getInstance().playFX(PlayListManager.SoundFXType.SMALL_TRANSITION);
        yield return new WaitForSeconds(0.2f);
        animBoughtPanel.SetTrigger("active");
        yield return new WaitForSeconds(0.2f);
        placeBoughtItemInPanelOfType(itemType);
        yield return 0;
        boughtItemScroller.verticalNormalizedPosition = 1;
    }

    /// <summary>
    /// Clears the flag at once, so the next LoadItemsOfType opens a panel even while the close
    /// animation is still running.
    /// </summary>
    public void closeBoughtPanel()
    {
        boughtPanelActive = false;
        if (noItemAvailablePanel.activeInHierarchy)
            noItemAvailablePanel.SetActive(false);
        StartCoroutine(CloseBoughtPanelRoutine());
    }

    /// <summary>
    /// The panel gets 0.1 s to start its exit before the slots go idle. UpdateSkillsUI then
    /// restores the committed skill values over any preview left by BoughtItemClicked.
    /// </summary>
    IEnumerator CloseBoughtPanelRoutine()
    {
        PlayListManager.getInstance().playFX(PlayListManager.SoundFXType.ITEM_SELECT);
        animBoughtPanel.SetTrigger("deactive");
        yield return new WaitForSeconds(0.1f);
        animEquippedPanel.SetTrigger("switchIdle");
        descriptionPanel.gameObject.SetActive(false);
        UpdateSkillsUI();
    }

    /// <summary>
    /// The list is emptied even though Unity's Destroy is deferred to the end of the frame, so no
    /// entry is destroyed twice.
    /// </summary>
    void clearHolder()
    {
        for (int i = 0; i < currentHolderItems.Count; i++)
        {
            Destroy((GameObject)currentHolderItems[i]);
        }
        currentHolderItems.Clear();
    }

    /// <summary>
    /// The glow of the last clicked entry, turned off when another entry is clicked so only one
    /// stays lit.
    /// </summary>
    Image previousGlow;
    /// <summary>
    /// Moves the highlight to the clicked entry, shows its description and closes the card panel.
    /// It then previews the skills as if this item were equipped.
    /// </summary>
    public void BoughtItemClicked(WorldCupItems displayItem, Image glowImage)
    {
        if (previousGlow == null)
        {
            previousGlow = glowImage;
            glowImage.enabled = true;
        }
        else
        {
            previousGlow.enabled = false;
            previousGlow = glowImage;
            glowImage.enabled = true;
        }
        PlayListManager.getInstance().playFX(PlayListManager.SoundFXType.BTN_SELECT_ROLE);
        descriptionPanel.gameObject.SetActive(true);
        descriptionPanel.populateDescriptionPanel(displayItem, false);
        closeCardPanel();
        PreviewSkillsUI(displayItem);
    }

    /// <summary>
    /// Moves the shared glow object onto the given item and makes it a child, so it follows that
    /// item.
    /// </summary>
    public void activateGlow(Transform itemParent)
    {
        boughtItemGlow.SetActive(true);
        boughtItemGlow.transform.position = itemParent.position;
        boughtItemGlow.transform.parent = itemParent;
    }

    public void activateGlow()
    {

    }
    /// <summary>
    /// Checks the id list, which reflects weldaRel after each equip or unequip through
    /// updateDataLists.
    /// </summary>
    public bool isEquipped(int itemId)
    {
        return equippedItemList.Contains(itemId);  
    }

    /// <summary>
    /// Replaces the item in the current slot. The old item's equiped flag is cleared, the new item
    /// is placed in the box and flagged, and weldaRel is told. CalculateSkill must come after the
    /// box is filled, because it reads the boxes. Saving follows, and then the local id list is
    /// rebuilt so isEquipped matches the stored state.
    /// </summary>
    public void EquipItem(WorldCupItems item)
    {
        PlayListManager.getInstance().playFX(PlayListManager.SoundFXType.EQUIP);
        if (inventoryItemBoxes[currentSelectedItemType].placedItem != null)
        {
            inventoryItemBoxes[currentSelectedItemType].placedItem.equiped = false;
        }
        inventoryItemBoxes[currentSelectedItemType].populateBoxWithItem(item);
        inventoryItemBoxes[currentSelectedItemType].glowImage.gameObject.SetActive(false);
        item.equiped = true;
        DataManager.instance.weldaRel.equipItem(item);

        CalculateSkill();

        DataManager.instance.SaveWeldaRel();
        updateDataLists();
    }

    /// <summary>
    /// Takes the table reference again from weldaRel and rebuilds the id list from its values.
    /// </summary>
    void updateDataLists()
    {
        dataEquippedItemTable = DataManager.instance.weldaRel.equippedItemTable;
        equippedItemList.Clear();
        foreach (int item in dataEquippedItemTable.Values)
        {
            equippedItemList.Add(item);
        }
    }

    public void opneCardPanel()
    {
        skillHolderAnimator.SetBool("cardMode", true);
    }
    public void closeCardPanel()
    {
        skillHolderAnimator.SetBool("cardMode", false);
    }

    /// <summary>
    /// Flips the animator's cardMode bool; opneCardPanel and closeCardPanel set it to fixed values.
    /// </summary>
    public void CardHeaderTapped()
    {
        if (skillHolderAnimator.GetBool("cardMode"))
        {
            skillHolderAnimator.SetBool("cardMode", false);
        }
        else
        {
            skillHolderAnimator.SetBool("cardMode", true);
        }
    }

    /// <summary>
    /// Empties the current slot's box and mirrors EquipItem's order: update weldaRel, recompute
    /// skills, save, then rebuild the id list.
    /// </summary>
    internal void UnEquipItem(WorldCupItems displayItem)
    {
        PlayListManager.getInstance().playFX(PlayListManager.SoundFXType.BTN_NAVIGATE2);
        inventoryItemBoxes[currentSelectedItemType].populateBoxWithItem(null);
        displayItem.equiped = false;
        DataManager.instance.weldaRel.unequipItem(displayItem);
        CalculateSkill();
        DataManager.instance.SaveWeldaRel();
        updateDataLists();
    }
}
/// <summary>
/// A shop item with the stats that CalculateSkill and PreviewSkillsUI add up, plus per-card
/// effects. The constructor that takes an ItemDesigner copies only the name, cost and type. The
/// other fields keep their defaults: 0, false, null, and an empty attributeName.
/// </summary>
[System.Serializable]
public class WorldCupItems : ItemDesigner
{
    public int power;
    public int contact;
    public int accuracy;
    public int swing;
    public int fieldingCatch;
    public int fieldingThrow;
    public bool bought;
    public bool equiped;

    public int itemId;
    public Sprite background;
    public Sprite overlay;

    public bool hybridItem;
    public int matchCount;

    /// <summary>
    /// Starts as an empty string rather than null.
    /// </summary>
    public string attributeName = string.Empty;
    /// <summary>
    /// May be null or contain null entries; the skill loops skip both.
    /// </summary>
    public ItemCardEffect[] itemCardEffects;

    public WorldCupItems(ItemDesigner baseItem)
    {
        this.itemName = baseItem.itemName;
        this.cost = baseItem.cost;
        this.itemType = baseItem.itemType;
    }

    public WorldCupItems()
    {

    }
    /// <summary>
    /// Pairs one card with an amount that the skill loops add to that card's running total.
    /// </summary>
    [System.Serializable]
    public class ItemCardEffect
    {
        public Cards.ActiveCards activeCardName;
        public float activeCardEffect;
    }
}
