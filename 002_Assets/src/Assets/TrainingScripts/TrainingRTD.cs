using UnityEngine;

public class TrainingRTD : MonoBehaviour {

    public static TrainingRTD instance;
    public int skill_selected;
    public int week_selected;
    // Use this for initialization
    void Awake() {
        // The static reference is set in Awake. Nothing here keeps it across scene loads.
        TrainingRTD.instance = this;
        

    }
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    /// <summary>
    /// Puts both selections back to 0.
    /// </summary>
    public void Reset()
    {
        this.skill_selected = 0;
        this.week_selected = 0;
    }
}
