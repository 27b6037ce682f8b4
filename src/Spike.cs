/*
 * Marks the hero dead on contact by clearing alive on the Hero object's Hero_script.
 */
using UnityEngine;

public class Spike : MonoBehaviour {
	Hero_script Must_die;
	void Start () {
		Must_die = GameObject.Find("Hero").GetComponent<Hero_script>();	
	}
	
	void Update () {
	
	}
	
	void OnTriggerEnter2D(Collider2D collision){
		if(collision.gameObject.name == "Hero"){
			Must_die.alive = false;
		}
	}
}
