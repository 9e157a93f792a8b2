/*
 * Fills one item card in either the shop or the inventory and passes clicks on it back to those
 * screens. The shop context is chosen whenever WorldCupShop.getInstance() returns non-null;
 * otherwise icons and counts come from WorldCupInventory and the saved bought-item table.
 * populateBoxWithItem sets the text, artwork, premium background and at most two attribute icons,
 * while a null item turns the card into an empty placeholder. placedItem holds the card's current
 * item and is what BoughtPanelItemClicked hands to the inventory.
 */
using UnityEngine;
using UnityEngine.UI;

public class ItemImageBox : MonoBehaviour {

	public Text textCost;
	public Text textAttribute;
	public Text textName;
	public Text textMatchCount;
	
	public Image imageOverlay;
	public Image imageBackground;
	
	public GameObject panel;

	/// <summary>
	/// Item last shown by populateBoxWithItem; a null populate or removeItemFromBox sets it back to
	/// null.
	/// </summary>
	public WorldCupItems placedItem;
	
	public Image ownedImage;

	/// <summary>
	/// Two icon slots for the item's leading attributes; populateBoxWithItem indexes 0 and 1, so
	/// the array needs at least two entries.
	/// </summary>
	public GameObject[] attributeBoxes;

	public GameObject noneImage;

	public GameObject premiumIcon;

	public Sprite premiumBG;
	public Sprite normalBG;
	
	public Image glowImage;

	public GameObject loadingSequence;
	
	void Start () 
	{
	}
	
	void Update () 
	{
	}
	
	public void populateBoxWithItem(WorldCupItems item){
		
		if(item!=null){
			placedItem = item;
			
			this.panel.SetActive (true);

			if(noneImage!=null){
				if(noneImage.activeInHierarchy){
					noneImage.SetActive(false);
				}
			}
			
			 this.GetComponent<Button>().enabled = true;
			
			this.textName.text = item.itemName;
			// Cost gets a dollar suffix for in-app purchases, so cost 5 with IAP set shows "5$"
			// and otherwise "5".
			this.textCost.text = item.cost+(item.IAP?"$":string.Empty);
			this.textAttribute.text = item.attributeName + " +"+item.attrIncrease;
			
			if(!this.imageOverlay.enabled){
				this.imageOverlay.enabled = true;
			}
			
			this.imageOverlay.sprite = item.overlay;
			
			// placed this logic here as no matter whether item is in boughttable or in equippeditemtable, matchcount should be shown
			this.textMatchCount.text = "x"+item.matchCount;

			// Hybrid items get the premium background, and the premium badge also needs card
			// effects or a catch or throw bonus.
			if(item.hybridItem){
				if(item.itemCardEffects.Length>0 || item.fieldingCatch>0 || item.fieldingThrow>0){
					premiumIcon.SetActive(true);
					
				}else{
					premiumIcon.SetActive(false);
				}
				this.imageBackground.sprite = this.premiumBG;
				
				
			}else{
				premiumIcon.SetActive(false);
				this.imageBackground.sprite = this.normalBG;
			}
			
			if(WorldCupShop.getInstance()!=null){
				if(item.bought){
					
					this.ownedImage.gameObject.SetActive(true);
				}else{
					this.ownedImage.gameObject.SetActive(false);
				}
			}else{
				// Outside the shop, the match count set above is replaced by the count stored
				// under itemId in the bought-item table.
				this.textMatchCount.text = "x"+DataManager.instance.weldaRel.boughtItemTable[item.itemId];
				
				if(WorldCupInventory.getInstance().isEquipped(item.itemId) && this.GetComponent<LayoutElement>()!=null){
					this.ownedImage.gameObject.SetActive(false);
				}else{
					this.ownedImage.gameObject.SetActive(false);
				}
			}
			
			
			// Slot 1 is hidden first so an earlier item's second icon does not linger when this
			// item has only one positive attribute.
			attributeBoxes[1].SetActive(false);
			
			// Attributes are checked in a fixed order (contact, power, accuracy, swing, catch,
			// throw), and the first two positive ones fill slots 0 and then 1. For example, power
			// 5, swing 3 and throw 2 put power in slot 0 and swing in slot 1, and throw is skipped
			// because the counter has reached 2.
			int enabledImageCounter = 0;
			
			//iterate through all attributes 
			if(item.contact>0){
				 attributeBoxes[0].SetActive(true);
				if(WorldCupShop.getInstance()!=null){
					attributeBoxes[0].GetComponent<Image>().sprite = WorldCupShop.getInstance().iconTiming;
				}else{
					attributeBoxes[0].GetComponent<Image>().sprite = WorldCupInventory.getInstance().iconTiming;
				}
				enabledImageCounter ++;
			}
			
			if(item.power>0){
				
				int index=0;
				if(enabledImageCounter==0){
					index = 0;
				}else if(enabledImageCounter==1){
					index = 1;
				}else{
					return;
				}
				
				attributeBoxes[index].SetActive(true);
				if(WorldCupShop.getInstance()!=null){
					attributeBoxes[index].GetComponent<Image>().sprite = WorldCupShop.getInstance().iconPower;
				}else{
					attributeBoxes[index].GetComponent<Image>().sprite = WorldCupInventory.getInstance().iconPower;
				}
				enabledImageCounter ++;
			}
			
			if(item.accuracy>0 && enabledImageCounter<2){
				
				int index=0;
				if(enabledImageCounter==0){
					index = 0;
				}else if(enabledImageCounter==1){
					index = 1;
				}else{
					return;
				}
				
				attributeBoxes[index].SetActive(true);
				if(WorldCupShop.getInstance()!=null){
					attributeBoxes[index].GetComponent<Image>().sprite = WorldCupShop.getInstance().iconAcc;
				}else{
					attributeBoxes[index].GetComponent<Image>().sprite = WorldCupInventory.getInstance().iconAcc;
				}
				enabledImageCounter ++;
			}
			
			if(item.swing>0 && enabledImageCounter<2){
				
				int index=0;
				if(enabledImageCounter==0){
					index = 0;
				}else if(enabledImageCounter==1){
					index = 1;
				}else{
					return;
				}
				
				attributeBoxes[index].SetActive(true);
				
				if(WorldCupShop.getInstance()!=null){
					attributeBoxes[index].GetComponent<Image>().sprite = WorldCupShop.getInstance().iconSwing;
				}else{
					attributeBoxes[index].GetComponent<Image>().sprite = WorldCupInventory.getInstance().iconSwing;
				}
				
				enabledImageCounter ++;
			}
			
			
			if(item.fieldingCatch>0 && enabledImageCounter<2){
				
				int index=0;
				if(enabledImageCounter==0){
					index = 0;
				}else if(enabledImageCounter==1){
					index = 1;
				}else{
					return;
				}
				
				attributeBoxes[index].SetActive(true);
				
				if(WorldCupShop.getInstance()!=null){
					attributeBoxes[index].GetComponent<Image>().sprite = WorldCupShop.getInstance().iconCatch;
				}else{
					attributeBoxes[index].GetComponent<Image>().sprite = WorldCupInventory.getInstance().iconCatch;
				}
				
				enabledImageCounter ++;
			}
			
			if(item.fieldingThrow>0 && enabledImageCounter<2){
				
				int index=0;
				if(enabledImageCounter==0){
					index = 0;
				}else if(enabledImageCounter==1){
					index = 1;
				}else{
					return;
				}
				
				
				attributeBoxes[index].SetActive(true);
				
				if(WorldCupShop.getInstance()!=null){
					attributeBoxes[index].GetComponent<Image>().sprite = WorldCupShop.getInstance().iconThrow;
				}else{
					attributeBoxes[index].GetComponent<Image>().sprite = WorldCupInventory.getInstance().iconThrow;
				}
				
				enabledImageCounter ++;
			}
			
			if(this.loadingSequence!=null){
				this.loadingSequence.SetActive(false);
			}
			
			
			
			
		}else{
			
			//if no item is present in the card data
			this.panel.SetActive (false);
			//if no image item is set in the box - placeholder
			this.noneImage.SetActive(true);
			// An empty box keeps no item, so a later BoughtPanelItemClicked passes null; an
			// attached ItemBoxType then re-evaluates its glow.
			placedItem = null;
			
			//check for glow
			if(this.gameObject.GetComponent<ItemBoxType>()!=null){
				this.gameObject.GetComponent<ItemBoxType>().CheckForGlow();
			}
		}
		
		
	}

	/// <summary>
	/// Empties the box without showing the placeholder and disables its Button, whereas a null
	/// populate leaves the Button state unchanged.
	/// </summary>
	public void removeItemFromBox(){
		 this.GetComponent<Button>().enabled = false;
		
		this.panel.SetActive (false);
		placedItem=null;
		
	}
	
	private string getAttributeName(){
		string attributeName = string.Empty;
		return attributeName;
	}

	/// <summary>
	/// Shows the owned marker without consulting placedItem or its bought flag.
	/// </summary>
	internal void setOwned ()
	{
		this.ownedImage.gameObject.SetActive (true);
	}

	/// <summary>
	/// Needs an ItemBoxType on the same object; the box's type, not its item, decides which
	/// inventory list loads.
	/// </summary>
	public void InventoryItemBoxClicked(){
		
		//get itemtype 
		WorldCupInventory.getInstance().LoadItemsOfType(this.GetComponent<ItemBoxType>().itemType);
		
	}
	
	/// <summary>
	/// Passes the current item, which is null for an empty box, together with this box's glow image
	/// to the inventory.
	/// </summary>
	public void BoughtPanelItemClicked(){
		WorldCupInventory.getInstance().BoughtItemClicked(placedItem,this.glowImage);
		
		
		
	}



}
