/*
 * Shares the chosen activity index and the summer's coin and skill tallies through a static
 * instance.
 */
using UnityEngine;
using UnityEngine.UI;

public class RunTimeData : MonoBehaviour
{
    public static RunTimeData instance;
    
    public int activity_selected;

    // Reward box

    public int coin_gained;
    public int coin_lossed;

    public int skill_gained;
    public int skill_lossed;

    void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// Zeroes the four reward counters but leaves activity_selected.
    /// </summary>
    public void ResetReward()
    {
        coin_gained = 0;
        coin_lossed = 0;
        skill_gained = 0;
        skill_lossed = 0;
    }
}
