/*
 * Hazard that spins, stays harmless while activateTimer counts down, then is pushed along one
 * random axis direction. While inactive its collider is off and its sprite half-transparent red;
 * once active it turns solid, touching the player ends the game, and hitting any border destroys
 * it. Its speed is copied from SawMillGenerator at start.
 */
using UnityEngine;

public class SawMill : MonoBehaviour {

	public float moveSpeed;
	public float rotatingSpeed;
	private int direction;

	Rigidbody2D rigidBody2D;
	GameObject gameScreenHandler;
	GameObject sawMillGenerator;
	bool collisionActive = false;
	public float activateTimer;
	GameObject adManager;

	DataHandler dataHandler = new DataHandler();

	// Use this for initialization
	void Start () {
		adManager = GameObject.Find ("AdManager");
		// Integer Random.Range excludes 5, so this picks 1 to 4: right, left, up or down in the
		// switch below.
		direction = Random.Range (1,5);
		rigidBody2D = gameObject.GetComponent<Rigidbody2D> ();
		gameScreenHandler = GameObject.Find ("GameScreenHandler");
		sawMillGenerator = GameObject.Find ("SawMillGenerator");
		moveSpeed = sawMillGenerator.GetComponent<SawMillGenerator> ().sawMillSpeed;
	}

	/// Update is called once per frame
	void Update () {
		// Counts down in seconds; for example 1.5 keeps the saw harmless for about a second and a
		// half.
		if (activateTimer > 0) {
			collisionActive = false;
			activateTimer -= 1 * Time.deltaTime;
		}
		

		transform.Rotate (new Vector3(0,0,rotatingSpeed) * Time.deltaTime);

		if(activateTimer <= 0){
			collisionActive = true;
			if (!gameScreenHandler.GetComponent<GameScreenHandler> ().gamePaused) {
				switch (direction) {
				case 1:
					// An impulse is added every frame, so velocity keeps growing while unpaused;
					// pausing sets it to zero.
					rigidBody2D.AddForce (new Vector2 (moveSpeed * Time.deltaTime, 0), ForceMode2D.Impulse);
					break;
				case 2:
					rigidBody2D.AddForce (new Vector2 (-moveSpeed * Time.deltaTime, 0), ForceMode2D.Impulse);
					break;
				case 3:
					rigidBody2D.AddForce (new Vector2 (0, moveSpeed * Time.deltaTime), ForceMode2D.Impulse);
					break;
				case 4:
					rigidBody2D.AddForce (new Vector2 (0, -moveSpeed * Time.deltaTime), ForceMode2D.Impulse);
					break;
				}
			} else if(gameScreenHandler.GetComponent<GameScreenHandler> ().gamePaused) {
				rigidBody2D.velocity = new Vector3 (0, 0, 0);
			}
		}


		if (collisionActive == false) {
			this.GetComponent<CircleCollider2D> ().enabled = false;
			this.GetComponent<SpriteRenderer> ().color = new Color (1f, 0f, 0f, 0.5f);
		}
		if(collisionActive == true){
			this.GetComponent<CircleCollider2D> ().enabled = true;
			this.GetComponent<SpriteRenderer> ().color = new Color (1f, 0f, 0f, 1f);
		}

	}

	void OnCollisionEnter2D(Collision2D coll){
		if (coll.gameObject.tag == "Player") {
			if (dataHandler.getIntegerData ("sfxEnabled") == 1) {
				gameScreenHandler.GetComponent<AudioSource> ().PlayOneShot (gameScreenHandler.GetComponent<GameScreenHandler> ().failSound);
			}
			// Hitting the player pays out earnings, counts one play toward the next ad, flags game
			// over and removes the player.
			gameScreenHandler.GetComponent<GameScreenHandler> ().AddEarnings ();
			adManager.GetComponent<AdManager> ().adCounter += 1;
			gameScreenHandler.GetComponent<GameScreenHandler> ().gameOver = true;
			Destroy (coll.gameObject);
		}
		if (coll.gameObject.name == "LeftBorder" || coll.gameObject.name == "RightBorder" || coll.gameObject.name == "TopBorder" || coll.gameObject.name == "BottomBorder") {
			Destroy (this.gameObject);
		}
	}
}
