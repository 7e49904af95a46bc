/*
 * Sets the attached AudioSource's volume from the stored music setting every frame, and lets
 * callers stop or restart playback.
 */
using UnityEngine;

public class BackgroundMusicHandler : MonoBehaviour {

	DataHandler dataHandler = new DataHandler();
	
	/// <summary>
	/// Stored values other than 0 or 1 leave the volume as it was.
	/// </summary>
	void Update () {
		if (dataHandler.getIntegerData("musicEnabled") == 1) {
			this.GetComponent<AudioSource>().volume = 0.75f;
		}
		else if (dataHandler.getIntegerData("musicEnabled") == 0) {
			this.GetComponent<AudioSource>().volume = 0f;
		}
	}

	public void StopSource(bool muteValue) {
		if (muteValue == true) {
			this.GetComponent<AudioSource>().volume = 0f;
			this.GetComponent<AudioSource>().Stop();
			return;
		}
		if (muteValue == false) {
			this.GetComponent<AudioSource>().volume = 0.75f;
			this.GetComponent<AudioSource>().Play();
			return;
		}
	}
}
