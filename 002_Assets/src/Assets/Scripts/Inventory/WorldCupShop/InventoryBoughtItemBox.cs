using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows one bought item; populateBox must get a non-null item, since every line reads from it.
/// </summary>
public class InventoryBoughtItemBox : MonoBehaviour
{

	//Image component Item
	public Image itemImage;
	//Attribute image
	public Image attributeIcon;

	//Name of the Item
	public Text itemName;
	//Attribute value
	public Text attributeValue;

	//Match count
	public Text matchCount;

	//Type
	public ShopDesigner.ShopItemType itemType;

	//Place item
	WorldCupItems placedItem;
	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}

	public void BoxClicked(){
	}
	//Populate item box
	public void populateBox(WorldCupItems item){
		placedItem = item;
		itemImage.sprite=item.overlay;
		itemName.text=item.itemName;
		// The attribute increase is shown as plain text, so 5 displays as "5".
		attributeValue.text=item.attrIncrease+"";
		itemType = item.itemType;
	}
}
