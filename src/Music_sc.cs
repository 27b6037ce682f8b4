/*
 * Shows a volume slider on the matching menu page that edits the menu music's Max_music. It copies
 * that value to the gameplay music every frame, so one slider drives both players, and it restores
 * the saved volume at start.
 */
using UnityEngine;

public class Music_sc : MonoBehaviour {
	
	public float x_off;
	public float y_off;
	
	public float width_but;
	public float heidth_but;
	
	public GUISkin Myskin;
	
	private Menu_lvl Menu_change_lvl;
	
	public int Button_menu_lvl;
	private music_magic first_volum;
	private Music_game_sc second_volum;
	
	void Update () {
		// Copying every frame keeps the gameplay volume in step with the slider as it moves.
		second_volum.Max_music = first_volum.Max_music;
	}
	void Start () {
		first_volum = GameObject.Find("Music_cent").GetComponent<music_magic>();
		second_volum = GameObject.Find("Music_gameplay").GetComponent<Music_game_sc>();
		// GetFloat returns 0 for a missing key, so a stored volume of exactly 0 counts as no saved
		// value and is ignored.
		if(PlayerPrefs.GetFloat("Volume")!=0f){
			first_volum.Max_music = PlayerPrefs.GetFloat("Volume");
		}
		Menu_change_lvl = GameObject.Find("Menu_lvl").GetComponent<Menu_lvl>();
	}
	
	
	void OnGUI () {
		GUI.skin = Myskin;
		if(Menu_change_lvl.menu_lvl == Button_menu_lvl){
			
			first_volum.Max_music = GUI.HorizontalSlider (new Rect (Screen.width/2 + x_off - width_but/2, Screen.height/2 + y_off - heidth_but/2,width_but,heidth_but), first_volum.Max_music, 0.0f, 1.0f);
		}
	}
}
