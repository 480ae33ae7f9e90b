using UnityEngine;

/// <summary>
/// length is added to the spawn gap in journey mode.
/// </summary>
public class Matter_Stats : MonoBehaviour {
	
	//the length of the matter...
	public float length;

}
