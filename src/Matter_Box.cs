/*
 * Builds a row of boxes at this object's height by cloning the template box across the screen
 * width, hides some at random, then destroys the template. Row size and hidden count come from
 * Matter_Modifier.matter_level, clamped to 0 to 3.
 */
using UnityEngine;

public class Matter_Box : MonoBehaviour
{
    public Transform box;

    void Start()
    {
        level();
        Destroy(box.gameObject);
    }

    void instantaite_box(int no_of_box, int remove_box)
    {
        Transform[] newbox = new Transform[no_of_box];
        Vector3 target_pos = Camera.main.WorldToViewportPoint(transform.position);
        for (int i = 0; i < no_of_box ; i++)
        {
            // Centre of slot i out of n equal screen slices: 4 boxes sit at 0.125, 0.375, 0.625
            // and 0.875. Scale is 6/n, so 4 boxes are 1.5 times the template size.
            float viewPerc = ((1f / (no_of_box * 2)) + (i / (float)no_of_box));
            Transform temp = Instantiate(box, Camera.main.ViewportToWorldPoint(new Vector3(viewPerc, target_pos.y, target_pos.z)), Quaternion.identity) as Transform;
            temp.localScale *= 6.0f / no_of_box;
            temp.parent = transform;
            temp.name = "box" + (i + 1);
            newbox[i] = temp;
        }
        if(remove_box < no_of_box)
        {
            for (int i = 0; i < remove_box; i++)
            {
                // Picking an already hidden box retries without counting, so exactly remove_box
                // distinct boxes are hidden. The check above keeps at least one box visible.
                int rand = Random.Range(0, no_of_box);
                if(newbox[rand].gameObject.activeSelf == false)
                {
                    i-=1;
                    continue;
                }
                newbox[rand].gameObject.SetActive(false);
            }
        }
    }

    void level()
    {
        int matter_level = Mathf.Clamp(Matter_Modifier.matter_level, 0, 3);
        switch (matter_level)
        {
            case 0: instantaite_box(4,1);
                break;
            case 1: instantaite_box(5,2);
                break;
            case 2: instantaite_box(6, 3);
                break;
            case 3: instantaite_box(6, 2);
                break;
        }
    }
}
