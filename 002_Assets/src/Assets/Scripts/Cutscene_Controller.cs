/*
 * Shows the cutscene object and starts a firework animation at match start or end, passing
 * event_cutscene so the animation can signal its listeners; putOff hides the object again.
 */
using UnityEngine;
using System.Collections;

public class Cutscene_Controller : MonoBehaviour 
{
    public FireworkScript fireworkScript; 
    public GameObject cut_scene_object ;
    public RoutineEvent event_cutscene = new RoutineEvent();

    public IEnumerator match_start()
    {
        cut_scene_object.SetActive(true);

        fireworkScript.PlayMatchStartAnimation(event_cutscene);
        yield return 0;
    }

    public void putOff()
    {
        cut_scene_object.SetActive(false);
    }


    /// <summary>
    /// Final matches get the final animation, while quarter, semi, group and any other value from
    /// WCFunc.getMatchType share the group animation.
    /// </summary>
    public IEnumerator match_end()
    {
        cut_scene_object.SetActive(true);

        WC_MATCH_TYPE mt = WCFunc.getMatchType();
        switch (mt)
        {
            case WC_MATCH_TYPE.FINAL:
                fireworkScript.PlayFinalAnimation(event_cutscene);
                break;
            case WC_MATCH_TYPE.QUARTER:
            case WC_MATCH_TYPE.SEMI:
            case WC_MATCH_TYPE.GROUP:
            default:
                fireworkScript.PlayGroupQuaterSemiAnimation(event_cutscene);
                break;
        }

        yield return 0;
    }
}
