/*
 * Moves the player along four axes from direction flags set by both the WASD keys and the
 * on-screen button press and release handlers. Each frame every set flag translates the player at
 * moveSpeed units per second, and touching a named border clears the flag for that direction.
 */
using UnityEngine;

public class PlayerController : MonoBehaviour {
	
	public float moveSpeed;
	public float rotationSpeed;

	public bool movingUp = false;
	public bool movingDown = false;
	public bool movingRight = false;
	public bool movingLeft = false;

	void Update () {

		// Movement runs before this frame's key checks, so a key pressed now first moves the
		// player next frame; opposite flags set together cancel out.
		if (this.movingUp) {
			transform.Translate (new Vector2 (0, moveSpeed * Time.deltaTime));
		}
		if (this.movingDown) {
			transform.Translate (new Vector2 (0, -moveSpeed * Time.deltaTime));
		}
		if (this.movingLeft) {
			transform.Translate (new Vector2 (-moveSpeed * Time.deltaTime, 0));
		}
		if (this.movingRight) {
			transform.Translate (new Vector2 (moveSpeed * Time.deltaTime, 0));
		}

		if (Input.GetKeyDown (KeyCode.W)) {
			this.movingUp = true;
		}
		if (Input.GetKeyUp (KeyCode.W)) {
			this.movingUp = false;
		}
		if (Input.GetKeyDown (KeyCode.S)) {
			this.movingDown = true;
		}
		if (Input.GetKeyUp (KeyCode.S)) {
			this.movingDown = false;
		}
		if (Input.GetKeyDown (KeyCode.A)) {
			this.movingLeft = true;
		}
		if (Input.GetKeyUp (KeyCode.A)) {
			this.movingLeft = false;
		}
		if (Input.GetKeyDown (KeyCode.D)) {
			this.movingRight = true;
		}
		if (Input.GetKeyUp (KeyCode.D)) {
			this.movingRight = false;
		}
		
	}

	public void MoveUpClicked(){
		movingUp = true;
	}

	public void MoveUpRelased(){
		movingUp = false;
	}

	public void MoveDownClicked(){
		movingDown = true;
	}

	public void MoveDownRelased(){
		movingDown = false;
	}

	public void MoveLeftClicked(){
		movingLeft = true;
	}

	public void MoveLeftRelased(){
		movingLeft = false;
	}

	public void MoveRightClicked(){
		movingRight = true;
	}

	public void MoveRightRelased(){
		movingRight = false;
	}

	/// <summary>
	/// Clearing the flag on each frame of contact stops pushing into that wall; it stays off until
	/// the key or button is pressed again.
	/// </summary>
	void OnCollisionStay2D(Collision2D coll){
		if (coll.gameObject.name == "BottomBorder") {
			movingDown = false;
		}
		if (coll.gameObject.name == "LeftBorder") {
			movingLeft = false;
		}
		if (coll.gameObject.name == "RightBorder") {
			movingRight = false;
		}
		if (coll.gameObject.name == "TopBorder") {
			movingUp = false;
		}
	}
}
