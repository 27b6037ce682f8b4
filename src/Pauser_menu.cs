/*
 * Toggles a pause menu with Escape or P, except while the portal's win window is showing. Pausing
 * sets timeScale to 0, shows the cursor and sets the hero's hero_paused flag so the hero ignores
 * input. The menu offers a return to scene 1 with menu music, resume and restart. Each of these
 * restores timeScale to 1 first, because it is static and survives scene loads. Portal, Hero and
 * both music objects are found by name in Start.
 */
using UnityEngine;

public class Pauser_menu : MonoBehaviour {
	private bool paused;
	public AudioClip Click_audio;
	private Hero_script pause_hero;
	
	public float x_off;
	public float y_off;
	public float y_off_2;
	public float y_off3;
	public float y_off2;
	
	public float width_but;
	public float width_but2;
	public float width_tex;
	public float width_tex3;
	public float y_off_5;
	
	public float heidth_but;
	public float heidth_tex;
	public float heidth_but2;
	public float heidth_tex3;
	public float heidth_but5;

	public float width_but5;
	public string text_1;
	public string text_2;
	public string text_0;
	public string text_4;
	public Texture Pause_text;
	
	public GUISkin Myskin;
	
	private music_magic music_changer;
	private Music_game_sc music_game_changer;
	private Next_Level check_win;
		
	void Start () {
		audio.volume = 0.18f;
		check_win = GameObject.Find("Portal").GetComponent<Next_Level>();
		pause_hero = GameObject.Find("Hero").GetComponent<Hero_script>();
		music_game_changer = GameObject.Find("Music_gameplay").GetComponent<Music_game_sc>();
		music_changer = GameObject.Find("Music_cent").GetComponent<music_magic>();
		paused = false;
		Screen.showCursor = false;
	}
	
	void Update () {
		// GetKeyDown fires once per press, so each press flips the state; it still works at
		// timeScale 0 because input is not time-scaled.
		if((Input.GetKeyDown(KeyCode.Escape)||Input.GetKeyDown(KeyCode.P))&!check_win.win_window){
						if(paused == false){
							Screen.showCursor = true;
							Time.timeScale = 0f;
							pause_hero.hero_paused = true;
							paused = true;
						}else if(paused == true){
							Screen.showCursor = false;
							Time.timeScale = 1f;
							pause_hero.hero_paused = false;
							paused = false;
						}
				}
	}
	
	void OnGUI(){
		if(paused == true){
			GUI.skin = Myskin;
				GUI.DrawTexture(new Rect(Screen.width/2 - width_tex/2 + x_off, Screen.height/2 - heidth_tex/2 + y_off, width_tex, heidth_tex),Pause_text);
				// Every button shares x_off; each one has its own vertical offset and size.
				if(GUI.Button(new Rect(Screen.width/2 - width_but/2 + x_off,Screen.height/2 -heidth_but/2+y_off2,width_but,heidth_but),text_1)){
						audio.PlayOneShot(Click_audio);
						Time.timeScale = 1f;
						// Setting In_Menu on both music players starts the crossfade back to menu
						// music, and those objects persist through the load.
						music_changer.In_Menu = true;
						music_game_changer.In_Menu = true;
						Application.LoadLevel(1);
				}
			if(GUI.Button(new Rect(Screen.width/2 - width_but2/2 + x_off,Screen.height/2 -heidth_but2/2+y_off_2,width_but2,heidth_but2),text_2)){
						audio.PlayOneShot(Click_audio);
						Time.timeScale = 1f;
						// Resume mirrors the unpause branch in Update, so both paths leave the
						// same state.
						pause_hero.hero_paused = false;
						Screen.showCursor = false;
						paused = false;
				}
			if(GUI.Button(new Rect(Screen.width/2 - width_but5/2 + x_off,Screen.height/2 -heidth_but5/2+y_off_5,width_but5,heidth_but5),text_4)){
						audio.PlayOneShot(Click_audio);
						Time.timeScale = 1f;
						Application.LoadLevel(Application.loadedLevel);
				}
			GUI.Label(new Rect(Screen.width/2 - width_tex3/2 + x_off , Screen.height/2  -  heidth_tex3/2 + y_off3 , width_tex3, heidth_tex3), text_0);
			
			}
	}
}
