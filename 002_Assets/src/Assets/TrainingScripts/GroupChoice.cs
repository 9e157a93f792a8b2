using UnityEngine;

public class GroupChoice : MonoBehaviour {
    public int group_number;
    public GameObject main_canvus;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    public void update_group_number()
    {
        // main_canvus must carry a GroupController. This swaps the view to the details panel.
        main_canvus.GetComponent<GroupController>().LoadDetailsChoice();
    }
}
