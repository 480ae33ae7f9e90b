using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Puts the ambient colour, or ovverride_color while color_override is set, on this object's
/// renderer, sprite, particles or UI graphic every frame while enabled.
/// </summary>
public class Color_Apply : MonoBehaviour {

	public bool color_override;
	public Color ovverride_color;

	SpriteRenderer sprite;
	Renderer renderer;
	ParticleSystem particles;
	Graphic graphic;

	void Awake()
	{
		sprite = GetComponent<SpriteRenderer>();
		renderer = GetComponent<Renderer>();
		particles = GetComponent<ParticleSystem>();
		graphic = GetComponent<Graphic>();
	}

	void Update()
	{
		Color color = color_override ? ovverride_color : Color_Generator.color;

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
