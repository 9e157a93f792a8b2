/*
 * Shows the six equipped item slots, saves their ids and turns the summed item stats into six
 * skill sliders. Start fills two tables keyed by item type: one holds the equipped item per slot,
 * all null at first, and one maps each type to its display object. The other methods must
 * therefore run after Start. EquipItem is the full path: it stores the item, redraws the slot
 * images, writes the ids to the saved list, then recomputes the sliders.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class EquippedItemPanel : MonoBehaviour {

	private EquippedItemSkills skillSet;

	public GameObject batHolder;
	public GameObject helmetHolder;
	public GameObject padHolder;
	public GameObject glovesHolder;
	public GameObject shoeHolder;
	public GameObject glassHolder;

	public Slider sliderContact;
	public Slider sliderPower;
	public Slider sliderAccuracy;
	public Slider sliderSwing;
	public Slider sliderCatch;
	public Slider sliderThrow;

	
	/// <summary>
	/// Current item per slot; null means nothing of that type is equipped.
	/// </summary>
	private Dictionary<ShopDesigner.ShopItemType, WorldCupItems>equippedItemSet=new Dictionary<ShopDesigner.ShopItemType, WorldCupItems>();

	private Dictionary<ShopDesigner.ShopItemType, GameObject> equippedItemsHolder=new  Dictionary<ShopDesigner.ShopItemType, GameObject>();

	void Start () {
		equippedItemsHolder.Add (ShopDesigner.ShopItemType.BAT, this.batHolder);
		equippedItemsHolder.Add (ShopDesigner.ShopItemType.HELMET, this.helmetHolder);
		// BALL and CAP are shown in the pad and gloves holders, and updateEquipPanel relies on the
		// same pairing.
		equippedItemsHolder.Add (ShopDesigner.ShopItemType.BALL, this.padHolder);
		equippedItemsHolder.Add (ShopDesigner.ShopItemType.CAP, this.glovesHolder);
		equippedItemsHolder.Add (ShopDesigner.ShopItemType.SHOE, this.shoeHolder);
		equippedItemsHolder.Add (ShopDesigner.ShopItemType.SUNGLASS, this.glassHolder);
		
		
		
		equippedItemSet.Add (ShopDesigner.ShopItemType.BAT, null);
		equippedItemSet.Add (ShopDesigner.ShopItemType.HELMET, null);
		equippedItemSet.Add (ShopDesigner.ShopItemType.BALL, null);
		equippedItemSet.Add (ShopDesigner.ShopItemType.CAP, null);
		equippedItemSet.Add (ShopDesigner.ShopItemType.SHOE, null);
		equippedItemSet.Add (ShopDesigner.ShopItemType.SUNGLASS, null);
		
	}

	/// <summary>
	/// Puts an item in its slot and shows its image, but neither saves the id nor recomputes the
	/// sliders; updateEquipPanel and updateSkillBars do those.
	/// </summary>
	public void EquippedItemEntry(WorldCupItems item){
		equippedItemSet [item.itemType] = item;
		this.equippedItemsHolder [item.itemType].gameObject.GetComponent<Image> ().sprite = item.overlay;
	}

	void Update () 
	{
	}

	public void EquipItem(WorldCupItems selectedItem){
		equippedItemSet [selectedItem.itemType] = selectedItem;
		updateEquipPanel ();
		CalculateSkill ();
	}

	/// <summary>
	/// Rebuilds the totals from scratch on each call, so a replaced item's old stats drop out. Each
	/// total is divided by 100: bat power 30 plus shoe power 25 gives 55 and a slider value of
	/// 0.55, and the Slider clamps anything past its range.
	/// </summary>
	private void  CalculateSkill(){

		skillSet = new EquippedItemSkills ();

		foreach (WorldCupItems item in equippedItemSet.Values) {
			if(item!=null){
				skillSet.contact += item.contact;
				skillSet.power += item.power;
				skillSet.accuracy += item.accuracy;
				skillSet.swing += item.swing;
				skillSet.fieldCatch += item.fieldingCatch;
				skillSet.fieldThrow += item.fieldingThrow;
			}
		}

		this.sliderContact.value = skillSet.contact / 100f;
		this.sliderPower.value = skillSet.power / 100f;
		this.sliderAccuracy.value = skillSet.accuracy / 100f;
		this.sliderSwing.value = skillSet.swing / 100f;
		this.sliderCatch.value = (float)skillSet.fieldCatch / 100f;
		this.sliderThrow.value = (float)skillSet.fieldThrow / 100f;
	}

	/// <summary>
	/// Index order is BAT 0, HELMET 1, BALL 2, CAP 3, SHOE 4, SUNGLASS 5, as used by
	/// updateEquipPanel.
	/// </summary>
	private void SetEquipData(int index,int itemId){
		DataManager.instance.weldaRel.equippedItemList [index] = itemId;
	}

	/// <summary>
	/// Empty slots are skipped, so their saved list entries and images keep whatever they held
	/// before.
	/// </summary>
	public void updateEquipPanel(){

		Debug.Log ("Update equip panel : count : "+equippedItemSet.Count);

		
		if(equippedItemSet [ShopDesigner.ShopItemType.BAT]!=null){
			this.equippedItemsHolder [ShopDesigner.ShopItemType.BAT].gameObject.GetComponent<Image> ().sprite = equippedItemSet [ShopDesigner.ShopItemType.BAT].overlay;
			this.SetEquipData(0,equippedItemSet [ShopDesigner.ShopItemType.BAT].itemId);
			Debug.Log("Bat changed");
		}

		if(equippedItemSet [ShopDesigner.ShopItemType.HELMET]!=null){
			this.equippedItemsHolder [ShopDesigner.ShopItemType.HELMET].gameObject.GetComponent<Image> ().sprite = equippedItemSet [ShopDesigner.ShopItemType.HELMET].overlay;
			this.SetEquipData(1,equippedItemSet [ShopDesigner.ShopItemType.HELMET].itemId);
			Debug.Log("Helmet changed");
		}

		if(equippedItemSet [ShopDesigner.ShopItemType.BALL]!=null){
			this.equippedItemsHolder [ShopDesigner.ShopItemType.BALL].gameObject.GetComponent<Image> ().sprite = equippedItemSet [ShopDesigner.ShopItemType.BALL].overlay;
			this.SetEquipData(2,equippedItemSet [ShopDesigner.ShopItemType.BALL].itemId);
			Debug.Log("Pad changed");
		}

		if(equippedItemSet [ShopDesigner.ShopItemType.CAP]!=null){
			this.equippedItemsHolder [ShopDesigner.ShopItemType.CAP].gameObject.GetComponent<Image> ().sprite = equippedItemSet [ShopDesigner.ShopItemType.CAP].overlay;
			this.SetEquipData(3,equippedItemSet [ShopDesigner.ShopItemType.CAP].itemId);
			Debug.Log("Gloves changed");
		}

		if(equippedItemSet [ShopDesigner.ShopItemType.SHOE]!=null){
			this.equippedItemsHolder [ShopDesigner.ShopItemType.SHOE].gameObject.GetComponent<Image> ().sprite = equippedItemSet [ShopDesigner.ShopItemType.SHOE].overlay;
			this.SetEquipData(4,equippedItemSet [ShopDesigner.ShopItemType.SHOE].itemId);
			Debug.Log("Shoe changed");
		}

		if(equippedItemSet [ShopDesigner.ShopItemType.SUNGLASS]!=null){
			this.equippedItemsHolder [ShopDesigner.ShopItemType.SUNGLASS].gameObject.GetComponent<Image> ().sprite = equippedItemSet [ShopDesigner.ShopItemType.SUNGLASS].overlay;
			this.SetEquipData(5,equippedItemSet [ShopDesigner.ShopItemType.SUNGLASS].itemId);
			Debug.Log("Sunglass changed");
		}

	}

	/// <summary>
	/// Refreshes the sliders from the current slots without saving anything.
	/// </summary>
	internal void updateSkillBars(){
		this.CalculateSkill ();
	}
}
