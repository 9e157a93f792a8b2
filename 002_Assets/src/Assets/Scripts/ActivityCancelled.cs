/*
 * Closes the activity popup and resets the stored selection to -1.
 */
using UnityEngine;

public class ActivityCancelled : MonoBehaviour
{

    public GameObject pop_up;
  
    public void RemovePopUp()
    {
        RunTimeData.instance.activity_selected = -1;
        pop_up.SetActive(false);
    }
}
