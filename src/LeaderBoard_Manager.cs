/*
 * Opens Play Games leaderboard screens and posts journey scores, mapping a journey level index to
 * a leaderboard id through Get_Leaderboard_Id. Both display methods first check that the player is
 * signed in. When not, the per-level method starts sign-in and the all-boards method only shows a
 * toast.
 */
using UnityEngine;
using GooglePlayGames;
using UnityEngine.SocialPlatforms;

public class LeaderBoard_Manager : MonoBehaviour
{
    /// <summary>
    /// Static so that level buttons can call it from their click listeners without an instance.
    /// </summary>
    public static void Show_Leaderboard(int level_index)
    {
        if (PlayGamesPlatform.Instance.IsAuthenticated())
        {
            PlayGamesPlatform.Instance.ShowLeaderboardUI(Get_Leaderboard_Id(level_index));

        }
        else
        {
            SignIn.signin();
        }
    }

    public void Show_All_Leaderboards()
    {
        if (PlayGamesPlatform.Instance.IsAuthenticated())
        {
            Social.ShowLeaderboardUI();
        }
        else
        {
            // Creates a toast from the _TOAST prefab in Resources to tell the player that sign-in
            // is needed.
            GameObject caution = Instantiate(Resources.Load("_TOAST") as GameObject);
            caution.GetComponent<Toast>().show_toast("SIGN-IN NEEDED FOR LEADERBOARD", true, 2);
        }
    }

    public static void Post_journey_score(int level_id, long value)
    {
        // Reporting is asynchronous. The callback runs later and only logs the outcome, so a
        // failed post is not retried.
        Social.ReportScore(value, Get_Leaderboard_Id(level_id), (bool result) =>
        {
            if (result)
            {
            Debug.Log("score of " + value + " posted");
            }
            else
            {
            Debug.Log("cannot post score due to some reason");
            }
        });
    }

    /// <summary>
    /// Only indices 0 to 9 have a board; any other index returns "Not found" and logs a warning.
    /// </summary>
    static string Get_Leaderboard_Id(int level_id)
    {
        string id = string.Empty;
        switch (level_id)
        {
            case (0): id = "YOUR_LEADERBOARD_ID_LEAVE";
                break;
            case (1): id = "YOUR_LEADERBOARD_ID_COMFORT";
                break;
            case (2): id = "YOUR_LEADERBOARD_ID_CONTINUANCE";
                break;
            case (3): id = "YOUR_LEADERBOARD_ID_DISTURBANCE";
                break;
            case (4): id = "YOUR_LEADERBOARD_ID_INVASION";
                break;
            case (5): id = "YOUR_LEADERBOARD_ID_TURBULANCE";
                break;
            case (6): id = "YOUR_LEADERBOARD_ID_AGGRESSION";
                break;
            case (7): id = "YOUR_LEADERBOARD_ID_RESISTANCE";
                break;
            case (8): id = "YOUR_LEADERBOARD_ID_TERMINAL";
                break;
            case (9): id = "YOUR_LEADERBOARD_ID_FINAL";
                break;
            default: id = "Not found";
                Debug.LogWarning("leaderboard of level " + level_id + " not found");
                break;
        }
        return id;
    }
}
