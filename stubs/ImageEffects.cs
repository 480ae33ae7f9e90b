// Stand-in for Unity's Standard Assets image effects Fisheye, MotionBlur and Blur (renderer parts):
// they hold their settings only.
using UnityEngine;

namespace UnityStandardAssets.ImageEffects
{
	public class Fisheye : MonoBehaviour { }
	public class MotionBlur : MonoBehaviour { }
	public class Blur : MonoBehaviour
	{
		public float blurSpread;
		public int iterations;
	}
}
