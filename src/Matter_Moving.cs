using UnityEngine;
using System;

//the moving(translate along up) of the objects is here
public class Matter_Moving : MonoBehaviour {

	public bool random_position;
	/// <summary>
	/// Needs an entry for every matter_level that can occur; this also applies to size_multiplier.
	/// </summary>
	public Single[] random_pos_range;//range of random position per matter level
	public bool modify_size;
	public float[] size_multiplier;
	[HideInInspector]
	public bool override_move; //if enabled, let matter_properties control the position
	
	/// <summary>
	/// Size and position are set once at spawn, so later level changes do not alter existing
	/// pieces.
	/// </summary>
	void Start(){
		//random position 
		if (random_position)
			randomposition(random_pos_range[Matter_Modifier.matter_level]);

		if (modify_size)
			matter_size(size_multiplier[Matter_Modifier.matter_level]);
	}
	
	
	void Update () {
		
		if (override_move == false){
			// Read every frame, so speed changes apply to pieces already falling.
			float speed = Matter_Modifier.speed;
		
			//stationary - so we desided to move relatively while player descends from top part to bottom part of the matter...
			transform.Translate(-Vector2.up * speed * Time.deltaTime,Space.World);
		}

	}//update_method...END

	//random position
	/////////////////////random	
	void randomposition(Single random_pos_range){

		// Example: a range of 0.4 gives viewport x 0.3, 0.4, 0.5, 0.6 or 0.7, a band centred on
		// 0.5.
		float Spaw_from = 0.5f - (random_pos_range/2); //min possible viewport x
		float Spaw_to  =  Spaw_from + (UnityEngine.Random.Range(0,5)/4f)*random_pos_range; //this give 5 random smples
		Vector3 viewport_position = Camera.main.WorldToViewportPoint (transform.position);
		transform.position = Camera.main.ViewportToWorldPoint(new Vector3(Spaw_to,viewport_position.y,viewport_position.z));

	}


	void matter_size(float multiplier){
		transform.localScale = new Vector3(transform.localScale.x * multiplier,transform.localScale.y,transform.localScale.z);
	}

}//class...END
