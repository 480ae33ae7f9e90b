// Stand-in for the Banding_Effect camera effect (a renderer part): nothing to hold but enabled.
using UnityEngine;

public class Banding_Effect : MonoBehaviour { }
