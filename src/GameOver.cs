using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Ends the game once: saves the stats, best distances, unlocks and credits, then shows the panel.
/// </summary>
public class GameOver : MonoBehaviour {

	public static bool IsGameover;

	public GameObject panel;
	public Text gameover_text;
	public Matter_Instantiator _matter_instantiator;

	void Awake()
	{
		IsGameover = false;
		panel.SetActive(false);
	}

	/// <summary>
	/// ship_destroyed is false when a survival level's distance was survived.
	/// </summary>
	public void gameover(bool ship_destroyed)
	{
		if(IsGameover)
			return;
		IsGameover = true;

		float distance = Distance.distance;
		GameStats.set_total_games_played(GameStats.get_total_games_played() + 1);
		GameStats.set_total_time_played(GameStats.get_total_time_played() + Time.timeSinceLevelLoad);
		GameStats.set_Total_Distance(GameStats.get_Total_Distance() + distance);
		//one credit per 10 m
		GameStats.set_credits(GameStats.get_credits() + (int)(distance / 10));

		if(Persistant_Object.game_mode == Persistant_Object.Game_mode.journey)
		{
			int start_level = Persistant_Object.journey_level;
			if(distance > GameStats.get_Journey_Score(start_level))
				GameStats.set_Journey_Score(start_level, distance);
			LeaderBoard_Manager.Post_journey_score(start_level, (long)GameStats.get_Journey_Score(start_level));

			if(_matter_instantiator.Level > GameStats.get_Journey_Unlocked_Upto_Level())
				GameStats.set_Journey_Unlocked_Upto_Level(_matter_instantiator.Level);
		}
		else if(Persistant_Object.survival_level == GameStats.get_Survival_CurrLevel())
		{
			if(!ship_destroyed)
			{
				GameStats.set_Survival_CurrLevel(Persistant_Object.survival_level + 1);
				GameStats.set_Survival_CurrLevel_Score(0);
			}
			else if(distance > GameStats.get_Survival_CurrLevel_Score())
				GameStats.set_Survival_CurrLevel_Score(distance);
		}

		panel.SetActive(true);
		//as the mode's menu shows its best: the journey menu drops the fraction, the survival menu rounds
		float shown = Persistant_Object.game_mode == Persistant_Object.Game_mode.journey ? (int)distance : distance;
		gameover_text.text = (ship_destroyed ? "SHIP DESTROYED" : "LEVEL SURVIVED") + "\n" + shown.ToString("0000") + " M";
	}
}
