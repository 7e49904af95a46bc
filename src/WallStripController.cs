using UnityEngine;

public class WallStripController : MonoBehaviour {
	public float moveSpeed;
	public int direction;
	public GameObject wallGenerator;
	public Vector2 spawnLocation1;
	public Vector2 spawnLocation2;

	public GameObject gameScreenHandler;

	// Use this for initialization
	void Start () 
	{
		wallGenerator = GameObject.Find ("WallGenerator");
		gameScreenHandler = GameObject.Find ("GameScreenHandler");

		//generate random direction the wall spawns from, this also dictates direction it will travel in
		direction = Random.Range (0, 2);
		// Integer Range(0, 2) yields only 0 or 1.
		if (direction == 0) {
			//top or left
			this.transform.position = spawnLocation1;
		} else if (direction == 1) {
			//bottom or right
			this.transform.position = spawnLocation2;
		}

		// The newest strip overwrites the sign direction shared by all strips.
		gameScreenHandler.GetComponent<GameScreenHandler> ().warningSignDirection = direction;
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Pausing stops movement only; the boundary check below still runs.
		if (gameScreenHandler.GetComponent<GameScreenHandler> ().gamePaused == false) {
			if (direction == 0) {
				transform.Translate (new Vector2(moveSpeed * Time.deltaTime, 0));
			} else if (direction == 1) {
				transform.Translate (new Vector2(-moveSpeed * Time.deltaTime, 0));
			}
		}

		CheckBoundries ();
	}

	void CheckBoundries()
	{
		// Assumes spawnLocation1.x is below spawnLocation2.x; each strip is destroyed on reaching
		// the other spawn's x.
		if (direction == 0) {
			if (this.transform.position.x >= spawnLocation2.x) {
				Destroy(this.gameObject);
			}
		} else if (direction == 1) {
			if(this.transform.position.x <= spawnLocation1.x){
				Destroy(this.gameObject);
			}
		}
	}
}
