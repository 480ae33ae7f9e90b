/*
 * Moves and guards the player's ship, which sits as a child of a Player object. Each frame it
 * tilts the ship toward its sideways motion. Unless the game is over or the player has collision
 * detection off, it also linecasts through the collision detector points against collision_layer.
 * A hit is absorbed by the backup shield first, then by the main shield, which comes back after
 * shield_time; otherwise the ship is destroyed and game over is called. The use_shield and
 * backup_shield_online flags hold the shield state, and coroutines scale the shield transform and
 * flash the camera's glitch effect.
 */
using UnityEngine;
using System.Collections;

public class Ship : MonoBehaviour
{
    [Header ("Ship Objects")]
    public GameObject body;
    public GameObject left_thrusters;
    public GameObject right_thrusters;
    public GameObject dynamic_light;
    public Transform shield;
    public GameObject backup_shield;
    public ParticleSystem main_thruster;
    public ParticleSystem damage_particles;
    public LayerMask collision_layer;

    [Header ("Collision Detectors")]
    public Transform[] Collision_detector;

    /// <summary>
    /// rotation_timer is only ever incremented, never read.
    /// </summary>
    float rotation_timer;
    /// <summary>
    /// Holds last frame's position, which turn_ship compares with the current one to get the
    /// sideways motion.
    /// </summary>
    Vector3 next_pos;
    Player _player;
    bool use_shield;
    bool backup_shield_online;
    float shield_time;
    
    /// <summary>
    /// One field shared by all detectors, so each linecast runs from the previous detector's point
    /// to this one; the first detector starts from the last detector of the previous frame.
    /// </summary>
    Vector2 old_pos_collision;

    GlitchEffect _glitch_effect;
    Live_Stats _live_stats;
    Sound_Manger _sound_Manager;

    void Awake()
    {
        _glitch_effect = Camera.main.GetComponent<GlitchEffect>();
        _live_stats = GameObject.FindGameObjectWithTag("Live Stats").GetComponent<Live_Stats>();
    }
    void Start()
    {
        _player=transform.parent.GetComponent<Player>();
        use_shield = _player.shield;
        shield_time = _player.shield_time;
        

        old_pos_collision = transform.position;
        backup_shield.SetActive(false);
        GameObject.FindGameObjectWithTag("Theme").GetComponent<Theme>().apply_ship_theme(transform);

        _sound_Manager = _player._sound_Manager;
        if(use_shield)
        {
            // With a starting shield, the shield is blown out and then regrown half a second
            // before the leap time ends, while the camera shakes for the whole leap. use_shield
            // stays false until regenerate_shield sets it back.
            StartCoroutine(shield_destroyed());
            StartCoroutine(regenerate_shield(Player.time_to_leap-0.5f));
            Camera.main.GetComponent<Camera_Vibrate>().Vibrate_for_time(0.5f, Player.time_to_leap);
            use_shield = false;
        }

        _sound_Manager.Start_Ship_Engine_Sound();
    }
    
    void Update()
    {
        turn_ship();

        if(!GameOver.IsGameover)
        {
            // Resets the light to world identity rotation each frame so it does not tilt with the
            // ship.
            dynamic_light.transform.rotation = Quaternion.identity;

            if (!_player.no_collision_detection)
            {
                for (int i = 0; i < Collision_detector.Length; i++)
                {
                    Detect_Collisions(Collision_detector[i]);
                }
            }
        }
    }

    void turn_ship()
    {
        Vector3 current_pos = transform.position;
        // Motion is previous minus current, so moving right gives a negative value. For example, a
        // move of 0.2 units right gives -20, a target tilt of -40 degrees and the left thrusters
        // on; the range from -5 to 5 is a dead zone with both thrusters off.
        float direction = Mathf.Clamp((next_pos - current_pos).x * 100, -60, 60);
        next_pos = transform.position;

        rotation_timer += Time.deltaTime;
        Quaternion q = Quaternion.Euler(0,0,(direction * 2));

        // Slerp at deltaTime*10 eases toward the target tilt over several frames instead of
        // snapping to it.
        transform.rotation = Quaternion.Slerp (transform.rotation, q, Time.deltaTime * 10);

        // adjust thrusters for ship rotation
        main_thruster.startRotation = - transform.rotation.eulerAngles.z * Random.Range(0.017f, 0.018f) ;

        if(direction < -5)
        {
            left_thrusters.SetActive(true);
            right_thrusters.SetActive(false);
        }
        else if(direction > 5)
        {
            right_thrusters.SetActive(true);
            left_thrusters.SetActive(false);
        }
        else
        {
            left_thrusters.SetActive(false);
            right_thrusters.SetActive(false);
        }
    }

    void Detect_Collisions(Transform point)
    {
        RaycastHit2D hit = Physics2D.Linecast(old_pos_collision, point.position, collision_layer);
        if (hit)
        {
            // Disabling the obstacle's collider stops the same obstacle from counting again for
            // the other detectors or on later frames.
            hit.collider.enabled = false;
            if (backup_shield_online)
            {
                damage_particles.Emit(40);
                StartCoroutine(show_glitch(20, 0.15f));
                // The backup shield takes the hit without touching the main shield or the hit
                // counter.
                StartCoroutine(disable_backup_shield());
            }

            else if (use_shield)
            {
                StartCoroutine(shield_destroyed());
                // Shows the shield as offline for shield_time, the same span that
                // regenerate_shield waits.
                _live_stats.Shield_offline_status(shield_time);
                StartCoroutine(regenerate_shield(shield_time));

                int hits = GameStats.get_no_of_hits();
                hits++;
                GameStats.set_no_of_hits(hits);

                Achievement_Manager.Check_No_Of_Hits(hits);

                use_shield = false;
            }

            else
            {
                Destroy(hit.collider.transform.parent.gameObject);
                // Stopping all coroutines first means a pending regenerate_shield can no longer
                // reactivate the shield during the death sequence.
                StopAllCoroutines();
                StartCoroutine(iam_hit());
            }
        }
        old_pos_collision = point.position;
    }

    IEnumerator iam_hit()
    {
        body.SetActive(false);

        int deaths_till_now = GameStats.get_Total_Death();
        deaths_till_now++;
        GameStats.set_Total_Death(deaths_till_now);

        Achievement_Manager.Check_Death_Counter(deaths_till_now);

        _sound_Manager.play_ship_destroy();
        StartCoroutine(show_glitch(5, 0.5f));
        main_thruster.gameObject.SetActive(false);
        shield.gameObject.SetActive(true);
        // A delta of 1/unscaledDeltaTime makes the half-size shrink finish in about one frame.
        StartCoroutine(change_scale(shield, 0.5f, 1/Time.unscaledDeltaTime));

        GameObject.FindGameObjectWithTag("Gameover").GetComponent<GameOver>().gameover(true);
        yield return new WaitForSeconds(1);
        _sound_Manager.Stop_Ship_Engine_Sound();
        
        // Engine sound stops and the ship is removed one second after game over is triggered.
        Destroy(this.gameObject);
    }

    IEnumerator shield_destroyed()
    {
        StartCoroutine(show_glitch(5, 0.2f));
        _sound_Manager.play_shield_offline();
        // Scale grows ×25 over about 1/8 s; regenerate_shield later scales by ×0.04, and 25 × 0.04
        // = 1 restores the original size.
        yield return StartCoroutine(change_scale(shield, 25, 8));
        shield.gameObject.SetActive(false);
    }

    IEnumerator regenerate_shield(float time)
    {
        yield return new WaitForSeconds(time);
        shield.gameObject.SetActive(true);
        _sound_Manager.play_shield_online();
        yield return StartCoroutine(change_scale(shield, 0.04f, 6));
        // The shield only protects again once its regrow animation has finished.
        use_shield = true;
        StartCoroutine(show_glitch(2, 0.2f));
    }

    /// <summary>
    /// t advances by unscaledDeltaTime*delta, so the change takes about 1/delta seconds even when
    /// time is scaled. The target scale is set outright after the loop because t usually overshoots
    /// 1.
    /// </summary>
    IEnumerator change_scale(Transform what, float multiple, float delta)
    {
        float t = 0;
        Vector3 curr_scale = what.localScale;
        Vector3 new_scale = curr_scale * multiple;
        

        while (t <= 1)
        {
            t += Time.unscaledDeltaTime * delta;
            what.localScale = Vector3.Lerp(curr_scale, new_scale, t);
            yield return null;
        }
        what.localScale = curr_scale * multiple;

    }

    //backup shield
    public void enable_backup_shield()
    {
        backup_shield.SetActive(true);
        backup_shield_online = true;
    }
    public IEnumerator disable_backup_shield()
    {
        // Clearing the flag first means hits during the 0.4 s fade-out fall through to the main
        // shield. Powers also loses its progress bar and is marked inactive.
        backup_shield_online = false;
        backup_shield.GetComponent<Animator>().SetTrigger("shield offline");
        Powers p = GameObject.FindGameObjectWithTag("Main Canvas").GetComponent <Powers>();
        p._progress_bar.remove_progress_bar();
        p.isActive = false;
        yield return new WaitForSeconds (0.4f);
        backup_shield.SetActive(false);
    }

    //effect
    IEnumerator show_glitch(float intensity, float time)
    {
        _glitch_effect.enabled = true;
        _glitch_effect.intensity = intensity;
        // Real time is used so the glitch lasts the same span whatever the time scale. If several
        // glitches overlap, the first one to finish turns the effect off.
        float start = Time.realtimeSinceStartup;
        while(Time.realtimeSinceStartup < start + time)
        {
            yield return null;
        }
        _glitch_effect.enabled = false;
    }
}
