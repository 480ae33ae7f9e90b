/*
 * Sets this obstacle's animation speed by matter level and plays one of two animations, chosen at
 * random, from a random point so that copies move out of step.
 */
using UnityEngine;

public class Matter_Decision : MonoBehaviour
{
    [Range(0f, 2f)]
    public float[] animation_speed;
    Animator anim;
    void Start()
    {
        anim = GetComponent<Animator>();
        anim.speed = animation_speed[Matter_Modifier.matter_level];
        if (Random.value < 0.5f)
        {
            anim.Play("Matter decision 1", -1, Random.value);
        }
        else
        {
            anim.Play("Matter decision 2", -1, Random.value);
        }
    }
}
