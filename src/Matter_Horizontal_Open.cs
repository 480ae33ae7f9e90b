/*
 * Starts this object's opening animation once, when the tagged ship comes within the level's
 * activate distance below it.
 */
using UnityEngine;

public class Matter_Horizontal_Open : MonoBehaviour
{

    [Range(0f, 20f)]
    public float[] activate_distance;

    [Range(0f, 5f)]
    public float[] speed_multiplier;

    Transform ship;
    Animator anim;
    /// <summary>
    /// Set when the animation fires, so it never triggers again.
    /// </summary>
    bool once;
    // Use this for initialization
    void Start()
    {
        if(GameObject.FindGameObjectWithTag("ship"))
            ship = GameObject.FindGameObjectWithTag("ship").transform;

        anim = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        if (!once)
        {
            if (ship != null)
            {
                float distance = transform.position.y - ship.position.y ;
                if (distance <= activate_distance[Matter_Modifier.matter_level])
                {
                    once = true;
                    // Animation speed grows with game speed above 10. Speed 25 gives the
                    // multiplier times 2.5, any speed of 10 or less gives the multiplier times 1,
                    // and the factor is capped at 10.
                    anim.speed = speed_multiplier[Matter_Modifier.matter_level] * (Mathf.Clamp(Matter_Modifier.speed / 10f, 1f, 10f));
                    anim.SetTrigger("play");
                    anim.SetFloat("random", Random.value);
                    anim.SetFloat("position", Camera.main.WorldToViewportPoint(transform.position).x + (Random.value < 0.5f ? -0.0001f : 0.0001f));
                }
            }
        }
    }
}
