/*
 * Drives a rating prompt: each button stores the choice in the game_rated preference, logs it if
 * an object named GAv3 with analytics exists, and destroys the dialog; show_rate_game decides
 * whether to show it.
 */
using UnityEngine;

public class Rate_Game : MonoBehaviour {

	GoogleAnalyticsV3 _googleAnalytics;

	// Use this for initialization
	void Awake () {

		GameObject analytics_object = GameObject.Find("GAv3");
		if(analytics_object != null)
			_googleAnalytics = analytics_object.GetComponent<GoogleAnalyticsV3>();
	
	}

	void Start()
	{
		if(_googleAnalytics!=null)
		{
			_googleAnalytics.LogScreen("Rating Game");
			_googleAnalytics.LogEvent("Rating","Asked","For Rating",0);
		}
	}

	public void Rate_Now()
	{
		PlayerPrefs.SetInt("game_rated",1);

		if(_googleAnalytics!=null)
			_googleAnalytics.LogEvent("Rating","Rate Now","Rate Now",1);


		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.app");

		close_dialog();
		
	}

	public void Never_Rate()
	{
		PlayerPrefs.SetInt("game_rated",-1);

		if(_googleAnalytics!=null)
			_googleAnalytics.LogEvent("Rating","Never","Never",-1);

		close_dialog();

	}

	public void Rate_Later()
	{
		PlayerPrefs.SetInt("game_rated",0);
		// Rate later keeps game_rated at 0 and pushes the launch threshold back by three more
		// launches each time.
		PlayerPrefs.SetInt("game_rate_launch_extend",PlayerPrefs.GetInt ("game_rate_launch_extend",0) + 3);

		if(_googleAnalytics!=null)
			_googleAnalytics.LogEvent("Rating","Rate Later","Rate Later",PlayerPrefs.GetInt ("game_rate_launch_extend",0));


		close_dialog();
	}

	void close_dialog()
	{
		Destroy(this.gameObject);
	}



	public static bool show_rate_game(int after_game_launches,int after_games_played,int after_distance_travelled)
	{
		// Only an unanswered or postponed prompt can show. With after_game_launches 5 and one
		// postpone, the launch count must exceed 8, and games played and total distance must reach
		// their thresholds.
		if(PlayerPrefs.GetInt("game_rated",0)==0)
		{
			if(GameStats.get_Game_Launch_Counter()  > after_game_launches + PlayerPrefs.GetInt ("game_rate_launch_extend",0))
			{
				if(GameStats.get_total_games_played() >=after_games_played && (int)GameStats.get_Total_Distance() >= after_distance_travelled)
					return true;
				else
					return false;
			}
			else
				return false;
		}
		else
			return false;
	}

}//Class End
