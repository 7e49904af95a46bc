/*
 * Spawns a saw at a random point inside the min/max box whenever its countdown runs out, then
 * restarts the countdown from spawnTimerDefaultTimer.
 */
using UnityEngine;

public class SawMillGenerator : MonoBehaviour {

	public GameObject gameScreenHandler;
	public GameObject sawMill;
	public float sawMillSpeed;
	public float spawnTimer;
	public float spawnTimerDefaultTimer;

	public float minX;
	public float maxX;
	public float minY;
	public float maxY;

	void Update () {

		spawnTimer -= 1 * Time.deltaTime;

		if(spawnTimer <= 0){
			SpawnSawMill ();
			// A default of zero or less makes a saw spawn every frame.
			spawnTimer = spawnTimerDefaultTimer;
		}


	}

	public void SpawnSawMill(){
		float x = Random.Range (minX, maxX);
		float y = Random.Range (minY, maxY);
		Vector2 sawMillSpawn = new Vector2 (x, y);
		Instantiate (sawMill, sawMillSpawn, Quaternion.identity);
	}


}
