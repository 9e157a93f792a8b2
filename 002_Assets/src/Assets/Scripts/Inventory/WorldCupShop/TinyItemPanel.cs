/*
 * Shows one small item slot that switches between an empty panel and an item panel. setItemImage
 * loads the item's sprite from ShopDesigner and its match count from the bought-item table, and
 * Update then writes that stored count to the label every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class TinyItemPanel : MonoBehaviour {

	//Links to game objects
	public GameObject nonePanel;
	public GameObject activePanel;
	public Image itemImge;
	public Text matchRemaining;

	//other variables 
	int matchCount;

	//glow image
	public GameObject glowImage;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		matchRemaining.text=matchCount+"";
	}


	public void setNoneImage(){
		if(activePanel.activeInHierarchy)
			activePanel.SetActive(false);
		if(!nonePanel.activeInHierarchy)
			nonePanel.SetActive(true);
	}

	public void setItemImage(ShopDesigner.ShopItemType itemType,int itemId){
		// The count is read only here, and the label shows it from the next Update on.
		matchCount = DataManager.instance.weldaRel.boughtItemTable [itemId];
		itemImge.sprite = ShopDesigner.getInstance ().getItemImageById(itemType,itemId);
		if(!activePanel.activeInHierarchy)
			activePanel.SetActive(true);
		if(nonePanel.activeInHierarchy)
			nonePanel.SetActive(false);
	}

	internal void glow ()
	{
		glowImage.SetActive(true);
	}
}
