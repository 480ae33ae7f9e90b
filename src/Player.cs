/*
 * Spawns the selected ship prefab as a child of this object, then each frame slides it
 * horizontally toward the first touch, keeps it inside the camera's horizontal view and pans the
 * engine sound with its screen position. Movement waits until half a second of game time has
 * passed and stops at game over.
 */
using UnityEngine;


public class Player : MonoBehaviour {

	public Transform[] addShip;

	public enum Select_ship
	{
		ship1 = 0,
		ship2 = 1,
		ship3 = 2,
		ship4 = 3,
		ship5 = 4,
		ship6 = 5,
		ship7 = 6,
		ship8 = 7,
		ship9 = 8,
		ship10 = 9,
	}
	public Select_ship select_ship;

	/// <summary>
	/// Seconds of level time that Pause_Menu waits before touch-driven slowing starts.
	/// </summary>
	public static float time_to_leap = 3;

	Transform ship;
	public bool no_collision_detection;
	[Header("Ship Properties")]
	public bool shield;
	[Range(0,10)]
	public float shield_time;

	public Sound_Manger _sound_Manager;

	Camera cam;

	float lerptime;

	float rotation_timer;

	Vector3 next_pos;

	void Awake()
	{

		cam = Camera.main;
		inst_ship();

	}

	void Start()
	{

		if(GameObject.FindGameObjectWithTag ("Persistant") != null && Persistant_Object.game_mode == Persistant_Object.Game_mode.journey)
		{
			shield_time = Persistant_Object.regen_shield_time;
			
		}
		Tutorial.Show_Gameplay_Tutorial();
	}

	public void inst_ship()
	{

		if(GameObject.FindGameObjectWithTag ("Persistant") != null)
		{
			// When the persistent object exists, its ship index wins over the inspector choice.
			ship = Instantiate(addShip[Persistant_Object.ship], transform.position, Quaternion.identity)as Transform;
		}
		else
			ship = Instantiate(addShip[(int)select_ship], transform.position, Quaternion.identity)as Transform;
		
		ship.parent = this.transform;
		
		ship.name = "Ship "+((int)select_ship+1).ToString();
		
		GetComponent<Animator>().Play("Ship Entry",0,0f);
		
	}

	// Update is called once per frame
	void Update () {

		if(!GameOver.IsGameover)
		{
			ship_sound_stero();
			if(ship && Time.time > 0.5f)
			{

				moveship_slide();
				re_position();
			}
		}

	}

	void moveship_slide()
	{

		if(Input.touchCount >0)
		{

			Vector3 start_pos = ship.position;
						Touch touch = Input.touches[0];
			
						// The touch x is projected at this object's screen height and depth, so
						// the ship only moves along one horizontal line.
						Vector3 cam_ws_pos = cam.WorldToScreenPoint(transform.position);
			
						Vector3 to_ws_pos = new Vector3(touch.position.x,cam_ws_pos.y,cam_ws_pos.z);
			
						Vector3 end_pos = cam.ScreenToWorldPoint(to_ws_pos);
			
						// For half a second of held touch, lerptime grows and each frame lerps
						// from the current position, easing in; after that the ship moves at most
						// 0.8 units per frame. Releasing the touch resets the ramp.
						if(lerptime <=1f)
						{
							lerptime +=Time.deltaTime*2;
							ship.position = Vector3.Lerp(start_pos,end_pos,lerptime);
						}
						else
							ship.position = Vector3.MoveTowards(start_pos,end_pos,0.8f);
		}
		else
			lerptime = 0;
	}

	void moveship_mouse()
	{
		if(Input.GetMouseButton(0))
		{
			Vector3 start_pos = ship.position;
			
			Vector3 cam_ws_pos = cam.WorldToScreenPoint(transform.position);
			
			Vector3 to_ws_pos = new Vector3(Input.mousePosition.x,cam_ws_pos.y,cam_ws_pos.z);
			
			Vector3 end_pos = cam.ScreenToWorldPoint(to_ws_pos);
			
			if(lerptime <=1f)
			{
				lerptime +=Time.deltaTime*2;
				ship.position = Vector3.Lerp(start_pos,end_pos,lerptime);
			}
			else
				ship.position = Vector3.MoveTowards(start_pos,end_pos,0.8f);
		}
		else
			lerptime = 0;
	}

	void re_position()
	{

		Vector3 cam_pos = cam.WorldToViewportPoint(ship.position);

		// Snaps back to the left or right edge, viewport x 0 or 1, keeping y and depth.
		if(cam_pos.x <0f)
		{
			ship.position = cam.ViewportToWorldPoint(new Vector3(0,cam_pos.y,cam_pos.z)); 
		}
		if(cam_pos.x >1f)
		{
			ship.position = cam.ViewportToWorldPoint(new Vector3(1,cam_pos.y,cam_pos.z)); 
		}

	}

	void ship_sound_stero()
	{
		float pos = cam.WorldToViewportPoint(ship.position).x;
		
		// Maps viewport x 0..1 to pan -1..1; at x 0.25 the engine plays at -0.5.
		_sound_Manager.ship_engine.panStereo = (pos-0.5f)*2;
	}

}//Class End
