/*
 * Runs a level's countdown and its exit portal. Time falls from time_glob each frame. When the
 * hero enters the trigger, the code unlocks the next level in "Max_Level", stores a 0–3 star
 * rating under the level's number and opens a paused win window. The window shows the rating and
 * offers replay or going on to Load_level; without it, a corner box shows the timer and the rating
 * bands. Pauser_menu reads win_window to block pausing while the window is up.
 */
using UnityEngine;

public class Next_Level : MonoBehaviour {
    public AudioClip Click_audio;
	public bool Not_Last_lvl = true;
	public int Load_level;
	private string real_lvl;
	
	public float time_glob;
	public float time_three;
	public float time_two;
	public float time_one;
	
	public int lvl;
	
	private float time;
	
	public GUISkin myGUI;
	
	public bool win_window;
	
	public float width_tex;
	public float heidth_tex;
	public float x_off;
	public float y_off;
	public Texture texture;
	
	public float width_text;
	public float heidth_text;
	public float x_off_text;
	public float y_off_text;
	public string text_compl;
	
	public float width_but;
	public float heidth_but;
	public float x_off_but;
	public float y_off_but;
	public string text_button;
	
	public float width_but2;
	public float heidth_but2;
	public float x_off_but2;
	public float y_off_but2;
	public string text_button2;
	
	public Texture win_one;
	public Texture win_two;
	public Texture win_three;
	public Texture win_no;
	public float y_off_star;
	private Texture win_texture;
	
	void Start () {
		audio.volume = 0.18f; 
		win_window = false;
		// timeScale is static and stays 0 after the win window, so resetting it here lets a replay
		// started with LoadLevel run.
		Time.timeScale = 1f;
		time = time_glob;
		if(Not_Last_lvl){
			// The key is the level's own number: a portal that loads scene 3 gives "1", which
			// matches the level table, where entry 1 loads scene 2.
			real_lvl = (Load_level - 2).ToString();
		}else{real_lvl = lvl.ToString();}
	}
	
	void OnTriggerEnter2D(Collider2D myCollider){
		if(myCollider.gameObject.name == "Hero"){
				// Removing the hero's collider stops further trigger events with it.
				Destroy(myCollider);
				if(Not_Last_lvl){
				// This only raises the unlock, so replaying an earlier level keeps later progress.
				if(PlayerPrefs.GetInt("Max_Level") < Load_level){PlayerPrefs.SetInt("Max_Level",Load_level);}
				}else{
				Screen.showCursor = true;
				PlayerPrefs.SetInt("Max_Level",lvl + 1);
				}
				// Example with time_three 40, time_two 20 and time_one 10: 45 seconds left gives
				// 3, 30 gives 2, 15 gives 1 and 5 gives 0. At an exact boundary such as 40, two
				// checks match and the later write, 2, is the one that stays.
				if(time >= time_three){PlayerPrefs.SetInt(real_lvl,3);}
				if(time <= time_three & time >= time_two){PlayerPrefs.SetInt(real_lvl,2);}
				if(time <= time_two & time >= time_one){PlayerPrefs.SetInt(real_lvl,1);}
				if(time <= time_one){PlayerPrefs.SetInt(real_lvl,0);}
				win_window = true;
		}
	}
	
	void Update () {
		// Time.deltaTime is scaled, so the countdown stops while timeScale is 0; it is clamped at
		// 0.
		if(time > 0){time -= Time.deltaTime;}else{time = 0;}
	}
	
	void OnGUI (){
		GUI.skin = myGUI;
		if(win_window){
			Time.timeScale = 0f;
			Screen.showCursor = true;
			GUI.DrawTexture(new Rect(Screen.width/2 - width_tex/2 + x_off,Screen.height/2 - heidth_tex/2 + y_off, width_tex, heidth_tex),texture);
			GUI.Label (new Rect(Screen.width/2 - width_text/2 + x_off_text , Screen.height/2  -  heidth_text/2 + y_off_text , width_text, heidth_text), text_compl);
			// Any value other than 1 to 3 shows win_no.
			switch(PlayerPrefs.GetInt(real_lvl)){
				case (1):win_texture = win_one;break;
				case (2):win_texture = win_two;break;
				case (3):win_texture = win_three;break;
				case (0):win_texture = win_no;break;
				default:win_texture = win_no;break;
			}
			GUI.DrawTexture(new Rect(Screen.width/2 - 71 , Screen.height/2 + y_off_star, 142, 60), win_texture);
			
			if(GUI.Button(new Rect(Screen.width/2 - width_but/2 + x_off_but,Screen.height/2 - heidth_but/2 + y_off_but,width_but,heidth_but),text_button)){
				audio.PlayOneShot(Click_audio);
				Screen.showCursor = false;
				// This button leaves timeScale at 0; Start in the reloaded scene sets it back to
				// 1.
				Application.LoadLevel(Application.loadedLevel);
			}
			
			if(GUI.Button(new Rect(Screen.width/2 - width_but2/2 + x_off_but2,Screen.height/2 - heidth_but2/2 + y_off_but2,width_but2,heidth_but2),text_button2)){
				audio.PlayOneShot(Click_audio);
				Screen.showCursor = false;
				Time.timeScale = 1f;
				Application.LoadLevel(Load_level);
			}
	}else{
			GUI.Box (new Rect(Screen.width/20,Screen.height/20,200,100),"Time: " + Mathf.Round(time).ToString() + "\n\n Awesome: " + time_three.ToString() + " - " + time_glob.ToString() + "\n Good: " + time_two.ToString()+ " - " + time_three.ToString() + "\n Normal: " + time_one.ToString() + " - " + time_two.ToString() );
	}
}
	}
