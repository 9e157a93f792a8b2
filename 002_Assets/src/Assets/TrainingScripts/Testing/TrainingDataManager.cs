/*
 * Keeps training state on one object that survives scene loads. Awake publishes it as instance,
 * and Start sets player type 3, week 3 and a score of 1 of 60, then creates the skill data and the
 * weekly config.
 */
using UnityEngine;

public class TrainingDataManager : MonoBehaviour {
    public static TrainingDataManager instance;

    public DataHolder data_holder;
    public TrainingConfig traingConfig;

    public int player_type;
    public int week;

    public int total_score;
    public int current_score;

    private void Awake()
    {
        instance = this;
        DontDestroyOnLoad(this);
    }
    // Use this for initialization
    void Start () {
        this.player_type = 3;
        this.week = 3;

        this.total_score = 60;
        this.current_score = 1;

        this.data_holder = new DataHolder();
        this.traingConfig = new TrainingConfig();
        
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
