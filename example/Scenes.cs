// Stands in for the scene files: builds, in code, the objects that scene 0 (menus) and scene 1
// (the game) would hold, wired as the inspector would, and the prefabs that Resources.Load asks
// for. Art is blank: materials, sprites and clips are empty placeholders.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using UnityEngine.UI.Extensions;
using UnityStandardAssets.ImageEffects;

public static class Scenes
{
	/// <summary>
	/// Registers the two scene builders by index and builds the three prefabs that both scenes
	/// share: a toast, a rating canvas and a tutorial. Each prefab goes into Engine.resources under
	/// its root object's name, so a load must use exactly "_TOAST", "Rating Canvas" or "Canvas
	/// tutorial". Renaming a root here breaks that lookup.
	/// </summary>
	public static void Register()
	{
		// Only the builder delegates are stored here; Menus and Game themselves do not run here.
		Engine.scenes[0] = Menus;
		Engine.scenes[1] = Game;
		GameObject toast = ui("_TOAST", null);
		Toast t = toast.AddComponent<Toast>();
		t.box = ui("Toast Box", toast, typeof(Animator));
		// The message text is a child of the box, so the box's Animator and active state carry the
		// text with it.
		t.message_text = text("Toast Message", t.box);
		GameObject rating = ui("Rating Canvas", null, typeof(Canvas));
		rating.AddComponent<Rate_Game>();
		text("Rating Message", rating, "ENJOYING THE GAME? RATE IT");
		GameObject tutorial = ui("Canvas tutorial", null, typeof(Canvas), typeof(Animator));
		Tutorial tu = tutorial.AddComponent<Tutorial>();
		// A count of 4, being above one, gives pages named Tutorial Page 1 to Tutorial Page 4.
		tu._menu_hor_rect = pages("Tutorial Pages", tutorial, 4, "Tutorial Page ");
		tu.left_arrow_button = ui("Tutorial Left", tutorial);
		tu.right_arrow_button = ui("Tutorial Right", tutorial);
		foreach (GameObject g in new[] { toast, rating, tutorial }) Engine.resources[g.name] = Engine.Prefab(g);
	}

	/// <summary>
	/// Creates an object with the given components and attaches it to parent when there is one.
	/// Passing false to SetParent keeps the local position, rotation and scale rather than the
	/// world ones, so offsets set later are relative to the parent.
	/// </summary>
	static GameObject obj(string name, GameObject parent, params Type[] types)
	{
		GameObject g = new GameObject(name, types);
		if (parent != null) g.transform.SetParent(parent.transform, false);
		return g;
	}
	/// <summary>
	/// RectTransform goes first in the list, so UI objects get it in place of a plain Transform.
	/// The casts to RectTransform in pages and Game rely on this.
	/// </summary>
	static GameObject ui(string name, GameObject parent, params Type[] types) { return obj(name, parent, types.Prepend(typeof(RectTransform)).ToArray()); }
	static Text text(string name, GameObject parent, string value = "")
	{
		// The text starts empty unless a value is given; Host's show command skips empty texts.
		Text t = ui(name, parent).AddComponent<Text>();
		t.text = value;
		return t;
	}
	static Button button(string name, GameObject parent, UnityAction click)
	{
		Button b = ui(name, parent).AddComponent<Button>();
		// The action is the button's first listener; Menus later adds the click sound to many of
		// these buttons after it.
		b.onClick.AddListener(click);
		return b;
	}
	static Toggle toggle(string name, GameObject parent, bool on, UnityAction<bool> changed)
	{
		Toggle t = ui(name, parent).AddComponent<Toggle>();
		// isOn is set before changed is attached, so the starting value never reaches the handler.
		t.isOn = on;
		t.onValueChanged.AddListener(changed);
		return t;
	}
	static Material material() { return new Material(Shader.Find("Unlit/Color")); }
	/// <summary>
	/// Sets the tag and returns the same object, so creating and tagging fit in one expression.
	/// </summary>
	static GameObject tagged(GameObject g, string tag) { g.tag = tag; return g; }

	/// <summary>A page menu of the screen's width whose content holds count pages.</summary>
	static Menu_Horizontal_Rect pages(string name, GameObject parent, int count, string page)
	{
		// Builds a page menu whose Content child holds one page per count. With a count above one,
		// pages are named page plus a 1-based number; with a count of one they get the bare name.
		// "Ships" with 5 gives Ship 1 to Ship 5, and "Survival Levels" with 1 gives a single
		// "Survival Intro". A count of 0 leaves Content empty. The 1080 by 1920 size is the screen
		// size Host sets.
		GameObject g = ui(name, parent);
		((RectTransform)g.transform).sizeDelta = new Vector2(1080, 1920);
		Menu_Horizontal_Rect rect = g.AddComponent<Menu_Horizontal_Rect>();
		rect.content = (RectTransform)ui("Content", g).transform;
		for (int i = 0; i < count; i++) ui(page + (count > 1 ? (i + 1).ToString() : ""), rect.content.gameObject);
		return rect;
	}

	static Camera camera(params Type[] effects)
	{
		// Every camera gets the vignette first and then the scene's own effect components; the
		// MainCamera tag lets Camera.main find it.
		GameObject g = tagged(obj("Main Camera", null, effects.Prepend(typeof(CC_FastVignette)).ToArray()), "MainCamera");
		// At z -10 the camera sits in front of the z 0 plane where objects are placed.
		// orthographicSize is half the view's height, so 8 spans y -8 to 8 in orthographic mode,
		// which leaves the spawner at y 10 outside the view.
		g.transform.position = new Vector3(0, 0, -10);
		Camera c = g.AddComponent<Camera>();
		c.orthographicSize = 8;
		return c;
	}

	/// <summary>
	/// Each scene builds its own analytics object, and each scene's components are handed the one
	/// from their own scene.
	/// </summary>
	static GoogleAnalyticsV3 analytics() { return obj("GAv3", null).AddComponent<GoogleAnalyticsV3>(); }

	static Color_Generator colors()
	{
		// The Background sprite carries Color_Apply, so it shows Color_Generator's static colour
		// each frame. The generator is returned for the menus and the Theme to drive.
		obj("Background", null, typeof(SpriteRenderer), typeof(Color_Apply));
		return obj("Color Generator", null).AddComponent<Color_Generator>();
	}

	static Menu_Audio audio(GameObject panel)
	{
		// The Menu_Audio component sits with the AudioSource on its own root object, while its two
		// toggles and their labels go on the panel passed in. Both toggles start on. Menus and the
		// pause options in Game each build one.
		Menu_Audio a = obj("Menu Audio", null, typeof(AudioSource)).AddComponent<Menu_Audio>();
		a.button_click_audio = new AudioClip { name = "click" };
		a.toggle_audio = new AudioClip { name = "toggle" };
		a.show_upgrade_audio = new AudioClip { name = "upgrade" };
		a.audio_toggle = toggle("Audio Toggle", panel, true, a.audio_toggle_value);
		a.audio_text = text("Audio Label", a.audio_toggle.gameObject);
		a.music_toggle = toggle("Music Toggle", panel, true, a.music_toggle_value);
		a.music_text = text("Music Label", a.music_toggle.gameObject);
		return a;
	}

	static SignIn sign_in(GameObject panel)
	{
		// The SignIn component lives on a root object and its toggle on the given panel; the
		// toggle starts off.
		SignIn s = obj("Sign In", null).AddComponent<SignIn>();
		s.signInOut = toggle("Sign In Toggle", panel, false, s.signInOut_Toggle);
		text("Label", s.signInOut.gameObject, "SIGN IN");
		return s;
	}

	/// <summary>
	/// Order matters here. Index i lines up with the value rows and descriptions in Menus. Game
	/// skips index 0 for the pause labels, which leaves Backup Shield, Slow Motion and Boost as
	/// Powers ids 0 to 2.
	/// </summary>
	static readonly string[] power_names = { "Regen Shield", "Backup Shield", "Slow Motion", "Boost" };

	/// <summary>
	/// Builds scene 0. Shared objects come first, then the main menu, the Journey, Survival and
	/// Settings menus and the title. The sounds are wired last, because they find buttons by name
	/// and so need every button already built.
	/// </summary>
	static void Menus()
	{
		camera();
		tagged(obj("Persistant", null), "Persistant").AddComponent<Persistant_Object>();
		GoogleAnalyticsV3 ga = analytics();
		Color_Generator color_gen = colors();
		LeaderBoard_Manager leaderboards = obj("Leaderboard Manager", null).AddComponent<LeaderBoard_Manager>();

		GameObject main = obj("Mainmenu", null, typeof(Animator));
		Mainmenu mm = main.AddComponent<Mainmenu>();
		mm.ship = material();
		mm.background = material();
		mm._color_gen = color_gen;
		mm._googleAnalytics = ga;
		mm.cube = obj("Cube", main).transform;
		GameObject menu = ui("Main Menu", main, typeof(Canvas), typeof(CanvasGroup));
		mm.main_menu = menu.GetComponent<Canvas>();
		GameObject items = ui("Menu Items", menu, typeof(Scale_With_AspectRatio));
		// Each lambda captures its own copy of name, since a C# foreach declares a fresh variable
		// on each pass; the Journey button therefore calls Button_action("Journey").
		foreach (string name in new[] { "Journey", "Survival", "Settings", "About" }) button(name, items, () => mm.Button_action(name));
		button("Leaderboards", items, leaderboards.Show_All_Leaderboards);

		// Journey: one button per level, and the ship select with its upgrades
		GameObject journey = ui("Journey Menu", main, typeof(CanvasGroup));
		Journey_Menu jm = journey.AddComponent<Journey_Menu>();
		mm.journey_menu = journey;
		// Ten levels, with hue i × 36 stepping from 0 to 324 round the wheel at value .3. Level 0
		// gets (.3, 0, 0), and level 5, at hue 180, gets (0, .3, .3).
		jm.level = Enumerable.Range(0, 10).Select(i => new Journey_Menu.Levels { name = Journey_Menu.Level_Titles[i], ambient_color = ColorHSV.GetRGBcolor(i * 36, 1, .3f) }).ToArray();
		// This menu has no pages of its own; level_button_parent is set to its still empty
		// Content.
		jm._menu_hor_rect = pages("Journey Levels", journey, 0, "");
		jm.level_button_parent = jm._menu_hor_rect.content;
		GameObject level = ui("Level Button", journey);
		level.AddComponent<Button>();
		Journey_Level_Dummy dummy = level.AddComponent<Journey_Level_Dummy>();
		dummy.level_title = text("Level Title", level);
		dummy.level_description = text("Level Description", level);
		dummy.footer_text = text("Footer", level);
		dummy.level_locked = ui("Locked", level);
		dummy.level_unlocked = ui("Unlocked", level);
		dummy.level_distance = text("Level Distance", dummy.level_unlocked);
		dummy.best_distance = text("Best Distance", dummy.level_unlocked);
		dummy.leaderboard_button = ui("Leaderboard", dummy.level_unlocked).AddComponent<Button>();
		// The template is handed over as Level_prefab while inactive, so it never shows in the
		// menu itself. Its distances and leaderboard button sit under Unlocked, so hiding Unlocked
		// hides them all.
		level.SetActive(false);
		jm.Level_prefab = level;
		Menu_Horizontal_Rect levels = jm._menu_hor_rect;
		// The lambdas read levels._currentScreen when clicked, so each press moves one page from
		// wherever the menu is at that moment.
		jm.left_arrow_button = button("Journey Left", journey, () => levels.Set_Custom_Screen(levels._currentScreen - 1)).gameObject;
		jm.right_arrow_button = button("Journey Right", journey, () => levels.Set_Custom_Screen(levels._currentScreen + 1)).gameObject;
		jm._color_gen = color_gen;
		jm._mainmenu = mm;
		jm._googleAnalytics = ga;

		GameObject select = ui("Ship Select", journey, typeof(CanvasGroup), typeof(Animator));
		jm.select_ship_menu = select;
		Select_Ship_Menu ssm = select.AddComponent<Select_Ship_Menu>();
		mm._select_Ship_Menu = ssm;
		// Five ship pages, as many as the ship prefabs Game builds.
		ssm._menu_hor_rect = pages("Ships", select, 5, "Ship ");
		ssm.credits_value = text("Credits", select);
		ssm._mainmenu = mm;
		ssm._googleAnalytics = ga;
		ssm.upgrade_avail_circle = ui("Upgrade Circle", select, typeof(Animator));
		// The circle starts hidden.
		ssm.upgrade_avail_circle.SetActive(false);
		// One row per power, in power_names order. Each row has six values against the five prices
		// below, one more value than there are upgrades. Regen Shield's times fall from 5 to 2.5,
		// fitting a shield that comes back sooner, while the others rise.
		float[][] values = { new float[] { 5, 4.5f, 4, 3.5f, 3, 2.5f }, new float[] { 3, 4, 5, 6, 7, 8 }, new float[] { 4, 5, 6, 7, 8, 10 }, new float[] { 3, 4, 5, 6, 7, 8 } };
		// i is the lambda's own parameter, so the four buttons open dialogs 0 to 3. Prices double
		// from 100 to 1600, which makes 3100 credits for all five steps.
		ssm.powers = Enumerable.Range(0, 4).Select(i => new Select_Ship_Menu.PowerUps
		{
			name = power_names[i],
			button = button(power_names[i], select, () => ssm.OpenUpgradeDialog(i)),
			slider = ui(power_names[i] + " Slider", select).AddComponent<Slider>(),
			upgrade_available_sign = ui(power_names[i] + " Sign", select),
			values = values[i],
			Upgrade_credits = new[] { 100, 200, 400, 800, 1600 }
		}).ToArray();
		GameObject dialog = ui("Upgrade Dialog", select);
		ssm.upgrade_dialog = dialog;
		Ship_Upgrade_Dialog sud = dialog.AddComponent<Ship_Upgrade_Dialog>();
		ssm._ship_upgrade_dialog = sud;
		sud._ship_menu = ssm;
		sud.upgrade_name_text = text("Upgrade Name", dialog);
		sud.description_text = text("Description", dialog);
		sud.overview_text = text("Overview", dialog);
		// The text is a child of the Upgrade button, whose click spends credits through
		// Use_credits.
		sud.upgrade_button_text = text("Upgrade Button Text", button("Upgrade", dialog, ssm.Use_credits).gameObject);
		string[] descriptions = { "SHIELD COMES BACK IN % SECONDS", "BACKUP SHIELD LASTS % SECONDS", "SLOW MOTION LASTS % SECONDS", "BOOST LASTS % SECONDS" };
		// Dialog entry i pairs the upper-case power name with description i, in power_names order.
		sud.upgrade_dialog_box = Enumerable.Range(0, 4).Select(i => new Ship_Upgrade_Dialog.Dialog { upgrade_name = power_names[i].ToUpper(), description = descriptions[i] }).ToArray();
		button("Start", select, ssm.StartGame);

		// Survival: page 0, then a tile per level
		GameObject survival = ui("Survival Menu", main, typeof(CanvasGroup), typeof(Animator));
		Survival_Menu sm = survival.AddComponent<Survival_Menu>();
		mm.survival_menu = survival;
		// Kept inactive as the tile template, like the Journey level button.
		GameObject tile = ui("Level Tile", survival, typeof(CanvasGroup));
		text("Text", tile);
		tile.SetActive(false);
		sm.level_tile = tile;
		// The single page is Survival Intro, page 0, and level_content is handed the same Content.
		sm._menu_Horizontal_Rect = pages("Survival Levels", survival, 1, "Survival Intro");
		sm.level_content = sm._menu_Horizontal_Rect.content.gameObject;
		// Five ship pages, matching the five ship prefabs.
		sm._survival_ship_select = pages("Survival Ships", survival, 5, "Survival Ship ");
		// Six level-type colours, with hue running from 200 down to 0 in steps of 40 (200, 160,
		// 120, 80, 40, 0), all at value .3.
		sm.level_type_color = Enumerable.Range(0, 6).Select(i => ColorHSV.GetRGBcolor(200 - i * 40, 1, .3f)).ToArray();
		GameObject details = ui("Level Details", survival, typeof(CanvasGroup));
		sm.level_details = details.GetComponent<CanvasGroup>();
		// Status, Best Score and the distance text sit under Level Details, so its CanvasGroup
		// fades them together.
		sm.status = ui("Status", details);
		sm.status_image = sm.status.AddComponent<Image>();
		sm.level_status_text = text("Level Status", sm.status);
		sm.bestscore = ui("Best Score", details);
		sm.best_distance_text = text("Survival Best Distance", sm.bestscore);
		sm.level_distance_text = text("Survival Level Distance", details);
		sm.level_title_text = text("Survival Level Title", survival);
		sm.completed_img = new Sprite { name = "complete" };
		sm.locked_img = new Sprite { name = "locked" };
		button("Select Level", survival, sm.open_ship_select);
		button("Play", survival, sm.play_survival_game);
		sm._color_gen = color_gen;
		sm._mainmenu = mm;
		sm._googleAnalytics = ga;

		// Settings and About share one canvas
		GameObject settings = ui("Settings Canvas", main, typeof(CanvasGroup));
		Settings_Menu stm = settings.AddComponent<Settings_Menu>();
		mm.settings_menu = settings;
		// Settings and About are siblings under one canvas, so the menu's single CanvasGroup
		// covers both.
		GameObject settings_panel = ui("Settings", settings);
		GameObject about = ui("About", settings);
		about.AddComponent<Accordion>();
		stm._signIn = sign_in(settings_panel);
		// The tutorial toggle starts on.
		stm.tutorial_toggle = toggle("Tutorial Toggle", settings_panel, true, stm.tutorial_mode_toggle);
		Menu_Audio menu_audio = audio(settings_panel);
		stm.buttons = ui("Buttons", about);
		button("Show Stats", stm.buttons, stm.Show_Stats);
		// The Rate button opens the store page through Mainmenu.openURL.
		button("Rate", stm.buttons, () => mm.openURL("https://play.google.com/store/apps/details?id=com.example.app"));
		stm.stats_dialog = ui("Stats", about, typeof(Animator));
		// The six stat texts live in the Stats dialog, which has its own Animator.
		Show_Stats stats = stm.stats_dialog.AddComponent<Show_Stats>();
		stats.games_played_text = text("Games Played", stm.stats_dialog);
		stats.time_played_text = text("Time Played", stm.stats_dialog);
		stats.distance_travelled_text = text("Distance Travelled", stm.stats_dialog);
		stats.total_deaths_text = text("Total Deaths", stm.stats_dialog);
		stats.total_hits_text = text("Total Hits", stm.stats_dialog);
		stats.launch_counter_text = text("Launches", stm.stats_dialog);
		stm._googleAnalytics = ga;

		GameObject title = obj("Title", null);
		Title tt = title.AddComponent<Title>();
		tt.splash = ui("Splash", title, typeof(Image), typeof(Animator));
		// Tapping the splash calls skip_splash, and the Game Title button calls Show_Menu.
		tt.splash.AddComponent<Button>().onClick.AddListener(tt.skip_splash);
		tt.game_title = button("Game Title", title, tt.Show_Menu).gameObject;
		// The name text carries UI_Vibrate with a multiplier of 2.
		text("Game Name", tt.game_title, "THE GAME").gameObject.AddComponent<UI_Vibrate>().multiplier = 2;
		tt.title_body = obj("Title Body", title).AddComponent<Animator>();
		tt._color_gen = color_gen;
		tt.mainmenu = main;

		// The menus' sounds: the buttons click, the settings toggles and the power buttons have their own.
		foreach (string name in new[] { "Journey", "Survival", "Settings", "About", "Leaderboards", "Journey Left", "Journey Right", "Upgrade", "Start", "Select Level", "Play", "Show Stats", "Rate" })
			GameObject.Find(name).GetComponent<Button>().onClick.AddListener(menu_audio.Play_button_click);
		// The toggle sound ignores the new value, so it plays when a toggle turns on and when it
		// turns off.
		foreach (Toggle t in new[] { menu_audio.audio_toggle, menu_audio.music_toggle, stm.tutorial_toggle, stm._signIn.signInOut })
			t.onValueChanged.AddListener(on => menu_audio.Play_toggle_press());
		// The four power buttons get the upgrade sound instead of the generic click.
		foreach (Select_Ship_Menu.PowerUps power in ssm.powers) power.button.onClick.AddListener(menu_audio.Play_upgrade_click);
	}

	/// <summary>
	/// Layer 8 holds every obstacle collider, and the ship prefab gets the matching mask 1 &lt;&lt;
	/// 8 = 256.
	/// </summary>
	static int collision_layer = 8;

	/// <summary>
	/// Adds a child box collider on layer 8, width by height, shifted by x along the local
	/// horizontal.
	/// </summary>
	static void collider(GameObject parent, string name, float width, float height, float x = 0)
	{
		GameObject g = obj(name, parent);
		g.layer = collision_layer;
		g.transform.localPosition = new Vector3(x, 0, 0);
		g.AddComponent<BoxCollider2D>().size = new Vector2(width, height);
	}

	/// <summary>An obstacle prefab: its stats, its fall and removal, and a collider child unless make adds its own.</summary>
	static Transform obstacle(string name, float length, bool random_position, Action<GameObject> make)
	{
		// random_position also turns on modify_size, so only obstacles placed at random are
		// resized. The range, size and other per-obstacle arrays have four entries, as many as the
		// values level_difficulty takes in Game (0 to 3). When make is given it must add every
		// collider itself; without it the obstacle gets a 3 by .5 collider.
		GameObject g = obj(name, null);
		g.AddComponent<Matter_Stats>().length = length;
		Matter_Moving moving = g.AddComponent<Matter_Moving>();
		moving.random_position = random_position;
		moving.random_pos_range = new float[] { .4f, .5f, .6f, .7f };
		moving.modify_size = random_position;
		moving.size_multiplier = new float[] { 1, 1, 1.1f, 1.2f };
		g.AddComponent<Matter_Destroyer>();
		if (make == null) collider(g, "Collider", 3, .5f);
		else make(g);
		return Engine.Prefab(g).transform;
	}

	static Transform[] obstacles()
	{
		// Seven prefabs, and their order matters: Journey levels take windows of four from this
		// list and Survival levels cycle through it by index. The Opener's two halves are 3.5 wide
		// at x ±2.75, which leaves a gap from -1 to 1 between their inner edges. The Box Row box
		// keeps the default 1 by 1 collider, scaled to 1 by .5.
		return new[]
		{
			obstacle("Bar", 1, true, null),
			obstacle("Ping Pong", 1, false, g => { collider(g, "Collider", 2.5f, .5f); Matter_Properties p = g.AddComponent<Matter_Properties>(); p.ping_pong_mode = true; p.ping_pong_range = .6f; p.ping_pong_speed = new float[] { .3f, .4f, .5f, .6f }; }),
			obstacle("Box Row", 1, false, g => { Matter_Box b = g.AddComponent<Matter_Box>(); GameObject box = obj("box", g); box.layer = collision_layer; box.AddComponent<BoxCollider2D>(); box.transform.localScale = new Vector3(1, .5f, 1); b.box = box.transform; }),
			obstacle("Rotor", 2, true, g => { collider(g, "Collider", 4, .4f); Matter_Properties p = g.AddComponent<Matter_Properties>(); p.rotation_mode = true; p.rotation_speed = new float[] { 60, 80, 100, 120 }; p.random_upscale = 30; }),
			obstacle("Opener", 1, false, g => { g.AddComponent<Animator>(); collider(g, "Left", 3.5f, .5f, -2.75f); collider(g, "Right", 3.5f, .5f, 2.75f); Matter_Horizontal_Open o = g.AddComponent<Matter_Horizontal_Open>(); o.activate_distance = new float[] { 6, 7, 8, 9 }; o.speed_multiplier = new float[] { 1, 1.2f, 1.4f, 1.6f }; }),
			obstacle("Follower", 1, false, g => { collider(g, "Collider", 1.5f, .5f); Matter_Follow f = g.AddComponent<Matter_Follow>(); f.follow_delta = new float[] { .02f, .03f, .04f, .05f }; f.lineren = obj("Line", g).AddComponent<LineRenderer>(); }),
			obstacle("Decision", 1, true, g => { g.AddComponent<Animator>(); collider(g, "Collider", 2, .5f); g.AddComponent<Matter_Decision>().animation_speed = new float[] { 1, 1.2f, 1.4f, 1.6f }; }),
		};
	}

	/// <summary>
	/// Builds ship prefab i, for i from 0 to 4. Its three detector points are the nose at (0, .6)
	/// and two rear corners whose x spread grows with i: ±.4 for ship 0 and ±.6 for ship 4.
	/// </summary>
	static Transform ship(int i)
	{
		GameObject g = tagged(obj("Ship", null), "ship");
		Ship s = g.AddComponent<Ship>();
		s.body = obj("Body", g, typeof(SpriteRenderer));
		GameObject thrusters = obj("thrusters", g);
		s.main_thruster = obj("thruster System", thrusters, typeof(Color_Apply)).AddComponent<ParticleSystem>();
		s.left_thrusters = obj("thruster System left", thrusters, typeof(ParticleSystem), typeof(Color_Apply));
		s.right_thrusters = obj("thruster System right", thrusters, typeof(ParticleSystem), typeof(Color_Apply));
		s.dynamic_light = obj("Dynamic Light", g, typeof(DynamicLight), typeof(Color_Apply));
		s.shield = obj("Shield", g).transform;
		obj("shield diffuse", s.shield.gameObject, typeof(SpriteRenderer));
		s.backup_shield = obj("shield backup", g, typeof(SpriteRenderer), typeof(Animator));
		s.damage_particles = obj("Damage particles", g).AddComponent<ParticleSystem>();
		obj("Fake Light", g);
		// The same layer as the obstacle colliders, written as a bit mask: 1 << 8 = 256.
		s.collision_layer = 1 << collision_layer;
		Vector3[] points = { new Vector3(0, .6f), new Vector3(-.4f - .05f * i, -.3f), new Vector3(.4f + .05f * i, -.3f) };
		// The Select index names the detectors Detector 1 to Detector 3, in the order of points.
		s.Collision_detector = points.Select((p, n) => { GameObject d = obj("Detector " + (n + 1), g); d.transform.localPosition = p; return d.transform; }).ToArray();
		return Engine.Prefab(g).transform;
	}

	/// <summary>
	/// Builds scene 1. The camera's Blur and Animator are created here and later found through
	/// GetComponent by the pause menu and Powers, so those effect types must stay in this list.
	/// </summary>
	static void Game()
	{
		Camera cam = camera(typeof(Animator), typeof(GlitchEffect), typeof(Camera_Vibrate), typeof(Fisheye), typeof(MotionBlur), typeof(Banding_Effect), typeof(Blur));
		GoogleAnalyticsV3 ga = analytics();
		Color_Generator color_gen = colors();

		Theme theme = tagged(obj("Theme", null), "Theme").AddComponent<Theme>();
		theme._color_gen = color_gen;
		theme.matter = material();
		theme.background = material();
		theme.shadow_normal = material();
		theme.shadow_falloff = material();
		Background_Effects effects = obj("Background Effects", null).AddComponent<Background_Effects>();
		GameObject squares = obj("Squares", effects.gameObject);
		squares.AddComponent<Pattern_Squares>().square = obj("Square", squares, typeof(SpriteRenderer), typeof(Color_Apply)).transform;
		// Background_Effects.change_effect shows effects[level % 3], so level 4 shows Stars.
		effects.effects = new[] { squares, obj("Stars", effects.gameObject), obj("Lines", effects.gameObject) };
		theme._background_effects = effects;

		GameObject hud = ui("HUD", null, typeof(Canvas));
		Live_Stats live = tagged(ui("Live Stats", hud), "Live Stats").AddComponent<Live_Stats>();
		live.distance_left = text("Distance Left", live.gameObject);
		live.regenerative_shield = text("Shield Status", live.gameObject);
		obj("Distance", null).AddComponent<Distance>();
		Greeting greeting = ui("Greeting", hud, typeof(Animator)).AddComponent<Greeting>();
		greeting.line1_text = text("Greeting Line 1", greeting.gameObject);
		greeting.line2_text = text("Greeting Line 2", greeting.gameObject);
		theme.UI_Images = new[] { ui("Distance Icon", hud).AddComponent<Image>() };
		// The Theme's UI lists hold the distance icon and both live stat texts.
		theme.UI_Texts = new[] { live.distance_left, live.regenerative_shield };

		GameObject player_go = tagged(obj("Player", null, typeof(Animator)), "Player");
		// The player starts at y -5, below the centre of the view.
		player_go.transform.position = new Vector3(0, -5, 0);
		Sound_Manger sound = player_go.AddComponent<Sound_Manger>();
		sound.ship_engine = obj("Engine Sound", player_go).AddComponent<AudioSource>();
		sound.ship_sounds = obj("Ship Sounds", player_go).AddComponent<AudioSource>();
		sound.shield_offline = new AudioClip { name = "shield offline" };
		sound.shield_online = new AudioClip { name = "shield online" };
		sound.ship_destroyed = new AudioClip { name = "ship destroyed" };
		Player player = player_go.AddComponent<Player>();
		// Select passes each index from 0 to 4 to ship, so the five prefabs differ only in their
		// detector spread.
		player.addShip = Enumerable.Range(0, 5).Select(ship).ToArray();
		player.shield = true;
		// The player starts with the shield on and a shield_time of 3.
		player.shield_time = 3;
		player._sound_Manager = sound;

		// The spawner sits above the view; each level uses four obstacles, easiest first.
		GameObject spawner = obj("Spawner", null);
		spawner.transform.position = new Vector3(0, 10, 0);
		Transform[] matter = obstacles();
		Matter_Instantiator journey = spawner.AddComponent<Matter_Instantiator>();
		// Journey level i takes four obstacles starting at i % 4. Level 0 gets Bar, Ping Pong, Box
		// Row and Rotor, level 3 gets Rotor through Decision, and level 4 repeats level 0. Speed
		// rises from 12 + i to 18 + i, and the gap closes from 7 - .2i to 5 - .2i (5.2 to 3.2 for
		// level 9). Difficulty is i / 3 by integer division, capped at 3, giving 0, 0, 0, 1, 1, 1,
		// 2, 2, 2, 3.
		journey.level_values = Enumerable.Range(0, 10).Select(i => new Matter_Instantiator.Level_values
		{
			Level_Name = Journey_Menu.Level_Titles[i],
			matter = matter.Skip(i % 4).Take(4).ToArray(),
			inititial_speed = 12 + i, final_speed = 18 + i,
			initial_gap = 7 - i * .2f, final_gap = 5 - i * .2f,
			level_difficulty = Math.Min(i / 3, 3)
		}).ToArray();
		journey._theme = theme;
		journey._greeting = greeting;
		// Both instantiators sit on the same spawner object, at the same place above the view.
		Matter_Instantiator_Survival survival = spawner.AddComponent<Matter_Instantiator_Survival>();
		// Thirty survival levels, each with one obstacle, cycling through the seven; i 7 returns
		// to Bar. Survival_Menu.level_distance needs at least 30 entries, or this throws. The last
		// level runs from speed 23.6 to 29.6 with a gap of 4.1 to 2.1. Difficulty steps every
		// eight levels: 0 for i 0 to 7, up to 3 from i 24.
		survival.level_values = Enumerable.Range(0, 30).Select(i => new Matter_Instantiator_Survival.Level_values
		{
			Level_Name = "LEVEL " + (i + 1),
			level_distance = Survival_Menu.level_distance[i],
			matter = matter[i % matter.Length],
			inititial_speed = 12 + i * .4f, final_speed = 18 + i * .4f,
			initial_gap = 7 - i * .1f, final_gap = 5 - i * .1f,
			level_difficulty = Math.Min(i / 8, 3)
		}).ToArray();
		survival._theme = theme;
		survival._greeting = greeting;

		// The pause canvas spans the 1080 by 1920 screen.
		GameObject pause_canvas = ui("Pause Canvas", null, typeof(Animator), typeof(CanvasGroup));
		((RectTransform)pause_canvas.transform).sizeDelta = new Vector2(1080, 1920);
		Pause_Menu pause = pause_canvas.AddComponent<Pause_Menu>();
		pause.menu = ui("Pause Menu", pause_canvas);
		pause.powers = ui("Powers", pause.menu);
		pause.options_canvas = ui("Options", pause_canvas, typeof(Animator));
		pause.ship_pointer = (RectTransform)ui("Ship Pointer", pause.menu).transform;
		pause.distance_score = text("Distance Score", pause.menu);
		pause.time_scale_limit = 1;
		pause.delta = 3;
		// This is the Blur added to the camera earlier in this scene.
		pause._blur = cam.GetComponent<Blur>();
		button("Touch Region", pause.menu, pause.touch_region_trigger);
		button("Resume", pause.options_canvas, pause.CloseOptions_menu);
		button("Restart", pause.options_canvas, pause.Options_Restart);
		button("Home", pause.options_canvas, pause.Options_Home);
		button("Game Settings", pause.options_canvas, pause.Options_Settings);
		button("Close Settings", pause.options_canvas, pause.Options_close_Settings);
		// The pause options get their own sign-in and audio toggles, and the audio toggle also
		// switches the ship's sounds through Sound_Manger.
		sign_in(pause.options_canvas);
		audio(pause.options_canvas).audio_toggle.onValueChanged.AddListener(sound.ship_audio_toggle);

		GameOver gameover = tagged(obj("Gameover", null), "Gameover").AddComponent<GameOver>();
		gameover.panel = ui("Game Over Panel", hud);
		gameover.gameover_text = text("Game Over Text", gameover.panel);
		// Play Again and Menu reuse the pause menu's restart and home handlers.
		button("Play Again", gameover.panel, pause.Options_Restart);
		button("Menu", gameover.panel, pause.Options_Home);
		// The game over object gets the Journey instantiator, while the Survival instantiator gets
		// the game over object.
		gameover._matter_instantiator = journey;
		survival._gameover = gameover;

		GameObject main_canvas = tagged(ui("Main Canvas", null, typeof(Canvas)), "Main Canvas");
		Powers powers = main_canvas.AddComponent<Powers>();
		// Builds one power button under the pause menu's Powers panel. activate picks the handler
		// from powers when the button is built, so each button calls its power on this Powers
		// instance. Each power starts enabled with a time limit of 5.
		Powers.pow power(int id, string name, Func<Powers, UnityAction> activate)
		{
			RectTransform icon = (RectTransform)button(name, pause.powers, activate(powers)).transform;
			ui(name + " Icon", icon.gameObject);
			return new Powers.pow { power_ID = id, rectTransform = icon, isEnabled = true, time_limit = 5 };
		}
		// Ids 0 to 2 follow the order of Achievement_Manager.Check_Powers: backup shield, slow
		// motion, boost.
		powers.shield = power(0, "Backup Shield", p => p.Activate_backup_shield);
		powers.slow_motion = power(1, "Slow Motion", p => p.Activate_Slowmo);
		powers.boost = power(2, "Boost", p => p.Activate_Boost);
		// Three labels, BACKUP SHIELD, SLOW MOTION and BOOST, each with an Animator; the array
		// holds their RectTransforms in power id order.
		pause.power_buttons_labels = power_names.Skip(1).Select(n => (RectTransform)text(n + " Label", pause.powers, n.ToUpper()).gameObject.AddComponent<Animator>().transform).ToArray();
		powers.parent_rectTransform = (RectTransform)pause.powers.transform;
		powers._pause_menu = pause;
		powers._progress_bar = ui("Progress Bar", main_canvas, typeof(Image)).AddComponent<Progress_Bar>();
		powers.cam_anim = cam.GetComponent<Animator>();
		// The slide-your-finger hint holds a text and a circle image.
		powers.slide_your_finger = ui("slide your finger", main_canvas, typeof(Animator));
		text("Power activated", powers.slide_your_finger);
		ui("circle", powers.slide_your_finger, typeof(Image));
		powers._googleAnalytics = ga;
	}
}
