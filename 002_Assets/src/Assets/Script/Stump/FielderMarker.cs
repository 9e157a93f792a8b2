using UnityEngine;
using System.Collections.Generic;

//Markers on the field where the fielders stand, shown while the batsman picks the direction of his shot
public class FielderMarker : MonoBehaviour
{
	static FielderMarker instance;
	public static FielderMarker getInstance () { return instance; }

	public GameObject markerPrefab;
	public List<GameObject> markers = new List<GameObject> ();

	void Awake ()
	{
		instance = this;
	}

	public void populateMarker ()
	{
		removeMarkers ();
		foreach (Fielder fielder in FindObjectsOfType<Fielder> ()) {
			GameObject marker = (GameObject)Instantiate (markerPrefab, fielder.transform.position, Quaternion.identity);
			marker.SetActive (true);
			markers.Add (marker);
		}
	}

	public void removeMarkers ()
	{
		foreach (GameObject marker in markers)
			Destroy (marker);
		markers.Clear ();
	}
}
