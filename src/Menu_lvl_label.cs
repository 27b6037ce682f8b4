/*
 * Draws the Text label centred on screen with offsets, but only while the shared menu page equals
 * Button_menu_lvl. The object holding the page number is found by its name at start.
 */
using UnityEngine;

public class Menu_lvl_label : MonoBehaviour {
	public float x_off;
	public float y_off;
	
	public float width_tex;
	public float heidth_tex;
	
	public string Text;
	
	public GUISkin Myskin;
	
	private Menu_lvl Menu_change_lvl;
	public int Button_menu_lvl;
	
	void Start () {
		Menu_change_lvl = GameObject.Find("Menu_lvl").GetComponent<Menu_lvl>();
	}
	
	void OnGUI () {
		GUI.skin = Myskin;
		if(Menu_change_lvl.menu_lvl == Button_menu_lvl){
			GUI.Label(new Rect(Screen.width/2 - width_tex/2 + x_off , Screen.height/2  -  heidth_tex/2 + y_off, width_tex,heidth_tex),Text);
		}
	}
}
