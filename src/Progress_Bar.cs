/*
 * Shows an Image that fills to full in half a real second, then empties over the given seconds of
 * scaled time, so it drains more slowly while time is slowed, and hides itself when done.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Progress_Bar : MonoBehaviour {

	Image image;

	void Awake()
	{
		image = GetComponent<Image>();
		
		image.enabled = false;
	}
	

	public void Run_progress_bar (float time)
	{

		StartCoroutine(progress(time));

	}

	public void remove_progress_bar()
	{
		// Stops every running fill and hides the bar.
		StopAllCoroutines();
		image.enabled = false;
		
	}

	IEnumerator progress(float time)
	{
		image.fillAmount = 0;

		image.enabled = true;

		float t = 0;
		while(t <1)
		{
			t+= Time.unscaledDeltaTime*2;
			image.fillAmount = t;
			yield return null;
		}
		
		t=0;
		while(t < time)
		{
			t += Time.deltaTime;
			float normalized_time = t/time;
			image.fillAmount = 1-normalized_time;

			yield return null;
		}

		image.enabled = false;

	}
}
