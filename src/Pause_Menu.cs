/*
 * Turns lifting the finger into a gradual pause. After the intro delay, each frame with no touch
 * lowers a private time scale toward zero, and a touch raises it back up to time_scale_limit; the
 * result drives Time.timeScale and, if enabled, a camera blur. Update then runs a four-state
 * machine so OnPause and OnResume fire once per transition, while DuringPause and DuringResume run
 * on the frames that follow. Pausing opens the menu, points an arrow at the ship and fades the
 * power labels in, and resuming plays the close animation. Escape toggles an options canvas whose
 * buttons restart, go home or open settings, waiting on unscaled time because the game clock may
 * be stopped.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;

public class Pause_Menu : MonoBehaviour {

	public GameObject menu;
	public GameObject powers;
	public GameObject options_canvas;
	public RectTransform ship_pointer;
	public Text distance_score;

	public bool blur_effect;


	//Values which are directly modifiable to change the functioning of script
	[Range(0f,1f)]
	public float time_scale_limit;
	/// <summary>
	/// Real-seconds rate at which pause() moves time_scale: with 2 and a limit of 1, lifting the
	/// finger stops the game in half a second.
	/// </summary>
	[Range(1f,10f)]
	[Header("Blur Effect")]
	public float delta;
	//Values which are directly modifiable to change the functioning of script

	Transform ship;

	Camera main_camera;

	bool blur_flag;
	float blur_amount;
	
	/// <summary>
	/// Private copy of the time scale that pause() changes and Is_Pause() reads; starting at 1
	/// keeps the game at full speed until the first frame with no touch.
	/// </summary>
	float time_scale = 1f;

	public Blur _blur;

	/// <summary>
	/// Set by OnPause; while true, touching no longer raises time_scale, so the game stays paused
	/// until touch_region_trigger clears it.
	/// </summary>
	bool touch_region_activate;

	RectTransform canvas_transform;

	Animator animator;

	bool options_menu_open;

	public RectTransform[] power_buttons_labels;

	/// <summary>
	/// onPause and onResume last one frame and run the entry methods; whilePause and whileResume
	/// are the states that follow them.
	/// </summary>
	enum Status
	{
		onPause,
		whilePause,
		onResume,
		whileResume
	}

	Status pause_status;

	void Awake()
	{

		main_camera = Camera.main;

		canvas_transform = GetComponent<RectTransform>();

		animator = GetComponent<Animator>();

		// Survival mode shows the menu and hides the power buttons; any other mode shows the
		// powers.
		if(Persistant_Object.game_mode == Persistant_Object.Game_mode.survival)
		{
			menu.SetActive(true);
			powers.SetActive(false);
		}
		else
			powers.SetActive(true);

	}

	// Use this for initialization
	void Start () {

		//Assignment
		pause_status = Status.onResume;

		// The ship may not be spawned yet; Show_pointer looks it up again if this finds nothing.
		if(GameObject.FindGameObjectWithTag ("ship"))
		{
			ship =  GameObject.FindWithTag ("ship").transform;
		}
		//Assignment End


		//Initialization
		if(Application.isEditor && !blur_effect)
			blur_effect = false;
		else
			blur_effect = true;

		// Only inside the editor does the inspector value matter; in a build blur is always on.
		// Strength grows with screen height: at 1080 pixels, sqrt(1080)/4.38 is about 7.5.
		if(blur_effect)
			blur_amount = Mathf.Sqrt(Screen.height)/4.38f;

		if(!menu.activeSelf)
			menu.SetActive(true);

		animator.Play("open menu",-1,0f);

		//Initialization End

	}//Method end

	// Update is called once per frame
	void Update () {

		if(!GameOver.IsGameover)
		{
			// Time is left alone until Player.time_to_leap seconds after the level loads.
			if(Time.timeSinceLevelLoad > Player.time_to_leap)
			{
				pause();

				if(blur_effect)
					bluring(blur_amount);

			}//IF END
			
			if(Is_Pause())
			{
				// Switching a resumed state to onPause makes OnPause run exactly once, on the
				// first frame the scale reaches zero.
				if(pause_status == Status.whileResume || pause_status == Status.onResume)
					pause_status = Status.onPause;
				
				if(pause_status == Status.onPause)
				{
					OnPause();
					pause_status = Status.whilePause;
				}
				else if(pause_status == Status.whilePause)
					DuringPause();
				
			}
			else
			{
				// Likewise, leaving a pause runs OnResume once before DuringResume takes over on
				// later frames.
				if(pause_status == Status.whilePause)
					pause_status = Status.onResume;
				
				if(pause_status == Status.onResume)
				{
					OnResume();
					pause_status = Status.whileResume;
				}
				else if(pause_status == Status.whileResume)
					DuringResume();
				
			}

		}//IF END

	}//Method END

	void OnPause()
	{
		menu.SetActive(true);
		touch_region_activate = true;
		Show_pointer();

		// Starting at one minus the current state's progress lets the open animation pick up where
		// an unfinished close left off: a close that is 30% done starts open at 70%. A finished
		// state past 1 clamps to 0 and plays from the start.
		animator.Play("open menu",-1, Mathf.Clamp01(1-animator.GetCurrentAnimatorStateInfo(0).normalizedTime));

		set_power_button_text_angle();
		// Waits one unscaled second, since scaled time is stopped here.
		StartCoroutine(fade_power_button_text(1f,true));

	}//Method End

	void DuringPause()
	{
		if(Input.GetKeyUp(KeyCode.Escape))
		{
			if(!options_menu_open)
				OpenOptions_Menu();
			else
				CloseOptions_menu();
		}
	}

	void OnResume()
	{
		animator.Play("close menu",-1, Mathf.Clamp01(1-animator.GetCurrentAnimatorStateInfo(0).normalizedTime));

		StartCoroutine(fade_power_button_text(0.1f,false));
	}//Method End

	void DuringResume()
	{
		// The pointer keeps tracking the ship while the menu is still active during the close
		// animation.
		if(menu.activeSelf)
		{
			Show_pointer();
		}
	}

	void Show_pointer()
	{

		if(ship == null)
		{
			ship = GameObject.FindGameObjectWithTag("ship").transform;
		}

		Vector3 pos = main_camera.WorldToViewportPoint(ship.position);
		
		// x is kept between 5% and 95% of the view so the arrow stays on screen; y is not clamped.
		ship_pointer.anchoredPosition = ViewportToCanvasPoint(new Vector2(Mathf.Clamp(pos.x,0.05f,0.95f),
		                                                                  pos.y),canvas_transform);
		
		// Tilts up to 45 degrees toward the side the ship is on: viewport x 0 gives -45, 1 gives
		// 45.
		ship_pointer.eulerAngles = new Vector3(0,0,(pos.x-0.5f)*90);

	}//Method End

	bool Is_Pause()
	{
		if(time_scale <=0)
		{
			return true;
		}
		else
			return false;

	}//Method End

	void pause()
	{
		if(Input.touchCount <1)
		{
			// No touch means the player let go, so the scale falls toward a pause; real time is
			// used because scaled time shrinks as the scale drops.
			time_scale -= Time.unscaledDeltaTime*delta;
		}
		else
		{
			if(!touch_region_activate)
			{
				time_scale += Time.unscaledDeltaTime*delta;
			}//IF END
		}//ELSE END

		// Clamping keeps the scale between a full stop and the current limit, which Powers changes
		// during slow motion and boost.
		time_scale = Mathf.Clamp(time_scale,0f,time_scale_limit);
		Time.timeScale = time_scale;


	}//Method End

	void bluring(float blur)
	{

		// At the limit the blur is off; below it, blur rises as time slows.
		if(time_scale >= time_scale_limit)
			_blur.enabled = false;
		else
		{
			if(!_blur.isActiveAndEnabled)
				_blur.enabled = true;

			// With blur 7.5 and time_scale 0, temp is 7.5, giving a spread of about 0.94 and 7
			// iterations.
			float temp = (1-time_scale)*blur;

			_blur.blurSpread = temp/8f;

			_blur.iterations = (int)temp;

		}

	}//Method End


	public static Vector2 ViewportToCanvasPoint(Vector2 viewport_point, RectTransform canvas_transform)
	{
		// Assumes the element is placed relative to the canvas centre: viewport (0.75, 0.5) on a
		// 1920x1080 canvas gives (480, 0).
		Vector2 canvas_point = new Vector2(canvas_transform.sizeDelta.x*(viewport_point.x-0.5f),
		                                   canvas_transform.sizeDelta.y*(viewport_point.y-0.5f));

		return canvas_point;

	}//Method End

	/// <summary>
	/// Clears the flag set by OnPause so touches can resume the game again.
	/// </summary>
	public void touch_region_trigger()
	{
		touch_region_activate = false;
	}

	public void OpenOptions_Menu()
	{
		// Hides the pause canvas and stops it taking input while the options canvas animates in.
		StartCoroutine(ShowHide_canvas(false));
		options_canvas.GetComponent<Animator>().SetTrigger("show options");
		options_menu_open = true;
	}

	public void CloseOptions_menu()
	{
		StartCoroutine(ShowHide_canvas(true));
		options_canvas.GetComponent<Animator>().SetTrigger("close options");
		options_menu_open = false;
	}

	public void Options_Restart()
	{
		options_canvas.GetComponent<Animator>().SetTrigger("close options");
		StartCoroutine(load_level(UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex,1f));
	}

	public void Options_Home()
	{
		// Set before loading scene 0; being static, it survives the scene change.
		Mainmenu._curr_menu = Mainmenu.Menus.mainmenu;
		options_canvas.GetComponent<Animator>().SetTrigger("close options");
		StartCoroutine(load_level(0,1f));
	}

	public void Options_Settings()
	{
		options_canvas.GetComponent<Animator>().SetTrigger("show settings");
	}
	public void Options_close_Settings()
	{
		options_canvas.GetComponent<Animator>().SetTrigger("close settings");
	}

	IEnumerator ShowHide_canvas(bool show)
	{
		float t = 0;
		CanvasGroup _canvasgroup = GetComponent<CanvasGroup>();

		if(show)
		{
			// Starting at -1 keeps alpha at 0 for half a real second before the double-speed fade
			// in; raycasts are only re-enabled once it finishes.
			t =-1;
			while(t < 1)
			{
				t += Time.unscaledDeltaTime*2;
				_canvasgroup.alpha = (Mathf.Clamp01(t));
				yield return null;
			}
			
			_canvasgroup.alpha = 1;
			_canvasgroup.blocksRaycasts = true;
		}
		else
		{
			t = 1;
			// Input is blocked at once, and the fade out takes a quarter of a real second.
			_canvasgroup.blocksRaycasts = false;
			while(t>0)
			{
				t -= Time.unscaledDeltaTime*4;
				_canvasgroup.alpha = t;
				yield return null;
			}
			_canvasgroup.alpha = 0;
		}
	}

	/// <summary>
	/// Waits on unscaled time so the delay still elapses while time scale is 0, then loads the scene
	/// at normal speed.
	/// </summary>
	IEnumerator load_level(int level,float waitfortime)
	{
		float t = 0;
		while(t < waitfortime)
		{
			t+=Time.unscaledDeltaTime;
			yield return null;
		}
		Time.timeScale = 1;
		UnityEngine.SceneManagement.SceneManager.LoadScene(level);
	}

	void set_power_button_text_angle()
	{
		// Counter-rotates each label by the pointer's angle so the text stays level.
		for(int i=0;i<power_buttons_labels.Length;i++)
			power_buttons_labels[i].localRotation = Quaternion.Euler(0,0,-ship_pointer.eulerAngles.z);

	}

	IEnumerator fade_power_button_text(float after_time,bool fade_in)
	{
		float t =0;
		while(t < after_time)
		{
			t+=Time.unscaledDeltaTime;
			yield return null;
		}
		// Only labels active in the hierarchy get the trigger; Powers deactivates the icons of
		// used powers.
		for(int i =0;i<power_buttons_labels.Length;i++)
		{
			if(fade_in)
			{
				if(power_buttons_labels[i].gameObject.activeInHierarchy)
					power_buttons_labels[i].GetComponent<Animator>().SetTrigger("show");
			}
			else
			{
				if(power_buttons_labels[i].gameObject.activeInHierarchy)
					power_buttons_labels[i].GetComponent<Animator>().SetTrigger("hide");
			}
			
		}
	}

}//Class End
