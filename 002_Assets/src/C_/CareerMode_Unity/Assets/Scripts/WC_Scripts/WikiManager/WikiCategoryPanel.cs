/*
 * Shows one page of up to five wiki categories in fixed slots, reading the page number from
 * WikiController.instance.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Cricket.Career.Wiki;

public class WikiCategoryPanel : MonoBehaviour
{
	public Text[] title;
	public Text[] shortDescription;
	public Image[] image;

	public GameObject[] item;
	public GameObject wikiController;

	private WikiController wikiControllerScript;

	void Start ()
	{
		wikiControllerScript = wikiController.GetComponent<WikiController> ();
	}

	public void ResetItems ()
	{
		for (int i = 0; i < 5; i++)
			item[i].SetActive (false);
	}
	

	public void PopulatePanel (System.Collections.Generic.List<WikiCategory> wikiCategories)
	{
		Debug.Log("category count=" + wikiCategories.Count);

		ResetItems ();
		
		for (int i=0; i<5; i++) {			
			// Absolute index of this slot on the current page: page 2, slot 3 gives 13. Slots past
			// the end of the list stay hidden by ResetItems.
			int index = WikiController.instance.currentWindow * 5 + i;			
			if (index < wikiCategories.Count) {
				item [i].SetActive (true);
				title [i].text = wikiCategories [index].name.ToUpper ();
				shortDescription [i].text = wikiCategories [index].shortDescription;				
				image [i].sprite = Resources.Load<Sprite> ("HomeScreen/WC/Wiki/Items/" + wikiCategories [index].name.ToLower ());
			}
		}
	
	}

}
