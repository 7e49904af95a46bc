/*
 * Button handler that plays the click sound when sound effects are on and loads the scene named
 * after its mode number, so 2 loads ModeScreen2.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ModeSelectionButton : MonoBehaviour {

	public int modeNumber;
	public GameObject modeScreenHandler;
	DataHandler dataHandler = new DataHandler();

	public void ModeBtnClick(){
		if (dataHandler.getIntegerData ("sfxEnabled") == 1) {
			modeScreenHandler.GetComponent<ModeScreenHandler> ().audioSource.PlayOneShot (modeScreenHandler.GetComponent<ModeScreenHandler>().clickSound);
		}
		SceneManager.LoadScene ("ModeScreen" + modeNumber);
	}
}
