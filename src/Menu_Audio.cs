/*
 * Loads the sound and music flags from PlayerPrefs into static fields that other scripts can read,
 * shows them on the toggles and labels, and saves them again when a toggle changes. Each play
 * method plays its clip only while sound is on.
 */
using UnityEngine;
using UnityEngine.UI;

public class Menu_Audio : MonoBehaviour {

	public Toggle audio_toggle, music_toggle;
	public Text audio_text,music_text; 
	public AudioClip button_click_audio,slide_audio,toggle_audio,back_button_audio;
	public AudioClip show_upgrade_audio;
	public AudioClip horzontal_rect_audio;
	public static bool isAudio,isMusic;
	AudioSource audiosource;

	// Use this for initialization
	void Awake () {
		audiosource = GetComponent<AudioSource>();
		
		// A missing key reads as 1, so both flags start on.
		isAudio = PlayerPrefs.GetInt("isAudio",1) > 0? true : false;
		isMusic = PlayerPrefs.GetInt("isMusic",1) > 0 ? true : false;
		
		audio_toggle.isOn = isAudio;
		music_toggle.isOn = isMusic;
		
		update_labels();

	}

	/// <summary>
	/// The size tag is Unity rich text and enlarges only the ON or OFF word.
	/// </summary>
	public void update_labels(){
		
		if (isAudio)
			audio_text.text = "AUDIO <SIZE=26>ON</SIZE>";
		else 
			audio_text.text = "AUDIO <SIZE=26>OFF</SIZE>";

		
		if (isMusic)
			music_text.text = "MUSIC <SIZE=26>ON</SIZE>";
		else 
			music_text.text = "MUSIC <SIZE=26>OFF</SIZE>";
	}


	//AUDIO/SLIDER
	public void audio_toggle_value(bool is_audio){
		isAudio = is_audio;
		update_labels();

		// The flag is saved as 1 or 0 to match the greater-than-zero check in Awake.
		PlayerPrefs.SetInt("isAudio",is_audio ? 1 : 0);
	}//AUDIO

	//AUDIO/SLIDER
	public void music_toggle_value(bool is_music){
		isMusic = is_music;
		update_labels();

		PlayerPrefs.SetInt("isMusic",is_music ? 1 : 0);
	}//AUDIO


	public void Play_button_click(){
		if (isAudio)
			audiosource.PlayOneShot(button_click_audio,1f);
	}
	public void Play_back_button_click(){
		if (isAudio)
			audiosource.PlayOneShot(back_button_audio,1f);
	}

	//AUDIO/SLIDER
	public void Play_slide_press(){
		if (isAudio)
			audiosource.PlayOneShot(slide_audio,1f);
	}//AUDIO
	
	public void Play_toggle_press(){
		if (isAudio)
			audiosource.PlayOneShot(toggle_audio,1f);
}

	//AUDIO/SCROLLER_BUTTON
	public void Play_upgrade_click(){
		if (isAudio)
			audiosource.PlayOneShot(show_upgrade_audio,1f);
	}//AUDIO


	//AUDIO/SCROLLER
	public void play_horizontal_scroll_rect_sound(){
		// This clip plays at 0.2 volume, while every other clip here plays at 1.
		if (isAudio)
			audiosource.PlayOneShot(horzontal_rect_audio,0.2f);
	}//AUDIO




}//class
