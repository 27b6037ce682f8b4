/*
 * Shows a one-time help panel that pauses the game until it is dismissed. Each helper has a
 * number, and it appears only while the number stored under "Help_vied" is lower, so dismissing
 * one records its number and hides it and every lower-numbered helper afterwards.
 */
using UnityEngine;

public class Helper_sc : MonoBehaviour {
	public AudioClip Click_audio;
	public bool Helper_activ;
	public int Curent_help_number;
	
	public float width_tex;
	public float heidth_tex;
	public float x_off;
	public float y_off;
	public Texture Helper_textur;
		
	public float width_text;
	public float heidth_text;
	public float x_off_text;
	public float y_off_text;
	public string text_help;
		
	public float width_but;
	public float heidth_but;
	public float x_off_but;
	public float y_off_but;
	public string text_button;

	public GUISkin Myskin;
	
	void Start () {
		audio.volume = 0.18f;
		// Example: a stored 2 with Curent_help_number 3 shows this panel, while helpers numbered 1
		// and 2 stay hidden.
		if(PlayerPrefs.GetInt("Help_vied")<Curent_help_number){
			Helper_activ = true;
		}else{
			Helper_activ = false;
		}
	}
	
	void Update () {
	
	}
	void OnGUI(){
		if(Helper_activ){
			GUI.skin = Myskin;
					// timeScale 0 freezes physics and timers; it is set back to 1 only when the
					// panel is dismissed.
					Time.timeScale = 0f;
					Screen.showCursor = true;
					GUI.DrawTexture(new Rect (Screen.width/2 - width_tex/2 + x_off,Screen.height/2 - heidth_tex/2 + y_off,width_tex,heidth_tex),Helper_textur);
					GUI.Label (new Rect(Screen.width/2 - width_text/2 + x_off_text,Screen.height/2 - heidth_text/2 + y_off_text, width_text, heidth_text),text_help);
					// Return is read with GetKey, so holding the key dismisses the panel just as a
					// click does.
					if(GUI.Button(new Rect(Screen.width/2 - width_but/2 + x_off_but,Screen.height/2 - heidth_but/2 + y_off_but,width_but,heidth_but),text_button)||Input.GetKey(KeyCode.Return)){
						audio.PlayOneShot(Click_audio);
						Helper_activ = false;
						Time.timeScale = 1f;
						Screen.showCursor = false;
						PlayerPrefs.SetInt("Help_vied",Curent_help_number);
					}
		}
	}
}
