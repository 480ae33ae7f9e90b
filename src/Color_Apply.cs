using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Puts the ambient colour, or ovverride_color while color_override is set, on this object's
/// renderer, sprite, particles or UI graphic every frame while enabled.
/// </summary>
public class Color_Apply : MonoBehaviour {

	public bool color_override;
	public Color ovverride_color;

	void Update()
	{
		Color color = color_override ? ovverride_color : Color_Generator.color;

		SpriteRenderer sprite = GetComponent<SpriteRenderer>();
		Renderer renderer = GetComponent<Renderer>();
		ParticleSystem particles = GetComponent<ParticleSystem>();
		Graphic graphic = GetComponent<Graphic>();

		if(sprite != null)
			sprite.color = color;
		else if(renderer != null && renderer.material != null)
			renderer.material.color = color;
		if(particles != null)
			particles.startColor = color;
		if(graphic != null)
			graphic.color = color;
	}
}
