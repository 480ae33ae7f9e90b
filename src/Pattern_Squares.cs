using UnityEngine;

public class Pattern_Squares : MonoBehaviour {

	public Transform square;
	private Animator[] animator;

	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Turns 60 degrees per second about z, whatever the frame rate.
		transform.Rotate(Vector3.forward,60f*Time.deltaTime);
	}
}
