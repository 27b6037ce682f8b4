/*
 * Acts as a pressure plate. While any object named Hero or Block overlaps its trigger, it shows
 * the pushed animation and sets the linked door's Open flag, and it releases both only when the
 * count of such objects falls back to zero.
 */
using UnityEngine;

public class Button : MonoBehaviour {
	public AudioClip Button_audio;
	public GameObject door;
	private Animator anim_door;
	private Animator anim;
	private bool first_click = true;
	private int inside = 0;
	void Start () {
		audio.volume = 0.3f;
		anim = GetComponent<Animator>();
		anim_door = door.GetComponentInChildren<Animator>();
	}
	void Update () {
	
	}
	void OnTriggerEnter2D(Collider2D MyCollider){
		if(MyCollider.gameObject.name == "Hero" || MyCollider.gameObject.name == "Block"){
			// Example: the hero and a block both on the plate give 2; the hero stepping off leaves
			// 1, so the early return below keeps the door open.
			inside++;
			anim.SetBool("Pushed", true);
			anim_door.SetBool("Open", true);
			// first_click limits the sound to one play per press. The last one leaving the trigger resets it.
			if(first_click){
				audio.PlayOneShot(Button_audio);
				first_click = false;
			}
		}
	}
	void OnTriggerExit2D(Collider2D MyCollider){
		if(MyCollider.gameObject.name == "Hero" || MyCollider.gameObject.name=="Block"){
			inside--;
			if(inside > 0){return;}
			anim.SetBool("Pushed", false);
			anim_door.SetBool("Open", false);
			first_click = true;
		}
	}
}
