/*
 * Runs one play session by polling state each frame. It redraws the score and sound buttons from
 * saved settings, reacts to the gameOver and gamePaused flags, times the warning signs, raises
 * spawn difficulty at fixed scores and reports achievements. Wall and SpikeController call
 * AddEarnings and then set gameOver, and the pause button sets gamePaused, so much of the
 * behaviour follows from those flags rather than from direct calls. Settings are re-read through
 * DataHandler on every use, so a change made in any menu shows on the next frame. modeNumber 1
 * selects the wall mode and 2 the saw mill mode.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using GooglePlayGames;

public class GameScreenHandler : MonoBehaviour
{

    public int currentScore;
    public Text score_txt;

    public float activeTimer;
    /// <summary>
    /// Reset value for activeTimer, which counts down while a warning sign is showing.
    /// </summary>
    public float activeTimerDefault;

    public bool warningSignActive;
    public GameObject warningSignLeft;
    public GameObject warningSignRight;

    public GameObject wallGenerator;

    /// <summary>
    /// 0 shows the left warning sign and 1 the right. Any other value shows neither and the
    /// countdown does not run, so warningSignActive stays true.
    /// </summary>
    public int warningSignDirection;

    /// <summary>
    /// Set by Wall and SpikeController on contact with the player. While it is true, CheckGameState
    /// rebuilds the game-over screen every frame.
    /// </summary>
    public bool gameOver;

    /// <summary>
    /// Set by PauseBtnClick and cleared by ResumBtnClick. While it is true, CheckGameState keeps
    /// the player, pads and generator hidden and the pause menu shown.
    /// </summary>
    public bool gamePaused;
    public GameObject gameOverMenu;

    public GameObject AlternativeDpadLeft;
    public GameObject AlternativeDpadRight;

    public GameObject DefaultDpadLeft;
    public GameObject DefaultDpadRight;

    public Text gameOverScore_txt;
    public Text gameOverHighScore_txt;
    public Text gameOverAddedMoney_txt;

    public Button musicEnabledBtn;
    public Button sfxEnabledBtn;

    public Button pauseMenuMusicEnabled_btn;
    public Button pauseMenuSfxEnabledBtn;

    public Button pauseBtn;

    public Sprite musicEnabledSprite;
    public Sprite musicDisabledSprite;

    public Sprite sfxEnabledSprite;
    public Sprite sfxDisabledSprite;

    public AudioClip clickSound;
    public AudioClip ballHitSound;
    public AudioClip failSound;

    public GameObject backgroundMusicHandler;

    public GameObject player;

    public GameObject pauseMenu;

    public GameObject shopMenu;

    public GameObject settingsMenu;

    private DataHandler dataHandler = new DataHandler();

    /// <summary>
    /// Cached because GameObject.Find only returns active objects. Once the generator is
    /// deactivated for pausing, this field is the only handle ResumBtnClick has to reactivate it.
    /// </summary>
    private GameObject sawMillGenerator;

    public int modeNumber;

    private GameObject adManager;

    /// <summary>
    /// When true, the background music handler is neither looked up nor stopped. This lets the
    /// scene run without the object that MenuScreenHandler keeps alive across scene loads.
    /// </summary>
    public bool testingActive;

    // Use this for initialization
    void Start()
    {
        // Found by name, so an object called AdManager must be present when this runs, or the
        // game-over step fails.
        adManager = GameObject.Find("AdManager");

        if (!testingActive)
        {
            // The music object is carried over from the menu scene through DontDestroyOnLoad, so
            // it is found by name here rather than set in the inspector.
            backgroundMusicHandler = GameObject.Find("BackgroundMusicHandler");

            if (dataHandler.getIntegerData("musicEnabled") == 1)
            {
                backgroundMusicHandler.GetComponent<BackgroundMusicHandler>().StopSource(false);
            }
        }

        // The saw mill generator is looked up only in mode 2. CheckSawMillDifficulty and the pause
        // branch look it up again if this returns null.
        if (modeNumber == 2)
        {
            sawMillGenerator = GameObject.Find("SawMillGenerator");
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Every step runs every frame, including while paused or after game over, because Update
        // checks neither flag before the difficulty and achievement steps.
        UpdateUI();

        CheckGameState();
        
        CheckWarningSignState();

        CheckDifficultLevel();

        CheckAchievmentState();

        if(modeNumber == 2)
        {
            CheckSawMillDifficulty();
        }
    }


    private void CheckSawMillDifficulty()
    {
        // The repeat lookup covers a generator that did not exist yet when Start ran.
        if(sawMillGenerator == null)
        {
            sawMillGenerator = GameObject.Find("SawMillGenerator");
        }

        // Settings change only on frames where currentScore equals a listed value, and then
        // persist. At score 7, for example, the generator keeps speed 8 and spawn time 0.5 set at
        // 5. From 20 upward it stays at 20 and 0.2.
        switch(currentScore)
        {
            case 0:
                sawMillGenerator.GetComponent<SawMillGenerator>().sawMillSpeed = 5f;
                sawMillGenerator.GetComponent<SawMillGenerator>().spawnTimerDefaultTimer = 0.75f;
                break;

            case 5:
                sawMillGenerator.GetComponent<SawMillGenerator>().sawMillSpeed = 8f;
                sawMillGenerator.GetComponent<SawMillGenerator>().spawnTimerDefaultTimer = 0.5f;
                break;

            case 10:
                sawMillGenerator.GetComponent<SawMillGenerator>().sawMillSpeed = 12f;
                sawMillGenerator.GetComponent<SawMillGenerator>().spawnTimerDefaultTimer = 0.4f;
                break;

            case 15:
                sawMillGenerator.GetComponent<SawMillGenerator>().sawMillSpeed = 15f;
                sawMillGenerator.GetComponent<SawMillGenerator>().spawnTimerDefaultTimer = 0.3f;
                break;

            case 20:
                sawMillGenerator.GetComponent<SawMillGenerator>().sawMillSpeed = 20f;
                sawMillGenerator.GetComponent<SawMillGenerator>().spawnTimerDefaultTimer = 0.2f;
                break;
        }
    }


    public void CheckGameState()
    {
        // Runs on every frame while gameOver stays true, so each step here is repeated rather than
        // done once.
        if(gameOver == true)
        {
            adManager.GetComponent<AdManager>().showAdd();

            if (!testingActive)
            {
                backgroundMusicHandler.GetComponent<BackgroundMusicHandler>().StopSource(true);
            }

            // After the first frame the stored best equals currentScore, so the strict
            // greater-than test in CheckHighScore stops further saves and reports.
            CheckHighScore();

            // Hides the in-game controls, signs and score so only the game-over menu is usable.
            pauseBtn.gameObject.SetActive(false);

            warningSignLeft.SetActive(false);
            warningSignRight.SetActive(false);

            score_txt.gameObject.SetActive(false);

            AlternativeDpadLeft.SetActive(false);
            AlternativeDpadRight.SetActive(false);

            DefaultDpadLeft.SetActive(false);
            DefaultDpadRight.SetActive(false);

            gameOverMenu.SetActive(true);

            gameOverScore_txt.text = "score " + currentScore;

            // The best is read after CheckHighScore has saved, so a new record appears here at
            // once. Modes other than 1 and 2 leave this text unchanged.
            switch(modeNumber)
            {
                case 1:
                    gameOverHighScore_txt.text = "best " + dataHandler.getIntegerData("wallModeHighScore");
                    break;

                case 2:
                    gameOverHighScore_txt.text = "best " + dataHandler.getIntegerData("sawMillModeHighScore");
                    break;
            }

            // Example: a run ending at 12 shows "score 12" and "+ 12". The 12 matches what
            // AddEarnings added to playerMoney.
            gameOverAddedMoney_txt.text = "+ " + currentScore;
        }
        else if(gameOver == false)
        {
            gameOverMenu.SetActive(false);

            pauseBtn.gameObject.SetActive(true);
        }

        // Checked independently of gameOver. PauseBtnClick only sets this flag while gameOver is
        // false.
        if(gamePaused == true)
        {
            player.SetActive(false);

            AlternativeDpadLeft.SetActive(false);
            AlternativeDpadRight.SetActive(false);

            DefaultDpadLeft.SetActive(false);
            DefaultDpadRight.SetActive(false);

            if(modeNumber == 1)
            {
                wallGenerator.SetActive(false);
            }
            else if(modeNumber == 2)
            {
                // Looked up before deactivation, because after SetActive(false) GameObject.Find
                // can no longer return it.
                if(sawMillGenerator == null)
                {
                    sawMillGenerator = GameObject.Find("SawMillGenerator");
                }

                sawMillGenerator.SetActive(false);
            }

            pauseMenu.SetActive(true);
        }
    }

    private void CheckAchievmentState()
    {
        // Skipped entirely when no local user is signed in. Because the switch matches the current
        // score only, a milestone passed while signed out is not reported later by this method.
        if(Social.localUser.authenticated)
        {
            // Only exact score matches report, and each report marks full progress of 100. The
            // report is sent again on every frame the score stays at that value.
            switch(currentScore)
            {
                case 10:
                    Social.ReportProgress("ACHIEVEMENT_ID_SCORE_10", 100.0f, success => { });
                    break;

                case 20:
                    Social.ReportProgress("ACHIEVEMENT_ID_SCORE_20", 100.0f, success => { });
                    break;

                case 40:
                    Social.ReportProgress("ACHIEVEMENT_ID_SCORE_40", 100.0f, success => { });
                    break;

                case 60:
                    Social.ReportProgress("ACHIEVEMENT_ID_SCORE_60", 100.0f, success => { });
                    break;

                case 100:
                    Social.ReportProgress("ACHIEVEMENT_ID_SCORE_100", 100.0f, success => { });
                    break;

                case 200:
                    Social.ReportProgress("ACHIEVEMENT_ID_SCORE_200", 100.0f, success => { });
                    break;
            }
        }
    }

    /// <summary>
    /// Compares the score with the mode's stored best and saves it only if it is strictly higher.
    /// It then submits the stored value to that mode's leaderboard. Ties and modes other than 1 and
    /// 2 change nothing.
    /// </summary>
    private void CheckHighScore()
    {
        if(modeNumber == 1)
        {
            if (currentScore > dataHandler.getIntegerData("wallModeHighScore"))
            {
                dataHandler.saveIntegerData("wallModeHighScore", currentScore);

                Social.ReportScore(dataHandler.getIntegerData("wallModeHighScore"), "LEADERBOARD_ID_WALL_MODE", success => { });
            }
        }
        else if(modeNumber == 2)
        {
            if (currentScore > dataHandler.getIntegerData("sawMillModeHighScore"))
            {
                dataHandler.saveIntegerData("sawMillModeHighScore", currentScore);

                Social.ReportScore(dataHandler.getIntegerData("sawMillModeHighScore"), "LEADERBOARD_ID_SAW_MILL_MODE", success => { });
            }
        }
    }

    /// <summary>
    /// Adds currentScore to the saved playerMoney. It is called from the collision that ends the
    /// run, before gameOver is set. Example: 40 saved and a score of 12 leave 52.
    /// </summary>
    public void AddEarnings()
    {
        int oldMoneyValue = dataHandler.getIntegerData("playerMoney");

        int newMoneyValue = oldMoneyValue + currentScore;

        dataHandler.saveIntegerData("playerMoney", newMoneyValue);
    }

    private void UpdateUI()
    {
        score_txt.text = currentScore.ToString();

        // Values other than 0 and 1 leave the sprites unchanged. The game-over and pause menu
        // buttons are set together, so each pair shows the same state.
        if(dataHandler.getIntegerData("musicEnabled") == 1)
        {
            musicEnabledBtn.GetComponent<Image>().sprite = musicEnabledSprite;
            pauseMenuMusicEnabled_btn.GetComponent<Image>().sprite = musicEnabledSprite;
        }
        else if(dataHandler.getIntegerData("musicEnabled") == 0)
        {
            musicEnabledBtn.GetComponent<Image>().sprite = musicDisabledSprite;
            pauseMenuMusicEnabled_btn.GetComponent<Image>().sprite = musicDisabledSprite;
        }

        if(dataHandler.getIntegerData("sfxEnabled") == 1)
        {
            sfxEnabledBtn.GetComponent<Image>().sprite = sfxEnabledSprite;
            pauseMenuSfxEnabledBtn.GetComponent<Image>().sprite = sfxEnabledSprite;
        }
        else if(dataHandler.getIntegerData("sfxEnabled") == 0)
        {
            sfxEnabledBtn.GetComponent<Image>().sprite = sfxDisabledSprite;
            pauseMenuSfxEnabledBtn.GetComponent<Image>().sprite = sfxDisabledSprite;
        }
    }

    /// <summary>
    /// Shows the sign on the side given by warningSignDirection and counts activeTimer down by
    /// frame time. When the timer reaches zero it is reset to activeTimerDefault and the flag is
    /// cleared, and the next call hides both signs. Example: a default of 1.5 keeps the sign up for
    /// about 1.5 seconds. Setting the flag again mid-count does not restart the timer.
    /// </summary>
    private void CheckWarningSignState()
    {
        if(warningSignActive == true)
        {
            if(warningSignDirection == 0)
            {
                warningSignLeft.SetActive(true);

                activeTimer -= Time.deltaTime;

                if(activeTimer <= 0)
                {
                    activeTimer = activeTimerDefault;

                    warningSignActive = false;
                }
            }
            else if(warningSignDirection == 1)
            {
                warningSignRight.SetActive(true);

                activeTimer -= Time.deltaTime;

                if (activeTimer <= 0)
                {
                    activeTimer = activeTimerDefault;

                    warningSignActive = false;
                }
            }
        }
        else if(warningSignActive == false)
        {
            warningSignLeft.SetActive(false);
            warningSignRight.SetActive(false);
        }
    }


    private void CheckDifficultLevel()
    {
        // Follows the same exact-match rule as the saw mill table. spawnTimerDefaultTimer drops
        // from 2 at score 0 to 1.25 at 30 and keeps the last value between thresholds, e.g. 1.5
        // for scores 15 to 29. This runs in both modes, since Update does not check modeNumber.
        switch(currentScore)
        {
            case 0:
                wallGenerator.GetComponent<WallGenerator>().spawnTimerDefaultTimer = 2f;
                break;

            case 5:
                wallGenerator.GetComponent<WallGenerator>().spawnTimerDefaultTimer = 1.8f;
                break;

            case 10:
                wallGenerator.GetComponent<WallGenerator>().spawnTimerDefaultTimer = 1.7f;
                break;

            case 15:
                wallGenerator.GetComponent<WallGenerator>().spawnTimerDefaultTimer = 1.5f;
                break;

            case 30:
                wallGenerator.GetComponent<WallGenerator>().spawnTimerDefaultTimer = 1.25f;
                break;
        }
    }

    #region ButtonEvent


    public void RestartBtnClick()
    {
        if(dataHandler.getIntegerData("sfxEnabled") == 1)
        {
            GetComponent<AudioSource>().PlayOneShot(clickSound);
        }

        // Reloads the current mode's scene by name; modeNumber 2 loads "ModeScreen2". The reload
        // restores every field here to its scene value.
        SceneManager.LoadScene("ModeScreen" + modeNumber);
    }

    public void SfxEnabledBtnCLick()
    {
        // The click is played before the toggle, so switching effects off still clicks and
        // switching them on is silent.
        if(dataHandler.getIntegerData("sfxEnabled") == 1)
        {
            GetComponent<AudioSource>().PlayOneShot(clickSound);
        }

        if(dataHandler.getIntegerData("sfxEnabled") == 1)
        {
            dataHandler.saveIntegerData("sfxEnabled", 0);
        }
        else if(dataHandler.getIntegerData("sfxEnabled") == 0)
        {
            dataHandler.saveIntegerData("sfxEnabled", 1);
        }
    }

    public void MusicEnabledBtnClick()
    {
        // The click follows the effects setting, not the music setting.
        if(dataHandler.getIntegerData("sfxEnabled") == 1)
        {
            GetComponent<AudioSource>().PlayOneShot(clickSound);
        }

        if (dataHandler.getIntegerData("musicEnabled") == 1)
        {
            dataHandler.saveIntegerData("musicEnabled", 0);
        }
        else if(dataHandler.getIntegerData("musicEnabled") == 0)
        {
            dataHandler.saveIntegerData("musicEnabled", 1);
        }
    }

    public void AchievmentBtnClick()
    {
        if(dataHandler.getIntegerData("sfxEnabled") == 1)
        {
            GetComponent<AudioSource>().PlayOneShot(clickSound);
        }

        // Without a signed-in user the button only plays the click.
        if(Social.localUser.authenticated)
        {
            Social.ShowAchievementsUI();
        }
    }

    public void LeaderboardBtnClick()
    {
        if(dataHandler.getIntegerData("sfxEnabled") == 1)
        {
            GetComponent<AudioSource>().PlayOneShot(clickSound);
        }

        // Opens the current mode's leaderboard through the Play Games platform. Only modes 1 and 2
        // have one.
        if(Social.localUser.authenticated)
        {
            if(modeNumber == 1)
            {
                PlayGamesPlatform.Instance.ShowLeaderboardUI("LEADERBOARD_ID_WALL_MODE");
            }
            else if(modeNumber == 2)
            {
                PlayGamesPlatform.Instance.ShowLeaderboardUI("LEADERBOARD_ID_SAW_MILL_MODE");
            }
        }
    }

    public void ExitBtnClick()
    {
        if(dataHandler.getIntegerData("sfxEnabled") == 1)
        {
            GetComponent<AudioSource>().PlayOneShot(clickSound);
        }

        Application.Quit();
    }
    #endregion

    #region PauseMenu
    public void PauseBtnClick()
    {
        // Only sets the flag; CheckGameState does the hiding on the next frame. It is ignored
        // after game over, so the pause menu does not open over the game-over menu.
        if (gameOver == false)
        {
            if (dataHandler.getIntegerData("sfxEnabled") == 1)
            {
                GetComponent<AudioSource>().PlayOneShot(clickSound);
            }

            gamePaused = true;
        }
    }

    /// <summary>
    /// Undoes what the pause branch of CheckGameState did. It restores the mode's generator and
    /// only the pad pair that matches the saved "controllType", so a scheme changed while paused
    /// takes effect here.
    /// </summary>
    public void ResumBtnClick()
    {
        if (dataHandler.getIntegerData("sfxEnabled") == 1)
        {
            GetComponent<AudioSource>().PlayOneShot(clickSound);
        }

        gamePaused = false;

        pauseMenu.SetActive(false);

        player.SetActive(true);

        if(modeNumber == 1)
        {
            wallGenerator.SetActive(true);
        }
        else if(modeNumber == 2)
        {
            // Uses the cached reference, since Find cannot locate the generator while it is
            // inactive.
            sawMillGenerator.SetActive(true);
        }

        if(dataHandler.getIntegerData("controllType") == 0)
        {
            DefaultDpadLeft.SetActive(true);
            DefaultDpadRight.SetActive(true);
        }
        else if(dataHandler.getIntegerData("controllType") == 1)
        {
            AlternativeDpadLeft.SetActive(true);
            AlternativeDpadRight.SetActive(true);
        }

    }

    public void ShopBtnClick()
    {
        if (dataHandler.getIntegerData("sfxEnabled") == 1)
        {
            GetComponent<AudioSource>().PlayOneShot(clickSound);
        }

        // The shop and settings panels open over the pause menu without changing gamePaused.
        shopMenu.SetActive(true);
    }

    public void SettingsBtnClick()
    {
        if (dataHandler.getIntegerData("sfxEnabled") == 1)
        {
            GetComponent<AudioSource>().PlayOneShot(clickSound);
        }

        settingsMenu.SetActive(true);
    }

    public void ExitShopBtnClick()
    {
        if (dataHandler.getIntegerData("sfxEnabled") == 1)
        {
            GetComponent<AudioSource>().PlayOneShot(clickSound);
        }

        shopMenu.SetActive(false);
    }

    public void ExitSettingsBtnClick()
    {
        if (dataHandler.getIntegerData("sfxEnabled") == 1)
        {
            GetComponent<AudioSource>().PlayOneShot(clickSound);
        }

        settingsMenu.SetActive(false);
    }

    public void ModeSelectionBtnClick()
    {
        if(dataHandler.getIntegerData("sfxEnabled") == 1)
        {
            GetComponent<AudioSource>().PlayOneShot(clickSound);
        }

        SceneManager.LoadScene("ModeSelectionScreen");
    }
    #endregion


}
