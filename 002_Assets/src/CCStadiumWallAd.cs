/*
 * Shows a random ad texture on a wall, either once at start or changing every 10 to 20 seconds.
 */
using UnityEngine;
using System.Collections;

public class CCStadiumWallAd : MonoBehaviour {

    public GameObject wallForAd;
    public Texture[] texAds;
    public bool changeContinously;

	void Start () {
        if (changeContinously)
            StartCoroutine(slideShowAd());
        else
            wallForAd.renderer.material.SetTexture("_MainTex", texAds[Random.Range(0, texAds.Length)]);
	}

    IEnumerator slideShowAd()
    {
        while (true)
        {
            // Scaling by timeScale keeps the real gap near 10 to 20 seconds at the timeScale in
            // effect when each wait begins.
            yield return new WaitForSeconds(Random.Range(10f*Time.timeScale, 20f * Time.timeScale));
            wallForAd.renderer.material.SetTexture("_MainTex", texAds[Random.Range(0, texAds.Length)]);
        }
    }
}
