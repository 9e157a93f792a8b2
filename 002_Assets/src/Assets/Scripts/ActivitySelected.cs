/*
 * Switches to the run_summer_activity scene when its public method is called.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityEngine.UI;

public class ActivitySelected : MonoBehaviour
{
    public void ToActivityProgression()
    {
        Application.LoadLevel("run_summer_activity");
    }
}
