/*
 * Exposes a color array assigned in the Inspector; Start and Update are empty.
 */
using UnityEngine;

public class CountryColors : MonoBehaviour {
	public Color[] teamColors;
	void Start () {
	
	}
	
	void Update () {
	
	}
}
