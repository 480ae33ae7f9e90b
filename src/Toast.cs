/*
 * Shows one message in a box that slides in at the top or bottom, stays for the given scaled
 * seconds and slides out. It then destroys this whole object, so each Toast instance is used only
 * once.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Toast : MonoBehaviour
{
    public Text message_text;
    public GameObject box;

    public void show_toast(string message, bool isBottom, float time)
    {
        message_text.text = message;
        StartCoroutine(toaster(isBottom, time));
    }

    IEnumerator toaster(bool isBottom, float time)
    {
        Animator animator = transform.GetChild(0).GetComponent<Animator>();
        box.SetActive(true);

        if (isBottom)
        {
            animator.SetTrigger("toast bottom in");
        }
        else
        {
            animator.SetTrigger("toast top in");
        }

        yield return new WaitForSeconds(time);

        if (isBottom)
        {
            animator.SetTrigger("toast bottom out");
        }
        else
        {
            animator.SetTrigger("toast top out");
        }

        // Waits 0.34 s after the out trigger before the object is destroyed.
        yield return new WaitForSeconds(.34f);
        Destroy(gameObject);
    }

}
