/*
 * Drops the category choice panel in by setting the batBallPanelDrop flag on its Animator time1
 * seconds after Start and again time1 seconds after each re-enable. BackFromRecordScene loads the
 * Home_WC scene.
 */
using UnityEngine;

public class RecordSectionSelectionUIController : MonoBehaviour {

    public GameObject catagoryChoicePanel;

    Animator anim;
    public float time1;

    // Use this for initialization
    void Awake() {

        anim = catagoryChoicePanel.GetComponent<Animator>();
    }

    void Start() {

        Invoke("BatBallPanelDropDown", time1);


    }
    void OnEnable() {
        Invoke("BatBallPanelDropDown", time1);
    }

    // Update is called once per frame
    void Update() {

    }

    void BatBallPanelDropDown() {

        Debug.Log("bat ball panel drop hoy na kn ");
        anim.SetBool("batBallPanelDrop", true);

    }

    public void BackFromRecordScene() {
        Application.LoadLevel("Home_WC");
    }
}
