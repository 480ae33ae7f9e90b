/*
 * Converts hue, saturation and value to an RGB Color by the six-sector HSV formula.
 */
using UnityEngine;

public static class ColorHSV
{
	/// <summary>
	/// hue in degrees (0 red, 120 green, 240 blue), saturation and value from 0 to 1.
	/// </summary>
	public static Color GetRGBcolor(float hue, float saturation, float value)
	{
		// Wraps any hue, negatives included, into 0 to 360 and then into sectors: -60 becomes 300,
		// then 5.0, so sector 5 with f 0.
		hue = ((hue % 360) + 360) % 360 / 60f;
		int sector = (int)hue;
		float f = hue - sector;
		float p = value * (1 - saturation);
		float q = value * (1 - saturation * f);
		float t = value * (1 - saturation * (1 - f));
		switch (sector)
		{
			case 0: return new Color(value, t, p);
			case 1: return new Color(q, value, p);
			case 2: return new Color(p, value, t);
			case 3: return new Color(p, q, value);
			case 4: return new Color(t, p, value);
			default: return new Color(value, p, q);
		}
	}
}
