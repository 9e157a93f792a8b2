using UnityEngine;
using UnityEngine.UI;

public class InventoryItemBox : MonoBehaviour
{

	//None image
	public GameObject noneImage;

	//The panel that will be shown when item is selected
	public GameObject itemPanel;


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

	//The item being placed
	public WorldCupItems placedItem;
	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}

	//Populate the item
	internal void populateItem (WorldCupItems worldCupItems)
	{
		// A null item clears the box by hiding the item panel and showing the none image instead.
		if(worldCupItems!=null){
			placedItem = worldCupItems;
			itemPanel.SetActive(true);
			noneImage.SetActive(false);

			itemImage.sprite=worldCupItems.overlay;
			itemName.text=worldCupItems.itemName;
			attributeValue.text=worldCupItems.attrIncrease+"";
		}else{
			placedItem = null;
			itemPanel.SetActive(false);
			noneImage.SetActive(true);
		}
	}

	/// <summary>
	/// Loads inventory items of this box's type, which is set in the inspector; populateItem never
	/// changes it.
	/// </summary>
	public void InventoryItemBoxClicked(){
		WorldCupInventory.getInstance().LoadItemsOfType(itemType);
	}
}
