/*
 * Singleton holder for scene transforms that other scripts read as reference points, such as the
 * field centre, the circle and boundary markers, the stumps and the player positions. The instance
 * is recorded when Unity constructs the component.
 */
using UnityEngine;

public class CommonInfo : MonoBehaviour {
	
	private static CommonInfo instance;
	public CommonInfo() {
		instance = this;
	}

	public Transform debugMarker;
	
	public static CommonInfo Instance{
		get {
			return instance;
		}
	}
	
	public enum ShotType {LEG,OFF,STRAIGHT};


	public Transform batPos;
	public Transform bowlPos;
	public Transform bowlPitchPointAI;
	public Transform boundaryPos;
	public Transform fieldCenter;
	public Transform noBall;
	public Transform stumps;
	public Transform midStump;
	public Transform wkBehindStump;
	public Transform innerCircle;
	public Transform zeroCircle;
	
	public Transform wkBowlerFieldingRestriction;
	
	public Transform batsman;
	
	public Transform runner;
	
	public Transform bowler;
	
	public Transform wicketKeeper;
	
	public Transform strikeEndTarget;
	
	public Transform nonStrikeEndTarget;

}
