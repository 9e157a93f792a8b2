/*
 * Copies this scene's batsman, runner, bowler and wicket keeper to CommonInfo.Instance in Awake,
 * so scripts reading them in Start find them set. The constructor stores the latest instance for
 * the static Instance.
 */
using UnityEngine;

public class PlayersStartUp : MonoBehaviour
{
	public Transform batsman;
	public Transform runner;
	public Transform bowler;
	public Transform wicketKeeper;
	public FielderAI fielderAI;
    public RoutineSingleBall routineSingleBall;

    public static PlayersStartUp Instance
    {
        get { return instance; }
    }
    private static PlayersStartUp instance;
    public PlayersStartUp()
    {
        instance = this;
    }
    void Awake()
	{
		CommonInfo.Instance.batsman = batsman;
		CommonInfo.Instance.runner = runner;
		CommonInfo.Instance.bowler = bowler;
		CommonInfo.Instance.wicketKeeper = wicketKeeper;
	}
    public Animator animBatsman1;

    void Update()
    {
    }
}
