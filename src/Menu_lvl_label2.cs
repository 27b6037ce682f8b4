/*
 * Works like the other page label, but its text is fixed in Start instead of set in the inspector.
 * The label is drawn centred with offsets, only on the matching menu page.
 */
using UnityEngine;

public class Menu_lvl_label2 : MonoBehaviour {
	public float x_off;
	public float y_off;
	
	public float width_tex;
	public float heidth_tex;
	
	private string Text;
	
	public GUISkin Myskin;
	
	public int Button_menu_lvl;
	
	private Menu_lvl Menu_change_lvl;
	
	void Start () {
		Menu_change_lvl = GameObject.Find("Menu_lvl").GetComponent<Menu_lvl>();
		// The \n breaks split the text over four lines inside the label rect.
		Text = " You should see\n big question mark\n and not see small\n question marks";
	}
	
	void OnGUI () {
		GUI.skin = Myskin;
		if(Menu_change_lvl.menu_lvl == Button_menu_lvl){
			GUI.Label(new Rect(Screen.width/2 - width_tex/2 + x_off , Screen.height/2  -  heidth_tex/2 + y_off, width_tex,heidth_tex),Text);
		}
	}
}
