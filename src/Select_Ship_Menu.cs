/*
 * Drives the ship-select screen: it shows the player's credits, loads each power-up's saved level
 * into its slider and derived values, and handles buying upgrades and starting the game. Saved
 * levels are read through EncryptedPlayerPrefs, turned into values from each PowerUps entry's
 * table and copied into Persistant_Object for use elsewhere. A purchase deducts credits, saves the
 * new level and reruns the whole refresh so sliders and upgrade signs match the new balance. Menu,
 * dialog and fade transitions run as coroutines that drive the Animator and set
 * Mainmenu._curr_menu.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Select_Ship_Menu : MonoBehaviour {

	[System.Serializable]
	public class PowerUps
	{
		public string name;
		
		public Button button;

		public Slider slider;

		public GameObject upgrade_available_sign;

		/// <summary>
		/// values is indexed by this level, so it needs an entry for each level reached (six for
		/// level 5).
		/// </summary>
		[Range(0,5)] public int curr_level;

		public float[] values;

		public float curr_value;

		public float next_value;

		/// <summary>
		/// Entry N is the cost of going from level N to N+1; a level at or beyond the array length
		/// counts as maxed.
		/// </summary>
		public int[] Upgrade_credits;
	}

	public Menu_Horizontal_Rect _menu_hor_rect;

	public Ship_Upgrade_Dialog _ship_upgrade_dialog;

	public GameObject upgrade_dialog;

	public Text credits_value;

	public Mainmenu _mainmenu;

	public GameObject upgrade_avail_circle;

	/// <summary>
	/// Refreshed every frame from the scroller, so StartGame saves whichever ship is currently on
	/// screen.
	/// </summary>
	private int curr_ship_selected;

	private Animator animator;

	int Credits;

	/// <summary>
	/// Set while refreshing power-ups if any upgrade is affordable; Start reads it afterwards to
	/// decide whether to flash the hint circle.
	/// </summary>
	bool show_toast = false;

	public PowerUps[] powers;
	public GoogleAnalyticsV3 _googleAnalytics;

	private void Awake()
	{
		// Cached in Awake because OnEnable, which runs before Start, already uses the animator.
		animator = GetComponent<Animator>();
	}

	void Start () {
		// Credits must be loaded first, because the refresh below compares each upgrade cost
		// against them.
		UpdateCredits();
		UpdateAllPowerups();
		upgrade_dialog.SetActive(false);
		_menu_hor_rect.Set_Custom_Screen(GameStats.get_ship());
		
		if(show_toast)
		{
			StartCoroutine(show_upgrade_avail_circle(0.5f));
			StartCoroutine(hide_upgrade_avail_circle(2.0f));
		}
	}

	void OnEnable()
	{
		animator.SetTrigger("enter menu");
		// Speed 4 makes the fade-in last about a quarter of a real second.
		StartCoroutine(fade_canvas(GetComponent<CanvasGroup>(),1.0f,4.0f));
		

	}

	void Update () {
		curr_ship_selected = _menu_hor_rect._currentScreen;
		
		
	}

	public void UpdateCredits()
	{
		Credits = GameStats.get_credits();
		credits_value.text = Credits.ToString();
	}

	public void UpdateRegenShieldValues()
	{
		int RegenShieldLevel = EncryptedPlayerPrefs.GetInt(PlayerPrefs_Dictionary.GetValue("Regen_Shield_Level"),0);
		Update_power_value(0,RegenShieldLevel);

		Persistant_Object.regen_shield_time = powers[0].curr_value;
	}


	public void UpdateBackupShieldValues()
	{
		int BackupShieldLevel = EncryptedPlayerPrefs.GetInt(PlayerPrefs_Dictionary.GetValue("Backup_Shield_Level"),0);
		Update_power_value(1,BackupShieldLevel);

		Persistant_Object.backup_shield_time = powers[1].curr_value;
	}

	public void UpdateSlomoValues()
	{
		int SlomoLevel = EncryptedPlayerPrefs.GetInt(PlayerPrefs_Dictionary.GetValue("Slo_mo_Level"),0);
		Update_power_value(2,SlomoLevel);

		Persistant_Object.slomo_time = powers[2].curr_value;
	}


	public void UpdateBoostValues()
	{
		int BoostLevel = EncryptedPlayerPrefs.GetInt(PlayerPrefs_Dictionary.GetValue("Boost_Level"),0);
		Update_power_value(3,BoostLevel);

		Persistant_Object.boost_time = powers[3].curr_value;
	}

	void UpdateAllPowerups() // call at startup once credits are loaded
	{
		UpdateRegenShieldValues();

		UpdateBackupShieldValues();

		UpdateSlomoValues();

		UpdateBoostValues();
	}

	void Update_power_value(int powerup_index, int curr_level)
	{
		powers[powerup_index].curr_level = curr_level;
		powers[powerup_index].slider.value = curr_level;
		// Example: values {2,3,4,5,6,7} at level 1 gives curr_value 3 and next_value 4; at level 5
		// next_value is left unchanged.
		powers[powerup_index].curr_value = powers[powerup_index].values[curr_level];

		if(curr_level<5)
		{
			powers[powerup_index].next_value = powers[powerup_index].values[curr_level+1];
		}
		Show_upgrade_available_sign(powerup_index);
		
	}

	/// <summary>
	/// Saves level plus one under the key for the index and logs an analytics event; an index
	/// outside 0 to 3 saves nothing but still refreshes.
	/// </summary>
	void set_power_upgrade(int powerup_index, int powerup_curr_level)  // called when upgrading powerup
	{
		if(powerup_index == 0)
		{
			EncryptedPlayerPrefs.SetInt(PlayerPrefs_Dictionary.GetValue("Regen_Shield_Level"), powerup_curr_level+1); 
			_googleAnalytics.LogEvent("PowerUps", "Upgrade", "Regenerative Shield", powerup_curr_level+1);
		}
		if(powerup_index == 1)
		{
			EncryptedPlayerPrefs.SetInt(PlayerPrefs_Dictionary.GetValue("Backup_Shield_Level"), powerup_curr_level+1);
			_googleAnalytics.LogEvent("PowerUps", "Upgrade", "Backup Shield", powerup_curr_level+1);
		}
		if(powerup_index == 2)
		{
			EncryptedPlayerPrefs.SetInt(PlayerPrefs_Dictionary.GetValue("Slo_mo_Level"), powerup_curr_level+1);
			_googleAnalytics.LogEvent("PowerUps", "Upgrade", "Slow Motion", powerup_curr_level+1);
		}
		if(powerup_index == 3)
		{
			EncryptedPlayerPrefs.SetInt(PlayerPrefs_Dictionary.GetValue("Boost_Level"), powerup_curr_level+1);
			_googleAnalytics.LogEvent("PowerUps", "Upgrade", "Boost", powerup_curr_level+1);
		}
			
		UpdateAllPowerups();
	}

	void Show_upgrade_available_sign(int power_index)
	{
		int credits = Credits;
		

		// Example: Upgrade_credits {100,250} at level 1 with 300 credits shows the sign (250 ≤
		// 300); at level 2 the sign is hidden.
		if(powers[power_index].curr_level < powers[power_index].Upgrade_credits.Length)
		{
			int credits_needed = powers[power_index].Upgrade_credits[powers[power_index].curr_level];

			if(credits_needed <= credits)
			{
				Debug.Log(powers[power_index].name + " :  curr_level : " + powers[power_index].curr_level +" credits needed : "+credits_needed);
				powers[power_index].upgrade_available_sign.SetActive(true);

				show_toast = true;
			}
			else
			{
				
				powers[power_index].upgrade_available_sign.SetActive(false);
			}
		}
		else
		{
			
			powers[power_index].upgrade_available_sign.SetActive(false);
		}
	}

	IEnumerator show_upgrade_avail_circle(float after_time)
	{
		yield return new WaitForSeconds(after_time);

		upgrade_avail_circle.SetActive(true);
	}

	IEnumerator hide_upgrade_avail_circle(float after_time)
	{
		yield return new WaitForSeconds(after_time);
		if(upgrade_avail_circle.activeSelf == true)
		{
			upgrade_avail_circle.GetComponent<Animator>().SetTrigger("hide");
			// Leaves time for the hide animation to play before the circle is switched off.
			yield return new WaitForSeconds(0.66f);
			upgrade_avail_circle.SetActive(false);
		}
	}

	// dialog events

	public void Use_credits() // pressed upgrade button
	{
		int credits = Credits;

		int powerup_index = _ship_upgrade_dialog.powerup_index;

		int powerup_curr_level = powers[powerup_index].curr_level;

		if(powerup_curr_level < powers[powerup_index].Upgrade_credits.Length)
		{
			int credits_needed = powers[powerup_index].Upgrade_credits[powerup_curr_level];

			if(credits >= credits_needed)
			{

				// Example: 300 credits and a cost of 250 store 50.
				EncryptedPlayerPrefs.SetInt(PlayerPrefs_Dictionary.GetValue("Credits"),credits - credits_needed );
				// Refreshing Credits before the upgrade makes the following power-up refresh judge
				// the signs against the reduced balance.
				UpdateCredits();

				set_power_upgrade(powerup_index,powerup_curr_level);
				CloseUpgradeDialog();
			}
			else
			{
				Handheld.Vibrate();
				_ship_upgrade_dialog.Show_not_enough_credits();
				Debug.Log("not enough credits");
			}
		}
		else
		{
			CloseUpgradeDialog();
		}
	}

	IEnumerator load_level()
	{
		CC_FastVignette vign = Camera.main.GetComponent<CC_FastVignette>();
		vign.enabled = true;
		vign.darkness = 0;
		

		// Darkness rises from 0 to 100 in steps of 2, one step per frame, so the ramp takes 51
		// frames before the pause and scene load.
		for(int i = 0; i<= 100; i+= 2)
		{
			vign.darkness = i;
			yield return null;
		}
			

		

		yield return new WaitForSeconds(0.5f);
		SceneManager.LoadScene(1);



	}

	public void GoBack()
	{
		StartCoroutine(exit_menu());
	}

	IEnumerator exit_menu()
	{

		animator.SetTrigger("exit menu");

		Mainmenu._curr_menu = Mainmenu.Menus.journey_menu;

		// A fade to 0 deactivates this menu's GameObject when it completes.
		yield return StartCoroutine(fade_canvas(GetComponent<CanvasGroup>(),0.0f,4.0f));

		
	}

	public void StartGame()
	{

		Persistant_Object.ship = curr_ship_selected; 

		GameStats.set_ship(Persistant_Object.ship);

		StartCoroutine(load_level());
	}

	public void OpenUpgradeDialog(int power_id)
	{
		upgrade_dialog.SetActive(true);
		_ship_upgrade_dialog.show_dialog_box(power_id);

		animator.SetTrigger("show dialog");
		Mainmenu._curr_menu = Mainmenu.Menus.ship_upgrade_menu;
	}

	public void CloseUpgradeDialog()
	{
		StartCoroutine(exit_upgrade_dialog());
	}

	IEnumerator exit_upgrade_dialog()
	{

		animator.SetTrigger("hide dialog");

		yield return new WaitForSeconds(0.5f);

		upgrade_dialog.SetActive(false);

		Mainmenu._curr_menu = Mainmenu.Menus.ship_select_menu;
	}

	IEnumerator fade_canvas(CanvasGroup canvasgroup , float fade_to, float speed)
	{
		float t = 0;
		float start_value = 1;
		// Fading in starts from alpha 0 and activates the object first; any other target starts
		// from alpha 1.
		if(fade_to >= 1.0f)
		{
			start_value = 0;
			canvasgroup.gameObject.SetActive(true);
		}

		while(t<1)
		{
			// Unscaled time keeps the fade pace independent of Time.timeScale; Mathf.Lerp clamps
			// t, so overshooting 1 on the last frame lands exactly on fade_to.
			t += Time.unscaledDeltaTime* speed;

			canvasgroup.alpha = Mathf.Lerp(start_value,fade_to,t);

			yield return null;
		}
		if(fade_to <= 0.0f)
		{
			canvasgroup.gameObject.SetActive(false);
		}
	}
}
