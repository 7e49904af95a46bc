/*
 * Drives the main menu. On start it brings the saved data up to date in three steps and keeps the
 * background music object alive across scene loads. Every frame it draws the music and effects
 * buttons from the saved flags. Its button handlers play a click when effects are on, flip the
 * saved flags, move to mode selection, open the store page or quit.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class MenuScreenHandler : MonoBehaviour {

    //Game Objekcts
    public GameObject backgroundMusicHandler;

    //UI
    public Button musicEnabledBtn;
    public Button sfxEnabledBtn;
    public Sprite musicEnabledSprite;
    public Sprite musicDisabledSprite;
    public Sprite sfxEnabledSprite;
    public Sprite sfxDisabledSprite;

    //AudioClips
    public AudioClip clickSound;


    //Instances
    private DataHandler dataHandler = new DataHandler();


    // Use this for initialization
    void Start () {

        // Each check asks DataHandler again instead of reusing an earlier answer, so a save made
        // by one step is seen by the steps after it in the same call. The steps run from the
        // default save, to the general update, to the saw mill update.
        if(dataHandler.isAlreadySaved() == false)
        {
            dataHandler.createDefaultSave();
        }


        if(dataHandler.isAlreadySaved() == true)
        {
            if(dataHandler.hasUpdateInstalled() == false)
            {
                dataHandler.createUpdateSave();
            }
        }


        if(dataHandler.isAlreadySaved() == true)
        {
            if(dataHandler.hasUpdateInstalled() == true)
            {
                if(dataHandler.hasUpdateInstalled("sawMillUpdate") == false)
                {
                    dataHandler.createSawMillUpdateSave();
                }
            }
        }

        
        // Keeps the music object when later scenes load. GameScreenHandler finds it again by name.
        DontDestroyOnLoad(backgroundMusicHandler);
    }
	
	// Update is called once per frame
	void Update () {

        // Polled every frame, so the sprites follow changes made by the click handlers below.
        // Values other than 0 and 1 leave them unchanged.
        if(dataHandler.getIntegerData("musicEnabled") == 1)
        {
            musicEnabledBtn.GetComponent<Image>().sprite = musicEnabledSprite;
        }
        else if(dataHandler.getIntegerData("musicEnabled") == 0)
        {
            musicEnabledBtn.GetComponent<Image>().sprite = musicDisabledSprite;
        }

        if(dataHandler.getIntegerData("sfxEnabled") == 1)
        {
            sfxEnabledBtn.GetComponent<Image>().sprite = sfxEnabledSprite;
        }
        else if(dataHandler.getIntegerData("sfxEnabled") == 0)
        {
            sfxEnabledBtn.GetComponent<Image>().sprite = sfxDisabledSprite;
        }
        
	}

    #region ButtonEvent

    public void StartGameBtnClick()
    {
        if (dataHandler.getIntegerData("sfxEnabled") == 1)
        {
            GetComponent<AudioSource>().PlayOneShot(clickSound);
        }

        SceneManager.LoadScene("ModeSelectionScreen");
    }

    public void SfxBtnClick()
    {
        if(dataHandler.getIntegerData("sfxEnabled") == 1)
        {
            GetComponent<AudioSource>().PlayOneShot(clickSound);
        }

        // The click is decided before the flag flips, so turning effects off still clicks once.
        if(dataHandler.getIntegerData("sfxEnabled") == 1)
        {
            dataHandler.saveIntegerData("sfxEnabled", 0);
        }
        else if(dataHandler.getIntegerData("sfxEnabled") == 0)
        {
            dataHandler.saveIntegerData("sfxEnabled", 1);
        }
    }

    public void MusicBtnClick()
    {
        if (dataHandler.getIntegerData("sfxEnabled") == 1)
        {
            GetComponent<AudioSource>().PlayOneShot(clickSound);
        }

        if(dataHandler.getIntegerData("musicEnabled") == 1)
        {
            dataHandler.saveIntegerData("musicEnabled", 0);
        }
        else if(dataHandler.getIntegerData("musicEnabled") == 0)
        {
            dataHandler.saveIntegerData("musicEnabled", 1);
        }
    }

    public void ExitBtnClick()
    {
        if (dataHandler.getIntegerData("sfxEnabled") == 1)
        {
            GetComponent<AudioSource>().PlayOneShot(clickSound);
        }

        Application.Quit();
    }

    public void RateBtnClick()
    {
        if (dataHandler.getIntegerData("sfxEnabled") == 1)
        {
            GetComponent<AudioSource>().PlayOneShot(clickSound);
        }

        // Leaves the game for an external store page opened by the platform.
        Application.OpenURL("https://play.google.com/store/apps/developer?id=LanneTo");
    }
    #endregion
}
