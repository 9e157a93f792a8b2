/*
 * On Awake it shows the bat, ball and field panels that suit TrainingDataManager's player type and
 * fires the matching Animator trigger. It then writes the score and week into the texts. It reads
 * TrainingDataManager.instance directly, so that object must exist, with its values set, before
 * this Awake runs.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class PanelController : MonoBehaviour {
    public GameObject bat;
    public GameObject ball;
    public GameObject field;
    public Text score;

    public Text score_contact;
    public Text score_placemet;
    public Text score_accuracy;
    public Text score_swing;
    public Text score_catch;
    public Text score_throw;
    Animator anim;
    // Use this for initialization
    void Awake () {
        PanelTransitionAcordingToChoice();
        // Shows as "fp current / total", for example "fp 1 / 60" with the values
        // TrainingDataManager sets in Start.
        this.score.text = "fp " + TrainingDataManager.instance.current_score + " / " + TrainingDataManager.instance.total_score;

        // All six skill texts receive the same week number, for example 3 with
        // TrainingDataManager's starting values.
        this.score_contact.text = "" + TrainingDataManager.instance.week;
        this.score_placemet.text = "" + TrainingDataManager.instance.week;
        this.score_swing.text = "" + TrainingDataManager.instance.week;
        this.score_throw.text = "" + TrainingDataManager.instance.week;
        this.score_accuracy.text = "" + TrainingDataManager.instance.week;
        this.score_catch.text = "" + TrainingDataManager.instance.week;

    }
	
	// Update is called once per frame
	void Update () {
	}

   /// <summary>
   /// Panels are only activated, never deactivated, so they should start inactive for the choice to
   /// show. A player type matching none of the three enum values changes nothing and fires no
   /// trigger.
   /// </summary>
   void PanelTransitionAcordingToChoice()
    {
         // The Animator must be on this same object; without one, reading anim.name below throws.
         anim = GetComponent<Animator>();
         Debug.Log(anim.name);
        if (TrainingDataManager.instance.player_type == (int)PlayerType.BATSMAN)
        {
            bat.SetActive(true);
            field.SetActive(true);
            anim.SetTrigger("bat");

        }
        else if (TrainingDataManager.instance.player_type == (int)PlayerType.BOWLER)
        {
            ball.SetActive(true);
            field.SetActive(true);
            anim.SetTrigger("ball");
        }
        else if (TrainingDataManager.instance.player_type == (int)PlayerType.ALLROUNDER)
        {
            bat.SetActive(true);
            ball.SetActive(true);
            field.SetActive(true);
            anim.SetTrigger("all");
            Debug.Log("enter into all rounder");
        }
        else
        {

        }
    }
	
	
}
