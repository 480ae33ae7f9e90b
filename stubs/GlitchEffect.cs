// Stand-in for the GlitchEffect camera effect (a renderer part): holds its setting only.
using UnityEngine;

public class GlitchEffect : MonoBehaviour
{
	public float intensity;
}
