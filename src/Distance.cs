using UnityEngine;

/// <summary>
/// Metres travelled this game; counts from the end of the leap until the game is over.
/// </summary>
public class Distance : MonoBehaviour {

	public static float distance;

	void Awake()
	{
		distance = 0;
	}

	void Update()
	{
		if(!GameOver.IsGameover && Time.timeSinceLevelLoad > Player.time_to_leap)
			distance += Matter_Modifier.speed * Time.deltaTime;
	}
}
