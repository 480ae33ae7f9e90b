/*
 * Builds and drives the survival level picker. Awake lays out one Roman-numbered tile per entry in
 * level_distance and dims the tiles past the saved progress, and Start scrolls the horizontal menu
 * to the current level. Each frame, Update reads the menu's current screen and uses it to fade the
 * details panel, the difficulty title and the theme color; screen 0 is not a level, and screen n
 * is level index n - 1. open_ship_select lets only reached levels into ship selection.
 * play_survival_game stores the chosen ship and level in Persistant_Object, then load_level
 * darkens the vignette and loads scene 1.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Survival_Menu : MonoBehaviour
{
    public GameObject level_content, level_tile;

    /// <summary>
    /// Starts at -1 so the first update_level_details call always fills the panel; after that the
    /// panel is rewritten only when the shown level changes.
    /// </summary>
    int prev_level_index = -1;
    /// <summary>
    /// Target distance per level index, shown in metres on the details panel. Awake creates one tile
    /// per entry.
    /// </summary>
    public static readonly int[] level_distance = new int[]{
        1200, 1000, 1000, 1000, 1500, 1000, 1200, 1200, 1000,
        1500, 1500, 1500, 1500, 1500, 1500, 1200, 1500, 1500,
        1500, 1500, 1500, 1500, 1600, 1800, 1600, 1300, 1800,
        1800, 1500, 2000
    };
    /// <summary>
    /// Difficulty names, one per block of five levels: the index is (screen - 1) / 5, so the 30
    /// levels map onto these six entries.
    /// </summary>
    public static readonly string[] level_type = new string[]{
        "REMEDIAL", "AVERAGE", "TOUGH", "TERRIBLE", "EXTREME",
        "INSANE"
    };

    /// <summary>
    /// Index of the first level not yet completed: lower indices show COMPLETE, and higher ones are
    /// dimmed and show LOCKED. Start treats a value at or past level_distance.Length as having no
    /// current level.
    /// </summary>
    int survival_curr_level;
    /// <summary>
    /// Read only in Start, and only while a current level exists. When every level is done, no
    /// level index equals survival_curr_level, so the best-score branch of update_level_details is
    /// never reached.
    /// </summary>
    float curr_level_best_score;
    public Color_Generator _color_gen;
    public Menu_Horizontal_Rect _menu_Horizontal_Rect, _survival_ship_select;
    public Mainmenu _mainmenu;

    //UI
    public Color[] level_type_color;
    [Header("UI Elements")]
    public CanvasGroup level_details;
    public GameObject status, bestscore;
    public Sprite completed_img, locked_img;
    public Image status_image;
    public Text level_status_text, level_distance_text, best_distance_text, level_title_text;

    public GoogleAnalyticsV3 _googleAnalytics;

    void Awake()
    {
        survival_curr_level = GameStats.get_Survival_CurrLevel();
        instantiate_level_tiles(level_distance.Length);
    }

    void Start()
    {
        if (survival_curr_level < level_distance.Length)
        {
            curr_level_best_score = GameStats.get_Survival_CurrLevel_Score();
            // Screens are offset by one from level indices; e.g. a current level of 7 opens screen
            // 8 and titles it level_type[7 / 5], which is AVERAGE.
            int survival_level = survival_curr_level + 1;
            _menu_Horizontal_Rect.Set_Custom_Screen(survival_level);
            level_title_text.text = level_type[(survival_level - 1) / 5];
        }
        _googleAnalytics.LogScreen("Survival");
    }

    int prev_color_index = -1;

    void OnEnable()
    {
        // Forces change_level_type_color to push a color on the first Update after each enable,
        // even if the color block has not changed.
        prev_color_index = -1;
    }

    void Update()
    {
        int curr_level_index = _menu_Horizontal_Rect._currentScreen;

        // Screen 0 has no level, so the details panel is hidden outright instead of faded.
        if (curr_level_index >= 1)
        {
            showHide_Details(curr_level_index);
            change_level_title(curr_level_index);
        }
        else
        {
            level_details.alpha = 0;
        }
        // Also runs for screen 0: (0 - 1) / 5 truncates toward zero to 0, so screen 0 shares the
        // first block's color.
        change_level_type_color(curr_level_index);
    }

    void instantiate_level_tiles(int levels)
    {
        for (int i = 0; i < levels; i++)
        {
            GameObject temp = Instantiate(level_tile, level_content.transform.position, Quaternion.identity) as GameObject;
            temp.name = "Level " + (i + 1);
            temp.transform.SetParent(level_content.transform, false);

            Text temp_text = temp.transform.Find("Text").GetComponent<Text>();
            temp_text.text = ToRoman(i + 1);

            // Tiles past the current level are dimmed to mark them locked; the current level
            // itself stays at full alpha.
            if (i > survival_curr_level)
            {
                temp.GetComponent<CanvasGroup>().alpha = .6f;
            }

            temp.SetActive(true);
        }
    }

    IEnumerator load_level(int survival_level)
    {
        Persistant_Object.game_mode = Persistant_Object.Game_mode.survival;
        Persistant_Object.survival_level = survival_level;

        Debug.Log(Persistant_Object.survival_level);

        CC_FastVignette vign = Camera.main.GetComponent<CC_FastVignette>();
        vign.enabled = true;
        vign.darkness = 0;

        // Ramps darkness from 0 to 100 in steps of 2, one step per frame, so the fade takes 51
        // frames whatever the frame rate.
        for (int i = 0; i <= 100; i += 2)
        {
            vign.darkness = i;
            yield return null;
        }

        yield return new WaitForSeconds(.5f);
        // The Persistant_Object fields set above are static, so they carry the chosen mode and
        // level into the loaded scene.
        UnityEngine.SceneManagement.SceneManager.LoadScene(1);
    }

    //Utilities
    public static string ToRoman(int number)
    {
        // Builds the numeral greedily by recursion, peeling off the largest listed value on each
        // call; e.g. 14 gives X + ToRoman(4) = XIV, and 29 gives XXIX. Zero yields an empty
        // string, and out-of-range input logs an error and also yields an empty string.
        if ((number < 0) || (number > 3999)) { Debug.LogError("check your number bro!!"); return string.Empty; }
        if (number < 1) return string.Empty;
        if (number >= 40) return "XL" + ToRoman(number - 40);
        if (number >= 10) return "X" + ToRoman(number - 10);
        if (number >= 9) return "IX" + ToRoman(number - 9);
        if (number >= 5) return "V" + ToRoman(number - 5);
        if (number >= 4) return "IV" + ToRoman(number - 4);
        if (number >= 1) return "I" + ToRoman(number - 1);
        return string.Empty;
    }

    void update_level_details(int curr_level_index)
    {
        if (curr_level_index != prev_level_index)
        {
            // ToString("0000") pads to four digits, so 1200 shows as 1200 and any value below 1000
            // gets a leading zero.
            level_distance_text.text = level_distance[curr_level_index].ToString("0000") + "<size=15>M</size>";

            // Example with survival_curr_level 3: index 2 shows COMPLETE, index 4 shows LOCKED,
            // and index 3 hides the status and shows the best score instead.
            if (curr_level_index < survival_curr_level)
            {
                status.SetActive(true);
                bestscore.SetActive(false);

                status_image.sprite = completed_img;
                level_status_text.text = "COMPLETE";
            }
            else if (curr_level_index > survival_curr_level)
            {
                status.SetActive(true);
                bestscore.SetActive(false);

                status_image.sprite = locked_img;
                level_status_text.text = "LOCKED";
            }
            else
            {
                status.SetActive(false);
                bestscore.SetActive(true);

                best_distance_text.text = curr_level_best_score.ToString("0000") + "<size=15>M</size>";
            }
        }
        prev_level_index = curr_level_index;
    }

    /// <summary>
    /// True while the details panel has been told to fade in. It makes each drag start exactly one
    /// fade-out and each drag end exactly one fade-in, rather than a new coroutine every frame.
    /// </summary>
    bool check;

    void showHide_Details(int curr_level_index)
    {
        if (_menu_Horizontal_Rect.isdragging)
        {
            if (check)
            {
                StartCoroutine(fade_canvas(level_details, 0, 3));
                check = false;
            }
        }
        else
        {
            // Called on every frame without a drag, but update_level_details does no work unless
            // the level has changed.
            update_level_details(curr_level_index - 1);
            if (!check)
            {
                StartCoroutine(fade_canvas(level_details, 1, 2));
                check = true;
            }
        }
    }

    /// <summary>
    /// Advances t by unscaled time, so a fade lasts 1 / speed seconds even when Time.timeScale is
    /// 0. Mathf.Lerp clamps the overshoot of the last step to fade_to.
    /// </summary>
    IEnumerator fade_canvas(CanvasGroup canvasgroup, float fade_to, float speed)
    {
        float t = 0;
        float start_value = canvasgroup.alpha;

        while (t < 1)
        {
            t += Time.unscaledDeltaTime * speed;
            canvasgroup.alpha = Mathf.Lerp(start_value, fade_to, t);
            yield return null;
        }
    }

    /// <summary>
    /// Starts at 0, so the first Update on a screen in a later block runs the fade to that block's
    /// title.
    /// </summary>
    int old_level_title;

    void change_level_title(int curr_level_index)
    {
        int _curr_level_title = (curr_level_index - 1) / 5;

        if (old_level_title != _curr_level_title)
        {
            StartCoroutine(fade_level_title(_curr_level_title));
        }
        old_level_title = _curr_level_title;
    }

    /// <summary>
    /// Fades the title alpha from 150 to 0 over half a second of scaled time and swaps the text
    /// while it is fully transparent. It then fades back in and finally sets alpha to exactly 150.
    /// </summary>
    IEnumerator fade_level_title(int curr_level_title)
    {
        float t = 0, speed = 2;
        //Fade Out
        while (t < 1)
        {
            t += Time.deltaTime * speed;
            level_title_text.color = new Color32(255, 255, 255, (byte)Mathf.Lerp(150, 0, t));
            yield return null;
        }

        level_title_text.text = level_type[curr_level_title];

        //FADE In
        t = 0;
        while (t < 1)
        {
            t += Time.deltaTime * speed;
            level_title_text.color = new Color32(255, 255, 255, (byte)Mathf.Lerp(0, 150, t));
            yield return null;
        }

        level_title_text.color = new Color32(255, 255, 255, 150);
    }

    void change_level_type_color(int value)
    {
        int color_index = (value - 1) / 5;

        if (color_index != prev_color_index)
        {
            // level_type_color needs at least six entries: the last level, index 29 on screen 30,
            // gives color index 29 / 5 = 5.
            _color_gen.lerp_color(Color_Generator.color, level_type_color[color_index], .1f);
        }
        prev_color_index = color_index;
    }

    public void open_ship_select()
    {
        // Screen 0 and locked screens both snap back to the current level instead of opening ship
        // selection; e.g. with survival_curr_level 3, screen 5 (index 4) jumps to screen 4.
        if (_menu_Horizontal_Rect._currentScreen == 0)
        {
            _menu_Horizontal_Rect.Set_Custom_Screen(survival_curr_level + 1);
        }
        else if ((_menu_Horizontal_Rect._currentScreen - 1) <= survival_curr_level)
        {
            Mainmenu._curr_menu = Mainmenu.Menus.survival_ship_select_menu;
            GetComponent<Animator>().SetTrigger("enter ship select");
            Invoke("show_curr_ship", .25f);
        }
        else
        {
            _menu_Horizontal_Rect.Set_Custom_Screen(survival_curr_level + 1);
        }
    }

    public void close_ship_select()
    {
        GetComponent<Animator>().SetTrigger("exit ship select");
        // Saves whichever ship the selector shows on closing, so show_curr_ship reopens on that
        // ship next time.
        GameStats.set_ship(_survival_ship_select._currentScreen);
    }

    public void play_survival_game()
    {
        Persistant_Object.ship = _survival_ship_select._currentScreen;
        GameStats.set_ship(Persistant_Object.ship);
        // Converts the screen back to a zero-based level index before storing it for the game
        // scene.
        StartCoroutine(load_level(_menu_Horizontal_Rect._currentScreen - 1));
    }

    //Invoke
    void show_curr_ship()
    {
        _survival_ship_select.Set_Custom_Screen(GameStats.get_ship());
    }
}
