using UnityEngine;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using UnityEngine.SceneManagement;

public class SplashScreenHandler : MonoBehaviour {


    public float transitionTimer;

	// Use this for initialization
	void Start () {

        // smoothDeltaTime is scaled by timeScale, so at 0 the countdown below would never finish.
        Time.timeScale = 1;

        PlayGamesClientConfiguration config = new PlayGamesClientConfiguration.Builder()
           .RequireGooglePlus()
           .Build();

        PlayGamesPlatform.InitializeInstance(config);
        // recommended for debugging:
        PlayGamesPlatform.DebugLogEnabled = false;
        // Activate the Google Play Games platform
        PlayGamesPlatform.Activate();
        // The result is ignored. Other screens check Social.localUser.authenticated before each
        // use.
        Social.localUser.Authenticate((bool success) => {
            
        });
    }
	
	// Update is called once per frame
	void Update () {

        transitionTimer -= 1.0f * Time.smoothDeltaTime;

        if(transitionTimer <= 0)
        {
            SceneManager.LoadScene("MenuScreen");
        }
	}
}
