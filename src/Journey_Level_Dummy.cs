using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The parts of a journey level button, filled by Journey_Menu.
/// </summary>
public class Journey_Level_Dummy : MonoBehaviour {

	public Text level_title, level_description, level_distance, best_distance, footer_text;
	public GameObject level_locked, level_unlocked;
	public Button leaderboard_button;
}
