/*
 * Holds the shared menu page number, which is set to 1 at start.
 */
using UnityEngine;

public class Menu_lvl : MonoBehaviour {
	public int menu_lvl;
	
	
	
	void Start () {
		menu_lvl = 1;
	}
	
	void Update () {
	}
}
