/*
 * Slides this object sideways toward the tagged ship and draws a jittering line between them while
 * it is close above the ship. The ship is looked up once in Start, and without a ship the line
 * stays off.
 */
using UnityEngine;

public class Matter_Follow : MonoBehaviour
{

    [Range(0f, 1f)]
    public float[] follow_delta;
    public LineRenderer lineren;
    Transform ship;
    // Use this for initialization
    void Start()
    {
        if(GameObject.FindGameObjectWithTag("ship"))
            ship = GameObject.FindGameObjectWithTag("ship").transform;
    }

    // Update is called once per frame
    void Update()
    {
        if (ship != null)
        {
            // Only x changes. The step is follow_delta * 60 units per second, so at 60 frames per
            // second the object moves follow_delta per frame.
            float a = Vector3.MoveTowards(transform.position, ship.position, follow_delta[Matter_Modifier.matter_level] * Time.deltaTime * 60).x;
            transform.position = new Vector3(a, transform.position.y, transform.position.z);
            line_follow();
        }
        else
        {
            lineren.enabled = false;
        }
    }

    void line_follow()
    {
        float dis = transform.position.y - ship.position.y;
        // The line is shown only while this object is between 0 and 14 units above the ship, and
        // its endpoints are re-randomised every frame.
        if (dis > 0 && dis < 14)
        {
            if (lineren.enabled == false)
            {
                lineren.enabled = true;
            }
            lineren.SetPosition(0, transform.position + randompos(0.15f));
            lineren.SetPosition(1, ship.position + randompos(0.1f));
        }
        else
        {
            lineren.enabled = false;
        }
    }

    Vector3 randompos(float scale)
    {
        return Random.insideUnitSphere * scale;
    }
}
