/*
 * Refreshes the stats dialog from GameStats each time it is enabled, so it shows the latest
 * totals. Play time is turned into hours, minutes and seconds.
 */
using UnityEngine;
using UnityEngine.UI;

public class Show_Stats : MonoBehaviour
{
 public Text games_played_text;
    public Text time_played_text;
    public Text distance_travelled_text;
    public Text total_deaths_text;
    public Text total_hits_text;
    public Text launch_counter_text;
    
    void OnEnable()
    {
        games_played_text.text = GameStats.get_total_games_played().ToString();
        time_played_text.text = sec_to_time(GameStats.get_total_time_played());
        // The "00" format rounds and pads to at least two digits, so 5 shows as "05m" and 7.6 as
        // "08m".
        distance_travelled_text.text = GameStats.get_Total_Distance().ToString("00") + "m";
        total_deaths_text.text = GameStats.get_Total_Death().ToString();
        total_hits_text.text = GameStats.get_no_of_hits().ToString();
        launch_counter_text.text = GameStats.get_Game_Launch_Counter().ToString();
    }

    string sec_to_time(float secs)
    {
        System.TimeSpan t = System.TimeSpan.FromSeconds(secs);
        // Hours count the full days too, so 90000 seconds (25 h) shows as 25h:00m:00s.
        return string.Format("{0:D2}h:{1:D2}m:{2:D2}s", (int)t.TotalHours, t.Minutes, t.Seconds);
    }

}
