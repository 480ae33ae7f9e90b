/*
 * Drives the settings menu. On start it syncs the sign-in toggle through SignIn and sets the
 * tutorial toggle from the saved "Tutorial_Mode" preference. It opens the stats dialog, marking it
 * as the current menu and logging the screen, and closes it after an exit animation. Flipping the
 * tutorial toggle saves the new value and shows a toast.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class Settings_Menu : MonoBehaviour
{
    public SignIn _signIn;
    public GameObject buttons;
    public GameObject stats_dialog;
    public Toggle tutorial_toggle;

    

    public GoogleAnalyticsV3 _googleAnalytics;

    void Start()
    {
        _signIn.init_signIn_Toggle();
        init_Tutorial_toggle();
    }
    void OnEnable()
    {
        // Every time the menu becomes active the stats dialog starts hidden, even if it was left
        // open when the menu was last shown.
        stats_dialog.SetActive(false);
    }
    public void Show_Stats()
    {
        Mainmenu._curr_menu = Mainmenu.Menus.stats;
        stats_dialog.SetActive(true);
        _googleAnalytics.LogScreen("Stats");
    }
    public void Close_Stats()
    {
        StartCoroutine(close_stats());
    }
    IEnumerator close_stats()
    {
        stats_dialog.GetComponent<Animator>().SetTrigger("exit stats");
        // The wait lets the "exit stats" animation play before the object is deactivated, since
        // deactivating at once would cut the animation off.
        yield return new WaitForSeconds(0.33f);
        stats_dialog.SetActive(false);
    }

    public void tutorial_mode_toggle(bool turnOn)
    {
        // Only a change from the saved value is the player's, and only that shows a toast.
        if(turnOn == (PlayerPrefs.GetInt("Tutorial_Mode", 1) == 1))
            return;
        if(turnOn)
        {
            PlayerPrefs.SetInt("Tutorial_Mode", 1);
            GameObject toast_object = Instantiate(Resources.Load("_TOAST") as GameObject);
            toast_object.GetComponent<Toast>().show_toast("START A GAME TO SEE TUTORIAL", true, 3f);
        }
        else
        {
            PlayerPrefs.SetInt("Tutorial_Mode", 0);
            GameObject toast_object = Instantiate(Resources.Load("_TOAST") as GameObject);
            toast_object.GetComponent<Toast>().show_toast("TUTORIAL MODE DISABLED", true, 2f);
        }
            
    }
    void init_Tutorial_toggle()
    {
        // A missing key reads as 1, so tutorial mode is on for a player who has never changed it.
        int tutorial_mode = PlayerPrefs.GetInt("Tutorial_Mode", 1);
        // Setting isOn may fire the toggle's change handler, which leaves the same value alone.
        if(tutorial_mode == 1)
        {
            tutorial_toggle.isOn = true;
        }
        else
        {
            tutorial_toggle.isOn = false;
        }
    }
}
