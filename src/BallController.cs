/*
 * Collectible ball: when the player enters its trigger it is destroyed, a replacement is spawned,
 * the score rises by one and a hit sound plays if sound effects are on.
 */
using UnityEngine;

public class BallController : MonoBehaviour {

	public GameObject ballGenerator;
	public GameObject gameScreenHandler;

	DataHandler dataHandler = new DataHandler();

	void Start(){
		ballGenerator = GameObject.Find ("BallGenerator");
		gameScreenHandler = GameObject.Find ("GameScreenHandler");
	}

	void Update(){
		if (gameScreenHandler.GetComponent<GameScreenHandler> ().gameOver) {
			this.gameObject.SetActive (false);
		}
	}

	void OnTriggerEnter2D(Collider2D coll){
		if (coll.gameObject.tag == "Player") {
			// Destroy takes effect at the end of the frame, so the lines below still run.
			Destroy (this.gameObject);
			ballGenerator.GetComponent<BallGenerator> ().SpawnBall ();
			gameScreenHandler.GetComponent<GameScreenHandler> ().currentScore += 1;
			if (dataHandler.getIntegerData ("sfxEnabled") == 1) {
				gameScreenHandler.GetComponent<AudioSource> ().PlayOneShot (gameScreenHandler.GetComponent<GameScreenHandler> ().ballHitSound);
			}
		}
	}
}
