using UnityEngine;

/// <summary>
/// Reports each achievement that a count, or the first use of a power, has reached.
/// </summary>
public class Achievement_Manager : MonoBehaviour {

	public static void Check_No_Of_Hits(int hits)
	{
		if(hits >= 1)
			report("YOUR_ACHIEVEMENT_ID_FIRST_HIT");
		if(hits >= 100)
			report("YOUR_ACHIEVEMENT_ID_100_HITS");
	}

	public static void Check_Death_Counter(int deaths)
	{
		if(deaths >= 1)
			report("YOUR_ACHIEVEMENT_ID_FIRST_DEATH");
		if(deaths >= 50)
			report("YOUR_ACHIEVEMENT_ID_50_DEATHS");
	}

	//0 backup shield, 1 slow motion, 2 boost
	public static void Check_Powers(int power_id)
	{
		string[] ids = { "YOUR_ACHIEVEMENT_ID_BACKUP_SHIELD", "YOUR_ACHIEVEMENT_ID_SLOW_MOTION", "YOUR_ACHIEVEMENT_ID_BOOST" };
		report(ids[power_id]);
	}

	public static void Check_Game_Launch_Counter()
	{
		if(GameStats.get_Game_Launch_Counter() >= 10)
			report("YOUR_ACHIEVEMENT_ID_10_LAUNCHES");
	}

	static void report(string id)
	{
		Social.ReportProgress(id, 100.0, (bool result) =>
		{
			if(!result)
				Debug.Log("cannot report achievement " + id);
		});
	}
}
