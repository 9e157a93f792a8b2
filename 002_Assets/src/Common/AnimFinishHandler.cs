using UnityEngine;

public class AnimFinishHandler : MonoBehaviour
{
    public GameObject receiver;
    public string callbackFunc;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Does nothing without a receiver; callbackFunc must name a method on it.
    /// </summary>
    public void animFinished()
    {
        if (receiver != null)
        {
            receiver.SendMessage(callbackFunc);
        }
    }
}
