/*
 * Detects which scoring marker the bowled ball reaches and publishes it through static fields.
 * Every marker instance probes from the ball in its Update, but only while hitWithMarker is NONE,
 * so the first probe that finds a marker latches its type, cluster and angle zones until reset
 * runs again.
 */
using UnityEngine;

public class HitMarkerCollision : MonoBehaviour
{
    /// <summary>
    /// Starts as GREEN, the enum's default value, so Update finds nothing until reset has set it to
    /// NONE.
    /// </summary>
    public static MarkerType hitWithMarker;
    public static BowlMarker.MarkerCluster hitWithCluster;

    public BowlMarker.MarkerCluster markerCluster;
    public MarkerType markerType;
    public int angleZone1;
    public int angleZone2 = 360;
    public static int angleZone1Static;
    public static int angleZone2Static = 360;
    public static float accuracy;

    public enum MarkerType
    {
        GREEN,
        RED,
        YELLOW,
        NONE,
        BLUE
    }


    public static void reset()
    {
        hitWithMarker = MarkerType.NONE;
		hitWithCluster = null;
    }

	void Update ()
	{
        if (hitWithMarker == MarkerType.NONE)
        {
			Vector3 fwd = new Vector3 (0, 0, -1);
			// Casts 0.2 units from the ball along negative z; when several markers are hit, each
			// later entry in the array overwrites the earlier one's values.
			RaycastHit[] hits = Physics.RaycastAll (Ball.Instance.transform.position, fwd, 0.2f);
			foreach (RaycastHit ray in hits)
			{
				if (ray.collider.gameObject.GetComponent<HitMarkerCollision>())
				{
                    HitMarkerCollision markerCollision = ray.collider.gameObject.GetComponent<HitMarkerCollision>();
                    hitWithMarker = markerCollision.markerType;
                    hitWithCluster = markerCollision.markerCluster;
                    angleZone1Static = markerCollision.markerCluster.angleZone1;
                    angleZone2Static = markerCollision.markerCluster.angleZone2;
                    Vector3 v = Ball.Instance.transform.position;
					v.z = markerCollision.transform.position.z;
					float dist = Vector3.Distance (v, markerCollision.transform.position);
                    accuracy = 100;
                }
			}
		}

	}
}
