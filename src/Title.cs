/*
 * Runs the launch sequence once per app session. The first Awake shows the splash and counts the
 * launch, then after two seconds, or at once via skip_splash, fades to black, shows the game title
 * and lifts the camera vignette. Later Awakes see the static hide_title flag and just deactivate
 * this object. Show_Menu plays the enter animation once and swaps to the main menu a second later.
 * enter_Idle plays the idle animation only if Show_Menu has not run within ten seconds of the
 * title appearing.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Title : MonoBehaviour
{
    public static bool hide_title;
    public Animator title_body;
    public Color_Generator _color_gen;
    public GameObject mainmenu;
    public GameObject game_title, splash;

    Vector2 first_touch_pos;
    float first_touch_time;

    void Awake()
    {
        if (hide_title)
        {
            gameObject.SetActive(false);
        }
        else
        {
            hide_title = true;
            Time.timeScale = 1;

            splash.SetActive(true);
            game_title.SetActive(false);
            mainmenu.SetActive(false);


            _color_gen.changing_hue_color(300, 1, .15f, 10);
            StartCoroutine(splash_screen(2.0f));

            GameStats.set_Game_Launch_Counter(GameStats.get_Game_Launch_Counter() + 1);
        }
    }

    public void skip_splash()
    {
        splash.GetComponent<Image>().enabled = false;
        // Stops the waiting splash coroutine so the splash sequence does not run twice; the
        // restart with 0 skips only the wait.
        StopAllCoroutines();
        StartCoroutine(splash_screen(0));
    }

    IEnumerator splash_screen(float stay_for)
    {
        yield return new WaitForSeconds(stay_for);
        splash.GetComponent<Animator>().SetTrigger("exit splash");
        _color_gen.lerp_color(Color_Generator.color, Color.black, .5f);
        yield return new WaitForSeconds(.5f);
        game_title.SetActive(true);
        splash.SetActive(false);
        StartCoroutine(show_Title());

        Invoke("enter_Idle", 10f);
    }

    bool once;
    public void Show_Menu()
    {
        if (!once)
        {
            once = true;
            title_body.SetTrigger("Enter Game");
            Invoke("Menu", 1f);
        }
    }

    public void Menu()
    {
        gameObject.SetActive(false);
        mainmenu.SetActive(true);
    }

    IEnumerator show_Title()
    {
        CC_FastVignette vign = Camera.main.GetComponent<CC_FastVignette>();
        vign.enabled = true;
        vign.darkness = 100;
        for (int i = 100; i >= 0; i--)
        {
            vign.darkness = i;
            yield return null;
        }
        vign.enabled = false;
    }

    void enter_Idle()
    {
        if (!once)
        {
            title_body.SetTrigger("Enter Idle");
        }
    }
}
