/*
 * Builds each scene on demand: Register hands the engine one builder per scene name, and
 * Engine.LoadScene runs it after clearing the previous scene. Each builder creates objects with
 * Make, which enter the running scene at once, then fills the scripts' fields with those objects,
 * sprites and clips. Objects that scripts copy at run time (ball, wall strips, saw mill) go
 * through Engine.Prefab so they leave the running scene and act only through their copies. Menus
 * are filled with children first and switched off last, so they start hidden.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the scenes that the scripts name, as the engine would load them: the objects, names,
/// tags and field values that the scripts look up or bind. Art is blank: sprites and clips are
/// named placeholders. The playing field is 5 wide and 9 high, centred on 0.
/// </summary>
public static class Scenes {

	public static void Register () {
		// Wrapped in a lambda so nothing is built until the engine loads the scene; this scene
		// holds just the one object.
		Engine.RegisterScene ("SplashScreen", () => Make ("SplashScreenHandler").AddComponent<SplashScreenHandler> ().transitionTimer = 2);
		Engine.RegisterScene ("MenuScreen", BuildMenu);
		Engine.RegisterScene ("ModeSelectionScreen", BuildModeSelection);
		// Both mode scenes share BuildMode; each lambda fixes its own mode number.
		Engine.RegisterScene ("ModeScreen1", () => BuildMode (1));
		Engine.RegisterScene ("ModeScreen2", () => BuildMode (2));
	}

	/// <summary>
	/// The GameObject constructor adds the object to Engine.scene, so each made object runs from
	/// the next frame. localPosition is relative to the parent: a child at (0, 0) under a tile at
	/// (-1.5, 3) sits at (-1.5, 3).
	/// </summary>
	static GameObject Make (string name, float x = 0, float y = 0, GameObject parent = null) {
		GameObject gameObject = new GameObject (name);
		gameObject.transform.parent = parent?.transform;
		gameObject.transform.localPosition = new Vector2 (x, y);
		return gameObject;
	}

	static Text MakeText (string name, GameObject parent = null) {
		return Make (name, 0, 0, parent).AddComponent<Text> ();
	}

	/// <summary>
	/// The Image comes first, so Show lists a button as "image none" until a script sets its
	/// sprite.
	/// </summary>
	static Button MakeButton (string name, GameObject parent = null) {
		GameObject button = Make (name, 0, 0, parent);
		button.AddComponent<Image> ();
		return button.AddComponent<Button> ();
	}

	static BoxCollider2D AddBox (GameObject gameObject, float width, float height) {
		BoxCollider2D box = gameObject.AddComponent<BoxCollider2D> ();
		box.size = new Vector2 (width, height);
		return box;
	}

	/// <summary>
	/// A sprite holding only a name; Show prints that name once a script assigns it.
	/// </summary>
	static Sprite Art (string name) {
		return new Sprite { name = name };
	}

	static AudioClip Clip (string name) {
		return new AudioClip { name = name };
	}

	static void BuildMenu () {
		GameObject music = Make ("BackgroundMusicHandler");
		music.AddComponent<BackgroundMusicHandler> ();
		AudioSource musicSource = music.AddComponent<AudioSource> ();
		musicSource.clip = Clip ("music");
		// Played at build time, so the music source already reports playing in the first frame.
		musicSource.Play ();

		Make ("AdManager").AddComponent<AdManager> ();

		GameObject menu = Make ("MenuScreenHandler");
		menu.AddComponent<AudioSource> ();
		MenuScreenHandler handler = menu.AddComponent<MenuScreenHandler> ();
		// The handler gets the GameObject, not its component.
		handler.backgroundMusicHandler = music;
		handler.musicEnabledBtn = MakeButton ("MusicButton");
		handler.sfxEnabledBtn = MakeButton ("SfxButton");
		handler.musicEnabledSprite = Art ("musicOn");
		handler.musicDisabledSprite = Art ("musicOff");
		handler.sfxEnabledSprite = Art ("sfxOn");
		handler.sfxDisabledSprite = Art ("sfxOff");
		handler.clickSound = Clip ("click");
	}

	static void BuildModeSelection () {
		GameObject modeScreen = Make ("ModeScreenHandler");
		modeScreen.AddComponent<AudioSource> ();
		modeScreen.AddComponent<ModeScreenHandler> ().clickSound = Clip ("click");
		// Both buttons get the same handler object and differ only in modeNumber, 1 or 2.
		for (int mode = 1; mode <= 2; mode++) {
			ModeSelectionButton button = Make ("ModeButton" + mode).AddComponent<ModeSelectionButton> ();
			button.modeNumber = mode;
			button.modeScreenHandler = modeScreen;
		}
	}

	/// <summary>
	/// Mode 1 dodges wall strips and a spike, mode 2 saw mills.
	/// </summary>
	static void BuildMode (int mode) {
		GameObject screen = Make ("GameScreenHandler");
		screen.AddComponent<AudioSource> ();
		GameScreenHandler handler = screen.AddComponent<GameScreenHandler> ();
		handler.modeNumber = mode;
		handler.activeTimer = 1;
		handler.activeTimerDefault = 1;
		handler.score_txt = MakeText ("ScoreText");
		handler.warningSignLeft = Make ("WarningSignLeft", -2, 0);
		handler.warningSignRight = Make ("WarningSignRight", 2, 0);
		handler.musicEnabledSprite = Art ("musicOn");
		handler.musicDisabledSprite = Art ("musicOff");
		handler.sfxEnabledSprite = Art ("sfxOn");
		handler.sfxDisabledSprite = Art ("sfxOff");
		handler.clickSound = Clip ("click");
		handler.ballHitSound = Clip ("ballHit");
		handler.failSound = Clip ("fail");
		handler.pauseBtn = MakeButton ("PauseButton");

		ControllPlaceMentManager placement = Make ("ControllPlaceMentManager").AddComponent<ControllPlaceMentManager> ();
		// Chained assignment hands placement and handler the same four objects; all sit at y -6,
		// below the bottom border.
		placement.DefaultDPadLeft = handler.DefaultDpadLeft = Make ("DefaultDPadLeft", -2, -6);
		placement.DefaultDPadRight = handler.DefaultDpadRight = Make ("DefaultDPadRight", 2, -6);
		placement.AlternativeDPadLeft = handler.AlternativeDpadLeft = Make ("AlternativeDPadLeft", -1, -6);
		placement.AlternativeDPadRight = handler.AlternativeDpadRight = Make ("AlternativeDPadRight", 1, -6);

		GameObject gameOverMenu = handler.gameOverMenu = Make ("GameOverMenu");
		handler.gameOverScore_txt = MakeText ("GameOverScoreText", gameOverMenu);
		handler.gameOverHighScore_txt = MakeText ("GameOverBestText", gameOverMenu);
		handler.gameOverAddedMoney_txt = MakeText ("GameOverMoneyText", gameOverMenu);

		GameObject settingsMenu = handler.settingsMenu = Make ("SettingsMenu");
		handler.musicEnabledBtn = MakeButton ("SettingsMusicButton", settingsMenu);
		handler.sfxEnabledBtn = MakeButton ("SettingsSfxButton", settingsMenu);
		ControllTypeHandler controllType = settingsMenu.AddComponent<ControllTypeHandler> ();
		controllType.defaultControllCheckBox = Make ("DefaultControllToggle", 0, 0, settingsMenu).AddComponent<Toggle> ();
		controllType.alternativeControllCheckBox = Make ("AlternativeControllToggle", 0, 0, settingsMenu).AddComponent<Toggle> ();
		// Wired after both toggles exist; the setter of isOn fires this only on a change, and both
		// start off.
		controllType.defaultControllCheckBox.onValueChanged = controllType.DefaultCheckBoxChanged;
		controllType.alternativeControllCheckBox.onValueChanged = controllType.AlternativeCheckBoxChanged;

		GameObject pauseMenu = handler.pauseMenu = Make ("PauseMenu");
		handler.pauseMenuMusicEnabled_btn = MakeButton ("PauseMusicButton", pauseMenu);
		handler.pauseMenuSfxEnabledBtn = MakeButton ("PauseSfxButton", pauseMenu);

		GameObject player = handler.player = Make ("Player", 0, -3);
		player.tag = "Player";
		player.AddComponent<PlayerController> ().moveSpeed = 5;
		PlayerCharacterController characters = player.AddComponent<PlayerCharacterController> ();
		// Indexed by the stored character number, so slot 0 stays empty.
		characters.characters = new Sprite [25];
		// Resources.Load returns null where no png is found, so the matching slot stays null.
		for (int n = 1; n <= 24; n++) {
			characters.characters [n] = Resources.Load<Sprite> ("Characters/Character" + n);
		}
		player.AddComponent<SpriteRenderer> ();
		AddBox (player, 0.5f, 0.5f);

		ColorSchemeHandler colors = Make ("ColorSchemeHandler").AddComponent<ColorSchemeHandler> ();
		colors.mainColor1 = new Color (0.9f, 0.3f, 0.3f, 1f);
		colors.mainColor2 = new Color (0.3f, 0.8f, 0.4f, 1f);
		colors.mainColor3 = new Color (0.3f, 0.5f, 0.9f, 1f);
		colors.mainColor4 = new Color (0.9f, 0.8f, 0.2f, 1f);
		// Border centres at ±3 with thickness 1 put the inner edges at ±2.5 across and ±4.5 up,
		// the field's size.
		colors.border1 = MakeBorder ("LeftBorder", -3, 0, 1, 11);
		colors.border2 = MakeBorder ("RightBorder", 3, 0, 1, 11);
		colors.border3 = MakeBorder ("TopBorder", 0, 5, 7, 1);
		colors.border4 = MakeBorder ("BottomBorder", 0, -5, 7, 1);

		GameObject ball = Make ("Ball");
		ball.AddComponent<BallController> ();
		CircleCollider2D ballCollider = ball.AddComponent<CircleCollider2D> ();
		ballCollider.radius = 0.25f;
		ballCollider.isTrigger = true;
		BallGenerator balls = Make ("BallGenerator").AddComponent<BallGenerator> ();
		// The ball leaves the running scene here; only the copies made with Instantiate get Start,
		// Update and trigger messages.
		balls.ballPrefab = Engine.Prefab (ball);
		balls.minX = -2;
		balls.maxX = 2;
		balls.minY = -4;
		balls.maxY = 4;

		GameObject wallGeneratorObject = handler.wallGenerator = Make ("WallGenerator");
		WallGenerator walls = wallGeneratorObject.AddComponent<WallGenerator> ();
		// One strip per gap height, gaps centred at -2.5, 0 and 2.5.
		walls.wallTypes = new GameObject [] { MakeWallStrip (-2.5f), MakeWallStrip (0), MakeWallStrip (2.5f) };
		walls.minSpeed = 2;
		walls.maxSpeed = 4;
		walls.gameScreenHandler = screen;
		walls.spawnTimer = 2;
		walls.spawnTimerDefaultTimer = 2;
		// GameScreenHandler reads the generator every frame, so mode 2 keeps it, disabled.
		walls.enabled = mode == 1;

		if (mode == 1) {
			GameObject spike = Make ("Spike", 2, 6);
			// Starts at y 6, above the top border at 5.
			spike.AddComponent<SpikeController> ().fallSpeed = 1;
			AddBox (spike, 0.5f, 0.5f);
		} else {
			GameObject saw = Make ("SawMill");
			SawMill sawMill = saw.AddComponent<SawMill> ();
			sawMill.rotatingSpeed = 180;
			sawMill.activateTimer = 1;
			// The engine moves a body by velocity times deltaTime, and velocity starts at zero, so
			// the saw stays put until a script sets it.
			saw.AddComponent<Rigidbody2D> ();
			saw.AddComponent<CircleCollider2D> ().radius = 0.3f;
			saw.AddComponent<SpriteRenderer> ().sprite = Art ("sawMill");
			SawMillGenerator saws = Make ("SawMillGenerator").AddComponent<SawMillGenerator> ();
			saws.gameScreenHandler = screen;
			saws.sawMill = Engine.Prefab (saw);
			saws.sawMillSpeed = 5;
			saws.spawnTimer = 1;
			saws.spawnTimerDefaultTimer = 0.75f;
			saws.minX = -2;
			saws.maxX = 2;
			saws.minY = -4;
			saws.maxY = 4;
		}

		GameObject shopMenu = handler.shopMenu = Make ("ShopMenu");
		ShopManager shop = shopMenu.AddComponent<ShopManager> ();
		shop.buySuccesSound = Clip ("buySuccess");
		shop.buyFailedSound = Clip ("buyFailed");
		shop.gameScreenHandler = screen;
		shopMenu.AddComponent<ShopUIHandler> ().playerMoney_txt = MakeText ("MoneyText", shopMenu);
		for (int n = 1; n <= 24; n++) {
			// Four tiles a row: x = (n - 1) % 4 - 1.5 gives -1.5 to 1.5, y = 3 - (n - 1) / 4 with
			// integer division gives rows 3 down to -2. For n = 6: x = -0.5, y = 2, cost 60.
			GameObject tile = Make ("Character" + n, (n - 1) % 4 - 1.5f, 3 - (n - 1) / 4, shopMenu);
			ShopItem item = tile.AddComponent<ShopItem> ();
			item.itemIndex = n;
			item.cost = 10 * n;
			// The script finds these by order: preview image, price, selected marker.
			Make ("Preview", 0, 0, tile).AddComponent<Image> ();
			MakeText ("Price", tile).text = item.cost.ToString ();
			Make ("Selected", 0, 0, tile);
		}

		Make ("FPSDisplay").AddComponent<FPSDisplay> ();

		// Switched off last, after all children exist; children of an inactive parent are inactive
		// in hierarchy, so GameObject.Find, Show and the engine's script loop skip them until a
		// script activates the menu.
		gameOverMenu.SetActive (false);
		settingsMenu.SetActive (false);
		pauseMenu.SetActive (false);
		shopMenu.SetActive (false);
	}

	static GameObject MakeBorder (string name, float x, float y, float width, float height) {
		GameObject border = Make (name, x, y);
		border.AddComponent<Image> ();
		AddBox (border, width, height);
		return border;
	}

	/// <summary>
	/// A column of two trigger walls across the field's height, with a gap 2 high at gapY; it
	/// travels between a spawn left of the field and one right of it.
	/// </summary>
	static GameObject MakeWallStrip (float gapY) {
		GameObject strip = Make ("WallStrip");
		WallStripController controller = strip.AddComponent<WallStripController> ();
		// Both spawn points lie outside the field's edges at ±2.5.
		controller.spawnLocation1 = new Vector2 (-4, 0);
		controller.spawnLocation2 = new Vector2 (4, 0);
		// For gapY 0 the lower wall spans -4.5 to -1 and the upper 1 to 4.5, leaving a gap of 2
		// around gapY.
		MakeWall (strip, -4.5f, gapY - 1);
		MakeWall (strip, gapY + 1, 4.5f);
		// Prefab also removes the strip's two walls, since it recurses through the children.
		return Engine.Prefab (strip);
	}

	static void MakeWall (GameObject strip, float bottom, float top) {
		// The wall is centred between its ends: for -4.5 and -1 it sits at -2.75, with a box 3.5
		// high.
		GameObject wall = Make ("Wall", 0, (bottom + top) / 2, strip);
		wall.AddComponent<Wall> ();
		AddBox (wall, 0.5f, top - bottom).isTrigger = true;
	}
}
