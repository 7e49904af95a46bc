/*
 * Keeps a play counter across scene loads and shows a video ad once it reaches six and an ad is
 * ready.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class AdManager : MonoBehaviour {

	public int adCounter;

	void Start () {
		DontDestroyOnLoad (this.gameObject);
		adCounter = 0;
	}
	
	public void showAdd(){
		if (Advertisement.IsReady () && adCounter >= 6) {
			Advertisement.Show ("video");
			adCounter = 0;
		} else {
			Debug.Log ("Add Counter under 3 || AdCounter : " + adCounter);
		}
	}

}
