/*
 * Spawns a randomly chosen wall strip prefab at start and whenever a seconds countdown runs out,
 * giving it a random speed and raising the warning sign flag first.
 */
using UnityEngine;

public class WallGenerator : MonoBehaviour {
	
	public GameObject[] wallTypes;

	public float minSpeed;
	public float maxSpeed;
	private float moveSpeed;

	public GameObject gameScreenHandler;

	public float spawnTimer;
	public float spawnTimerDefaultTimer;
	
	void Start()
	{
		SpawnWallStrip();
	}
	
	// Update is called once per frame
	void Update()
	{
		spawnTimer -= 1f * Time.deltaTime;

		if (spawnTimer <= 0)
		{
			SpawnWallStrip();
			spawnTimer = spawnTimerDefaultTimer;
		}

	}

	public void SpawnWallStrip()
	{
		gameScreenHandler.GetComponent<GameScreenHandler>().warningSignActive = true;
		moveSpeed = Random.Range (minSpeed, maxSpeed);
		int totalWallTypes = wallTypes.Length;
		// The integer overload excludes the upper bound, so the index stays within 0 to Length
		// minus one.
		int wallTypeToSpawn = Random.Range (0, totalWallTypes);
		GameObject WallStrip = wallTypes[wallTypeToSpawn];
		// The speed is written on the prefab itself, so the clone made next carries it.
		WallStrip.GetComponent<WallStripController>().moveSpeed = moveSpeed;
		Instantiate (WallStrip, new Vector2(100f,100f), Quaternion.identity);

	}
}
