using UnityEngine;
using System.Collections;

public class Camera_Vibrate : MonoBehaviour {

	/// <summary>
	/// Shakes the camera around where it stood by up to intensity, then puts it back.
	/// </summary>
	public void Vibrate_for_time(float intensity, float time)
	{
		StartCoroutine(vibrate(intensity, time));
	}

	IEnumerator vibrate(float intensity, float time)
	{
		Vector3 init_pos = transform.localPosition;
		float t = 0;
		while(t < time)
		{
			t += Time.deltaTime;
			transform.localPosition = init_pos + (Vector3)(Vector2)Random.insideUnitSphere * intensity;
			yield return null;
		}
		transform.localPosition = init_pos;
	}
}
