using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

//The shop screen (WorldCupShopScene, the career's Shop2): the items ShopDesigner generates for the player's role,
//one type at a time under the item headers; a tapped item shows in the description panel, which buys it.
//The shop-side twin of WorldCupInventory: ItemImageBox and the panel ask getInstance() != null for "in the shop".
public class WorldCupShop : MonoBehaviour {

	public Sprite iconPower, iconTiming, iconAcc, iconSwing, iconCatch, iconThrow;

	public GameObject holder;
	public GameObject shopItemPrefab;
	public ScrollRect itemScroller;
	public Text headerText;
	public Text moneyText;
	public ShopItemDescriptionPanel descriptionPanel;

	ArrayList shownItems = new ArrayList();
	ArrayList currentHolderItems = new ArrayList();
	ItemImageBox selectedBox;

	static WorldCupShop instance;

	public static WorldCupShop getInstance()
	{
		return instance;
	}

	void Awake()
	{
		instance = this;
	}

	void OnDestroy()
	{
		if (instance == this)
			instance = null;
	}

	void Start()
	{
		//an item stays sold while its matches last: WeldaRel drops it when they are used up
		foreach (ArrayList items in ShopDesigner.getInstance().getShopItems().Values)
		{
			foreach (WorldCupItems item in items)
				item.bought = DataManager.instance.weldaRel.boughtItemTable.ContainsKey(item.itemId);
		}
		descriptionPanel.gameObject.SetActive(false);
		showMoney();
		ItemHeaderSelect(ShopDesigner.ShopItemType.BAT);
	}

	void Update()
	{
		if (Input.GetKeyDown(KeyCode.Escape))
			backClicked();
	}

	void showMoney()
	{
		moneyText.text = DataManager.instance.playerCareer.money.ToString();
	}

	//the items of a type that suit the player's role
	public ArrayList getItemsOfType(ShopDesigner.ShopItemType itemType)
	{
		ArrayList ids = ShopDesigner.getInstance().getIdsOfItemOfType(itemType);
		ArrayList items = new ArrayList();
		foreach (WorldCupItems item in ShopDesigner.getInstance().getShopItems()[itemType])
		{
			if (ids.Contains(item.itemId))
				items.Add(item);
		}
		return items;
	}

	public void ItemHeaderSelect(ShopDesigner.ShopItemType itemType)
	{
		clearHolder();
		descriptionPanel.gameObject.SetActive(false);
		headerText.text = (itemType == ShopDesigner.ShopItemType.SUNGLASS ? "SHADES" : itemType.ToString() + "S");
		shownItems = getItemsOfType(itemType);
		for (int i = 0; i < shownItems.Count; i++)
		{
			GameObject box = Instantiate(shopItemPrefab) as GameObject;
			box.transform.SetParent(holder.transform);
			box.transform.localScale = new Vector3(1, 1, 1);
			box.GetComponent<ItemImageBox>().populateBoxWithItem((WorldCupItems)shownItems[i]);
			currentHolderItems.Add(box);
		}
		itemScroller.verticalNormalizedPosition = 1;
	}

	//an item box of the list tapped (its place in the list)
	public void itemClicked(int index)
	{
		if (index < 0 || index >= currentHolderItems.Count)
			return;
		if (selectedBox != null)
			selectedBox.glowImage.enabled = false;
		selectedBox = ((GameObject)currentHolderItems[index]).GetComponent<ItemImageBox>();
		selectedBox.glowImage.enabled = true;
		PlayListManager.getInstance().playFX(PlayListManager.SoundFXType.BTN_SELECT_ROLE);
		descriptionPanel.gameObject.SetActive(true);
		descriptionPanel.populateDescriptionPanel((WorldCupItems)shownItems[index], true);
	}

	//the description panel took the money: the box shows it owned and the purse its new sum
	public void selectedItemBought()
	{
		if (selectedBox != null)
			selectedBox.setOwned();
		showMoney();
	}

	void clearHolder()
	{
		for (int i = 0; i < currentHolderItems.Count; i++)
			Destroy((GameObject)currentHolderItems[i]);
		currentHolderItems.Clear();
		selectedBox = null;
	}

	public void premiumShopClicked()
	{
		Application.LoadLevel(DataManager.instance.isWorldCup ? "ShopPremium_WC" : "ShopPremium");
	}

	public void backClicked()
	{
		PlayListManager.getInstance().playFX(PlayListManager.SoundFXType.BTN_NAVIGATE2);
		Application.LoadLevel(DataManager.instance.isWorldCup ? "Home_WC" : "Home");
	}
}
