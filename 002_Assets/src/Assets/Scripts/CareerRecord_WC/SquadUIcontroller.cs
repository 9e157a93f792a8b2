/*
 * Plays a two-step squad intro. It fires teamLogoEnter on the short-info Animator after time1
 * seconds and nameShow on the details Animator after time2, both counted from Start, so the
 * smaller time goes first.
 */
using UnityEngine;

public class SquadUIcontroller : MonoBehaviour {

    public GameObject squadShortInfo;
    public GameObject squadDetailsInfo;


    Animator anim1;
    Animator anim2;
    public float time1;
    public float time2;
    // Use this for initialization
    void Awake() {

        anim1 = squadShortInfo.GetComponent<Animator>();
        anim2 = squadDetailsInfo.GetComponent<Animator>();
    }

    void Start() {

        Invoke("SquadShortInfoShow", time1);
        Invoke("DetailsInfoShow", time2);
    }

    // Update is called once per frame
    void Update() {

    }

    void SquadShortInfoShow() {

        anim1.SetTrigger("teamLogoEnter");

    }
    void DetailsInfoShow() {
        anim2.SetTrigger("nameShow");
    }
}
