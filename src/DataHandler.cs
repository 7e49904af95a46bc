/*
 * Wraps PlayerPrefs as the game's persistent store of integer settings, scores, money and
 * per-character unlock flags. Callers read and write single keys through getIntegerData and
 * saveIntegerData, while the has and saved checks tell whether a save or an upgrade marker exists.
 * The three create methods write whole save layouts: a fresh default, one that sets the character
 * upgrade marker, and one that sets the saw-mill upgrade marker while carrying existing values
 * forward.
 */
using UnityEngine;

public class DataHandler : MonoBehaviour {

	public void saveIntegerData(string key, int data){
		PlayerPrefs.SetInt(key, data);
	}

	/// <summary>
	/// PlayerPrefs.GetInt returns 0 for a key that was never set, so callers see missing settings
	/// as off and missing unlocks as locked.
	/// </summary>
	public int getIntegerData(string key){
		return PlayerPrefs.GetInt (key);
	}
		
	/// <summary>
	/// Uses musicEnabled as the marker of an existing save, since createDefaultSave and
	/// createUpdateSave both write it.
	/// </summary>
	public bool isAlreadySaved(){
		if (PlayerPrefs.HasKey ("musicEnabled")) {
			return true;
		} else {
			return false;
		}
	}

	/// <summary>
	/// This form checks only the characterUpdate marker written by createUpdateSave; the overload
	/// below checks any named key.
	/// </summary>
	public bool hasUpdateInstalled(){
		if (PlayerPrefs.HasKey ("characterUpdate")) {
			return true;
		} else {
			return false;
		}
	}

	public bool hasUpdateInstalled(string updateName){
		if (PlayerPrefs.HasKey (updateName)) {
			return true;
		} else {
			return false;
		}
	}

	/// <summary>
	/// Fresh save: music and sound effects on, scores and money zero, control type and selected
	/// character 1, and only character 1 of 24 unlocked.
	/// </summary>
	public void createDefaultSave(){
		PlayerPrefs.SetInt ("musicEnabled", 1);
		PlayerPrefs.SetInt ("sfxEnabled", 1);
		PlayerPrefs.SetInt ("wallModeHighScore", 0);
		PlayerPrefs.SetInt ("sawMillModeHighScore", 0);
		PlayerPrefs.SetInt ("playerMoney", 0);
		PlayerPrefs.SetInt ("controllType", 1);
		PlayerPrefs.SetInt ("selectedCharacter", 1);
		PlayerPrefs.SetInt ("character1Unlocked", 1);
		PlayerPrefs.SetInt ("character2Unlocked", 0);
		PlayerPrefs.SetInt ("character3Unlocked", 0);
		PlayerPrefs.SetInt ("character4Unlocked", 0);
		PlayerPrefs.SetInt ("character5Unlocked", 0);
		PlayerPrefs.SetInt ("character6Unlocked", 0);
		PlayerPrefs.SetInt ("character7Unlocked", 0);
		PlayerPrefs.SetInt ("character8Unlocked", 0);
		PlayerPrefs.SetInt ("character9Unlocked", 0);
		PlayerPrefs.SetInt ("character10Unlocked", 0);
		PlayerPrefs.SetInt ("character11Unlocked", 0);
		PlayerPrefs.SetInt ("character12Unlocked", 0);
		PlayerPrefs.SetInt ("character13Unlocked", 0);
		PlayerPrefs.SetInt ("character14Unlocked", 0);
		PlayerPrefs.SetInt ("character15Unlocked", 0);
		PlayerPrefs.SetInt ("character16Unlocked", 0);
		PlayerPrefs.SetInt ("character17Unlocked", 0);
		PlayerPrefs.SetInt ("character18Unlocked", 0);
		PlayerPrefs.SetInt ("character19Unlocked", 0);
		PlayerPrefs.SetInt ("character20Unlocked", 0);
		PlayerPrefs.SetInt ("character21Unlocked", 0);
		PlayerPrefs.SetInt ("character22Unlocked", 0);
		PlayerPrefs.SetInt ("character23Unlocked", 0);
		PlayerPrefs.SetInt ("character24Unlocked", 0);
	}

	/// <summary>
	/// Sets the characterUpdate marker and keeps only the music and sound choices; scores, money,
	/// control type, selection and unlocks are written with the same values as a fresh save.
	/// </summary>
	public void createUpdateSave(){
		PlayerPrefs.SetInt ("characterUpdate", 1);
		// The read happens before the write, so an existing value is kept and an absent key ends
		// up stored as 0.
		PlayerPrefs.SetInt ("musicEnabled", getIntegerData("musicEnabled"));
		PlayerPrefs.SetInt ("sfxEnabled", getIntegerData("sfxEnabled"));
		PlayerPrefs.SetInt ("wallModeHighScore", 0);
		PlayerPrefs.SetInt ("sawMillModeHighScore", 0);
		PlayerPrefs.SetInt ("playerMoney", 0);
		PlayerPrefs.SetInt ("controllType", 1);
		PlayerPrefs.SetInt ("selectedCharacter", 1);
		PlayerPrefs.SetInt ("character1Unlocked", 1);
		PlayerPrefs.SetInt ("character2Unlocked", 0);
		PlayerPrefs.SetInt ("character3Unlocked", 0);
		PlayerPrefs.SetInt ("character4Unlocked", 0);
		PlayerPrefs.SetInt ("character5Unlocked", 0);
		PlayerPrefs.SetInt ("character6Unlocked", 0);
		PlayerPrefs.SetInt ("character7Unlocked", 0);
		PlayerPrefs.SetInt ("character8Unlocked", 0);
		PlayerPrefs.SetInt ("character9Unlocked", 0);
		PlayerPrefs.SetInt ("character10Unlocked", 0);
		PlayerPrefs.SetInt ("character11Unlocked", 0);
		PlayerPrefs.SetInt ("character12Unlocked", 0);
		PlayerPrefs.SetInt ("character13Unlocked", 0);
		PlayerPrefs.SetInt ("character14Unlocked", 0);
		PlayerPrefs.SetInt ("character15Unlocked", 0);
		PlayerPrefs.SetInt ("character16Unlocked", 0);
		PlayerPrefs.SetInt ("character17Unlocked", 0);
		PlayerPrefs.SetInt ("character18Unlocked", 0);
		PlayerPrefs.SetInt ("character19Unlocked", 0);
		PlayerPrefs.SetInt ("character20Unlocked", 0);
		PlayerPrefs.SetInt ("character21Unlocked", 0);
		PlayerPrefs.SetInt ("character22Unlocked", 0);
		PlayerPrefs.SetInt ("character23Unlocked", 0);
		PlayerPrefs.SetInt ("character24Unlocked", 0);
	}

	/// <summary>
	/// Branches on the characterUpdate marker: when it is 1, every existing value is read and
	/// written back and the sawMillUpdate marker is added; when it is 0 or missing, a fresh default
	/// save replaces everything; any other value writes nothing.
	/// </summary>
	public void createSawMillUpdateSave(){
		if (PlayerPrefs.GetInt ("characterUpdate") == 1) {
			PlayerPrefs.SetInt ("sawMillUpdate", 1);
			PlayerPrefs.SetInt ("musicEnabled", getIntegerData("musicEnabled"));
			PlayerPrefs.SetInt ("sfxEnabled", getIntegerData("sfxEnabled"));
			// Each line stores the current value again, so keys missing before the call now exist
			// with value 0.
			PlayerPrefs.SetInt ("wallModeHighScore", getIntegerData("wallModeHighScore"));
			PlayerPrefs.SetInt ("sawMillModeHighScore", getIntegerData("sawMillModeHighScore"));
			PlayerPrefs.SetInt ("playerMoney", getIntegerData("playerMoney"));
			PlayerPrefs.SetInt ("controllType", getIntegerData("controllType"));
			PlayerPrefs.SetInt ("selectedCharacter", getIntegerData("selectedCharacter"));
			PlayerPrefs.SetInt ("character1Unlocked", getIntegerData("character1Unlocked"));
			PlayerPrefs.SetInt ("character2Unlocked", getIntegerData("character2Unlocked"));
			PlayerPrefs.SetInt ("character3Unlocked", getIntegerData("character3Unlocked"));
			PlayerPrefs.SetInt ("character4Unlocked", getIntegerData("character4Unlocked"));
			PlayerPrefs.SetInt ("character5Unlocked", getIntegerData("character5Unlocked"));
			PlayerPrefs.SetInt ("character6Unlocked", getIntegerData("character6Unlocked"));
			PlayerPrefs.SetInt ("character7Unlocked", getIntegerData("character7Unlocked"));
			PlayerPrefs.SetInt ("character8Unlocked", getIntegerData("character8Unlocked"));
			PlayerPrefs.SetInt ("character9Unlocked", getIntegerData("character9Unlocked"));
			PlayerPrefs.SetInt ("character10Unlocked", getIntegerData("character10Unlocked"));
			PlayerPrefs.SetInt ("character11Unlocked", getIntegerData("character11Unlocked"));
			PlayerPrefs.SetInt ("character12Unlocked", getIntegerData("character12Unlocked"));
			PlayerPrefs.SetInt ("character13Unlocked", getIntegerData("character13Unlocked"));
			PlayerPrefs.SetInt ("character14Unlocked", getIntegerData("character14Unlocked"));
			PlayerPrefs.SetInt ("character15Unlocked", getIntegerData("character15Unlocked"));
			PlayerPrefs.SetInt ("character16Unlocked", getIntegerData("character16Unlocked"));
			PlayerPrefs.SetInt ("character17Unlocked", getIntegerData("character17Unlocked"));
			PlayerPrefs.SetInt ("character18Unlocked", getIntegerData("character18Unlocked"));
			PlayerPrefs.SetInt ("character19Unlocked", getIntegerData("character19Unlocked"));
			PlayerPrefs.SetInt ("character20Unlocked", getIntegerData("character20Unlocked"));
			PlayerPrefs.SetInt ("character21Unlocked", getIntegerData("character21Unlocked"));
			PlayerPrefs.SetInt ("character22Unlocked", getIntegerData("character22Unlocked"));
			PlayerPrefs.SetInt ("character23Unlocked", getIntegerData("character23Unlocked"));
			PlayerPrefs.SetInt ("character24Unlocked", getIntegerData("character24Unlocked"));
		} else if (PlayerPrefs.GetInt ("characterUpdate") == 0) {
			createDefaultSave ();
		}
	}
}
