using UnityEngine;
using System.Collections;
using System;

//main Matter generator.
public class Matter_Instantiator : MonoBehaviour {

	/// <summary>
	/// Used only when no object tagged "Persistant" exists; otherwise Awake takes the level from
	/// Persistant_Object.
	/// </summary>
	[Range(0,9)]
	public int start_level;//starting level

//gap b/w surfaces logic

	private float now_matter_length;
	private float next_matter_length;

	private Transform instantiated_matter; //material is currently instantiated.
									//NOTE:: 		The instantiated material is parented inside the generator, such that
									//				we can find the amount that is moved downwards.
									//				Downward movement is by using player position.

	private float[] probability;//probability of materials for step by step difficult increase.

	private int selected_matter_index;//selected index of a level
	private Transform now_matter; //Transform of matter.
	private Transform next_matter; //Transform of next matter.
	public int Level = 0;//instantiator level
	private int distance_offset;//used to provide distance offset.
	private float initiate_level_after;//delay before spawning starts
	/// <summary>
	/// Starts past the end of the deck so the first Matter_Selection call shuffles before drawing.
	/// </summary>
	private int count = int.MaxValue;//used for laterial movement.
	/// <summary>
	/// A seven-card deck, reshuffled each time it is used up, so every seven picks hold exactly
	/// four A, two B and one C.
	/// </summary>
	private char[] possibilities = {'A','A','A','A','B','B','C'};//probabilities in which order the materials are choosen; A->selected, B->La, C->Ra

	//======================================================== Level data ==={ Structure }======================================================
	public static int[] Level_distance = new int[]{3000,4000,4000,5000,6000,5000,4000,4000,4000,10000};//this is distance where a level ends.
//===========================================================================================================================================


	[System.Serializable]
	public class Level_values {
		public string Level_Name;
		//CAST:
		public Transform[] matter; //No. of Matter(PseudoBaloons) in Level1...Transform of matter(PseudoBaloons).
		public float inititial_speed; //initial speed while level begins...
		public float final_speed; //final speed while level ends...
		public float initial_gap; //initial gap b/w Pseudo baloons...
		public float final_gap; //final gap b/w Pseudo baloons...
		[Range(0,3)]
		public int level_difficulty; //when the level structure changes,the probability of level distribution will update acc to Difficulty_Level....

	}//Class of level_values...End
	[Header("Levels")]
	public Level_values[] level_values;//array of level_values...


	//ASSIGN::THEME
	public Theme _theme;
	public Greeting _greeting;

	/// <summary>
	/// Awake sizes probability before Start and the first spawn run, since generate_probability and
	/// Matter_selection index into it.
	/// </summary>
	void Awake(){
		// Scene 1 holds both instantiators; only the one for the chosen mode spawns.
		enabled = Persistant_Object.game_mode == Persistant_Object.Game_mode.journey;

		//ASSIGN::LEVEL [INT]
		if (GameObject.FindGameObjectWithTag("Persistant") != null){
			Level = Persistant_Object.journey_level;
		}
		else{
			Level = start_level;
			Persistant_Object.journey_level = start_level;
		}
		//ASSIGN::probability_OF_MATTER->related to Level
		probability = new float[level_values[Level].matter.Length];
		
	}


	//initiate_level.
	void Start () {


		//THEME_A->LEVEL.
		_theme.apply_theme(Level);
		_greeting.set_Title(Journey_Menu.Level_Titles[Level],Journey_Menu.Level_Description[Level]);
		//ADD INCREMENT_CurrentzZ to ->Distance_Left
		give_curr_level_distance_to_Distance_Left();//->Like A checkPoint[FOR DISTANCE]..
		distance_offset = 0;
		// Spawning waits for the player's leap. After a level change this becomes 5 seconds.
		initiate_level_after = Player.time_to_leap;
	}


	/// <summary>
	/// A new delayed call is queued every frame, so once the delay has passed Spawn_object runs
	/// about once per frame.
	/// </summary>
	void Update(){
		Invoke("initiate_level",initiate_level_after);
	}

	void initiate_level(){
		Spawn_object();
	}




	/// <summary>
	/// Also re-seeds when the last piece has been destroyed, because Unity's null check is true for
	/// destroyed objects.
	/// </summary>
	void Spawn_object(){

		//ASSIGN ->SELECTED_MATTERIAL.
		if (instantiated_matter == null){

			// Both lengths are set to the same piece here; instantiate_matter then moves this
			// piece into now_matter and draws a fresh next_matter.
			next_matter = Matter_selection();
			next_matter_length = next_matter.GetComponent<Matter_Stats>().length;
			now_matter_length = next_matter.GetComponent<Matter_Stats>().length;
			
			instantiate_matter();
	    }

		
		// Pieces are children that move down, so this grows as the last piece falls away from the
		// generator.
		float position_difference = transform.position.y - instantiated_matter.position.y;

		//if ->distance.y >= matter.size.y + additional distance + Current_matter_size.y + next_matter_size.y...
		if (position_difference > Matter_Modifier.instantiated_distance + now_matter_length + next_matter_length) {
						
			instantiate_matter(); //new Matter INSTANTIATE->CalualtedNextMatterMaterial.
		}
	}

	void apply_level_values(float relative_distance){
		Level_values current_level_values = level_values[Level];
		
		//INITIAL->FINAL speed.		
		Matter_Modifier.speed = dynamic_value(current_level_values.inititial_speed,current_level_values.final_speed,relative_distance,Level_distance[Level]);
		
		//INITIAL->FINAL distance.		
		Matter_Modifier.instantiated_distance = dynamic_value(current_level_values.initial_gap,current_level_values.final_gap,relative_distance,Level_distance[Level]);
		
		//matter level is the difficulty of Level of in any scenario(eg:leap on floor[a leap on floor can develop difficult in lava, road, water[In future]])...
		Matter_Modifier.matter_level = current_level_values.level_difficulty;
		
		//GENERATE_A_CLUSTER.
		generate_probability();
		
	}//Method for setting oberallvalue for the level...

	/// <summary>
	/// Linear and not clamped. Example: start 5, end 9 at distance 1500 of 3000 gives 7, and 4500
	/// of 3000 gives 11.
	/// </summary>
	float dynamic_value(float Startvalue,float Endvalue,float relative_distance,float level_distance){
		//CURRENT_LEVEL_DISTANCE
		float difference = (Endvalue - Startvalue);
		float incrementPerMeter = difference * relative_distance / level_distance;
		return(Startvalue + incrementPerMeter);
	}


	/// <summary>
	/// Order matters: the piece chosen on the previous call is spawned now, and its successor is
	/// chosen ahead so its length can size the next gap.
	/// </summary>
	void instantiate_matter(){


		now_matter = next_matter;
		next_matter = Matter_selection();
		next_matter_length = next_matter.GetComponent<Matter_Stats>().length;
		now_matter_length = now_matter.GetComponent<Matter_Stats>().length;
		instantiated_matter = Instantiate(now_matter,transform.position,Quaternion.identity) as Transform;
		instantiated_matter.parent = transform; //CHILD_OF [GENERATOR].
		
		if (GameOver.IsGameover == false){

			
			//TOTAL_DISTANCE->TRAVELLED_DURING_CURRENT_LEVEL..
			float curr_level_total_distance = Distance.distance - distance_offset;
			
			//LEVEL_CHANGE...
			int curr_level_distance = Level_distance[Level];
			// The last entry of level_values never advances. level_values must not have more
			// entries than Level_distance.
			if (curr_level_total_distance > curr_level_distance && Level < (level_values.Length - 1)){
				
				// distance_offset adds up the finished levels, so distances stay relative to the
				// start of the current level.
				distance_offset = distance_offset + curr_level_distance;
				curr_level_total_distance -= curr_level_distance;
				Level++;
				//===============================
				probability = new float[level_values[Level].matter.Length];
				// Cancels the queued per-frame calls so spawning pauses about 5 seconds while the
				// level switches.
				initiate_level_after = 5;
				CancelInvoke("initiate_level");
				StartCoroutine(When_Level_Changes());
			}

			apply_level_values(curr_level_total_distance);
			
		}//GameOver.IsGameover end...

	}//Method that INSTANTIATE CLONE of A Matter_Substance...

	/// <summary>
	/// Example: a level distance of 3000 and 4 matters give 1000 per step. At 1250 this is 1.25, so
	/// index 1 gets 1, index 2 gets 0.25 and index 0 gets 0.75.
	/// </summary>
	void generate_probability(){
		
		
		float distance_per_step = (float)Level_distance[Level]/(probability.Length - 1);
		float step_position = (Distance.distance - distance_offset)/distance_per_step;
		int nearest_index = (int)step_position;
		
		//GENERATE A PROBABILITY_CLUSTER!!
		
		//if index out of range...(THEN SET IT TO LIMIT TO -> 0 OR 9[Matter->Size])
		if (nearest_index < probability.Length){
			
			probability[nearest_index] = 1;
			
			//ONE INDEX FRONT [+1]...
			if ((nearest_index + 1) < probability.Length){
				probability[nearest_index + 1] = (float)System.Math.Round(step_position % 1,2,MidpointRounding.AwayFromZero);
			}
			
			//ONE INDEX BACK [-1]...
			if (nearest_index > 0){
				probability[nearest_index - 1] = (float)System.Math.Round(1 - (step_position % 1),2,MidpointRounding.AwayFromZero) ;
			}
		}
		else if (nearest_index >= probability.Length){
			// Past the last step the choice stays on the hardest matter, and the weights are left
			// unchanged.
			selected_matter_index = probability.Length - 1;  // -1 cuz index start from 0....
			return;
		}

		selected_matter_index = nearest_index; //apply changes...from this line
	}



	/// <summary>
	/// A returns the current matter, B a neighbouring one and C an easier one.
	/// </summary>
	Transform Matter_selection(){

		Level_values current_level_values = level_values[Level];


		//LATERAL LEAP [A,B,C]->
		if (count >= possibilities.Length){ //IF(COUNT == 7)->if we reach the end of the array edit the order (fre)..
			count = 0;//set count = 0
			Shuffle(possibilities);
		}
		
		
		int possiblityValue = possibilities[count];++count;//value [A or B or C]
		
		if (possiblityValue == 'A'){ //'A' -> selected matter

			return current_level_values.matter[selected_matter_index];
		}
		

		else if (possiblityValue == 'B'){//left curve

			// Picks the neighbour with the larger weight. A tie goes to the next-higher index, and
			// the first and last indexes have only one neighbour.
			int selected_probable_matter = selected_matter_index;

			if (selected_probable_matter == 0) //First_value can't -1...
				return current_level_values.matter[(selected_probable_matter + 1)];

			 else if (selected_probable_matter == (probability.Length - 1))//Last_value can't +1...
				return current_level_values.matter[(selected_probable_matter - 1)];

			 else if(probability[(selected_probable_matter - 1)] > probability[(selected_probable_matter + 1)])
				return current_level_values.matter[(selected_probable_matter - 1)];

			 else
				return current_level_values.matter[(selected_probable_matter + 1)];


		}


		//B last else->'C'--> 'C' RightCurve...[_/]
		int rChoosedIndex = UnityEngine.Random.Range(0,selected_matter_index-2);
		// The C pick comes from at least three indexes below the current one; for example 6 gives
		// 0 to 3. Below index 3 the range falls to zero or less, so the result is clamped to 0.
		if (rChoosedIndex < 0)
			rChoosedIndex = 0;

		return(current_level_values.matter[rChoosedIndex]);
	}
	//END->[MATTER_transform_selection];
	//----------------------------------------------------


	//2seconds is the mean delay between each level...

	//ChangeLevel_Coroutine..(CHANGE COLOUR ACCORDING TO LEVEL)
	IEnumerator When_Level_Changes(){
		
		// Only starts after Level++, so Level - 1 in the greeting is always a finished level.
		yield return new WaitForSeconds(2);

		//THEME_C_LEVEL
		_theme.Change_journey_theme(Level);
		give_curr_level_distance_to_Distance_Left();//->Like A checkPoint[FOR DISTANCE]....
		//SHOW_LEVEL.
		_greeting.ShowGreeting(Level_distance[(Level - 1)] + " M COMPLETE",Journey_Menu.Level_Titles[Level] + " UNLOCKED");
	}
	//////////////////////////////////////////////////



	void give_curr_level_distance_to_Distance_Left(){
		//AssignReference [Live_Stats]...
		Live_Stats live_status_scr = GameObject.FindGameObjectWithTag("Live Stats").GetComponent<Live_Stats>();
		
		//GIVE_VALUE_CURRENT_LEVEL->DISTANCE & STATICLEVEL
		live_status_scr.curr_level_distance = Level_distance[Level];
		// Passed with the level distance so Live_Stats can measure what is left within this level.
		live_status_scr.distance_offset = distance_offset; //FOR ->DistanceLeft
	}




	//shuffles the order of the possibilities..
	private static void Shuffle<T>(T[] array)
	{
		int length = array.Length;
		for (int i = 0; i < length; i++)
		{
			// Random.value can return 1.0, which would make j equal to length. The next line
			// clamps it.
			int j = i + (int)(UnityEngine.Random.value * (length - i)); // i <= j <= length-1
			if (j >= length)
				j = length - 1;
			T tmp = array[j];
			array[j] = array[i];
			array[i] = tmp;
		}
	}




}//LAST OF CLASS.
