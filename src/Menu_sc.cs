/*
 * Handles one menu button whose action is chosen by the Fun string. It draws only on the menu page
 * equal to Button_menu_lvl and can hide itself on the web player or in a Windows build. Actions
 * switch the shared page number (1 main, 2 options, 3 level table), save brightness and volume to
 * PlayerPrefs, reset progress, toggle full screen, quit or load a scene. The brightness, music and
 * page components are found by object name in Start, so those objects must exist in the scene.
 */
using UnityEngine;

public class Menu_sc : MonoBehaviour {
		
	public float x_off;
	public float y_off;
	
	public float width_but;
	public float heidth_but;
				
	public string Fun;
	public bool Activ;
	
	public GUISkin Myskin;
	
	public int Button_menu_lvl;
	public string Text;
	
	public bool Not_Work_in_web;
	public bool Not_Work_in_WIN;
	
	private Menu_lvl Menu_change_lvl;
	private music_magic music_changer;
	private Music_game_sc music_game_changer;
	private Bright_sc Saver;
	private music_magic Music_saver;
	public AudioClip Click_audio;
	
	void Start () {
		audio.volume = 0.18f;
		Music_saver = GameObject.Find("Music_cent").GetComponent<music_magic>();
		Saver = GameObject.Find("Bright_cont").GetComponent<Bright_sc>();
		Menu_change_lvl = GameObject.Find("Menu_lvl").GetComponent<Menu_lvl>();
		music_changer = GameObject.Find("Music_cent").GetComponent<music_magic>();
		music_game_changer = GameObject.Find("Music_gameplay").GetComponent<Music_game_sc>();
	}
		
	void Update () {

	}
	
	void OnGUI (){
		if(!(Application.isWebPlayer&&Not_Work_in_web)){
		if(!(Application.platform == RuntimePlatform.WindowsPlayer&&Not_Work_in_WIN)){
			GUI.skin = Myskin;
				// Because of &&, GUI.Button is not called at all when the page differs, so the
				// button neither draws nor reacts.
				if(Menu_change_lvl.menu_lvl == Button_menu_lvl&&GUI.Button(new Rect(Screen.width/2 - width_but/2 + x_off,Screen.height/2 - heidth_but/2 + y_off,width_but,heidth_but),Text)){
					if(Fun == "Start"){
						music_changer.In_Menu = false;
						music_game_changer.In_Menu = false;
						// Max_Level 2 unlocks only the first table entry, since the level table
						// enables an entry while Max_Level − 1 exceeds its index; this sets 2
						// whatever was stored before.
						PlayerPrefs.SetInt("Max_Level",2);
						Application.LoadLevel(2);
						}else if(Fun == "Quit"){
						audio.PlayOneShot(Click_audio);
						Application.Quit();
						}else if(Fun == "open_tabel"){
						// Unlike Start, this only raises Max_Level, so progress above 2 is kept.
						if(PlayerPrefs.GetInt("Max_Level") < 2){
						PlayerPrefs.SetInt("Max_Level",2);
						}
						audio.PlayOneShot(Click_audio);
						Menu_change_lvl.menu_lvl = 3;
						}else if(Fun == "Options"){
						audio.PlayOneShot(Click_audio);
						Menu_change_lvl.menu_lvl = 2;}
						else if(Fun == "Back"){
						PlayerPrefs.SetFloat("Bright",Saver.GammaCorrection);
						PlayerPrefs.SetFloat("Volume",Music_saver.Max_music);
						audio.PlayOneShot(Click_audio);
						Menu_change_lvl.menu_lvl = 1;}else if(Fun == "Reset"){
						// DeleteAll wipes stars, help progress and settings. The lines after it
						// write back the unlock floor, the brightness-set flag and the current
						// brightness and volume, so the player loses progress but keeps the
						// settings.
						PlayerPrefs.DeleteAll();
						PlayerPrefs.SetInt("Max_Level",2);
						PlayerPrefs.SetInt("bright_was",1);
						PlayerPrefs.SetFloat("Bright",Saver.GammaCorrection);
						PlayerPrefs.SetFloat("Volume",Music_saver.Max_music);
						audio.PlayOneShot(Click_audio);}else if(Fun == "FullScreen"){
						audio.PlayOneShot(Click_audio);
						if(Screen.fullScreen == false){
						// The resolution stays at the monitor's current size; only the full-screen
						// flag flips.
						Screen.SetResolution(Screen.currentResolution.width, Screen.currentResolution.height, true);
						}else{
						Screen.SetResolution(Screen.currentResolution.width, Screen.currentResolution.height, false);
						}
					}else if (Fun == "Next"){
						PlayerPrefs.SetFloat("Bright",Saver.GammaCorrection);
						// bright_was 1 makes the logo scene skip this setup page next time and go
						// straight to scene 1.
						PlayerPrefs.SetInt("bright_was",1);
						PlayerPrefs.SetInt("Max_Level",1);
						audio.PlayOneShot(Click_audio);
						Application.LoadLevel(1);}
					}}}
		}
}
