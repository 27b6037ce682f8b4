/*
 * Sets the scene's ambient light to a grey of GammaCorrection every frame, starting from the value
 * saved under "Bright". On the menu page that matches Button_menu_lvl, it also shows a slider from
 * 0 to 1.5 to change that value.
 */
using UnityEngine;

public class Bright_sc : MonoBehaviour {

	public float GammaCorrection;
	public float x_off;
	public float y_off;
	public float width_but;
	public float heidth_but;
	
	public bool slider_activ;
	public GUISkin Myskin;
	
	private Menu_lvl Menu_change_lvl;
	public int Button_menu_lvl;
	
	void Update () {
		RenderSettings.ambientLight = new Color(GammaCorrection, GammaCorrection, GammaCorrection, 1.0f);
	}
	
	void Start(){
		// GetFloat returns 0 when the key is absent, which gives black ambient light until a
		// brightness has been saved.
		GammaCorrection = PlayerPrefs.GetFloat("Bright");
		if(slider_activ){
			Menu_change_lvl = GameObject.Find("Menu_lvl").GetComponent<Menu_lvl>();
		}
	}
	
	void OnGUI (){
			GUI.skin = Myskin;
			if(slider_activ&&Menu_change_lvl.menu_lvl == Button_menu_lvl){
				GammaCorrection =  GUI.HorizontalSlider (new Rect (Screen.width/2 - width_but/2 + x_off, Screen.height/2 - heidth_but/2 + y_off, width_but, heidth_but), GammaCorrection, 0.0f, 1.5f);
		}
	}
}
