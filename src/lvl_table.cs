/*
 * Draws one button labelled Table_text while the shared menu page is 3. activ is recomputed from
 * the page every frame, and a click triggers no action.
 */
using UnityEngine;

public class lvl_table : MonoBehaviour {
	public bool activ;
	private Menu_lvl Menu_lvl;
	public GUISkin MyGUI;
	public string Table_text;
	public int width_icon;
	public int height_icon;
	public float x_space;
	public float y_space;
	
	void Start(){
		Menu_lvl = GameObject.Find("Menu_lvl").GetComponent<Menu_lvl>();
		activ = false;
	}
	
	void Update () {
		if(Menu_lvl.menu_lvl == 3){
			activ = true;
		
		}else{
			activ = false;
		}
		
	}
	
	void OnGUI(){
		GUI.skin = MyGUI;
		if(activ){
			if(GUI.Button(new Rect(Screen.width/2 - width_icon + x_space, Screen.height/2 - height_icon + y_space, width_icon,  height_icon), Table_text)){
			}
		}
	}
}
