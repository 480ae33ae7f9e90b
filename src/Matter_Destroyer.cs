/*
 * Once a second, starting after one second, destroys this object when it has moved down more than
 * destroy_distance local units from where it started.
 */
using UnityEngine;

public class Matter_Destroyer : MonoBehaviour
{
    Vector3 init_pos;
    public float destroy_distance = 25;
    // Use this for initialization
    void Start()
    {
        init_pos = transform.localPosition;
        InvokeRepeating("Self_destroy", 1, 1);
    }

    void Self_destroy()
    {
        if (init_pos.y - transform.localPosition.y > destroy_distance)
        {
            Destroy(gameObject);
        }
    }
}
