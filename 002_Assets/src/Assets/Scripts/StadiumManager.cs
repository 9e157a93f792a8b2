using UnityEngine;

public class StadiumManager : MonoBehaviour {
    public int stadium_index = 0;
    public GameObject[] stadiumChoices;

    private void Awake()
    {
        
    }

    /// <summary>
    /// stadium_index must lie within stadiumChoices. The new copy is parented under this object.
    /// </summary>
    public void loadStadium()
    {
        GameObject stadium = (GameObject)Instantiate(stadiumChoices[stadium_index]);
        stadium.transform.SetParent(this.transform);
    }

	// Use this for initialization
	void Start () {
        
    }
	
	// Update is called once per frame
	void Update () {
		
	}
}
