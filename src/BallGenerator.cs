/*
 * Places a ball at a random point inside the min/max box; BallController calls SpawnBall again
 * after each collection.
 */
using UnityEngine;

public class BallGenerator : MonoBehaviour {

	public float minX;
	public float maxX;
	public float minY;
	public float maxY;

	public GameObject ballPrefab;

	void Start () {
		SpawnBall ();
	}

	public void SpawnBall(){
		float x = Random.Range (minX, maxX);
		float y = Random.Range (minY, maxY);
		Vector2 spawnPosition = new Vector2 (x, y);
		Instantiate (ballPrefab, spawnPosition, Quaternion.identity);
	}
}
