using UnityEngine;

/// <summary>
/// One background effect object shown per level (Pattern_Squares is one); the others are hidden.
/// </summary>
public class Background_Effects : MonoBehaviour {

	public GameObject[] effects;

	public void change_effect(int level)
	{
		for(int i = 0; i < effects.Length; i++)
			effects[i].SetActive(i == level % effects.Length);
	}
}
