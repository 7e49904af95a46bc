/*
 * Moves a spike down at fallSpeed units per second and destroys it once it reaches y -5 or below.
 * On contact with the object tagged "Player", it ends the run.
 */
using UnityEngine;
using UnityEngine.UI;

public class SpikeController : MonoBehaviour {

    public float fallSpeed;

    private GameObject gameScreenHandler;
    private DataHandler dataHandler = new DataHandler();

	// Use this for initialization
	void Start () {

        gameScreenHandler = GameObject.Find("GameScreenHandler");
	}
	
	// Update is called once per frame
	void Update () {

        transform.Translate(new Vector2(0, -fallSpeed * Time.smoothDeltaTime));

        CheckDisposeState();
	}


    private void CheckDisposeState()
    {
        if(transform.position.y <= -5f)
        {
            Destroy(gameObject);
        }
    }

    /// <summary>
    /// Earnings are added before gameOver is set, so they are already saved when the game-over
    /// screen appears. The player is destroyed, while the spike stays and keeps falling.
    /// </summary>
    void OnCollisionEnter2D(Collision2D coll)
    {
        if (coll.gameObject.tag == "Player")
        {
            if (dataHandler.getIntegerData("sfxEnabled") == 1)
            {
                gameScreenHandler.GetComponent<AudioSource>().PlayOneShot(gameScreenHandler.GetComponent<GameScreenHandler>().failSound);
            }

            gameScreenHandler.GetComponent<GameScreenHandler>().AddEarnings();

            gameScreenHandler.GetComponent<GameScreenHandler>().gameOver = true;

            Destroy(coll.gameObject);
        }
    }
}
