/*
 * Plays the ship's sounds: an engine loop on one source and one-shot clips on another. Every play
 * call except ship_audio_toggle is skipped while Menu_Audio.isAudio is false.
 */
using UnityEngine;

public class Sound_Manger : MonoBehaviour
{
    public AudioSource ship_engine;
    public AudioSource ship_sounds;
    
    //ship sounds
    [Header("Audio Clips")]
    public AudioClip shield_offline;
    public AudioClip shield_online;
    public AudioClip ship_destroyed;

    public void Start_Ship_Engine_Sound()
    {
        if(Menu_Audio.isAudio)
            ship_engine.Play();
    }

    public void Stop_Ship_Engine_Sound()
    {
        // Stopping does not check the audio flag, so the engine can still be silenced after sound
        // has been turned off.
        if(ship_engine.isPlaying)
            ship_engine.Stop();
    }
    
    public void play_shield_offline()
    {
        if(Menu_Audio.isAudio)
            ship_sounds.PlayOneShot(shield_offline, 1);
    }

    public void play_shield_online()
    {
        if(Menu_Audio.isAudio)
            ship_sounds.PlayOneShot(shield_online, 1);
    }

    public void play_ship_destroy()
    {
        if(Menu_Audio.isAudio)
            ship_sounds.PlayOneShot(ship_destroyed, 1);
    }

    /// <summary>
    /// Unlike the other methods, this one ignores Menu_Audio.isAudio and follows only its argument.
    /// </summary>
    public void ship_audio_toggle(bool is_ship_audio)
    {
        if (is_ship_audio)
        {
            ship_engine.Play();            
        }
        else
        {
            ship_engine.Stop();
        }
    }

    void Update()
    {
        // Ties pitch to time scale, so a timeScale of 0.5 halves the engine pitch during slow
        // motion.
        ship_engine.pitch = Time.timeScale;
    }
}
