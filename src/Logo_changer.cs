/*
 * Waits until the logo sprite's colour is exactly opaque black. It then loads scene 1 if a
 * brightness was set before, or otherwise switches the menu to page 2 and hides the logo.
 */
using UnityEngine;

public class Logo_changer : MonoBehaviour {
	private Menu_lvl Menu_change_lvl;
	SpriteRenderer logo;
	void Start () {
		Menu_change_lvl = GameObject.Find("Menu_lvl").GetComponent<Menu_lvl>();
		logo = GetComponent<SpriteRenderer>();
	}
	
	void Update () {
	if(logo.color == new Color(0f,0f,0f)){
	if(PlayerPrefs.GetInt("bright_was") == 1){
	Application.LoadLevel(1);
	}else{
	Menu_change_lvl.menu_lvl = 2;
	logo.enabled = false;
	}
	}
	}
}
