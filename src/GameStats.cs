/*
 * Each saved value has a getter and a setter, and nothing here combines them: callers such as
 * GameOver read a value, change it and write the result back. For the EncryptedPlayerPrefs values,
 * the name passed in is not the stored key. PlayerPrefs_Dictionary.GetValue turns it into the key
 * on every call, so both methods of a pair must pass the same name.
 */
using UnityEngine;

/// <summary>
/// The saved numbers. Those named in PlayerPrefs_Dictionary are kept through EncryptedPlayerPrefs
/// under its keys, the rest through PlayerPrefs; all start at 0.
/// </summary>
public static class GameStats
{
	/// <summary>
	/// Counts whole games; GameOver passes the old count plus one, so 4 becomes 5.
	/// </summary>
	public static int get_total_games_played() { return PlayerPrefs.GetInt("Games_Played", 0); }
	public static void set_total_games_played(int value) { PlayerPrefs.SetInt("Games_Played", value); }

	//seconds
	public static float get_total_time_played() { return PlayerPrefs.GetFloat("Time_Played", 0); }
	/// <summary>
	/// GameOver adds the finished level's Time.timeSinceLevelLoad, so 120.5 s saved plus 42 s gives
	/// 162.5.
	/// </summary>
	public static void set_total_time_played(float value) { PlayerPrefs.SetFloat("Time_Played", value); }

	public static int get_no_of_hits() { return PlayerPrefs.GetInt("No_Of_Hits", 0); }
	public static void set_no_of_hits(int value) { PlayerPrefs.SetInt("No_Of_Hits", value); }

	public static int get_Game_Launch_Counter() { return PlayerPrefs.GetInt("Game_Launch_Counter", 0); }
	public static void set_Game_Launch_Counter(int value) { PlayerPrefs.SetInt("Game_Launch_Counter", value); }

	public static int get_ship() { return PlayerPrefs.GetInt("Selected_Ship", 0); }
	public static void set_ship(int value) { PlayerPrefs.SetInt("Selected_Ship", value); }

	public static float get_Total_Distance() { return EncryptedPlayerPrefs.GetFloat(PlayerPrefs_Dictionary.GetValue("Total_Distance"), 0); }
	public static void set_Total_Distance(float value) { EncryptedPlayerPrefs.SetFloat(PlayerPrefs_Dictionary.GetValue("Total_Distance"), value); }

	public static int get_Total_Death() { return EncryptedPlayerPrefs.GetInt(PlayerPrefs_Dictionary.GetValue("Total_Deaths"), 0); }
	public static void set_Total_Death(int value) { EncryptedPlayerPrefs.SetInt(PlayerPrefs_Dictionary.GetValue("Total_Deaths"), value); }

	/// <summary>
	/// Holds whole credits only; GameOver adds distance / 10 cut toward zero, so 257.8 m gives 25.
	/// </summary>
	public static int get_credits() { return EncryptedPlayerPrefs.GetInt(PlayerPrefs_Dictionary.GetValue("Credits"), 0); }
	public static void set_credits(int value) { EncryptedPlayerPrefs.SetInt(PlayerPrefs_Dictionary.GetValue("Credits"), value); }

	public static int get_Journey_Unlocked_Upto_Level() { return EncryptedPlayerPrefs.GetInt(PlayerPrefs_Dictionary.GetValue("Journey_Unlocked_Upto"), 0); }
	/// <summary>
	/// Overwrites whatever is stored, but GameOver calls it only when the reached level is higher,
	/// so from there the value only grows.
	/// </summary>
	public static void set_Journey_Unlocked_Upto_Level(int level) { EncryptedPlayerPrefs.SetInt(PlayerPrefs_Dictionary.GetValue("Journey_Unlocked_Upto"), level); }

	//best distance of a journey level, kept under the key plus the level index
	public static float get_Journey_Score(int level) { return EncryptedPlayerPrefs.GetFloat(PlayerPrefs_Dictionary.GetValue("Journey_Score") + level, 0); }
	/// <summary>
	/// The level is appended as text: level 3 is stored under the looked-up key followed by 3, so
	/// each level keeps its own best.
	/// </summary>
	public static void set_Journey_Score(int level, float value) { EncryptedPlayerPrefs.SetFloat(PlayerPrefs_Dictionary.GetValue("Journey_Score") + level, value); }

	//the first survival level not yet completed
	public static int get_Survival_CurrLevel() { return EncryptedPlayerPrefs.GetInt(PlayerPrefs_Dictionary.GetValue("Survival_CurrLevel"), 0); }
	/// <summary>
	/// GameOver moves this on by one when the current level is survived, then sets the level's
	/// score back to 0.
	/// </summary>
	public static void set_Survival_CurrLevel(int level) { EncryptedPlayerPrefs.SetInt(PlayerPrefs_Dictionary.GetValue("Survival_CurrLevel"), level); }

	public static float get_Survival_CurrLevel_Score() { return EncryptedPlayerPrefs.GetFloat(PlayerPrefs_Dictionary.GetValue("Survival_CurrLevel_Score"), 0); }
	public static void set_Survival_CurrLevel_Score(float value) { EncryptedPlayerPrefs.SetFloat(PlayerPrefs_Dictionary.GetValue("Survival_CurrLevel_Score"), value); }
}
