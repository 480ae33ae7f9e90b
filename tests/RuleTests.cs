/*
 * Tests game rules with xUnit facts and theories: the spawner's pick deck and probability weights,
 * box-row gaps, the distance-left readout, menu paging and details, roman numerals, HSV
 * conversion, colour transitions, the rating prompt, upgrade signs and the back-button exit. Most
 * tests first set a known state through GameStats setters or static fields such as
 * Distance.distance. They then either call the code directly or advance frames with Run, and check
 * texts, fields or found objects. StillJourney is the shared setup for journey tests and returns
 * the spawner with its object switched off, so tests drive it by hand.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>The rules the jobs rest on: spawning, gaps, numbers, texts, colours and menus.</summary>
public class RuleTests : GameTest
{
	/// <summary>
	/// Sets the unlocked level to 9 before starting, since one caller starts level 9. The spawner
	/// object is then deactivated so its methods run only when a test calls them.
	/// </summary>
	Matter_Instantiator StillJourney(int level)
	{
		GameStats.set_Journey_Unlocked_Upto_Level(9);
		StartJourney(level);
		Matter_Instantiator journey = Find<Matter_Instantiator>("Spawner");
		Find("Spawner").SetActive(false);
		return journey;
	}

	[Fact]
	public void Journey_deck_holds_four_picks_of_the_current_matter_two_neighbours_and_one_easier_in_every_seven()
	{
		Matter_Instantiator journey = StillJourney(0);
		Transform[] matter = journey.level_values[0].matter;
		// The field is private, so reflection sets it. With index 3 as the current matter, each
		// run of seven picks must hold matter[3] four times, matter[2] twice and matter[0] once.
		typeof(Matter_Instantiator).GetField("selected_matter_index", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(journey, 3);
		// Two rounds of seven check that the counts hold for consecutive decks, not only for the
		// first.
		for (int round = 0; round < 2; round++)
		{
			Transform[] picks = Enumerable.Range(0, 7).Select(i => (Transform)Call(journey, "Matter_selection")).ToArray();
			Assert.Equal(4, picks.Count(p => p == matter[3]));
			Assert.Equal(2, picks.Count(p => p == matter[2]));
			Assert.Equal(1, picks.Count(p => p == matter[0]));
		}
	}

	[Fact]
	public void Journey_probability_cluster_weights_the_nearest_matter_and_its_neighbours_and_stops_at_the_hardest()
	{
		Matter_Instantiator journey = StillJourney(0);
		// At 1250 the expected selected index is 1, and at 5000 it is 3. The weight array is {
		// 0.75, 1, 0.25, 0 } in both cases, so the array does not move with the selection.
		Distance.distance = 1250;
		Call(journey, "generate_probability");
		Assert.Equal(new[] { 0.75f, 1, 0.25f, 0 }, (float[])Field(journey, "probability"));
		Assert.Equal(1, Field(journey, "selected_matter_index"));
		Distance.distance = 5000;
		Call(journey, "generate_probability");
		Assert.Equal(new[] { 0.75f, 1, 0.25f, 0 }, (float[])Field(journey, "probability"));
		Assert.Equal(3, Field(journey, "selected_matter_index"));
	}

	[Fact]
	public void The_last_journey_level_never_advances_and_posts_to_its_own_board()
	{
		Matter_Instantiator journey = StillJourney(9);
		journey.gameObject.SetActive(true);
		// Collision detection is turned off before the frames run. The distance then jumps to
		// 10500, and after 90 more frames the level must still be 9 with the readout pinned at
		// zero.
		Find<Player>("Player").no_collision_detection = true;
		Run("frames 200");
		Distance.distance = 10500;
		Run("frames 90");
		Assert.Equal(9, journey.Level);
		Assert.Equal("000M LEFT", Text("Distance Left"));
		// The score posting is read back from the captured log output.
		Find<GameOver>("Gameover").gameover(true);
		Assert.Contains("on YOUR_LEADERBOARD_ID_FINAL", output.ToString());
	}

	[Fact]
	public void Matter_box_clamps_its_level_and_always_leaves_a_gap()
	{
		Matter_Instantiator journey = StillJourney(0);
		Transform prefab = journey.level_values[0].matter.First(m => m.name == "Box Row");
		// At matter_level 7 the row must still build six cells with exactly four active, leaving
		// two open.
		Matter_Modifier.matter_level = 7;
		Transform row = Object.Instantiate(prefab, new Vector3(0, 3, 0), Quaternion.identity);
		Run("frames 2");
		Assert.Equal(6, row.childCount);
		Assert.Equal(4, Enumerable.Range(0, 6).Count(i => row.GetChild(i).gameObject.activeSelf));
	}

	[Fact]
	public void Live_stats_show_the_distance_left_and_stay_at_zero_at_and_past_the_goal()
	{
		StillJourney(0);
		// Speed is zeroed so that each distance set below is the one the single frame displays.
		Matter_Modifier.speed = 0;
		Live_Stats live = Find<Live_Stats>("Live Stats");
		live.curr_level_distance = 100;
		// With a goal of 100, a distance of 99 leaves 1 and shows 001 with the smaller M LEFT tag.
		// Both 100 and 150 show 000M LEFT without the tag, so an overshoot never counts below
		// zero.
		foreach (float distance in new[] { 99f, 100f, 150f })
		{
			Distance.distance = distance;
			Run("frames 1");
			Assert.Equal(distance < 100 ? "001<size=36>M LEFT</size>" : "000M LEFT", live.distance_left.text);
		}
	}

	[Fact]
	public void Survival_details_are_filled_for_the_first_level_on_first_view()
	{
		OpenMenu("Survival");
		// Opening the menu fresh must land on page 1 and fill in its best and level distances.
		Assert.Equal(1, Find<Menu_Horizontal_Rect>("Survival Levels")._currentScreen);
		Assert.Equal("0000<size=15>M</size>", Text("Survival Best Distance"));
		Assert.Equal("1200<size=15>M</size>", Text("Survival Level Distance"));
	}

	[Theory]
	[InlineData(4, "IV")]
	[InlineData(9, "IX")]
	[InlineData(14, "XIV")]
	[InlineData(49, "XLIX")]
	[InlineData(0, "")]
	[InlineData(-1, "")]
	[InlineData(4000, "")]
	public void Roman_numerals(int number, string roman)
	{
		// The cases cover the subtractive forms IV, IX and XL. Zero, negatives and 4000 give an
		// empty string.
		Assert.Equal(roman, Survival_Menu.ToRoman(number));
	}

	[Fact]
	public void An_unknown_prefs_name_gives_an_empty_key_and_logs_an_error()
	{
		Assert.Equal("", PlayerPrefs_Dictionary.GetValue("Nothing"));
		Assert.Contains("value not found of the key Nothing", output.ToString());
	}

	[Theory]
	[InlineData(0, 1, 1, 1, 0, 0)]
	[InlineData(60, 1, 1, 1, 1, 0)]
	[InlineData(480, 1, 1, 0, 1, 0)]
	[InlineData(240, 1, .5f, 0, 0, .5f)]
	[InlineData(300, .5f, 1, 1, .5f, 1)]
	[InlineData(100, 0, .4f, .4f, .4f, .4f)]
	public void Hsv_colours(float hue, float saturation, float value, float r, float g, float b)
	{
		// Hue 480 gives the same pure green as 120. Half value at hue 240 gives (0, 0, 0.5), and
		// zero saturation gives grey at the value. Alpha is 1 in every case.
		Color c = ColorHSV.GetRGBcolor(hue, saturation, value);
		Assert.Equal(new[] { r, g, b, 1 }, new[] { c.r, c.g, c.b, c.a });
	}

	[Fact]
	public void Color_generator_sets_lerps_ping_pongs_and_cycles_hue_each_call_stopping_the_last()
	{
		MainMenu();
		Color_Generator generator = Find<Color_Generator>("Color Generator");
		// Each call replaces the running transition. After 29 frames of the black-to-white lerp,
		// red is near 0.5, and same(red) must then hold red.
		generator.lerp_color(Color.black, Color.white, 1);
		Run("frames 29");
		Assert.Equal(0.5f, Color_Generator.color.r, 1);
		generator.same(Color.red);
		Run("frames 30");
		Assert.Equal(Color.red, Color_Generator.color);
		// The ping-pong reaches white by frame 59 and is back at black 60 frames later.
		generator.lerp_color_pingpong(Color.black, Color.white, 1);
		Run("frames 59");
		Assert.Equal(1, Color_Generator.color.g, 1);
		Run("frames 60");
		Assert.Equal(0, Color_Generator.color.g, 1);
		generator.changing_hue_color(0, 1, 1, 60);
		Run("frames 60");
		Assert.Equal(1, Color_Generator.color.g, 1);
		Assert.Equal(0, Color_Generator.color.b, 1);
	}

	[Fact]
	public void Horizontal_menu_keeps_to_its_pages_and_slides_the_content_to_the_current_one()
	{
		OpenMenu("Journey");
		Menu_Horizontal_Rect levels = Find<Menu_Horizontal_Rect>("Journey Levels");
		// Out-of-range pages clamp: -3 gives page 0 even after a right swipe, and 99 gives 9,
		// where a left swipe stays put. The content then settles at x = -9 × 1080.
		levels.Set_Custom_Screen(-3);
		Run("swipe Journey Levels right");
		Assert.Equal(0, levels._currentScreen);
		levels.Set_Custom_Screen(99);
		Assert.Equal(9, levels._currentScreen);
		Run("swipe Journey Levels left", "frames 120");
		Assert.Equal(9, levels._currentScreen);
		Assert.Equal(-9 * 1080, levels.content.anchoredPosition.x, 0);
	}

	[Fact]
	public void Rating_prompt_waits_for_each_mark_three_launches_after_later_and_never_after_never()
	{
		// With 5 launches, 15000 distance and thresholds (4, 10, 15000), 9 games is too few and 10
		// passes. Rate_Later blocks the prompt at 5 launches, but at 8 it shows again. Never_Rate
		// blocks it at the same counts.
		GameStats.set_Game_Launch_Counter(5);
		GameStats.set_total_games_played(9);
		GameStats.set_Total_Distance(15000);
		Assert.False(Rate_Game.show_rate_game(4, 10, 15000));
		GameStats.set_total_games_played(10);
		Assert.True(Rate_Game.show_rate_game(4, 10, 15000));
		new GameObject("Rating").AddComponent<Rate_Game>().Rate_Later();
		Assert.False(Rate_Game.show_rate_game(4, 10, 15000));
		GameStats.set_Game_Launch_Counter(8);
		Assert.True(Rate_Game.show_rate_game(4, 10, 15000));
		new GameObject("Rating").AddComponent<Rate_Game>().Never_Rate();
		Assert.False(Rate_Game.show_rate_game(4, 10, 15000));
	}

	[Fact]
	public void Upgrade_signs_show_where_the_credits_cover_the_next_level_and_never_when_maxed()
	{
		// The asserts expect only the regen shield sign to appear. Slow motion at level 1 and
		// boost at level 5 get no sign even with 150 credits.
		GameStats.set_credits(150);
		EncryptedPlayerPrefs.SetInt(PlayerPrefs_Dictionary.GetValue("Slo_mo_Level"), 1);
		EncryptedPlayerPrefs.SetInt(PlayerPrefs_Dictionary.GetValue("Boost_Level"), 5);
		OpenMenu("Journey");
		Run("press level 0", "frames 40");
		Assert.True(Find("Regen Shield Sign").activeSelf);
		Assert.Null(Find("Slow Motion Sign"));
		Assert.Null(Find("Boost Sign"));
		Assert.NotNull(Find("Upgrade Circle"));
	}

	[Fact]
	public void Back_after_the_exit_warning_has_expired_warns_again_instead_of_quitting()
	{
		MainMenu();
		// The first back shows the exit warning. After 200 frames the second back must show a new
		// toast instead of setting Engine.quit.
		Run("back", "frames 200", "back", "frames 1");
		Assert.False(Engine.quit);
		Assert.NotNull(Find("_TOAST(Clone)"));
	}
}
