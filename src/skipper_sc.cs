using UnityEngine;

public class skipper_sc : MonoBehaviour {
	private Menu_lvl Menu_change_lvl;
	
	// Use this for initialization
	void Start () {
		// Looks up the object named Menu_lvl once; Update assumes it exists with a Menu_lvl
		// component.
		Menu_change_lvl = GameObject.Find ("Menu_lvl").GetComponent<Menu_lvl>();
	}
	
	// Update is called once per frame
	void Update () {
		// Checked every frame, so the scene loads as soon as stage 2 is reached; a missing key
		// reads as 0.
		if (Menu_change_lvl.menu_lvl == 2 && PlayerPrefs.GetInt ("bright_was") == 1) {
			Application.LoadLevel(1);		
		}
	}
}
