/*
 * On Start, takes the batting or bowling team from MatchSim and picks the jersey for the role: 0
 * batsman, 1 bowler, 2 wicket keeper, anything else fielder. It then loads that texture from
 * Resources and sets it on every listed renderer's material.
 */
using UnityEngine;

public class SetJersey : MonoBehaviour
{
    public bool isBattingTeam;
    public int role; //batsman
    public Renderer[] renderers;
    // Use this for initialization
    void Start()
    {
        string jersey;
        Team t;
        if (isBattingTeam)
        {
            t = MatchSim.Instance.getBattingTeam();
        }
        else
        {
            t = MatchSim.Instance.getBowlingTeam();
        }
        if (role == 0)
        {
            jersey = t.batsmanJersey;
        }
        else if (role == 1)
        {
            jersey = t.bowlerJersey;
        }
        else if (role == 2)
        {
            jersey = t.wicketKeeperJersey;
        }
        else
        {
            jersey = t.fielderJersey;
        }

        Texture tex = Resources.Load(jersey) as Texture;
        foreach (Renderer renderer in renderers)
        {
            renderer.material.SetTexture("_MainTex", tex);
        }


    }
}
