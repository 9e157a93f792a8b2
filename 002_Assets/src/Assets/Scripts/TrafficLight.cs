/*
 * Shows a red or green sprite on one Image: reset sets red, and switchToGreen sets green.
 */
using UnityEngine;
using UnityEngine.UI;

public class TrafficLight : MonoBehaviour {

    //
    //PUBLIC VARIABLES
    //
    public Sprite red, green;

    public Image image;

    public void switchToGreen()
    {
        image.sprite = green;
    }

    public void reset()
    {
        image.sprite = red;
    }
}
