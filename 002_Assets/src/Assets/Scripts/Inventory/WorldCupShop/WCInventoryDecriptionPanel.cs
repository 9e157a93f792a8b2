using UnityEngine;
using UnityEngine.UI;

public class WCInventoryDecriptionPanel : MonoBehaviour
{

	//Description panel item
	WorldCupItems placedItem;
	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}

	internal void ShowDescription (WorldCupItems displayItem)
	{
		// displayItem must not be null, because the log reads it before it is stored.
		Debug.Log ("Showing item in display " + displayItem.fieldingCatch);
		placedItem = displayItem;
		populateUI ();
	}

	void populateUI(){
		
	}

	public void EquipButtonPressed(){
		Debug.Log ("Ewuip button pressed " + placedItem);
		// Passes the last shown item, which is null if ShowDescription never ran.
		WorldCupInventory.getInstance ().EquipItem (placedItem);
	}
}
