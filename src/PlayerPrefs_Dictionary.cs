/*
 * Maps readable setting names to fixed lookup strings, filled once by the static constructor
 * before first use.
 */
using UnityEngine;
using System.Collections.Generic;

public class PlayerPrefs_Dictionary : MonoBehaviour {

	public static Dictionary<string,string> dictionary = new Dictionary<string,string>();

	/// <summary>
	/// Add throws on a repeated name, so each key may appear only once here.
	/// </summary>
	static PlayerPrefs_Dictionary () {

		dictionary.Add("Regen_Shield_Level","189qaboyl8");
		dictionary.Add("Backup_Shield_Level","jFUN2kUraL");
		dictionary.Add("Slo_mo_Level","lWnfFz8tHc");
		dictionary.Add("Boost_Level","eSr9rLv5E8");
		 
		dictionary.Add("Credits","hCp9LvkHlY");
		
		dictionary.Add("Journey_Score","KPGAsgpkZz");
		
		dictionary.Add("Survival_CurrLevel_Score","9lRU9NbqeQ");
		dictionary.Add("Survival_CurrLevel","lR271KqLm2");
		dictionary.Add("Journey_Unlocked_Upto","vD8epiC0HG");
		
		dictionary.Add("Total_Distance","ZxDvacZm6P");
		dictionary.Add("Total_Deaths","ojUwGXMQob");

	}

	/// <summary>
	/// An unknown name logs an error and returns an empty string instead of throwing.
	/// </summary>
	public static string GetValue(string key)
	{

		string value;
		if(dictionary.TryGetValue(key, out value))
			return value;

		else 
		{
			Debug.LogError("value not found of the key "+key);
			return string.Empty;
		}


	}

}
