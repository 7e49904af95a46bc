/*
 * Ends the run when the player enters this wall's trigger. It plays the fail sound if effects are
 * on, advances AdManager's adCounter, adds the score to the player's money and sets gameOver.
 */
using UnityEngine;

public class Wall : MonoBehaviour {

    private GameObject gameScreenHandler;
    private GameObject adManager;

    private DataHandler dataHandler = new DataHandler();

    // Use this for initialization
    void Start () {

        adManager = GameObject.Find("AdManager");

        gameScreenHandler = GameObject.Find("GameScreenHandler");
	}

    /// <summary>
    /// Unlike SpikeController, this reacts to a trigger rather than a solid collision, and it also
    /// advances adCounter.
    /// </summary>
    void OnTriggerEnter2D(Collider2D coll)
    {
        if(coll.gameObject.tag == "Player")
        {
            if (dataHandler.getIntegerData("sfxEnabled") == 1)
            {
                gameScreenHandler.GetComponent<AudioSource>().PlayOneShot(gameScreenHandler.GetComponent<GameScreenHandler>().failSound);
            }

            adManager.GetComponent<AdManager>().adCounter++;

            gameScreenHandler.GetComponent<GameScreenHandler>().AddEarnings();

            gameScreenHandler.GetComponent<GameScreenHandler>().gameOver = true;

            Destroy(coll.gameObject);
        }
    }
}
