// Stand-in for the DynamicLight 2D light (a renderer part): holds its material only.
using UnityEngine;

public class DynamicLight : MonoBehaviour
{
	public Material lightMaterial;
}
