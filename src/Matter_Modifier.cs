using UnityEngine;

public class Matter_Modifier : MonoBehaviour {

	/// <summary>
	/// Static values written by the instantiators and read by every spawned piece.
	/// </summary>
	public static float instantiated_distance; //TRANSFORM for speed and structure of matter, to move up and down
	public static float speed;//speed is reused variable...
	/// <summary>
	/// Used as an index into per-piece arrays; the level data limits it to 0 to 3.
	/// </summary>
	public static int matter_level; //matter_level for applying vector formulaes...

}
