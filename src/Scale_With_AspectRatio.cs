/*
 * Scales this rect uniformly by 1 minus half the gap between relative_to and height/width at
 * start: a 16:9 portrait screen keeps scale 1, and a 4:3 one gets about 0.78.
 */
using UnityEngine;

[ExecuteInEditMode]
public class Scale_With_AspectRatio : MonoBehaviour {
	
	
	[Range(1f,2f)]
	public float relative_to = 1.777778f;
	// Use this for initialization
	void Start () {
	
		float temp = (float)Screen.height/Screen.width;
		
		float scale =(relative_to-temp)/2;
		
		Vector3 vec =new Vector3(1f -scale ,1f-scale,1f-scale );
		
		GetComponent<RectTransform>().localScale = vec;
	}
	

}
