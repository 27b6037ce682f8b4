/*
 * Draws the level selection grid on menu page 3: max_icon_w × max_icon_h buttons labelled 1, 2, …
 * row by row. Each button shows its star rating, read from PlayerPrefs under the same label.
 * Entries below the unlock limit use the normal skin and load their scene when clicked; the rest
 * use the disabled skin and ignore clicks.
 */
using UnityEngine;

public class menu_table_sc : MonoBehaviour {
	private Menu_lvl Menu_change_lvl;
	public float max_icon_w;
	public float max_icon_h;
	
	public float button_width;
	public float button_height;
	
	
	public float x_off;
	public float y_off;
	
	public GUISkin myskin;
	public GUISkin myskin_dis;
	public bool activ;
	
	private Texture Count_star;
	public Texture star_no;
	public Texture star_one;
	public Texture star_two;
	public Texture star_three;
	public AudioClip Click_audio;
	private music_magic music_changer;
	private Music_game_sc music_game_changer;
	
	private string Text;
	void Start () {
		// Resets timeScale, which may still be 0 when this scene is reached from a paused level.
		Time.timeScale = 1f;
		audio.volume = 0.18f;
		Menu_change_lvl = GameObject.Find("Menu_lvl").GetComponent<Menu_lvl>();
		music_changer = GameObject.Find("Music_cent").GetComponent<music_magic>();
		music_game_changer = GameObject.Find("Music_gameplay").GetComponent<Music_game_sc>();
	}
	
	void Update () {
	}
	
	void OnGUI(){
		if(Menu_change_lvl.menu_lvl == 3){
			for(float j = 0;j<max_icon_h;j++){
				for(float i = 0;i<max_icon_w;i++){
						
					
					// The index is i + width·j; with a width of 4, row 1 and column 2 give index 6
					// and the label "7".
					Text = ((i+max_icon_w*j+1).ToString());
					
					// An entry is unlocked while Max_Level − 1 > index: Max_Level 3 unlocks
					// indexes 0 and 1.
					if(PlayerPrefs.GetInt("Max_Level")-1 > i+max_icon_w*j)
					{
						GUI.skin = myskin;
					}else{
						
						GUI.skin = myskin_dis;
					}
					
					// The bitwise & evaluates both sides, so locked buttons still draw but a click
					// on them does nothing. Index n loads scene n + 2, so label 1 opens scene 2.
					if(GUI.Button(new Rect(Screen.width/2   + x_off +button_width*i - button_width,  Screen.height/2  + y_off + button_height*j+button_height, button_width, button_height), Text)&PlayerPrefs.GetInt("Max_Level")-1 > i+max_icon_w*j){
					audio.PlayOneShot(Click_audio);
					Application.LoadLevel(Mathf.RoundToInt(i+max_icon_w*j+2));
					music_changer.In_Menu = false;
					music_game_changer.In_Menu = false;
					}
					
					// The star key is the label text, the same key Next_Level writes for that
					// level; values other than 1 to 3 show star_no.
					switch(PlayerPrefs.GetInt(Text)){
						case (1):Count_star = star_one;break;
						case (2):Count_star = star_two;break;
						case (3):Count_star = star_three;break;
						case (0):Count_star = star_no;break;
						default:Count_star = star_no;break;

					}
					
					GUI.DrawTexture(new Rect(Screen.width/2 + x_off + button_width*i - button_width + 32, Screen.height/2 +y_off + button_height*j + button_height + 80, 38, 16), Count_star);

				}
			}
		}
	}
}
