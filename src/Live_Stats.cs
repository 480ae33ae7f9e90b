/*
 * Updates the in-game HUD. Each frame it shows the distance still to travel, and on request it
 * runs a shield countdown in a coroutine.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Live_Stats : MonoBehaviour
{
    public Text distance_left;
    public Text regenerative_shield;
    public float curr_level_distance;
    public float distance_offset;
    // Use this for initialization
    void Start()
    {
        Shield_offline_status(3f);
    }

    // Update is called once per frame
    void Update()
    {
        // Distance covered is Distance.distance minus distance_offset. For example, 1000 - (350 -
        // 100) shows 750, and any result of zero or less shows 000.
        float left = curr_level_distance - (Distance.distance - distance_offset);
        if (left>0)
        {
            distance_left.text = left.ToString("000") + "<size=36>M LEFT</size>";
        }
        else
        {
            distance_left.text = "000M LEFT";
        }
    }

    public void Shield_offline_status(float for_time)
    {
        StartCoroutine(shield_offline(for_time));
    }

    IEnumerator shield_offline(float for_time)
    {
        regenerative_shield.resizeTextMaxSize = 48;
        regenerative_shield.text = "SHIELD OFFLINE";
        regenerative_shield.resizeTextMaxSize = 45;
        yield return new WaitForSeconds(1f);
        // The first second shows SHIELD OFFLINE, so the countdown covers the rest; for_time 3
        // counts down from 2.00.
        float t = for_time - 1f;
        while(t>0)
        {
            t -= Time.deltaTime;
            t = t < 0 ? 0 : t;
            regenerative_shield.text = "SHIELD ONLINE IN " + t.ToString("0.00") + "s";
            yield return null;
        }
        regenerative_shield.resizeTextMaxSize = 42;
        if (!GameOver.IsGameover)
        {
            regenerative_shield.text = "SHIELD ONLINE";
        }
    }
}
