/*
 * Labels an activity button and, when clicked, records the selection and opens a popup describing
 * it.
 */
using UnityEngine;
using UnityEngine.UI;

public class ActivityButton : MonoBehaviour
{
    public Text text;
    public GameObject popup;
    public Text popup_description;
    public Text popup_heading;
    public int activity_id;

	void Start ()
    {
        // activity_id serves as an index into the 12 slots of activity_list, so it must be 0 to
        // 11.
        text.text = SummerActivityManager.instance.activity_list[activity_id].activity_name;
    }
	
	void Update ()
    {
	
	}

    public void ButtonClicked()
    {
        RunTimeData.instance.activity_selected = activity_id;

        popup_heading.text = SummerActivityManager.instance.activity_list[activity_id].activity_name;
        popup_description.text = SummerActivityManager.instance.activity_list[activity_id].activity_description;
        popup.SetActive(true);
    }
}
