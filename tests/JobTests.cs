/*
 * Drives the game through the Host command runner, one xUnit fact per job a player can do. Tests
 * seed saved values through GameStats, PlayerPrefs or EncryptedPlayerPrefs, then walk the menus
 * with press, swipe, touch, release, back and frames commands, and read labels, statics and saved
 * values back. GameTest resets the engine and the game's statics before every test, so a test
 * starts from its own setup lines plus the game's defaults. The frame counts after commands give
 * menu animations and scene loads time to finish; shortening them can leave objects not yet
 * created or not yet removed when the asserts run.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using GooglePlayGames;
using Xunit;

/// <summary>One test for each job the game offers, started as a player starts it.</summary>
public class JobTests : GameTest
{
	[Fact]
	public void Start_shows_the_splash_counts_the_launch_and_a_tap_opens_the_main_menu()
	{
		Start();
		// One frame in, only the splash exists; 160 frames later the title has replaced it.
		Run("frames 1");
		Assert.NotNull(Find("Splash"));
		Assert.Null(Find("Game Title"));
		Run("frames 160");
		Assert.Equal("THE GAME", Text("Game Name"));
		Assert.Null(Find("Main Menu"));
		Run("press Game Title", "frames 70");
		Assert.NotNull(Find("Main Menu"));
		Assert.Null(Find("Title"));
		// Reloading scene 0 must not count a second launch: the counter stays at 1 after two loads
		// of the menu scene.
		SceneManager.LoadScene(0);
		Run("frames 2");
		Assert.Equal(1, GameStats.get_Game_Launch_Counter());
	}

	[Fact]
	public void Main_menu_opens_each_menu_and_back_returns_then_back_twice_quits()
	{
		MainMenu();
		foreach (string menu in new[] { "Journey Menu", "Survival Menu", "Settings Canvas" })
		{
			// The button name is the menu's first word, so "Settings Canvas" is opened by pressing
			// Settings.
			Run("press " + menu.Split(' ')[0], "frames 100");
			Assert.NotNull(Find(menu));
			Run("back", "frames 30");
			Assert.Null(Find(menu));
			Assert.Equal(Mainmenu.Menus.mainmenu, Mainmenu._curr_menu);
		}
		Run("press About", "frames 100");
		Assert.NotNull(Find("About"));
		Assert.False(Find("Settings Canvas").transform.Find("Settings").gameObject.activeSelf);
		Assert.Equal(Mainmenu.Menus.about_menu, Mainmenu._curr_menu);
		// The first back leaves About for the main menu; the second, on the main menu, only shows
		// the toast and must not quit.
		Run("back", "frames 30", "back", "frames 1");
		Assert.Contains("ONCE AGAIN TO", Text("Toast Message"));
		Assert.False(Engine.quit);
		// A further back ten frames after the toast quits, so the quit needs two backs on the main
		// menu.
		Run("frames 10", "back", "frames 1");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void Journey_menu_lists_ten_levels_locks_those_past_the_unlocked_one_shows_the_arrows_back_into_the_list_and_opens_ship_select()
	{
		OpenMenu("Journey");
		// Scrolling to screen 9 and reopening the menu must leave a right arrow and no left arrow.
		Find<Menu_Horizontal_Rect>("Journey Levels").Set_Custom_Screen(9);
		Run("frames 5", "back", "frames 30", "press Journey", "frames 100");
		Assert.NotNull(Find("Journey Right"));
		Assert.Null(Find("Journey Left"));
		// With levels up to 2 unlocked, the list opens on screen 2; level 3 is locked and its
		// footer names the level to finish first.
		GameStats.set_Journey_Unlocked_Upto_Level(2);
		GameStats.set_Journey_Score(1, 1234.5f);
		SceneManager.LoadScene(0);
		Run("frames 100");
		Assert.Equal(10, Find<Menu_Horizontal_Rect>("Journey Levels").content.childCount);
		Assert.Equal(2, Find<Menu_Horizontal_Rect>("Journey Levels")._currentScreen);
		Assert.Equal("COMFORT", Child<Text>("level 1", "Level Title").text);
		Assert.Equal("4000 M", Child<Text>("level 1", "Unlocked/Level Distance").text);
		// The saved best of 1234.5 is shown as 1234, without rounding up.
		Assert.Equal("1234 M", Child<Text>("level 1", "Unlocked/Best Distance").text);
		Assert.Equal("COMPLETE <color=#ffffffff>CONTINUANCE</color> TO UNLOCK", Child<Text>("level 3", "Footer").text);
		Assert.True(Find("level 3").transform.Find("Locked").gameObject.activeSelf);
		Run("press level 0", "frames 10");
		Assert.NotNull(Find("Ship Select"));
		Assert.Equal(Persistant_Object.Game_mode.journey, Persistant_Object.game_mode);
		Assert.Equal(Mainmenu.Menus.ship_select_menu, Mainmenu._curr_menu);
	}

	[Fact]
	public void Ship_select_upgrades_powers_with_credits_and_starts_the_game_with_the_chosen_ship()
	{
		// 250 credits pays for one backup shield upgrade at 100, leaving 150; the next upgrade
		// then costs more than 150, so it is refused and the level stays at 1.
		GameStats.set_credits(250);
		// Boost level 5 makes the Boost panel show fully upgraded, with the button reading GO
		// BACK.
		EncryptedPlayerPrefs.SetInt(PlayerPrefs_Dictionary.GetValue("Boost_Level"), 5);
		OpenMenu("Journey");
		Run("press level 0", "frames 30");
		Assert.Equal("250", Text("Credits"));
		Run("press Backup Shield", "frames 5");
		Assert.Contains("Audio: Menu Audio plays upgrade", output.ToString());
		Assert.Equal("FROM <size=32>3</size> TO <size=42>4</size>", Text("Overview"));
		Assert.Equal("BACKUP SHIELD LASTS 4 SECONDS", Text("Description"));
		Assert.Equal("100 CREDITS", Text("Upgrade Button Text"));
		Run("press Upgrade", "frames 40");
		Assert.Equal("150", Text("Credits"));
		Assert.Equal(150, GameStats.get_credits());
		Assert.Equal(4, Persistant_Object.backup_shield_time);
		Run("press Backup Shield", "press Upgrade", "frames 40");
		Assert.Equal("NOT ENOUGH CREDITS", Text("Overview"));
		Assert.Equal(150, GameStats.get_credits());
		Assert.Equal(1, EncryptedPlayerPrefs.GetInt(PlayerPrefs_Dictionary.GetValue("Backup_Shield_Level"), 0));
		Run("back", "frames 40", "press Boost", "frames 5");
		Assert.Equal("<size=32>FULLY UPGRADED</SIZE>", Text("Overview"));
		Assert.Equal("GO BACK", Text("Upgrade Button Text"));
		// Swiping the ship list left chooses ship 1, which is saved and is in play after Start
		// loads scene 1.
		Run("back", "frames 40", "swipe Ships left", "press Start", "frames 90");
		Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
		Assert.Equal(1, GameStats.get_ship());
		Assert.Equal(5, Find<Player>("Player").shield_time);
	}

	[Fact]
	public void Survival_menu_shows_thirty_levels_their_state_and_plays_the_chosen_one()
	{
		// Survival level 2 is current, so the list opens on screen 3: screen indexes are one ahead
		// of level numbers, and the best of 345.6 shows rounded as 0346.
		GameStats.set_Survival_CurrLevel(2);
		GameStats.set_Survival_CurrLevel_Score(345.6f);
		OpenMenu("Survival");
		Menu_Horizontal_Rect levels = Find<Menu_Horizontal_Rect>("Survival Levels");
		Assert.Equal(31, levels.content.childCount);
		Assert.Equal("XXIV", Child<Text>("Level 24", "Text").text);
		Assert.Equal(3, levels._currentScreen);
		Assert.Equal("0346<size=15>M</size>", Text("Survival Best Distance"));
		Assert.Equal("1000<size=15>M</size>", Text("Survival Level Distance"));
		// One swipe right shows the level before the current one, already complete.
		Run("swipe Survival Levels right", "frames 5");
		Assert.Equal("COMPLETE", Text("Level Status"));
		levels.Set_Custom_Screen(6);
		Run("frames 70");
		Assert.Equal("LOCKED", Text("Level Status"));
		Assert.Equal("AVERAGE", Text("Survival Level Title"));
		// Pressing Select Level on a locked level scrolls back to the current level's screen
		// instead of selecting it; a second press then goes on to Play.
		Run("press Select Level", "frames 5");
		Assert.Equal(3, levels._currentScreen);
		Run("press Select Level", "frames 30", "press Play", "frames 90");
		Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
		Assert.Equal(Persistant_Object.Game_mode.survival, Persistant_Object.game_mode);
		Assert.Equal(2, Persistant_Object.survival_level);
		// Level 2 is shown to the player as LEVEL 3.
		Assert.Equal("LEVEL 3", Text("Greeting Line 1"));
	}

	[Fact]
	public void Settings_toggle_audio_music_tutorial_and_sign_in_and_show_the_saved_stats()
	{
		GameStats.set_total_games_played(3);
		// 93725 seconds is 26 hours (93600) plus 125 seconds, that is 2 minutes 5 seconds, shown
		// as 26h:02m:05s.
		GameStats.set_total_time_played(93725);
		PlayerPrefs.SetInt("Tutorial_Mode", 0);
		OpenMenu("Settings");
		Assert.Null(Find("_TOAST(Clone)"));
		Assert.Contains("Audio: Menu Audio plays click", output.ToString());
		Assert.Equal("SIGN OUT", Child<Text>("Sign In Toggle", "Label").text);
		Run("press Audio Toggle", "press Music Toggle");
		Assert.Equal("AUDIO <SIZE=26>OFF</SIZE>", Text("Audio Label"));
		Assert.Equal("MUSIC <SIZE=26>OFF</SIZE>", Text("Music Label"));
		Assert.Equal(0, PlayerPrefs.GetInt("isAudio", 1));
		Assert.False(Menu_Audio.isMusic);
		// Output is cleared here so that the final check only sees sounds played after audio was
		// turned off; none may be logged.
		output.GetStringBuilder().Clear();
		Run("press Tutorial Toggle", "frames 1");
		// Turning the tutorial on sets Tutorial_Mode to 1 and only shows a toast, since the
		// tutorial runs at the start of the next game.
		Assert.Equal(1, PlayerPrefs.GetInt("Tutorial_Mode", 0));
		Assert.Equal("START A GAME TO SEE TUTORIAL", Text("Toast Message"));
		Run("press Sign In Toggle");
		Assert.Equal("SIGN IN", Child<Text>("Sign In Toggle", "Label").text);
		Assert.False(PlayGamesPlatform.Instance.IsAuthenticated());
		Run("press Sign In Toggle");
		Assert.Equal("SIGN OUT", Child<Text>("Sign In Toggle", "Label").text);
		Assert.True(Social.localUser.authenticated);
		Run("back", "frames 30", "press About", "frames 100", "press Show Stats", "frames 1");
		Assert.Equal("3", Text("Games Played"));
		Assert.Equal("26h:02m:05s", Text("Time Played"));
		Run("back", "frames 30");
		Assert.Null(Find("Stats"));
		Assert.DoesNotContain("Audio: Menu Audio plays", output.ToString());
	}

	[Fact]
	public void Leaderboards_show_when_signed_in_sign_in_when_not_and_achievements_are_reported()
	{
		// Starting the game raises the launch count from 9 to 10, which reports the ten-launch
		// achievement.
		GameStats.set_Game_Launch_Counter(9);
		OpenMenu("Journey");
		Assert.Contains("Achievement YOUR_ACHIEVEMENT_ID_10_LAUNCHES", output.ToString());
		Child<Button>("level 0", "Unlocked/Leaderboard").onClick.Invoke();
		Assert.Contains("Leaderboard: YOUR_LEADERBOARD_ID_LEAVE", output.ToString());
		PlayGamesPlatform.Instance.SignOut();
		// Signed out, the same button signs in instead of opening the board, so exactly one
		// Leaderboard line is logged and the player ends up authenticated.
		Child<Button>("level 0", "Unlocked/Leaderboard").onClick.Invoke();
		Assert.Single(output.ToString().Split('\n'), l => l.StartsWith("Leaderboard: "));
		Assert.True(PlayGamesPlatform.Instance.IsAuthenticated());
		Run("back", "frames 30", "press Leaderboards");
		Assert.Contains("Leaderboards: all", output.ToString());
		PlayGamesPlatform.Instance.SignOut();
		Run("press Leaderboards", "frames 1");
		Assert.Equal("SIGN-IN NEEDED FOR LEADERBOARD", Text("Toast Message"));
	}

	[Fact]
	public void Rating_prompt_appears_past_its_marks_and_rate_now_opens_the_store()
	{
		// These values pass the marks for the rating prompt, so the prompt canvas exists on the
		// main menu and Rate_Now can be sent to it.
		GameStats.set_Game_Launch_Counter(4);
		GameStats.set_total_games_played(10);
		GameStats.set_Total_Distance(15000);
		MainMenu();
		Run("send \"Rating Canvas(Clone)\" Rate_Now", "frames 1");
		Assert.Contains("OpenURL: https://play.google.com/store/apps/details?id=com.example.app", output.ToString());
		Assert.Null(Find("Rating Canvas(Clone)"));
		// Rating opens the store page, removes the prompt and records game_rated as 1.
		Assert.Equal(1, PlayerPrefs.GetInt("game_rated", 0));
	}

	[Fact]
	public void Journey_game_spawns_falling_obstacles_counts_distance_sounds_the_engine_colours_the_light_and_moves_to_the_next_level()
	{
		StartJourney(0);
		// Collisions are off so falling obstacles cannot end the run while distance builds up.
		Find<Player>("Player").no_collision_detection = true;
		Run("frames 300");
		AudioSource engine = Find<AudioSource>("Engine Sound");
		Assert.True(engine.isPlaying);
		Run("press Audio Toggle");
		Assert.False(engine.isPlaying);
		Run("press Audio Toggle");
		Assert.True(engine.isPlaying);
		DynamicLight light = Ship().Find("Dynamic Light").GetComponent<DynamicLight>();
		Assert.Equal(Color_Generator.color, light.lightMaterial.color);
		Transform spawner = Find("Spawner").transform;
		Assert.True(spawner.childCount > 0);
		// The newest spawned obstacle must move down over the next ten frames.
		Transform newest = spawner.GetChild(spawner.childCount - 1);
		float y = newest.position.y;
		Run("frames 10");
		Assert.True(newest.position.y < y);
		Assert.True(Distance.distance > 0);
		Assert.EndsWith("<size=36>M LEFT</size>", Text("Distance Left"));
		// The first four characters of the label are the metres left, expected between 2900 and
		// 2999 after 300 frames of the first level.
		Assert.InRange(int.Parse(Text("Distance Left").Substring(0, 4)), 2900, 2999);
		// 2995 metres puts the run a few metres short of the first level's 3000, so the next 90
		// frames finish it and the spawner moves to level 1 at a speed near 13.
		Distance.distance = 2995;
		Run("frames 90");
		Assert.Equal(1, Find<Matter_Instantiator>("Spawner").Level);
		Assert.InRange(Matter_Modifier.speed, 13, 13.1f);
		Run("frames 130");
		Assert.Equal("3000 M COMPLETE", Text("Greeting Line 1"));
		Assert.Equal("COMFORT UNLOCKED", Text("Greeting Line 2"));
		// After the level change the next target is 4000 metres, the same value the journey menu
		// shows for level 1, and the theme and light colour change with it.
		Assert.Equal(4000, Find<Live_Stats>("Live Stats").curr_level_distance);
		Assert.Equal(Theme.Theme_type.theme2, Find<Theme>("Theme")._theme_type);
		Assert.NotEqual(Color_Generator.color, light.lightMaterial.color);
	}

	[Fact]
	public void Survival_game_ends_as_survived_at_the_level_distance_and_makes_the_next_level_current()
	{
		// Survival mode runs the survival spawner and leaves the journey spawner disabled.
		StartSurvival(0);
		Assert.True(Find<Matter_Instantiator_Survival>("Spawner").enabled);
		Assert.False(Find<Matter_Instantiator>("Spawner").enabled);
		Find<Player>("Player").no_collision_detection = true;
		Run("frames 200");
		// Distance is set to 1195 so that the following 60 frames carry the run to the level's
		// distance, ending it as survived and making level 1 current.
		Distance.distance = 1195;
		Run("frames 60");
		Assert.True(GameOver.IsGameover);
		Assert.StartsWith("LEVEL SURVIVED", Text("Game Over Text"));
		Assert.Equal(1, GameStats.get_Survival_CurrLevel());
	}

	[Fact]
	public void Ship_follows_the_finger_within_the_screen_edges_and_tilts_with_its_thrusters()
	{
		StartJourney(0);
		Find<Player>("Player").no_collision_detection = true;
		// Touching at 0.8 moves the ship right: the left thrusters fire and the tilt reads above
		// 180 degrees, because eulerAngles gives a small negative z, such as -10, as 350.
		Run("frames 200", "touch 0.8", "frames 2");
		Ship ship = Ship().GetComponent<Ship>();
		Assert.True(ship.left_thrusters.activeSelf);
		Assert.True(Ship().eulerAngles.z > 180);
		Run("frames 60");
		Assert.Equal(2.7f, Ship().position.x, 1);
		// A touch past the screen edge, at 1.5, stops the ship at x 4.5 rather than following the
		// finger.
		Run("touch 1.5", "frames 60");
		Assert.Equal(4.5f, Ship().position.x, 1);
		Run("touch 0.2", "frames 5");
		Assert.True(ship.right_thrusters.activeSelf);
		Assert.False(ship.left_thrusters.activeSelf);
	}

	[Fact]
	public void A_hit_takes_the_backup_shield_then_the_main_shield_then_destroys_the_ship()
	{
		StartJourney(0);
		// The spawner is disabled so only the blocks placed at the ship hit it.
		Find("Spawner").SetActive(false);
		Run("frames 240", "press Backup Shield");
		Ship ship = Ship().GetComponent<Ship>();
		Assert.True(ship.backup_shield.activeSelf);
		GameObject block = Block(Ship().position);
		Run("frames 30");
		Assert.False(ship.backup_shield.activeSelf);
		Assert.Equal(0, GameStats.get_no_of_hits());
		// The != null and == null checks use Unity's comparison, which treats a destroyed object
		// as null: the first block survives the backup shield and the last is destroyed with the
		// ship.
		Assert.True(block != null);
		Block(Ship().position);
		Run("frames 1");
		// The second block takes the main shield, counts one hit, and the shield starts to
		// recharge.
		Assert.Equal("SHIELD OFFLINE", Text("Shield Status"));
		Assert.Equal(1, GameStats.get_no_of_hits());
		Run("frames 70");
		Assert.StartsWith("SHIELD ONLINE IN", Text("Shield Status"));
		block = Block(Ship().position);
		Run("frames 1");
		// With both shields down the third block ends the game, counts a death, and 70 frames
		// later the ship is gone.
		Assert.True(GameOver.IsGameover);
		Assert.Equal(1, GameStats.get_Total_Death());
		Assert.True(block == null);
		Run("frames 70");
		Assert.Null(GameObject.FindGameObjectWithTag("ship"));
	}

	[Fact]
	public void Obstacles_swing_rotate_open_follow_pick_a_clip_leave_gaps_and_are_removed_far_below()
	{
		StartJourney(0);
		// The prefabs are collected from the spawner's level data before it is disabled, so the
		// obstacles can be placed by hand.
		Transform[] prefabs = Find<Matter_Instantiator>("Spawner").level_values.SelectMany(l => l.matter).Distinct().ToArray();
		Find("Spawner").SetActive(false);
		Find<Player>("Player").no_collision_detection = true;
		// Speed 0 stops the obstacles from falling, so any change in position or angle comes from
		// their own motion.
		Matter_Modifier.matter_level = 0;
		Matter_Modifier.speed = 0;
		// The ship is moved right first, so the Follower is expected to end up at a positive x.
		Run("touch 0.9", "frames 60");
		Transform spawn(string name, float y) { return Object.Instantiate(prefabs.First(p => p.name == name), new Vector3(0, y, 0), Quaternion.identity); }
		Transform ping = spawn("Ping Pong", 3), rotor = spawn("Rotor", 3), row = spawn("Box Row", 3), open = spawn("Opener", 0), follow = spawn("Follower", 3), decide = spawn("Decision", 3);
		Run("frames 2");
		float x = ping.position.x, angle = rotor.eulerAngles.z;
		Run("frames 20");
		Assert.NotEqual(x, ping.position.x);
		Assert.InRange(Camera.main.WorldToViewportPoint(ping.position).x, 0.2f, 0.8f);
		Assert.NotEqual(angle, rotor.eulerAngles.z);
		Assert.Equal(4, row.childCount);
		// A Box Row has four boxes with one left out, leaving a gap.
		Assert.Equal(3, Enumerable.Range(0, 4).Count(i => row.GetChild(i).gameObject.activeSelf));
		Assert.True(open.GetComponent<Animator>().parameters.ContainsKey("play"));
		Assert.True(follow.GetComponent<Matter_Follow>().lineren.enabled);
		Assert.True(follow.position.x > 0);
		Assert.StartsWith("Matter decision", decide.GetComponent<Animator>().state);
		// At speed 30 the obstacles fall far below the screen within 120 frames and are destroyed.
		Matter_Modifier.speed = 30;
		Run("frames 120");
		Assert.True(ping == null && row == null);
	}

	[Fact]
	public void Lifting_the_finger_pauses_the_touch_region_resumes_and_the_options_lead_home()
	{
		StartJourney(0);
		Find("Spawner").SetActive(false);
		// Lifting the finger pauses the game with time scale 0 and shows the pause menu.
		Run("frames 200", "release", "frames 30");
		Assert.Equal(0, Time.timeScale);
		Assert.NotNull(Find("Pause Menu"));
		Assert.NotEqual(0, Find<RectTransform>("Ship Pointer").anchoredPosition.y);
		// Touching again does not resume; only pressing the Touch Region does.
		Run("touch 0.5", "frames 30");
		Assert.Equal(0, Time.timeScale);
		Run("press Touch Region", "frames 30");
		Assert.Equal(1, Time.timeScale);
		// Back while paused shows the options and stops the pause canvas from blocking raycasts,
		// so its buttons behind can be pressed.
		Run("release", "frames 30", "back", "frames 1");
		Assert.True(Find<Animator>("Options").parameters.ContainsKey("show options"));
		Assert.False(Find<CanvasGroup>("Pause Canvas").blocksRaycasts);
		// Restart reloads scene 1 with the distance back at 0.
		Run("press Restart", "frames 70");
		Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
		Assert.Equal(0, Distance.distance);
		Run("touch 0.5", "frames 180");
		Assert.Equal(1, Time.timeScale);
		Assert.True(Distance.distance > 0);
		Run("press Home", "frames 70");
		Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);
		Assert.Equal(Mainmenu.Menus.mainmenu, Mainmenu._curr_menu);
	}

	[Fact]
	public void Powers_run_once_each_one_at_a_time_changing_time_scale_and_shield()
	{
		StartJourney(0);
		Find("Spawner").SetActive(false);
		// Slow motion runs at time scale 0.5 with its progress bar shown.
		Run("frames 200", "press Slow Motion", "frames 60");
		Assert.Equal(0.5f, Time.timeScale, 2);
		Assert.True(Find<Image>("Progress Bar").enabled);
		// Boost pressed while slow motion is active is not used, since only one power runs at a
		// time.
		Run("press Boost");
		Assert.False(Find<Powers>("Main Canvas").boost.isUsed);
		Run("frames 340");
		Assert.Equal(1, Time.timeScale);
		Assert.False(Find<Powers>("Main Canvas").isActive);
		// Once slow motion has ended, Boost runs at time scale 2 with collisions off, and the
		// backup shield cannot start during it.
		Run("press Boost", "frames 60");
		Assert.Equal(2, Time.timeScale, 2);
		Assert.True(Find<Player>("Player").no_collision_detection);
		Run("press Backup Shield");
		Assert.False(Ship().GetComponent<Ship>().backup_shield.activeSelf);
		Run("frames 400");
		Assert.Equal(1, Time.timeScale);
		Assert.False(Find<Player>("Player").no_collision_detection);
		// After both powers end, time scale and collisions are back, and the Slow Motion button is
		// gone because each power runs once.
		Assert.Null(Find("Slow Motion"));
	}

	[Fact]
	public void Tutorial_shows_on_the_first_game_only_and_closing_it_gives_control()
	{
		// Tutorial_Mode is left unset here, so the first game shows the tutorial and the player is
		// disabled until it closes.
		OpenMenu("Journey");
		Run("press level 0", "frames 10", "press Start", "frames 90");
		Assert.NotNull(Find("Canvas tutorial(Clone)"));
		Assert.False(Find<Player>("Player").enabled);
		Transform tutorial = Find("Canvas tutorial(Clone)").transform;
		Assert.False(tutorial.Find("Tutorial Left").gameObject.activeSelf);
		// Three swipes reach page 3, the last page, where the right arrow is hidden as the left
		// one is on page 0.
		Run("swipe Tutorial Pages left", "swipe Tutorial Pages left", "swipe Tutorial Pages left");
		Assert.Equal(3, Find<Menu_Horizontal_Rect>("Tutorial Pages")._currentScreen);
		Assert.False(tutorial.Find("Tutorial Right").gameObject.activeSelf);
		Run("send \"Canvas tutorial(Clone)\" Close_Tutorial", "frames 40");
		Assert.True(Find<Player>("Player").enabled);
		Assert.Null(Find("Canvas tutorial(Clone)"));
		// Loading the game scene again must not show the tutorial.
		SceneManager.LoadScene(1);
		Run("frames 5");
		Assert.Null(Find("Canvas tutorial(Clone)"));
	}

	[Fact]
	public void Game_over_saves_stats_best_distances_unlocks_and_credits_for_journey_and_survival()
	{
		StartJourney(0);
		Find<Player>("Player").no_collision_detection = true;
		Run("frames 200");
		Distance.distance = 3100;
		Run("frames 60");
		GameOver gameover = Find<GameOver>("Gameover");
		Distance.distance = 3150.6f;
		float distance = Distance.distance;
		gameover.gameover(true);
		// Calling gameover twice must save the game only once: games played stays at 1.
		gameover.gameover(true);
		Assert.Equal(1, GameStats.get_total_games_played());
		Assert.True(GameStats.get_total_time_played() > 3);
		Assert.Equal(distance, GameStats.get_Total_Distance());
		// 3150.6 metres gives (int)(3150.6 / 10) = 315 credits, a Journey best of 3150.6, level 1
		// unlocked, a leaderboard score of 3150 and the text 3150 M.
		Assert.Equal((int)(distance / 10), GameStats.get_credits());
		Assert.Equal(distance, GameStats.get_Journey_Score(0));
		Assert.Equal(1, GameStats.get_Journey_Unlocked_Upto_Level());
		Assert.Contains("Score " + (long)distance + " on YOUR_LEADERBOARD_ID_LEAVE", output.ToString());
		Assert.Equal("SHIP DESTROYED\n" + ((int)distance).ToString("0000") + " M", Text("Game Over Text"));

		Run("press Menu", "frames 70");
		StartSurvival(0);
		Find<Player>("Player").no_collision_detection = true;
		Run("frames 200");
		Distance.distance = 499.6f;
		Find<GameOver>("Gameover").gameover(true);
		// In survival, 499.6 metres shows as 0500 M while the level score keeps 499.6, and the
		// current level stays at 0.
		Assert.Equal("SHIP DESTROYED\n0500 M", Text("Game Over Text"));
		Assert.Equal(499.6f, GameStats.get_Survival_CurrLevel_Score());
		Assert.Equal(0, GameStats.get_Survival_CurrLevel());
		Run("press Play Again", "frames 70");
		Find<Player>("Player").no_collision_detection = true;
		Run("frames 200");
		// A later run of 300 metres is below the saved 499.6, so the level score is left
		// unchanged.
		Distance.distance = 300;
		Find<GameOver>("Gameover").gameover(true);
		Assert.Equal(499.6f, GameStats.get_Survival_CurrLevel_Score());
	}
}
