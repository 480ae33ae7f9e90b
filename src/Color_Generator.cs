using UnityEngine;
using System.Collections;

/// <summary>
/// The ambient colour that Color_Apply puts on the scene; each call stops the running effect and
/// starts its own.
/// </summary>
public class Color_Generator : MonoBehaviour {

	public static Color color;

	public void same(Color c)
	{
		StopAllCoroutines();
		color = c;
	}

	public void lerp_color(Color from, Color to, float time)
	{
		StopAllCoroutines();
		StartCoroutine(lerp(from, to, time));
	}

	//time is the length of one leg, from a to b
	public void lerp_color_pingpong(Color a, Color b, float time)
	{
		StopAllCoroutines();
		StartCoroutine(pingpong(a, b, time));
	}

	//speed in degrees of hue per second
	public void changing_hue_color(float hue, float saturation, float value, float speed)
	{
		StopAllCoroutines();
		StartCoroutine(changing_hue(hue, saturation, value, speed));
	}

	IEnumerator lerp(Color from, Color to, float time)
	{
		float t = 0;
		while(t < 1)
		{
			t += Time.deltaTime / time;
			color = Color.Lerp(from, to, t);
			yield return null;
		}
	}

	IEnumerator pingpong(Color a, Color b, float time)
	{
		float t = 0;
		while(true)
		{
			color = Color.Lerp(a, b, Mathf.PingPong(t / time, 1));
			t += Time.deltaTime;
			yield return null;
		}
	}

	IEnumerator changing_hue(float hue, float saturation, float value, float speed)
	{
		while(true)
		{
			color = ColorHSV.GetRGBcolor(hue, saturation, value);
			hue = (hue + speed * Time.deltaTime) % 360;
			yield return null;
		}
	}
}
