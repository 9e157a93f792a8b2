/*
 * Swaps between a choice panel and a details panel. Opening details also asks the LevelChoice on
 * panel_1 for its star info, and LoadChoice swaps back without touching panel_1.
 */
using UnityEngine;

public class GroupController : MonoBehaviour {
    public GameObject choice_panel;
    public GameObject details_panel;
    public GameObject panel_1;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    public void LoadDetailsChoice()
    {
        choice_panel.SetActive(false);
        details_panel.SetActive(true);
        panel_1.GetComponent<LevelChoice>().GetStarInfo();
        
    }
    public void LoadChoice()
    {
        choice_panel.SetActive(true);
        details_panel.SetActive(false);
    }
}
