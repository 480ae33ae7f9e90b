/*
 * Adds an optional side-to-side sweep across the screen and a constant spin to a spawned object,
 * with speeds picked by Matter_Modifier.matter_level. Start seeds a random sweep phase, a random
 * starting angle and a spin direction, then Update advances each enabled effect every frame.
 */
using UnityEngine;

public class Matter_Properties : MonoBehaviour {

	
	public bool ping_pong_mode;
	public float ping_pong_range;
	public float[] ping_pong_speed;//as the level increases speed should increase too
	public bool rotation_mode;
	public float[] rotation_speed;
	public float random_upscale;
	//timers
	float pingpong_timer;
	float rotation_timer;

	//modifier
	Camera cam;
	float rotationV;

	void Start () {
		
		cam = Camera.main;

		if (ping_pong_mode){
			
			pingpong_timer = Random.Range(0f,1.6f);
		}


		if (rotation_mode){
			transform.rotation = Quaternion.AngleAxis(Random.Range(0,180),Vector3.forward);
			// The sign is randomly -1 or 1; the size is the level speed plus up to random_upscale.
			rotationV = (Random.value > 0.5f ? -1 : 1) * (rotation_speed[Matter_Modifier.matter_level] + (Random.value * random_upscale));
		}
	}
	
	void Update () {

		if (ping_pong_mode )
			pingpong();

		if (rotation_mode)
			rotation();
	}//update method...

	void pingpong(){
		pingpong_timer += Time.deltaTime * ping_pong_speed[Matter_Modifier.matter_level];
		Vector3 viewport_position = cam.WorldToViewportPoint (transform.position);
		// PingPong gives 0 to range, and adding (1-range)/2 centres it: range 0.6 sweeps viewport
		// x from 0.2 to 0.8.
		transform.position = cam.ViewportToWorldPoint(new Vector3(Mathf.PingPong(pingpong_timer, ping_pong_range) + ((1-ping_pong_range)/2),viewport_position.y,viewport_position.z));

	}
	void rotation(){
		
		rotation_timer = Time.deltaTime * rotationV;
		transform.Rotate(0,0,rotation_timer);
	}

}//class...END
