/*
 * Builds the journey level-select screen. On Awake it reads unlock progress and best scores into
 * the level array, then creates one button per level under level_button_parent. Each time the menu
 * is enabled, it scrolls the horizontal menu to the highest unlocked level. Every frame it shows
 * or hides the side arrows for the current screen and fades the ambient colour when the screen
 * changes. Tapping an unlocked level stores the mode and level in Persistant_Object and opens ship
 * selection.
 */
using UnityEngine;
using UnityEngine.UI;

public class Journey_Menu : MonoBehaviour
{
    /// <summary>
    /// Filled in the Inspector, one entry per level. Index i matches Level_Titles[i],
    /// Level_Description[i] and the leaderboard index, so there must be no more entries than
    /// titles.
    /// </summary>
    public Levels[] level;
    public GameObject Level_prefab;
    public Transform level_button_parent;
    public GameObject left_arrow_button;
    public GameObject right_arrow_button;
    public Menu_Horizontal_Rect _menu_hor_rect;
    public Color_Generator _color_gen;
    public GameObject select_ship_menu;
    public Mainmenu _mainmenu;
    public GoogleAnalyticsV3 _googleAnalytics;
    /// <summary>
    /// Screen index whose colour was last applied. The value -1 matches no screen, so the first
    /// Update always starts a fade.
    /// </summary>
    int prev_color_index = -1;

    public static readonly string[] Level_Titles = new string[] { "LEAVE", "COMFORT", "CONTINUANCE", "DISTURBANCE", "INVASION", "TURBULANCE", "AGGRESSION", "RESISTANCE", "TERMINAL", "FINAL" };
    public static readonly string[] Level_Description = new string[] { "READY TO TAKE OFF", "FEEL THE EASE", "PUSH THE ACCELERATOR", "DEAL WITH DIFFICULTIES", "FIGHT WITH YOURSELF", "FASTEN YOUR SEATBELTS", "GO INTO OVERDRIVE", "NOT EASY TO SURVIVE", "GET READY TO DIE", "ESCAPE" };

    void Awake()
    {
        select_ship_menu.SetActive(false);
        Set_Level_Values();
        Instantiate_level();
    }

    void Start()
    {
        _googleAnalytics.LogScreen("Journey");
    }

    void OnEnable()
    {
        // Reset so that reopening the menu fades to the current level's colour even when the
        // screen index has not changed.
        prev_color_index = -1;
        _menu_hor_rect.Set_Custom_Screen(GameStats.get_Journey_Unlocked_Upto_Level());
    }

    void Update()
    {
        // At either end the arrow pointing off the end is hidden and the one pointing back into
        // the list is shown.
        int screen = _menu_hor_rect._currentScreen;
        if (screen == 0)
        {
            if (left_arrow_button.activeSelf)
            {
                left_arrow_button.SetActive(false);
            }
            right_arrow_button.SetActive(true);
        }
        else if (screen == level.Length - 1)
        {
            if (right_arrow_button.activeSelf)
            {
                right_arrow_button.SetActive(false);
            }
            left_arrow_button.SetActive(true);
        }
        else
        {
            if (!left_arrow_button.activeSelf)
            {
                left_arrow_button.SetActive(true);
            }
            if (!right_arrow_button.activeSelf)
            {
                right_arrow_button.SetActive(true);
            }
        }
        change_level_type_color(screen);
    }

    void Instantiate_level()
    {
        for (int i = 0; i < level.Length; i++)
        {
            GameObject level_button = Instantiate(Level_prefab, level_button_parent.position, Quaternion.identity) as GameObject;
            level_button.transform.SetParent(level_button_parent, false);
            level_button.name = "level " + i;
            Journey_Level_Dummy dummy = level_button.GetComponent<Journey_Level_Dummy>();
            dummy.level_title.text = Level_Titles[i];
            dummy.level_description.text = Level_Description[i];
            // Locked levels get no click listener, so tapping them does nothing.
            if (level[i].locked)
            {
                dummy.level_locked.SetActive(true);
                dummy.level_unlocked.SetActive(false);
                dummy.footer_text.text = "COMPLETE <color=#ffffffff>" + Level_Titles[i - 1] + "</color> TO UNLOCK";
            }
            else
            {
                // Copy the loop index, because the lambdas below would otherwise share i and all
                // see its final value.
                int no = i;
                level_button.GetComponent<Button>().onClick.AddListener(() => launch_journey_level(no));
                dummy.leaderboard_button.onClick.AddListener(() => LeaderBoard_Manager.Show_Leaderboard(no));
                dummy.level_locked.SetActive(false);
                dummy.level_unlocked.SetActive(true);
                dummy.level_distance.text = level[i].distance;
                dummy.best_distance.text = level[i].best_distance;
                dummy.footer_text.text = "TAP TO BEGIN JOURNEY";
            }
            level_button.SetActive(true);
        }
    }

    void Set_Level_Values()
    {
        int unlocked_upto = GameStats.get_Journey_Unlocked_Upto_Level();
        for (int i = 0; i < level.Length; i++)
        {
            // A level distance of 850 becomes "0850 M". The stored score is truncated to an int
            // before formatting.
            level[i].distance = Matter_Instantiator.Level_distance[i].ToString("0000") + " M";
            level[i].best_distance = ((int)GameStats.get_Journey_Score(i)).ToString("0000") + " M";
            // Levels 0 up to unlocked_upto inclusive are playable; with unlocked_upto 2, levels 0,
            // 1 and 2 are open.
            if (i <= unlocked_upto)
            {
                level[i].locked = false;
            }
            else
            {
                level[i].locked = true;
            }
        }
    }

    public void launch_journey_level(int journey_level)
    {
        Persistant_Object.game_mode = Persistant_Object.Game_mode.journey;
        Persistant_Object.journey_level = journey_level;
        select_ship_menu.SetActive(true);
        // Lets Mainmenu.Go_back step from ship selection back to this menu.
        Mainmenu._curr_menu = Mainmenu.Menus.ship_select_menu;
    }

    void change_level_type_color(int index)
    {
        // Update calls this every frame, so a new fade starts only when the screen index changes.
        if (index != prev_color_index)
        {
            _color_gen.lerp_color(Color_Generator.color, level[index].ambient_color, 0.1f);
        }
        prev_color_index = index;
    }

    [System.Serializable]
    public class Levels
    {
        public string name;
        public string distance;
        public string best_distance;
        public Color ambient_color;
        public bool locked;
    }
}
