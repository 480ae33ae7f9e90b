/*
 * Runs three single-use power-ups. Each activation needs the power enabled and unused and no other
 * power running, since the shared isActive flag allows only one at a time. An activation marks the
 * power used, starts the progress bar, eases Pause_Menu's time scale limit, sets the camera
 * animator, shows a banner, schedules its own deactivation with Invoke, rearranges the remaining
 * icons and reports to achievements and analytics. Deactivation restores the limit and camera and
 * clears isActive. In journey mode with the persistent object present, durations come from
 * Persistant_Object at Start.
 */
using UnityEngine;
using System.Collections;
using System;

public class Powers : MonoBehaviour {

	[Serializable]
	public class pow
	{
		public int power_ID;
		public RectTransform rectTransform;
		public bool isEnabled;
		public bool isUsed;
		public float time_limit;
	}

	public pow shield,slow_motion,boost;
	

	public RectTransform parent_rectTransform;

	[Header("Common Attributes")]
	public bool isActive;

	public Pause_Menu _pause_menu;

	public Progress_Bar _progress_bar;

	public Animator cam_anim;

	public GameObject slide_your_finger;

	public GoogleAnalyticsV3 _googleAnalytics;

	/// <summary>
	/// Turns off the camera's fisheye, motion blur and banding effects at scene start.
	/// </summary>
	void Awake()
	{
		Camera cam = Camera.main;
		cam.GetComponent<UnityStandardAssets.ImageEffects.Fisheye>().enabled = false;
		cam.GetComponent<UnityStandardAssets.ImageEffects.MotionBlur>().enabled = false;
		cam.GetComponent<Banding_Effect>().enabled = false;
	}

	// Use this for initialization
	void Start () {

		if(GameObject.FindGameObjectWithTag ("Persistant") != null && Persistant_Object.game_mode == Persistant_Object.Game_mode.journey)
		{
			shield.time_limit = Persistant_Object.backup_shield_time;
			slow_motion.time_limit = Persistant_Object.slomo_time;
			boost.time_limit = Persistant_Object.boost_time;
		}

	}

	//Presets here

#region List

	public void Activate_Slowmo()
	{
		if(slow_motion.isEnabled && !slow_motion.isUsed && !isActive)
		{
			slow_motion.isUsed = true;
			
			isActive = true;

			// Slow motion lasts half its time_limit and eases the limit from 1 to 0.5 over about
			// half a second.
			_progress_bar.Run_progress_bar(slow_motion.time_limit/2);
			StartCoroutine(timer_from_to((float value)=> {_pause_menu.time_scale_limit = value;},2f,1f,0.5f));

			cam_anim.SetInteger("Power_ID",slow_motion.power_ID);
			power_enable_animation("SLO-MO ACTIVATED",Color.red);
			Invoke("deactivate_Slowmo",slow_motion.time_limit/2);
			
			StartCoroutine(Allign_Power_icons(0.3f));

			Achievement_Manager.Check_Powers(1);

			_googleAnalytics.LogEvent("PowerUps","Activate","Slow Motion",(long)slow_motion.time_limit);

		}
	}
	void deactivate_Slowmo()
	{
		StartCoroutine(timer_from_to((float value)=> {_pause_menu.time_scale_limit = value;},2f,0.5f,1f));

		cam_anim.SetTrigger("Exit Power");
		cam_anim.SetInteger("Power_ID",-1);

		
		isActive = false;
	}

	public void Activate_Boost()
	{
		if(boost.isEnabled && !boost.isUsed && !isActive)
		{
			isActive = true;
			boost.isUsed = true;
			
			// Boost lasts twice its time_limit, raises the limit to 2 and turns off the player's
			// collision detection.
			_progress_bar.Run_progress_bar(boost.time_limit*2);

			StartCoroutine(timer_from_to((float value)=> {_pause_menu.time_scale_limit = value;},2f,1f,2f));

			GameObject.FindGameObjectWithTag("Player").GetComponent<Player>().no_collision_detection = true;
			
			cam_anim.SetInteger("Power_ID",boost.power_ID);
			GameObject.FindGameObjectWithTag("Player").GetComponent<Animator>().SetTrigger("ship boost enter");
			power_enable_animation("BOOST ACTIVATED",Color.blue);
			Invoke("deactivate_Boost",boost.time_limit*2);
			
			StartCoroutine(Allign_Power_icons(0.3f));
			
			Achievement_Manager.Check_Powers(2);

			_googleAnalytics.LogEvent("PowerUps","Activate","Boost",(long)boost.time_limit);

		}
	}
	void deactivate_Boost()
	{
		StartCoroutine(timer_from_to((float value)=> {_pause_menu.time_scale_limit = value;},2f,2f,1f));

		// Collision detection returns only one second after boost ends, while the limit eases back
		// to 1.
		Invoke("delay_collision_detection",1f);

		cam_anim.SetTrigger("Exit Power");
		cam_anim.SetInteger("Power_ID",-1);

		GameObject.FindGameObjectWithTag("Player").GetComponent<Animator>().SetTrigger("ship boost exit");
		
		isActive = false;
	}

	public void Activate_backup_shield()
	{
		if(shield.isEnabled && !shield.isUsed && !isActive)
		{
			shield.isUsed = true;
			isActive = true;
			
			_progress_bar.Run_progress_bar(shield.time_limit);

			// The ship component handles the shield itself; deactivate_backup_shield checks the
			// ship for null before turning it off.
			GameObject.FindGameObjectWithTag("ship").GetComponent<Ship>().enable_backup_shield();
			power_enable_animation("SHIELD ACTIVATED",Color.green);
			Invoke("deactivate_backup_shield",shield.time_limit);
			
			StartCoroutine(Allign_Power_icons(0.3f));

			Achievement_Manager.Check_Powers(0);

			_googleAnalytics.LogEvent("PowerUps","Activate","Backup Shield",(long)shield.time_limit);

		}
	}
	void deactivate_backup_shield()
	{
		GameObject ship = GameObject.FindGameObjectWithTag("ship");

		if(ship != null)
			StartCoroutine(ship.GetComponent<Ship>().disable_backup_shield());
		
		isActive = false;
	}

	//Presets here

	//Functionality here

	IEnumerator lerp_timescale(float from,float to)
	{
		yield return StartCoroutine(timer_from_to((float value)=> {_pause_menu.time_scale_limit = value;},2f,from,to));
	}

	IEnumerator timer_from_to(Action<float> result,float delta,float from,float to)
	{
		float t =0;

		// t steps by deltaTime times delta, so with 2 the ramp takes about half a second of scaled
		// time. The last call has t just over 1, where Mathf.Lerp clamps, so the final value is
		// exactly to.
		while(t <=1)
		{
			t+=Time.deltaTime*delta;
			result(Mathf.Lerp(from,to,t));
			yield return null;
		}
	}

	void delay_collision_detection()
	{
		GameObject.FindGameObjectWithTag("Player").GetComponent<Player>().no_collision_detection = false;
	}



	IEnumerator Allign_Power_icons(float delay)
	{
		float t =0;
		// Adds fixedDeltaTime once per rendered frame, so the wait is counted in frames: 0.3 with
		// a 0.02 step is 15 frames.
		while(t <delay)
		{
			t+=Time.fixedDeltaTime;
			yield return null;
		}


		// Used icons are hidden and the rest move to fixed slots: the last one left goes to 0
		// degrees, and slow motion takes 30 or 330 when the shield or boost is gone, otherwise
		// staying put.
		if(!slow_motion.isUsed)
		{
			if(shield.isUsed && boost.isUsed)
				StartCoroutine(lerp_angle(slow_motion.rectTransform,0));
			else if(shield.isUsed)
				StartCoroutine(lerp_angle(slow_motion.rectTransform,30));
			else if(boost.isUsed)
				StartCoroutine(lerp_angle(slow_motion.rectTransform,330));
		}
		else
		{
			slow_motion.rectTransform.gameObject.SetActive(false);
		}
		
		if(!shield.isUsed)
		{
			if(slow_motion.isUsed && boost.isUsed)
				StartCoroutine(lerp_angle(shield.rectTransform,0));
			else
			{
				StartCoroutine(lerp_angle(shield.rectTransform,30));
			}
		}
		else
		{
			shield.rectTransform.gameObject.SetActive(false);
		}
		
		if(!boost.isUsed)
		{
			if(shield.isUsed && slow_motion.isUsed)
				StartCoroutine(lerp_angle(boost.rectTransform,0));
			else
			{
				StartCoroutine(lerp_angle(boost.rectTransform,330));
			}
		}
		else
		{
			boost.rectTransform.gameObject.SetActive(false);
		}

	}


	IEnumerator lerp_angle(RectTransform target,float angle)
	{



		float start_angle,child_start_angle;
		float child_angle;

		RectTransform child = target.GetChild(0).GetComponent<RectTransform>();
		
		start_angle = target.localRotation.eulerAngles.z;

		child_start_angle = child.localRotation.eulerAngles.z;

		// The child turns the opposite way, ending at 360 minus the angle, so it stays upright on
		// screen.
		child_angle = (360-angle);

		float t =0;
		while(t < 1)
		{
			t += Time.fixedDeltaTime*2;

			// LerpAngle takes the shorter way around, so moving from 330 to 0 turns 30 degrees
			// rather than 330.
			target.localRotation = Quaternion.Euler(0,0,Mathf.LerpAngle(start_angle,angle,t));

			child.localRotation = Quaternion.Euler(0,0,Mathf.LerpAngle(child_start_angle,child_angle,t));

			yield return null;
		}

		target.localRotation = Quaternion.Euler(0,0,angle);
		child.localRotation = Quaternion.Euler(0,0,child_angle);
	}
#endregion List

	void power_enable_animation(string text,Color color)
	{
		// Finds the banner's children by the names Power activated and circle; both must exist.
		slide_your_finger.transform.Find("Power activated").GetComponent<UnityEngine.UI.Text>().text = text;
		slide_your_finger.transform.Find("circle").GetComponent<UnityEngine.UI.Image>().color = color;
		slide_your_finger.GetComponent<Animator>().SetTrigger("power_enable");
	}

}//Class End
