// Stand-in for the DynamicLight 2D light (a renderer part): its renderer draws with lightMaterial.
using UnityEngine;

[RequireComponent(typeof(Renderer))]
public class DynamicLight : MonoBehaviour
{
	public Material lightMaterial { get { return GetComponent<Renderer>().material; } set { GetComponent<Renderer>().material = value; } }
}
