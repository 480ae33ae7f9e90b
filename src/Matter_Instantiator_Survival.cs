using UnityEngine;


//this scr is assigned to extra empty object in index[SCENE]...
//instantiate new baloons...!!!
public class Matter_Instantiator_Survival : MonoBehaviour {
	
	/// <summary>
	/// Overwritten by Persistant_Object.survival_level whenever a "Persistant" object exists.
	/// </summary>
	[Range(0,29)]
	public int CurrentLevel;//current level occured in player prefs...max = 30...
	private Transform selected_matter; //selectedStage.
	private Transform instantiated_matter;//Previous selected Matter.
	//										//The main cause oF Instantiated_Baloons ->'instantiated_matter' 
	//										//are parented inside the generator such that
	//										//we can find the amount that is moved downwards...
	//										//Downward Movement is by using Player.position...
	[System.Serializable]
	public class Level_values{
		
		public string Level_Name;//Name of Level...(tmp)
		public int level_distance;//distance->complete level.
		public Transform matter;//the transform od level..
		public float inititial_speed; //initial speed while level begins...
		public float final_speed; //final speed while level ends...
		public float initial_gap; //initial gap b/w Pseudo baloons...
		public float final_gap; //final gap b/w Pseudo baloons...
		[Range(0,3)]
		public int level_difficulty; //when the level structure changes,the probability of level distribution will update acc to Difficulty_Level....
		
	}//Class of level_values...End
	[Header("Levels")]
	public Level_values[] level_values;//array of level_values...
	
	
	public Theme _theme;//'Current_Level_theme'(inst_material)...
	public Greeting _greeting;//show UI after each level-> ex1->LEVEL 1::AVOID ABOVE PEOPLE...
	public GameOver _gameover;//when the level distance is survived, the game is over...[WINNER!!].
	
	
	void Awake(){
		enabled = Persistant_Object.game_mode == Persistant_Object.Game_mode.survival;
	}
	
	// Use this for initialization
	void Start () {
		//ASSIGN_VALUES...
		if (GameObject.FindGameObjectWithTag("Persistant") != null){
			CurrentLevel = Persistant_Object.survival_level; //avoid->scene change!
		}
		else{
			Persistant_Object.survival_level = CurrentLevel;
		}
		
		//AND->SELECTION_OF_MATTER/S...
		selected_matter = Matter_selected(CurrentLevel);
		
		
		//check if somemhow is interfear with Survival_menu level array... IF ok->give warining->"Beep! Beep! go change the level_distane for level $(level)"
		if (level_values[CurrentLevel].level_distance != Survival_Menu.level_distance[CurrentLevel]){
			// The distance in Survival_Menu wins, and the inspector value is replaced for this
			// run.
			Debug.LogWarning("Beep! Beep! go change the level_distane for level " + CurrentLevel);
			level_values[CurrentLevel].level_distance = Survival_Menu.level_distance[CurrentLevel];
		}
		
		//ASSIGN-COLOR-TO-THEME
		_theme.apply_theme(CurrentLevel);
		
		//ADD INCREMENT_CurrentzZ to ->Distance_Left..
		give_curr_level_distance_to_Distance_Left();//->Like A checkPoint[FOR DISTANCE]..
		
		// Levels are stored from 0 and shown from 1.
		_greeting.set_Title("LEVEL " + (CurrentLevel + 1),"SURVIVE FOR " + level_values[CurrentLevel].level_distance.ToString() + " M");
		
	}//start...
	
	
	// Update is called once per frame
	void Update () {
		// Queues a call every frame, so run_level runs about once per frame once the leap delay
		// has passed.
		Invoke("run_level",Player.time_to_leap);
	}
	
	
	/// <summary>
	/// Reaching the level distance stops spawning and calls _gameover instead.
	/// </summary>
	void run_level(){
		//if gameover -> stop spawning...
		if (GameOver.IsGameover == false){
			
			//SURVIVAL!!!
			if (Distance.distance < level_values[CurrentLevel].level_distance){
				Spawn_object();
			}
			//WINNER
			else{
				_gameover.gameover(false);
			}
		
		}
	}
	
	
	
	
	void Spawn_object(){

		// Reapplied on every spawn check so speed and gap follow the distance travelled.
		apply_level_values(CurrentLevel);
		//ASSIGN ->SELECTED_MATTERIAL.
		if (instantiated_matter == null){
			
			instantiate_matter();
	    }
		
		
		// Unlike journey mode, piece lengths are not added; the gap alone decides when to spawn.
		float position_difference = transform.position.y - instantiated_matter.position.y;
		
		//if ->distance.y > instantiated distance...
		if (position_difference > Matter_Modifier.instantiated_distance) {
			instantiate_matter(); //new Matter INSTANTIATE->CalualtedNextMatterMaterial.
		}
		
	}
	
	
	void instantiate_matter(){
		
		instantiated_matter = Instantiate(selected_matter,transform.position,Quaternion.identity) as Transform;
		instantiated_matter.parent = transform;//CHILD_OF [GENERATOR].
		
	}//Method that INSTANTIATE CLONE of A Matter_Substance...
	
	
	
	Transform Matter_selected(int level){
		
		return(this.level_values[level].matter);
		
	}
	
	
	
	
	//ASSIGN_MODIFIERS...FORMULAS!!
	void apply_level_values(int level){
		
		//INITIAL->FINAL speed.		
		Matter_Modifier.speed = dynamic_value(level_values[level].inititial_speed,level_values[level].final_speed,level);
		
		//INITIAL->FINAL distance.		
		Matter_Modifier.instantiated_distance = dynamic_value(level_values[level].initial_gap,level_values[level].final_gap,level);
		
		//matter level is the difficulty of Level of in any scenario(eg:leap on floor[a leap on floor can develop difficult in lava, road, water[In future]])...
		Matter_Modifier.matter_level = level_values[level].level_difficulty;
		
	}//Method for setting oberallvalue for the level...
	
	/// <summary>
	/// A survival run is a single level, so the absolute distance is used. Example: gap 8 to 4 over
	/// 2000 at 500 gives 7.
	/// </summary>
	float dynamic_value(float Startvalue,float Endvalue,int level){
		
		float difference = (Endvalue - Startvalue);
		float incrementPerMeter = difference * Distance.distance / level_values[level].level_distance; 
		return(Startvalue + incrementPerMeter);
	}
	
	

	void give_curr_level_distance_to_Distance_Left(){
		//AssignReference [Live_Stats]...
		Live_Stats live_status_scr = GameObject.FindGameObjectWithTag("Live Stats").GetComponent<Live_Stats>();
		
		//GIVE_VALUE_CURRENT_LEVEL->DISTANCE...	
		live_status_scr.curr_level_distance = level_values[CurrentLevel].level_distance;
	}
	
	
}
