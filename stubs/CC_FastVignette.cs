// Stand-in for the CC_FastVignette camera effect (a renderer part): holds its setting only.
using UnityEngine;

public class CC_FastVignette : MonoBehaviour
{
	public float darkness;
}
