/*
 * Fills five fixed slots with the items of one composite wiki category, taking the page from
 * WikiController.instance.currentSubCategoryWindow. Slots past the end of the list stay hidden
 * after ResetItems.
 */
using UnityEngine;
using UnityEngine.UI;
using Cricket.Career.Wiki;

public class WikiSubCatagoryPanel : MonoBehaviour
{
	public Text[] title;
	public Text[] shortDescription;
	public Image[] image;

	public GameObject[] item;

	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
	
	public void ResetItems ()
	{
		for (int i = 0; i < 5; i++)
			item[i].SetActive (false);
	}
	
	public void PopulatePanel (System.Collections.Generic.List<WikiItem> wikiItems)
	{
		ResetItems ();
		
		for (int i=0; i<5; i++) {
			int index = WikiController.instance.currentSubCategoryWindow * 5 + i;
			
			if (index < wikiItems.Count) {
				item [i].SetActive (true);
				title [i].text = wikiItems[index].name.ToUpper ();
				shortDescription [i].text = wikiItems [index].shortDescription;
				// Images are looked up by the item's lowercased name under the same Resources
				// folder used for categories.
				image [i].sprite = Resources.Load<Sprite> ("HomeScreen/WC/Wiki/Items/" + wikiItems[index].name.ToLower ());
			}
		}
	}
}
