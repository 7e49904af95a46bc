/*
 * Sets the player sprite from the stored selected character, using the stored ID directly as the
 * array index.
 */
using UnityEngine;

public class PlayerCharacterController : MonoBehaviour {

	public Sprite[] characters;
	DataHandler dataHandler = new DataHandler();

	void Start () {
		int characterID = dataHandler.getIntegerData ("selectedCharacter");
		this.GetComponent<SpriteRenderer> ().sprite = characters [characterID];
	}
}
