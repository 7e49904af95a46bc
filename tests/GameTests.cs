/*
 * Drives the game's scenes end to end through a simulated engine: each test loads a scene and
 * feeds it a script of commands (handler taps, key presses, frame waits). It then checks saved
 * prefs, scene objects, sprites, texts and the lines the engine writes to standard error. The
 * constructor sets up the shared state in a fixed order: it clears prefs and the engine, registers
 * the scenes, and captures standard error into this instance's log. Round and HitWall put a round
 * into a known state that most tests build on.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Each test loads the scenes through the start's own builders and taps as the start does, on a
/// fresh PlayerPrefs file and engine; the engine's log is read from standard error.
/// </summary>
public class GameTests {
	/// <summary>
	/// xUnit builds a new class instance for every test, so each test gets an empty buffer and
	/// Logged counts only that test's lines.
	/// </summary>
	readonly StringWriter log = new StringWriter ();

	/// <summary>
	/// Standard error is redirected here, before any scene loads, so every engine line a test
	/// causes lands in this instance's log.
	/// </summary>
	public GameTests () {
		Fresh ();
		Scenes.Register ();
		Console.SetError (log);
	}

	static void Fresh () {
		// The prefs file sits at a fixed temp path handed over through PLAYER_PREFS_FILE; deleting
		// it gives PlayerPrefs an empty store. File.Delete does not throw when the file is already
		// missing. Tests also call this mid-test to stand for a different install.
		string prefs = Path.Combine (Path.GetTempPath (), "game-tests-playerprefs.txt");
		Environment.SetEnvironmentVariable ("PLAYER_PREFS_FILE", prefs);
		File.Delete (prefs);
		Engine.Reset ();
	}

	/// <summary>
	/// Commands are interpreted by the program: "Name.Method" taps a handler, "press K" and
	/// "release K" hold and drop a key, and "wait N" steps N frames.
	/// </summary>
	static void Run (params string[] commands) {
		foreach (string command in commands) {
			Program.Command (command);
		}
	}

	/// <summary>
	/// GameObject.Find returns null when no active object has the name, so a missing object
	/// surfaces here as a NullReferenceException that fails the test.
	/// </summary>
	static T Find<T> (string name) where T : Component {
		return GameObject.Find (name).GetComponent<T> ();
	}

	static int Saved (string key) {
		// A key never written reads as 0 from PlayerPrefs.GetInt, so an expected 0 covers both an
		// unset and a cleared key.
		return PlayerPrefs.GetInt (key);
	}

	int Logged (string text) {
		// Regex.Escape keeps '.', '+' and '(' literal, so "Social.ReportScore" matches only with
		// the dot. Count is the number of non-overlapping hits across the whole log, e.g. two
		// click lines give 2.
		return Regex.Matches (log.ToString (), Regex.Escape (text)).Count;
	}

	/// <summary>
	/// From the menu through mode selection into the mode's second frame, as a player gets there.
	/// </summary>
	static GameScreenHandler Round (int mode) {
		Engine.LoadScene ("MenuScreen");
		// "wait 2" gives the mode scene its first frame plus one, so the first ball and wall strip
		// exist before the handler is returned.
		Run ("MenuScreenHandler.StartGameBtnClick", "ModeButton" + mode + ".ModeBtnClick", "wait 2");
		return Find<GameScreenHandler> ("GameScreenHandler");
	}

	static void HitWall () {
		// Putting the player on the strip's first child counts as the hit; callers need a
		// WallStrip(Clone) in the scene, which mode 1 provides.
		GameObject.Find ("Player").transform.position = GameObject.Find ("WallStrip(Clone)").transform.GetChild (0).position;
		// The hit comes in the first frame, the game-over state in the next.
		Run ("wait 2");
	}

	[Fact]
	public void MenuCreatesTheFirstSaveAndAppliesPendingUpdates () {
		Engine.LoadScene ("MenuScreen");
		Run ("wait 1");
		// On an empty prefs file one menu frame writes the defaults: both audio flags on, control
		// type 1, character 1 selected and unlocked, character 2 locked, and both update markers
		// set.
		Assert.Equal (new[] { 1, 1, 1, 1, 1, 0, 1, 1 }, new[] { "musicEnabled", "sfxEnabled", "controllType", "selectedCharacter",
			"character1Unlocked", "character2Unlocked", "characterUpdate", "sawMillUpdate" }.Select (Saved));

		// From before the saw-mill update: progress stays.
		Fresh ();
		// characterUpdate without sawMillUpdate stands for an older save; the menu only adds
		// sawMillUpdate and keeps the music choice, 70 money and the unlock.
		PlayerPrefs.SetInt ("musicEnabled", 0);
		PlayerPrefs.SetInt ("characterUpdate", 1);
		PlayerPrefs.SetInt ("playerMoney", 70);
		PlayerPrefs.SetInt ("character5Unlocked", 1);
		Engine.LoadScene ("MenuScreen");
		Run ("wait 1");
		Assert.Equal (new[] { 0, 70, 1, 1 }, new[] { "musicEnabled", "playerMoney", "character5Unlocked", "sawMillUpdate" }.Select (Saved));

		// From before the character update: reset, but the audio choice stays.
		Fresh ();
		// With no characterUpdate, money drops to 0 and control type goes to 1, yet musicEnabled 0
		// and sfxEnabled 1 survive.
		PlayerPrefs.SetInt ("musicEnabled", 0);
		PlayerPrefs.SetInt ("sfxEnabled", 1);
		PlayerPrefs.SetInt ("playerMoney", 70);
		Engine.LoadScene ("MenuScreen");
		Run ("wait 1");
		Assert.Equal (new[] { 0, 1, 0, 1, 1, 1 }, new[] { "musicEnabled", "sfxEnabled", "playerMoney", "controllType", "characterUpdate", "sawMillUpdate" }.Select (Saved));
	}

	[Fact]
	public void SplashSignsInAndLoadsTheMenuAfterItsTimer () {
		Engine.LoadScene ("SplashScreen");
		// After 99 frames the splash is still showing and sign-in has already completed; two more
		// frames reach the menu, so the timer ends between frames 99 and 101.
		Run ("wait 99");
		Assert.Equal ("SplashScreen", Engine.sceneName);
		Assert.True (Social.localUser.authenticated);
		Run ("wait 2");
		Assert.Equal ("MenuScreen", Engine.sceneName);
	}

	[Fact]
	public void MenuButtonsFlipTheFlagsAndLeadOn () {
		Engine.LoadScene ("MenuScreen");
		// Both flags start at 1; one tap each sets them to 0 and swaps each button to its "Off"
		// sprite.
		Run ("MenuScreenHandler.MusicBtnClick", "MenuScreenHandler.SfxBtnClick");
		Assert.Equal (0, Saved ("musicEnabled"));
		Assert.Equal (0, Saved ("sfxEnabled"));
		Assert.Equal ("musicOff", Find<Image> ("MusicButton").sprite.name);
		Assert.Equal ("sfxOff", Find<Image> ("SfxButton").sprite.name);
		Run ("MenuScreenHandler.MusicBtnClick");
		Assert.Equal (1, Saved ("musicEnabled"));
		Assert.Equal ("musicOn", Find<Image> ("MusicButton").sprite.name);
		// The click follows the sfx flag as it was before the tap.
		Assert.Equal (2, Logged ("PlayOneShot MenuScreenHandler click"));

		// Rate logs exactly one OpenURL call; only the start of the logged line is matched.
		Run ("MenuScreenHandler.RateBtnClick");
		Assert.Equal (1, Logged ("Application.OpenURL https://"));
		Run ("MenuScreenHandler.StartGameBtnClick");
		Assert.Equal ("ModeSelectionScreen", Engine.sceneName);
		// Start left the menu, so it is reloaded before Exit; Engine.quit records the quit
		// request.
		Engine.LoadScene ("MenuScreen");
		Run ("MenuScreenHandler.ExitBtnClick");
		Assert.True (Engine.quit);
	}

	[Fact]
	public void BackgroundMusicFollowsTheFlagAndTheRounds () {
		Round (1);
		AudioSource music = Find<AudioSource> ("BackgroundMusicHandler");
		// Two taps set the volume to 0 and back to 0.75, so during play the flag drives the volume
		// while the music keeps its source.
		Run ("GameScreenHandler.MusicEnabledBtnClick");
		Assert.Equal (0f, music.volume);
		Run ("GameScreenHandler.MusicEnabledBtnClick");
		Assert.Equal (0.75f, music.volume);

		HitWall ();
		// The AudioSource found before the restarts is the one checked after them. The first tap
		// turns the flag off, so the restart leaves the music stopped; the second tap turns it on,
		// and the next restart plays it.
		Assert.False (music.isPlaying);
		Run ("GameScreenHandler.MusicEnabledBtnClick", "GameScreenHandler.RestartBtnClick", "wait 1");
		Assert.False (music.isPlaying);
		Run ("GameScreenHandler.MusicEnabledBtnClick", "GameScreenHandler.RestartBtnClick", "wait 1");
		Assert.True (music.isPlaying);
	}

	[Theory]
	[InlineData (1)]
	[InlineData (2)]
	public void ModeButtonLoadsItsMode (int mode) {
		// Runs once per inline value; mode N is expected to load scene "ModeScreen" + N.
		Round (mode);
		Assert.Equal ("ModeScreen" + mode, Engine.sceneName);
	}

	[Fact]
	public void KeysAndDPadMoveThePlayer () {
		Round (1);
		Transform player = GameObject.Find ("Player").transform;
		// D is held for 9 frames, then 5 frames follow the release; x is compared to 1 at three
		// decimals. The up move uses the on-screen button pair instead of a key.
		Run ("press D", "wait 9", "release D", "wait 5");
		Assert.Equal (1f, player.position.x, 3);
		Run ("Player.MoveUpClicked", "wait 4", "Player.MoveUpRelased", "wait 5");
		Assert.Equal (-2.5f, player.position.y, 3);
	}

	[Fact]
	public void BorderStopsAHeldMove () {
		Round (2);
		PlayerController player = Find<PlayerController> ("Player");
		// 40 frames of held D carry the player to the right border: movingRight is cleared while
		// the key is still down, and x rests between 2.2 and 2.4.
		Run ("press D", "wait 40");
		Assert.False (player.movingRight);
		Assert.InRange (player.transform.position.x, 2.2f, 2.4f);
	}

	[Fact]
	public void BallPickedUpScoresAndAnotherAppears () {
		GameScreenHandler handler = Round (1);
		// The first ball may have spawned on the player and been picked up already.
		int score = handler.currentScore;
		GameObject ball = GameObject.Find ("Ball(Clone)");
		// One frame after the player is moved onto the ball, the score rises by one, that ball
		// leaves the active list and a new Ball(Clone) is present.
		GameObject.Find ("Player").transform.position = ball.transform.position;
		Run ("wait 1");
		Assert.Equal (score + 1, handler.currentScore);
		Assert.DoesNotContain (ball, Engine.activeObjects);
		Assert.NotNull (GameObject.Find ("Ball(Clone)"));
	}

	[Fact]
	public void WallStripWarnsOnItsSideAndCrosses () {
		GameScreenHandler handler = Round (1);
		WallStripController strip = Find<WallStripController> ("WallStrip(Clone)");
		// Direction 0 lights the left sign and any other value the right.
		Assert.True ((strip.direction == 0 ? handler.warningSignLeft : handler.warningSignRight).activeSelf);
		Run ("wait 60");
		Assert.False (handler.warningSignLeft.activeSelf || handler.warningSignRight.activeSelf);
		// Multiplying by -1 for the other direction mirrors the range, e.g. direction 1 at x 0.5
		// gives -0.5, inside -2 to 1. Another 150 frames take the strip out of the scene.
		Assert.InRange (strip.transform.position.x * (strip.direction == 0 ? 1 : -1), -2f, 1f);
		Run ("wait 150");
		Assert.DoesNotContain (strip.gameObject, Engine.activeObjects);
	}

	[Fact]
	public void WallHitEndsTheRoundOnceAndKeepsTheBest () {
		GameScreenHandler handler = Round (1);
		// 30 money plus the score 12 gives 42 at game over; with no earlier best, 12 is both best
		// and the reported score.
		PlayerPrefs.SetInt ("playerMoney", 30);
		handler.currentScore = 12;
		HitWall ();
		// The extra frames let the game-over menu and its texts settle; the balls are gone and a
		// pause tap no longer opens the pause menu.
		Run ("wait 3");
		Assert.True (handler.gameOverMenu.activeSelf);
		Assert.Equal (new[] { "score 12", "best 12", "+ 12" }, new[] { handler.gameOverScore_txt, handler.gameOverHighScore_txt, handler.gameOverAddedMoney_txt }.Select (text => text.text));
		Assert.Equal (42, Saved ("playerMoney"));
		Assert.Equal (12, Saved ("wallModeHighScore"));
		Assert.Equal (1, Logged ("Social.ReportScore LEADERBOARD_ID_WALL_MODE 12"));
		Assert.Null (GameObject.Find ("Ball(Clone)"));
		Run ("GameScreenHandler.PauseBtnClick", "wait 1");
		Assert.False (handler.pauseMenu.activeSelf);

		// A tie is not a new best.
		Run ("GameScreenHandler.RestartBtnClick", "wait 2");
		// Restart brings a new handler, so the score is set on the one found now; 12 ties the
		// best, and the total ReportScore count stays 1.
		Find<GameScreenHandler> ("GameScreenHandler").currentScore = 12;
		HitWall ();
		Assert.Equal (1, Logged ("Social.ReportScore"));
	}

	[Fact]
	public void WallDifficultyStepsWithTheScore () {
		GameScreenHandler handler = Round (1);
		WallGenerator walls = Find<WallGenerator> ("WallGenerator");
		// Each score is followed by one frame so the generator reads it: 5 and 7 both leave the
		// timer at 1.8, and 30 sets 1.25.
		handler.currentScore = 5;
		Run ("wait 1");
		Assert.Equal (1.8f, walls.spawnTimerDefaultTimer);
		handler.currentScore = 7;
		Run ("wait 1");
		Assert.Equal (1.8f, walls.spawnTimerDefaultTimer);
		handler.currentScore = 30;
		Run ("wait 1");
		Assert.Equal (1.25f, walls.spawnTimerDefaultTimer);
	}

	[Fact]
	public void SawWarmsUpThenEndsTheRoundAndLeavesAtABorder () {
		GameScreenHandler handler = Round (2);
		handler.currentScore = 3;
		// After 50 frames a saw exists and the player is placed on it. For 25 frames the saw stays
		// put without ending the round; within 30 more it ends the round and moves. This loss
		// counts toward the ad.
		Run ("wait 50");
		GameObject saw = GameObject.Find ("SawMill(Clone)");
		Vector3 spawn = saw.transform.position;
		GameObject.Find ("Player").transform.position = spawn;
		Run ("wait 25");
		Assert.False (handler.gameOver);
		Assert.Equal (spawn, saw.transform.position);
		Run ("wait 30");
		Assert.True (handler.gameOver);
		Assert.NotEqual (spawn, saw.transform.position);
		Assert.Equal (1, Find<AdManager> ("AdManager").adCounter);
		// A ball on the saw's spot may have added one.
		Assert.Equal (handler.currentScore, Saved ("sawMillModeHighScore"));
		Assert.Equal (1, Logged ("Social.ReportScore LEADERBOARD_ID_SAW_MILL_MODE " + handler.currentScore));
		// Another 100 frames take the saw past a border and out of the scene.
		Run ("wait 100");
		Assert.DoesNotContain (saw, Engine.activeObjects);
	}

	[Fact]
	public void SawDifficultyStepsWithTheScore () {
		GameScreenHandler handler = Round (2);
		SawMillGenerator saws = Find<SawMillGenerator> ("SawMillGenerator");
		handler.currentScore = 5;
		Run ("wait 1");
		// Speed and timer are compared as one tuple: 8 and 0.5 for scores 5 and 7, 20 and 0.2 for
		// 20.
		Assert.Equal ((8f, 0.5f), (saws.sawMillSpeed, saws.spawnTimerDefaultTimer));
		handler.currentScore = 7;
		Run ("wait 1");
		Assert.Equal ((8f, 0.5f), (saws.sawMillSpeed, saws.spawnTimerDefaultTimer));
		handler.currentScore = 20;
		Run ("wait 1");
		Assert.Equal ((20f, 0.2f), (saws.sawMillSpeed, saws.spawnTimerDefaultTimer));
	}

	[Fact]
	public void SpikeEndsTheRoundWithoutCountingTowardTheAd () {
		GameScreenHandler handler = Round (1);
		// Score 4 turns into 4 money on a spike hit, while adCounter stays 0.
		handler.currentScore = 4;
		Transform spike = GameObject.Find ("Spike").transform;
		spike.position = GameObject.Find ("Player").transform.position;
		Run ("wait 1");
		Assert.True (handler.gameOver);
		Assert.Equal (4, Saved ("playerMoney"));
		Assert.Equal (0, Find<AdManager> ("AdManager").adCounter);
		// Placed at (2, -4.99), the spike is gone from the active objects within two frames.
		spike.position = new Vector2 (2, -4.99f);
		Run ("wait 2");
		Assert.DoesNotContain (spike.gameObject, Engine.activeObjects);
	}

	[Fact]
	public void PauseStopsPlayAndResumeBringsBackTheStoredDPads () {
		GameScreenHandler handler = Round (1);
		Transform strip = GameObject.Find ("WallStrip(Clone)").transform;
		// After one paused frame the strip's x holds over 5 more, and player, generator and both
		// left pads are hidden.
		Run ("GameScreenHandler.PauseBtnClick", "wait 1");
		float x = strip.position.x;
		Run ("wait 5");
		Assert.Equal (x, strip.position.x);
		Assert.True (handler.pauseMenu.activeSelf);
		Assert.False (handler.player.activeSelf || handler.wallGenerator.activeSelf || handler.AlternativeDpadLeft.activeSelf || handler.DefaultDpadLeft.activeSelf);

		// The control type is changed while paused, so resume picks the pads from the saved value:
		// default pads shown, alternative pads hidden.
		PlayerPrefs.SetInt ("controllType", 0);
		Run ("GameScreenHandler.ResumBtnClick", "wait 1");
		Assert.False (handler.pauseMenu.activeSelf || handler.AlternativeDpadLeft.activeSelf || handler.AlternativeDpadRight.activeSelf);
		Assert.True (handler.player.activeSelf && handler.wallGenerator.activeSelf && handler.DefaultDpadLeft.activeSelf && handler.DefaultDpadRight.activeSelf);
		Assert.NotEqual (x, strip.position.x);
	}

	[Fact]
	public void PauseInSawMillModeStopsTheSawsAndTheirGenerator () {
		Round (2);
		// Paused while the first saw warms up, so it is warm but held still when play resumes.
		Run ("wait 55", "GameScreenHandler.PauseBtnClick", "wait 1");
		Transform saw = GameObject.Find ("SawMill(Clone)").transform;
		Vector3 position = saw.position;
		Run ("wait 60");
		Assert.Equal (position, saw.position);
		// Find returns null for the paused generator, which is found again after resume while the
		// held saw moves once more.
		Assert.Null (GameObject.Find ("SawMillGenerator"));
		Run ("GameScreenHandler.ResumBtnClick", "wait 5");
		Assert.NotNull (GameObject.Find ("SawMillGenerator"));
		Assert.NotEqual (position, saw.position);
	}

	[Fact]
	public void RestartAndBackToModeSelection () {
		GameScreenHandler handler = Round (1);
		HitWall ();
		Run ("GameScreenHandler.RestartBtnClick", "wait 1");
		GameScreenHandler next = Find<GameScreenHandler> ("GameScreenHandler");
		// Restart reloads the scene, so a different handler instance is found with gameOver false.
		Assert.NotSame (handler, next);
		Assert.False (next.gameOver);
		Assert.NotNull (GameObject.Find ("Player"));
		Run ("GameScreenHandler.ModeSelectionBtnClick");
		Assert.Equal ("ModeSelectionScreen", Engine.sceneName);
	}

	[Fact]
	public void ShopBuysSelectsAndRefusesAndTheNextRoundShowsTheCharacter () {
		Round (1);
		PlayerPrefs.SetInt ("playerMoney", 30);
		// 30 money buys character 3 down to 0 and selects it; on each item, child 0 shows the
		// sprite and child 2 marks the selection.
		Run ("GameScreenHandler.ShopBtnClick", "Character3.StoreItemClick");
		Assert.Equal (new[] { 0, 1, 3 }, new[] { "playerMoney", "character3Unlocked", "selectedCharacter" }.Select (Saved));
		Transform character1 = GameObject.Find ("Character1").transform, character3 = GameObject.Find ("Character3").transform;
		Assert.Equal ("Character3", character3.GetChild (0).GetComponent<Image> ().sprite.name);
		Assert.True (character3.GetChild (2).gameObject.activeSelf);
		Assert.False (character1.GetChild (2).gameObject.activeSelf);
		Assert.Equal ("0", Find<Text> ("MoneyText").text);

		// With 0 money, character 4 stays locked, the selection stays 3 and "buyFailed" is logged
		// once.
		Run ("Character4.StoreItemClick");
		Assert.Equal (new[] { 0, 0, 3 }, new[] { "playerMoney", "character4Unlocked", "selectedCharacter" }.Select (Saved));
		Assert.Equal ("ItemLockedImage", GameObject.Find ("Character4").transform.GetChild (0).GetComponent<Image> ().sprite.name);
		Assert.Equal (1, Logged ("buyFailed"));

		Run ("Character1.StoreItemClick");
		Assert.Equal (1, Saved ("selectedCharacter"));
		Assert.True (character1.GetChild (2).gameObject.activeSelf);
		// Selecting owned character 3 again costs nothing, and the next round's player shows its
		// sprite.
		Run ("Character3.StoreItemClick", "GameScreenHandler.RestartBtnClick", "wait 1");
		Assert.Equal (0, Saved ("playerMoney"));
		Assert.Equal ("Character3", Find<SpriteRenderer> ("Player").sprite.name);
	}

	[Fact]
	public void SettingsStoreTheControlTypeAndTheSoundButtonsFollow () {
		Round (1);
		Run ("GameScreenHandler.SettingsBtnClick", "DefaultControllToggle.Click");
		Assert.Equal (0, Saved ("controllType"));
		Assert.False (Find<Toggle> ("AlternativeControllToggle").isOn);
		// The sfx tap in settings updates both the main and the pause-menu sfx buttons before
		// settings closes.
		Run ("GameScreenHandler.SfxEnabledBtnCLick", "GameScreenHandler.ExitSettingsBtnClick");
		GameScreenHandler handler = Find<GameScreenHandler> ("GameScreenHandler");
		Assert.Equal ("sfxOff", handler.sfxEnabledBtn.GetComponent<Image> ().sprite.name);
		Assert.Equal ("sfxOff", handler.pauseMenuSfxEnabledBtn.GetComponent<Image> ().sprite.name);
		Assert.False (handler.settingsMenu.activeSelf);

		// After a restart the saved control type 0 shows the default pads, and the settings
		// toggles open matching it; choosing the alternative toggle saves 1 and clears the default
		// one.
		Run ("GameScreenHandler.RestartBtnClick", "wait 1");
		handler = Find<GameScreenHandler> ("GameScreenHandler");
		Assert.True (handler.DefaultDpadLeft.activeSelf && handler.DefaultDpadRight.activeSelf);
		Assert.False (handler.AlternativeDpadLeft.activeSelf || handler.AlternativeDpadRight.activeSelf);
		Run ("GameScreenHandler.SettingsBtnClick", "wait 1");
		Assert.True (Find<Toggle> ("DefaultControllToggle").isOn);
		Run ("AlternativeControllToggle.Click");
		Assert.Equal (1, Saved ("controllType"));
		Assert.False (Find<Toggle> ("DefaultControllToggle").isOn);
	}

	[Fact]
	public void BordersShareOneOfTheFourColours () {
		Round (1);
		ColorSchemeHandler scheme = Find<ColorSchemeHandler> ("ColorSchemeHandler");
		// All four border images share one colour, and that colour is one of the scheme's four
		// main colours.
		Color[] colors = new[] { "LeftBorder", "RightBorder", "TopBorder", "BottomBorder" }.Select (name => Find<Image> (name).color).ToArray ();
		Assert.All (colors, color => Assert.Equal (colors [0], color));
		Assert.Contains (colors [0], new[] { scheme.mainColor1, scheme.mainColor2, scheme.mainColor3, scheme.mainColor4 });
	}

	[Fact]
	public void AchievementsAndLeaderboardsOnlyWhenSignedIn () {
		GameScreenHandler handler = Round (1);
		handler.currentScore = 10;
		Run ("GameScreenHandler.AchievmentBtnClick", "GameScreenHandler.LeaderboardBtnClick");
		// Before sign-in neither tap logs an achievement report, the achievements UI or a
		// leaderboard UI.
		Assert.Equal (0, Logged ("ACHIEVEMENT_ID_SCORE_10") + Logged ("Social.ShowAchievementsUI") + Logged ("ShowLeaderboardUI"));
		// Authenticate signs the local user in; the empty callback ignores the result.
		Social.localUser.Authenticate (success => { });
		Run ("GameScreenHandler.AchievmentBtnClick", "GameScreenHandler.LeaderboardBtnClick");
		// The score-10 achievement is reported at 100 twice across the two taps, and each UI opens
		// once, the leaderboard for the wall mode.
		Assert.Equal (2, Logged ("Social.ReportProgress ACHIEVEMENT_ID_SCORE_10 100"));
		Assert.Equal (1, Logged ("Social.ShowAchievementsUI"));
		Assert.Equal (1, Logged ("PlayGamesPlatform.ShowLeaderboardUI LEADERBOARD_ID_WALL_MODE"));
	}

	[Fact]
	public void AdPlaysOnceSixHitsAreCounted () {
		Round (1);
		// Only the sixth wall hit logs the video ad, after which adCounter is back at 0.
		for (int hit = 1; hit <= 6; hit++) {
			HitWall ();
			Assert.Equal (hit == 6 ? 1 : 0, Logged ("Advertisement.Show video"));
			Run ("GameScreenHandler.RestartBtnClick", "wait 2");
		}
		Assert.Equal (0, Find<AdManager> ("AdManager").adCounter);
	}

	[Fact]
	public void FpsDisplayDrawsItsLabel () {
		Round (1);
		// The engine holds exactly one drawn label, shaped like "16.7 ms (60 fps)".
		Assert.Matches (@"^\d+\.\d ms \(\d+ fps\)$", Assert.Single (Engine.labels));
	}
}
