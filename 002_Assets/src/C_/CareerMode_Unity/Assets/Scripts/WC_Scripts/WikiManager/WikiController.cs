/*
 * Runs the wiki screen as three panels: a paged list of categories, a paged list of the items in a
 * composite category, and a detail view of one item. Lists are paged five at a time, and the list
 * panels read currentWindow and currentSubCategoryWindow through the static instance. Selected ids
 * are slot numbers within the current page, so every lookup adds currentWindow * 5 back.
 * isInCategory tells the Next and Previous buttons which list to page. The back button works out
 * which panel is visible to decide where to go.
 */
using UnityEngine;
using UnityEngine.UI;
using Cricket.Career.Wiki;
using System;

public class WikiController : MonoBehaviour
{
	public static WikiController instance;

	public GameObject catagoryPanel;
	public GameObject subCatagoryPanel;
	public GameObject detailPanel;

	public GameObject navigatorPanel;
	public GameObject closeBtn;
	public GameObject backbutton;
	
	public Text title;

	public Text totalWindowText;
	public Text currentWindowText;
	
	private WikiManager wikiManager;
	private WikiSubCatagoryPanel subCategoryPanelScript;
	private WikiDetailPanel detailPanelScript;
	private WikiCategoryPanel categoryPanelScript;
	private int selectedCategoryId;
	private int selectedSubCategoryId;
	public int selectedCatagoryWindowNo;
	public int selectedSubCatagoryWindowNo;
	private int selectedPanelId;
	
	public int currentWindow ;
	private int totalWindow ;
	
	public int currentSubCategoryWindow ;
	private int totalSubCategoryWindow ;
	
	private bool isInCategory;

	void Awake ()
	{
		// Set in Awake, so the panels can reach it from their own Start and in later calls.
		instance = this;
	}
	
	void Start ()
	{
		selectedPanelId = 0;
		selectedCatagoryWindowNo = 0;
		selectedSubCatagoryWindowNo = 0;
		currentWindow = 0;
		totalWindow = 0;
		
		currentSubCategoryWindow = 0;
		totalSubCategoryWindow = 0;
		isInCategory = true;
		
		// A new WikiManager supplies the category list, and the panel components are fetched once
		// from the assigned objects.
		wikiManager = new WikiManager ();
		categoryPanelScript = catagoryPanel.GetComponent<WikiCategoryPanel> ();
		subCategoryPanelScript = subCatagoryPanel.GetComponent<WikiSubCatagoryPanel> ();
		detailPanelScript = detailPanel.GetComponent<WikiDetailPanel> ();
		
		PopulateCategory ();
	}
	
	public void PopulateCategory ()
	{
		catagoryPanel.SetActive (true);
		navigatorPanel.SetActive (true);

		backbutton.SetActive (false);
		SetCategoryId (0);
		int wikiCount = wikiManager.getWikiCategories ().Count;
		Debug.Log ("wiki count=" + wikiCount);

		// The category page is kept, so returning from a category lands on the same page. Only the
		// item page starts again at zero.
		currentSubCategoryWindow = 0;
		// Highest zero-based page index: 12 categories give 2, while 10 give 1 because the
		// division leaves no partial page.
		totalWindow = wikiCount / 5;
		if (wikiCount % 5 == 0) {
			totalWindow--;		
		}		
		
		currentWindowText.text = (currentWindow + 1) + "";
		totalWindowText.text = (totalWindow + 1) + "";
		categoryPanelScript.PopulatePanel (wikiManager.getWikiCategories ());
		SetTitle ("WIKI");
	}
	
	public void SetTitle (string name)
	{
		title.text = name.ToUpper ();
	}
	
	public void CheckForActivePanel ()
	{
		// Checks in this order, so if several panels are active the category panel wins. If none
		// is active, the previous id stays.
		if (catagoryPanel.activeInHierarchy)
			selectedPanelId = 0;
		else if (subCatagoryPanel.activeInHierarchy)
			selectedPanelId = 1;
		else if (detailPanel.activeInHierarchy)
			selectedPanelId = 2;
		
	}
	
	public void ResetAllPanels ()
	{
		catagoryPanel.SetActive (false);
		subCatagoryPanel.SetActive (false);
		detailPanel.SetActive (false);
	}
	
	public void BackButtonAction ()
	{
		CheckForActivePanel ();
		switch (selectedPanelId) {
		case 0:
				// From the category list, the back button leaves the wiki for the Home_WC scene.
				Application.LoadLevel("Home_WC");
			break;
		case 1:
				ResetAllPanels ();
				PopulateCategory ();
				SetTitle ("WIKI");
				isInCategory = true;
			break;
		case 2:
				Debug.Log("case 2");

				ResetAllPanels ();

				// From a detail view, it returns to the item list if the category is composite,
				// keeping that list's item page, or to the category list otherwise.
				if (wikiManager.getWikiCategories () [getCategoryId () + currentWindow * 5].categoryType == CategoryType.COMPOSITE) {
					CategorySelected (getCategoryId ());
					isInCategory = false;
					Debug.Log("case 21");
				} else {
					PopulateCategory ();
					SetTitle ("WIKI");
					isInCategory = true;
					Debug.Log("case 22");
				}				
			break;
		default:
			break;
		}
	}
	
	public void CloseButtonAction ()
	{
			Application.LoadLevel ("Home_WC");
	}
	
	public void SetCategoryId (int id)
	{
		selectedCategoryId = id;
	}
	
	public void SetSubCategoryId (int id)
	{
		selectedSubCategoryId = id;
	}
	
	public int getCategoryId ()
	{
		return selectedCategoryId;
	}
	
	public int getSubCategoryId ()
	{
		return selectedSubCategoryId;
	}
	
	public void CategorySelected (int categoryId)
	{
		catagoryPanel.SetActive (false);
		backbutton.SetActive (true);
		
		// categoryId is the slot on the page, so slot 1 on page 2 is category 11.
		int index = currentWindow * 5 + categoryId;
		
		if(wikiManager.getWikiCategories () [index].categoryType == CategoryType.COMPOSITE)
		{
			System.Collections.Generic.List<WikiItem> wikiItems;
			wikiItems = wikiManager.getWikiCategories () [index].getWikiItems ();
			
			totalSubCategoryWindow = wikiItems.Count / 5;

			// Same last-page rule as for categories: 10 items give a last page index of 1.
			if (wikiItems.Count % 5 == 0) {
				totalSubCategoryWindow--;		
			}
			
			SetTextsSubCategory ();
			
			subCatagoryPanel.SetActive (true);
			navigatorPanel.SetActive (true);
			
			isInCategory = false;
			
			subCategoryPanelScript.PopulatePanel (wikiManager.getWikiCategories () [index].getWikiItems ());
			
			SetCategoryId (categoryId);
			
			string categoryName = wikiManager.getWikiCategories () [index].name;
			SetTitle (categoryName);
		}
		else
		{
			detailPanel.SetActive (true);
			navigatorPanel.SetActive (false);
			
			// A non-composite category opens straight to its first item, with paging hidden.
			detailPanelScript.PopulatePanel (wikiManager.getWikiCategories () [index].getWikiItems () [0]);
			
			SetCategoryId (categoryId);
		}

		CCAnalytics.Instance.logEventWithParams (CC_EVENTS.Wiki.ToString(), new System.Collections.Generic.Dictionary<string, string>() {	
			{ "Wiki", ""+wikiManager.getWikiCategories () [index].name}
		});
	}
	
	public void SubCategorySelected (int subCategoryId)
	{
		subCatagoryPanel.SetActive (false);
		detailPanel.SetActive (true);
		navigatorPanel.SetActive (false);
		backbutton.SetActive (true);
		
		// The item comes from the category saved by CategorySelected, plus the item page: page 1,
		// slot 2 is item 7.
		int index = currentSubCategoryWindow * 5 + subCategoryId;
		
		detailPanelScript.PopulatePanel (wikiManager.getWikiCategories () [getCategoryId () + currentWindow * 5].getWikiItems () [index]);
		
		string subCategoryName = wikiManager.getWikiCategories () [getCategoryId () + currentWindow * 5].getWikiItems () [index].name;
		
		CCAnalytics.Instance.logEventWithParams (CC_EVENTS.Wiki.ToString(), new System.Collections.Generic.Dictionary<string, string>() {	
			{ "Wiki", ""+subCategoryName}
		});
	}
	
	public void LeftCategoryButton ()
	{
		// Counts down but never below zero; RightCategoryButton has no upper limit.
		if (selectedCatagoryWindowNo > 0)			
			selectedCatagoryWindowNo--;
	}
	
	public void RightCategoryButton ()
	{
		selectedCatagoryWindowNo++;
	}
	
	
	public void LeftNavigatorButton ()
	{
		CheckForActivePanel ();
		switch (selectedPanelId) {
		case 0:
				break;
		case 1:
				break;
		default:
			break;
		}
	}
	
	public void RightNavigatorButton()
	{
		
	}
	
	public void NextSelected ()
	{
		if (isInCategory) {
			// Paging forward stops at the last page index, and paging back stops at zero.
			if (currentWindow < totalWindow) {
				currentWindow++;
				UpdateCateGory ();
			}
		} else {
			if (currentSubCategoryWindow < totalSubCategoryWindow) {
				currentSubCategoryWindow++;
				UpdateSubCategory ();
			}
		}
	}
	
	public void PreviousSelected ()
	{
		if (isInCategory) {
			if (currentWindow > 0) {
				currentWindow--;
				UpdateCateGory ();
			}
		} else {
			if (currentSubCategoryWindow > 0) {
				currentSubCategoryWindow--;
				UpdateSubCategory ();
			}
		}
	}
	
	private void UpdateCateGory ()
	{
		SetTextsCategory ();
		
		categoryPanelScript.PopulatePanel (wikiManager.getWikiCategories ());
	}
	
	private void UpdateSubCategory ()
	{
		SetTextsSubCategory ();
		
		// Rebuilds the item list of the selected category after the item page has changed.
		int index = currentWindow * 5 + getCategoryId ();
		
		System.Collections.Generic.List<WikiItem> wikiItems;
		wikiItems = wikiManager.getWikiCategories () [index].getWikiItems ();
		
		subCatagoryPanel.SetActive (true);
		subCategoryPanelScript.PopulatePanel (wikiManager.getWikiCategories () [index].getWikiItems ());
	}
	
	private void SetTextsCategory ()
	{
		currentWindowText.text = (currentWindow + 1) + "";
		totalWindowText.text = (totalWindow + 1) + "";
	}
	
	private void SetTextsSubCategory ()
	{
		currentWindowText.text = (currentSubCategoryWindow + 1) + "";
		totalWindowText.text = (totalSubCategoryWindow + 1) + "";
	}
}
