/*
 * Drives the main menu scene. Start sets colours and opens whichever submenu the static _curr_menu
 * names. The button coroutines animate into a submenu and record it in _curr_menu, while Go_back
 * or the Escape key steps back one level. Each transition pairs an Animator trigger with
 * fade_canvas on the submenu's CanvasGroup. Other menus, such as the journey screen, also set
 * _curr_menu when they open nested panels.
 */
using UnityEngine;
using System.Collections;

public class Mainmenu : MonoBehaviour
{
    /// <summary>
    /// Nested screens map back to their parents in Go_back: ship_upgrade_menu returns to
    /// ship_select_menu, which returns to journey_menu; survival_ship_select_menu returns to
    /// survival_menu, and stats returns to about_menu.
    /// </summary>
    public enum Menus { mainmenu, survival_menu, journey_menu, settings_menu, about_menu, ship_select_menu, ship_upgrade_menu, survival_ship_select_menu, stats };

    public Material ship;
    public Material background;
    public Color_Generator _color_gen;
    public GameObject journey_menu;
    public GameObject survival_menu;
    public GameObject settings_menu;
    public Canvas main_menu;
    public Select_Ship_Menu _select_Ship_Menu;
    public Transform cube;
    Animator animator;
    /// <summary>
    /// Static, so it keeps its value when the scene is loaded again, and Start uses it to reopen
    /// the submenu the player came from.
    /// </summary>
    public static Menus _curr_menu;
    /// <summary>
    /// Set by the first Escape on the main menu; a second Escape within 2.5 seconds quits.
    /// </summary>
    bool check_exit;
    float exit_timer;
    public GoogleAnalyticsV3 _googleAnalytics;
    void Awake()
    {
        // Resets the time scale to normal, because the WaitForSeconds delays and deltaTime fades
        // below stop advancing at a scale of 0.
        Time.timeScale = 1f;
        animator = GetComponent<Animator>();
        // Every panel starts hidden until Start or a button coroutine shows the one needed.
        main_menu.gameObject.SetActive(false);
        journey_menu.SetActive(false);
        survival_menu.SetActive(false);
        settings_menu.SetActive(false);
    }

    void Start()
    {
        Camera.main.GetComponent<CC_FastVignette>().enabled = false;
        background.color = new Color32(75, 75, 75, 255);
        ship.color = Color.black;
        Ambient_Color();

        if (_curr_menu == Menus.mainmenu)
        {
            main_menu.GetComponent<CanvasGroup>().alpha = 0;
            main_menu.gameObject.SetActive(true);
            animator.SetTrigger("enter main");
        }
        if (_curr_menu == Menus.journey_menu)
        {
            // Arriving straight in a submenu skips the main menu and fades the submenu in over 0.5
            // seconds (speed 2).
            StartCoroutine(fade_canvas(journey_menu.GetComponent<CanvasGroup>(), 1, 2));
            animator.SetTrigger("enter journey");
            StartCoroutine(show_vignette());
        }
        if (_curr_menu == Menus.survival_menu)
        {
            StartCoroutine(fade_canvas(survival_menu.GetComponent<CanvasGroup>(), 1, 2));
            animator.SetTrigger("enter survival");
            StartCoroutine(show_vignette());
        }
        if (_curr_menu == Menus.settings_menu)
        {
            StartCoroutine(fade_canvas(settings_menu.GetComponent<CanvasGroup>(), 1, 2));
            animator.SetTrigger("enter settings");
        }

        Achievement_Manager.Check_Game_Launch_Counter();

        if (Rate_Game.show_rate_game(4, 10, 15000))
        {
            Instantiate(Resources.Load("Rating Canvas"));
        }

        _googleAnalytics.LogScreen("MainMenu");
    }

    void Update()
    {
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            if (_curr_menu == Menus.mainmenu)
            {
                if (check_exit == false)
                {
                    GameObject caution = Instantiate(Resources.Load("_TOAST") as GameObject);
                    caution.GetComponent<Toast>().show_toast("TAP <color=#ff0000>BACK</color> ONCE AGAIN TO <color=#ff0000>EXIT</color>", true, 2);

                    check_exit = true;
                    return;
                }
                else
                {
                    // Go_back has no branch for mainmenu, so this call does nothing; the quit
                    // happens in the block below during the same frame.
                    Go_back();
                }
            }
            else
            {
                // Leaving a submenu cancels any pending exit confirmation.
                exit_timer = 0;
                check_exit = false;
                Go_back();
            }
        }

        //double tap to exit
        if (check_exit)
        {
            exit_timer += Time.deltaTime;
            if (exit_timer > 2.5f)
            {
                exit_timer = 0;
                check_exit = false;
            }
            if (Input.GetKeyUp(KeyCode.Escape))
            {
                // The key release that set check_exit returned above; the 0.1 second guard also
                // ignores a second release that follows at once.
                if (exit_timer > 0.1f)
                {
                    Application.Quit();
                }
            }
        }
    }
    /// <summary>
    /// Called by UI buttons with their label string; an unknown label does nothing.
    /// </summary>
    public void Button_action(string button)
    {
        if (button == "Survival")
        {
            StartCoroutine(Survival_button());
        }

        if (button == "Journey")
        {
            StartCoroutine(Journey_button());
        }

        if (button == "Settings")
        {
            StartCoroutine(Settings_button());
        }

        if (button == "About")
        {
            StartCoroutine(About_button());
        }
    }

    IEnumerator Survival_button()
    {
        // Each button coroutine waits 0.25 s, fires the enter trigger, waits 0.75 s, fades the
        // panel in over 0.5 s and only then sets _curr_menu. An Escape pressed during this roughly
        // 1.5 s transition is therefore handled as the old menu.
        yield return new WaitForSeconds(0.25f);
        animator.SetTrigger("enter survival");
        yield return new WaitForSeconds(0.75f);
        yield return StartCoroutine(fade_canvas(survival_menu.GetComponent<CanvasGroup>(), 1, 2));

        _curr_menu = Menus.survival_menu;
    }

    IEnumerator Journey_button()
    {
        yield return new WaitForSeconds(0.25f);
        animator.SetTrigger("enter journey");
        yield return new WaitForSeconds(0.75f);
        yield return StartCoroutine(fade_canvas(journey_menu.GetComponent<CanvasGroup>(), 1, 2));

        _curr_menu = Menus.journey_menu;
    }

    IEnumerator Settings_button()
    {
        yield return new WaitForSeconds(0.25f);
        animator.SetTrigger("enter settings");
        yield return new WaitForSeconds(0.75f);
        // Settings and About share one panel, so only the matching child is shown.
        settings_menu.transform.Find("Settings").gameObject.SetActive(true);
        settings_menu.transform.Find("About").gameObject.SetActive(false);
        yield return StartCoroutine(fade_canvas(settings_menu.GetComponent<CanvasGroup>(), 1, 2));

        _curr_menu = Menus.settings_menu;
        _googleAnalytics.LogScreen("Settings");
    }

    IEnumerator About_button()
    {
        yield return new WaitForSeconds(0.25f);
        animator.SetTrigger("enter settings");
        yield return new WaitForSeconds(0.75f);
        settings_menu.transform.Find("Settings").gameObject.SetActive(false);
        settings_menu.transform.Find("About").gameObject.SetActive(true);
        yield return StartCoroutine(fade_canvas(settings_menu.GetComponent<CanvasGroup>(), 1, 2));

        _curr_menu = Menus.about_menu;
        _googleAnalytics.LogScreen("About");
    }
    /// <summary>
    /// The branches run in order, and each one moves only to a state tested by an earlier branch,
    /// so one call steps back exactly one level. For example, ship_upgrade_menu becomes
    /// ship_select_menu, whose branch has already been passed.
    /// </summary>
    public void Go_back()
    {
        if (_curr_menu == Menus.journey_menu)
        {
            _curr_menu = Menus.mainmenu;
            StartCoroutine(fade_canvas(journey_menu.GetComponent<CanvasGroup>(), 0, 4));
            animator.SetTrigger("exit journey");
            main_menu.gameObject.SetActive(true);
            Ambient_Color();
        }
        if (_curr_menu == Menus.survival_menu)
        {
            _curr_menu = Menus.mainmenu;
            StartCoroutine(fade_canvas(survival_menu.GetComponent<CanvasGroup>(), 0, 4));
            animator.SetTrigger("exit survival");
            main_menu.gameObject.SetActive(true);
            Ambient_Color();
        }
        if (_curr_menu == Menus.settings_menu || _curr_menu == Menus.about_menu)
        {
            _curr_menu = Menus.mainmenu;
            StartCoroutine(fade_canvas(settings_menu.GetComponent<CanvasGroup>(), 0, 5));
            animator.SetTrigger("exit settings");
            main_menu.gameObject.SetActive(true);
            Ambient_Color();
        }
        if (_curr_menu == Menus.ship_select_menu)
        {
            _curr_menu = Menus.journey_menu;
            _select_Ship_Menu.GoBack();
        }
        if (_curr_menu == Menus.ship_upgrade_menu)
        {
            _curr_menu = Menus.ship_select_menu;
            _select_Ship_Menu.CloseUpgradeDialog();
        }
        if(_curr_menu == Menus.survival_ship_select_menu)
        {
            _curr_menu = Menus.survival_menu;
            survival_menu.GetComponent<Survival_Menu>().close_ship_select();
        }
        if(_curr_menu == Menus.stats)
        {
            _curr_menu = Menus.about_menu;
            settings_menu.GetComponent<Settings_Menu>().Close_Stats();
        }
    }

    public void openURL(string URL)
    {
        Application.OpenURL(URL);
    }

    void Ambient_Color()
    {
        // Ping-pongs the ambient colour between two dark tones through Color_Generator.
        _color_gen.lerp_color_pingpong(new Color32(0, 33, 50, 255), new Color32(50, 0, 49, 255), 25);
    }

    /// <summary>
    /// Fades alpha over 1/speed seconds, so speed 2 takes 0.5 s and speed 4 takes 0.25 s. Fading in
    /// always starts at 0 and activates the object first. Fading out starts at the current alpha
    /// and deactivates the object at the end. Mathf.Lerp clamps t, so passing 1 on the last frame
    /// adds no overshoot.
    /// </summary>
    IEnumerator fade_canvas(CanvasGroup canvasgroup, float fade_to, float speed)
    {
        float t = 0;
        float start_value = canvasgroup.alpha;
        if (fade_to >= 1)
        {
            start_value = 0;
            canvasgroup.gameObject.SetActive(true);
        }
        while (t < 1)
        {
            t += Time.deltaTime * speed;
            canvasgroup.alpha = Mathf.Lerp(start_value, fade_to, t);
            yield return null;
        }
        if (fade_to <= 0)
        {
            canvasgroup.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Lowers darkness by one each frame from 100 to 0, so the effect lasts 101 frames whatever the
    /// frame rate, then turns the vignette off.
    /// </summary>
    IEnumerator show_vignette()
    {
        CC_FastVignette vign = Camera.main.GetComponent<CC_FastVignette>();
        vign.enabled = true;
        vign.darkness = 100;
        int i = 100;
        while (i >= 0)
        {
            vign.darkness = i;
            yield return null;
            i--;
        }
        vign.enabled = false;
    }
}
