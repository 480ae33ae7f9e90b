/*
 * Fills the upgrade dialog for one power. It takes the name and description from
 * upgrade_dialog_box and the values, level and costs from the entry with the same index in
 * Select_Ship_Menu's powers. A "%" in the description is replaced by the next value, or by the
 * current value once the power is maxed out. A separate coroutine fades the overview text out,
 * swaps in a not-enough-credits message and fades it back in.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class Ship_Upgrade_Dialog : MonoBehaviour
{
    [System.Serializable]
        public class Dialog
        {
            public string upgrade_name;
            public string description;
        }
    public Dialog[] upgrade_dialog_box;
    public Select_Ship_Menu _ship_menu;
    public Text upgrade_name_text;
    public Text description_text;
    public Text overview_text;
    public Text upgrade_button_text;

    public int powerup_index;

    public void show_dialog_box(int powerup_index)
    {
        // The index is kept on the component so later actions on this dialog know which power it
        // shows.
        this.powerup_index = powerup_index;
        upgrade_name_text.text = upgrade_dialog_box[powerup_index].upgrade_name;
        
        string curr_value = _ship_menu.powers[powerup_index].curr_value.ToString();
        string description = upgrade_dialog_box[powerup_index].description;
        int level = _ship_menu.powers[powerup_index].curr_level;
        
        // Upgrade_credits holds one cost per remaining level. With three entries, level 2 shows
        // the cost at index 2, and level 3 counts as fully upgraded with the button reading "GO
        // BACK".
        if(level >= _ship_menu.powers[powerup_index].Upgrade_credits.Length)
        {
            upgrade_button_text.text = "GO BACK";
            description = description.Replace("%", curr_value);
            overview_text.text = "<size=32>FULLY UPGRADED</SIZE>";
        }
        else
        {
            upgrade_button_text.text = _ship_menu.powers[powerup_index].Upgrade_credits[level] + " CREDITS";
            string next_value = _ship_menu.powers[powerup_index].next_value.ToString();
            description = description.Replace("%", next_value);
            overview_text.text = "FROM <size=32>" + curr_value + "</size> TO <size=42>" + next_value + "</size>";
        }
        description_text.text = description;
        
    }


    public void Show_not_enough_credits()
    {
        // Restarting the coroutine makes repeated presses begin a fresh fade instead of running
        // two at once.
        StopAllCoroutines();
        StartCoroutine(not_enough_credits());
    }

    IEnumerator not_enough_credits()
    {
        float t = 0;
        while (t < 0.25f)
        {
            t += Time.deltaTime;
            // t*4 maps the 0.25 s span onto the full 0–1 lerp range.
            overview_text.color = Color.Lerp(Color.white, Color.clear, t * 4);
            yield return null;
        }
        // The message stays in place until show_dialog_box writes the overview again.
        overview_text.text = "NOT ENOUGH CREDITS";
        t = 0;
        while (t < 0.25f)
        {
            t += Time.deltaTime;
            overview_text.color = Color.Lerp(Color.clear, Color.white, t*4 );
            yield return null;
        }
        overview_text.color = Color.white;
    }
}
