/*
 * Shows a tutorial panel and keeps the Player component disabled while it is open. Update hides
 * the left arrow on screen 0 and the right arrow on screen 3, and shows both arrows on any other
 * screen. Close_Tutorial re-enables the player, plays the exit animation and destroys the panel
 * half a second later.
 */
using UnityEngine;
using System.Collections;

public class Tutorial : MonoBehaviour
{
    public Menu_Horizontal_Rect _menu_hor_rect;
    public GameObject left_arrow_button, right_arrow_button;

    void Start()
    {
        GameObject.FindGameObjectWithTag("Player").GetComponent<Player>().enabled = false;
    }

    void Update()
    {
        int _currentScreen = _menu_hor_rect._currentScreen;

        if (_currentScreen == 0)
        {
            if (left_arrow_button.activeSelf)
            {
                left_arrow_button.SetActive(false);
            }
        }
        else if (_currentScreen == 3)
        {
            if (right_arrow_button.activeSelf)
            {
                right_arrow_button.SetActive(false);
            }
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
    }

    public void Close_Tutorial()
    {
        GameObject.FindGameObjectWithTag("Player").GetComponent<Player>().enabled = true;
        GetComponent<Animator>().SetTrigger("exit");

        StartCoroutine(Destroy_after(gameObject, .5f));
    }

    IEnumerator Destroy_after(GameObject gameobject, float time)
    {
        float t = 0;
        // Counts unscaled time, so the destroy still happens when Time.timeScale is 0.
        while (t < time)
        {
            t += Time.unscaledDeltaTime;
            yield return null;
        }
        Destroy(gameobject);
    }

    public static void Show_Gameplay_Tutorial()
    {
        // The key defaults to 1, so the tutorial appears on the first call; once the key is set to
        // 0, it never appears again.
        if (PlayerPrefs.GetInt("Tutorial_Mode", 1) == 1)
        {
            PlayerPrefs.SetInt("Tutorial_Mode", 0);
            Instantiate(Resources.Load("Canvas tutorial"));
        }
    }
}
