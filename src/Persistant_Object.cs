/*
 * Holds game mode, levels, chosen ship, power levels and durations in static fields shared across
 * scenes; the first instance survives scene loads and any later one destroys its own GameObject.
 */
using UnityEngine;

public class Persistant_Object : MonoBehaviour {

	static bool singleton;

	public enum Game_mode
	{
		journey=0,
		survival=1
	}

	public static int journey_level;
	public static int survival_level;

	public static Game_mode game_mode;

	//Allocation
	public static int ship = 4;
	public static int regen_shield_level; 
	public static int backup_shield_level;
	public static int slo_mo_level;
	public static int boost_level;
	//Allocation



	//Values
	public static float regen_shield_time,backup_shield_time,slomo_time,boost_time;



	void Awake()
	{
		if(!singleton)
		{
			singleton = true;
			DontDestroyOnLoad(this);
		}
		else
			Destroy(this.gameObject);
	}
}
