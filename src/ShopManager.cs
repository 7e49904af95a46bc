/*
 * Holds the purchase sounds and uses the AudioSource of the assigned GameScreenHandler object,
 * through which ShopItem plays them.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShopManager : MonoBehaviour {



    public AudioClip buySuccesSound;
    public AudioClip buyFailedSound;

    [HideInInspector]
    public AudioSource audioSource;

    public GameObject gameScreenHandler;

	// Use this for initialization
	void Start () {

        audioSource = gameScreenHandler.GetComponent<AudioSource>();
    }
}
