/*
 * Runs the overall game flow as a state machine keyed on the static string state, and keeps the
 * day, ration and oxygen counts in static fields that other components read and change. OnGUI
 * draws what the current state needs and moves between states: "reset_player" checks for death or
 * rescue, otherwise starts the next day; "dead" and "rescued" wait for any key and reload level 0.
 * reset_player advances the day and uses up one ration and one oxygen, and text_changer sets the
 * on-screen text for days 1 and 2.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class player_cont : MonoBehaviour {

	public GameObject player;
	
	public Texture[] days;
	
	public Texture dead_tex;
	public Texture rescued_tex;
	
	public Texture pause_tex;
	public Texture loading_tex;
	
	/// <summary>
	/// Shared by several components. The values read here are "title_screen", "reset_player",
	/// "in_game_beginning", "in_game", "dead", "rescued" and "game_paused".
	/// </summary>
	public static string state = "in_game_beginning";
	
	public static int day;
	
	/// <summary>
	/// Static, so pickups and displays change these directly; Start sets both back to 1.
	/// </summary>
	public static int rations = 1;	
	public static int oxygen = 1;
	
	public GUISkin my_skin;
	
	public static bool can_move = true;
	
	public static string text_display = "";
	
	private bool credits_shown;
	
	private bool instructions_shown_01;
	private bool instructions_shown_02;
	
	/// <summary>
	/// Set while reset_player runs and for 10 seconds after, so the coroutine starts only once even
	/// though OnGUI keeps asking for it.
	/// </summary>
	private bool player_set;
	
	// Use this for initialization
	public IEnumerator Start () {
	
		// Waits half a second before locking the cursor and resetting the counters.
		yield return new WaitForSeconds(0.5f);
		
		Screen.lockCursor = true;
		
		text_display = "";
		
		day = 0;

		rations = 1;
		oxygen = 1;
	}
	
	// Update is called once per frame
	public void Update () {
	
		// A new text_changer coroutine starts every frame, so several may be waiting at once; each
		// one sets the same text and sets its flag once its wait is over.
		StartCoroutine(text_changer());	
		
		if (Input.GetMouseButtonDown(0))
			Screen.lockCursor = true;
	
	}
	
	public virtual IEnumerator text_changer() {
	
		// Day 1 shows the credit line for 4 seconds, then the checklist for 10 seconds, then
		// clears the text; day 2 shows its manual text once for 10 seconds. Other days leave
		// text_display as it is.
		if (day == 1) {
			
			if (!credits_shown) {
			
				text_display = "a 48h-game by Sam Rivers";
				
				yield return new WaitForSeconds(4f);
			
				credits_shown = true;
			}
			
			else if (!instructions_shown_01) {
			
				text_display = 
					"survival-checklist: \n" +
					" -count rations \n" +
					" -count oxygen \n" +
					" -make sure the cat survives";
				
				yield return new WaitForSeconds(10f);
			
				instructions_shown_01 = true;
			}
			
			else 
				text_display = "";
		}
	
		else if (day == 2) {
			
			if (!instructions_shown_02) {
			
				text_display = 
					"feline research-manual: \n" +
					" 'felines requires daily oxygen and food \n" +
					" to survive in habitat-atmosphere'";
				
				yield return new WaitForSeconds(10f);
			
				instructions_shown_02 = true;
			}
			
			else 
				text_display = "";
		}
	
	}
	
	
	public void OnGUI() {
	
		GUI.skin = my_skin;

		if (state == "title_screen") {
		
			// OnGUI can run more than once per frame; the player_set check inside reset_player
			// keeps it from running twice.
			StartCoroutine(reset_player());
			
			StartCoroutine(sound_on());
			
			// Needs days to hold at least seven textures.
			GUI.DrawTexture(new Rect(0, 0, 800f, 600f), days[6], ScaleMode.StretchToFill);
		}
		
		else if (state == "reset_player") {
		
			// 1 means dead and 2 means rescued. Rations and oxygen are tested before day, so
			// running out on the final day still ends in death.
			int state_check = check_player();

			if (state_check == 1) 
				die();

			else if (state_check == 2)
				win();
			
			else {

				// Indexes days by day+6, so days needs room for the highest day reached plus 6.
				GUI.DrawTexture(new Rect(0, 0, 800f, 600f), days[day+6], ScaleMode.StretchToFill);

				StartCoroutine(reset_player());
			}
		}
		
		else if (state == "in_game_beginning") {
			
			if (Application.isLoadingLevel)
				loading_display();
			
			GUI.Label(rect_adapt(170, 648, 683, 100), text_display);
		}
		
		else if (state == "in_game") {
			
			GUI.Box(rect_adapt(20, 20, 400, 100), "day " + day + " alone");
			
			// Countdown to day 6. At day 5, 6 - 5 == 1 gives the singular line; at day 2 it shows
			// "4 days till rescue".
			if (6 - day == 1)
				GUI.Box(rect_adapt(20, 60, 400, 100), "rescue arrives tomorrow");
			else
				GUI.Box(rect_adapt(20, 60, 400, 100), (6 - day) + " days till rescue");
			
			GUI.Box(rect_adapt(804, 20, 200, 100), "rations: " + rations);

			GUI.Box(rect_adapt(804, 60, 200, 100), "oxygen: " + oxygen);
			

			GUI.Label(rect_adapt(170, 558, 683, 220), text_display);
		}
		
		else if (state == "dead") {
		
			GUI.DrawTexture(new Rect(0, 0, 800f, 600f), dead_tex, ScaleMode.StretchToFill);
			
			// Reloads level 0 and resets state, text and day; rations and oxygen stay at 0 here
			// until Start sets them back to 1.
			if (Input.anyKey) {
				audio.Stop();
				Application.LoadLevel(0);
				state = "in_game_beginning";
				text_display = "";
				day = 0;
				audio.Stop();
			}
		}
		
		else if (state == "rescued") {
		
			GUI.DrawTexture(new Rect(0, 0, 800f, 600f), rescued_tex, ScaleMode.StretchToFill);

			// Calls an external page function on every OnGUI pass while in this state, not once.
			Application.ExternalCall("kongregate.stats.submit", "survived", 1); 

			if (Input.anyKey) {
				audio.Stop();
				Application.LoadLevel(0);
				state = "in_game_beginning";
				text_display = "";
				day = 0;
				audio.Stop();
			}
		}
		
		else if (state == "game_paused") {
		
			GUI.DrawTexture(new Rect(0, 0, 800f, 600f), pause_tex, ScaleMode.StretchToFill);
		}
	}
	
	public virtual int check_player() {
	
		// Example: at day 4 with one ration and one oxygen this returns 0, reset_player moves to
		// day 5 with 0 of each, and the next check returns 1, death.
		if (rations <= 0) 
			return 1;

		else if (oxygen <= 0)
			return 1;
		
		else if (day >= 5)
			return 2;
		
		return 0;
	}
	
	public virtual IEnumerator intro() {
	
		yield return new WaitForSeconds(3.0f);
	}
	
	/// <summary>
	/// Waits 3 seconds, puts the player back at a fixed position and rotation, adds one to the day,
	/// takes one ration and one oxygen, and switches to "in_game".
	/// </summary>
	public virtual IEnumerator reset_player() {
		
		if (player_set)
			yield break;
		
		player_set = true;
	
		yield return new WaitForSeconds(3f);
	
		player.transform.position = new Vector3(31.0f,-7.0f,7.0f);
		player.transform.localEulerAngles = new Vector3(0,-90,0);

		day = day + 1;

		rations = rations - 1;
		oxygen = oxygen - 1;
	
		state = "in_game";

		text_display = "";
	
		yield return new WaitForSeconds(10f);
	
		player_set = false;
	}
	
	/// <summary>
	/// Starts the shared music by setting sound_source.sound_active, which sound_source.Update
	/// polls every frame.
	/// </summary>
	public virtual IEnumerator sound_on() {
		
		yield return new WaitForSeconds(3.0f);
		
		sound_source.sound_active = 1;
	}
	
	public virtual void die() {
		
		state = "dead";
		
		// Setting both counts to 0 makes any later check_player call return 1.
		rations = 0;
		oxygen = 0;
	}
	
	public virtual void win() {
	
		rations = 0;
		oxygen = 0;
	
		state = "rescued";
	}
	
	public virtual void loading_display() {
				
		GUI.DrawTexture(new Rect(0, 0, 800f, 600f), loading_tex, ScaleMode.StretchToFill);
		
	}
	
	/// <summary>
	/// Scales a rectangle laid out for 1024x768 to the actual screen. The arithmetic is integer
	/// before the float conversion, so at an 800-pixel-wide screen x = 170 gives 170*800/1024 = 132
	/// rather than 132.8.
	/// </summary>
	public virtual Rect rect_adapt(int x, int y,int width,int height) {
	
		float screen_x = x*Screen.width/1024;
		float screen_y = y*Screen.height/768;
		float screen_width = width*Screen.width/1024;
		float screen_height = height*Screen.height/768;

			return new Rect(screen_x, screen_y, screen_width, screen_height);
	}
}
