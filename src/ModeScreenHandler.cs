/*
 * Caches this object's AudioSource at start and exposes it with clickSound through public fields.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using GooglePlayGames;

public class ModeScreenHandler : MonoBehaviour {

    public AudioClip clickSound;
    [HideInInspector]
    public AudioSource audioSource;

	// Use this for initialization
	void Start () {

        audioSource = GetComponent<AudioSource>();
	}
}
