/*
 * Moves the hero by force from the input axes while it is alive and not paused. Once alive is
 * cleared elsewhere, it dims the light, starts the death animation, holds the body still and
 * reloads the scene when the scale reaches the given vector.
 */
using UnityEngine;

public class Hero_script : MonoBehaviour {
	public bool hero_paused;
	public float friction = 1f;
	public float speed = 1f;
	public bool alive = true;
	public GameObject Must_die;
	private Animator anim;
	public GameObject light;
	private Light Mylight;
	void Start(){
		hero_paused = false;
		anim = GetComponent<Animator>();
		Mylight = light.GetComponentInChildren<Light>();
	}
	void Update () {
		if(alive){
		if(hero_paused == false){
		rigidbody2D.drag = friction;
		rigidbody2D.AddForce (new Vector2(speed*Input.GetAxis("Horizontal"),speed*Input.GetAxis("Vertical")));
		}
		}else{
		Mylight.intensity -= 0.1f;
		anim.SetBool("Death",true);
		rigidbody2D.velocity = new Vector2 (0f,0f);
				// Unity's Vector3 equality is approximate, so this matches once the scale is
				// within a tiny distance of the target.
				if(transform.localScale == new Vector3(0.5f,0.5f,1.01f)){
				Destroy(Must_die);
				Application.LoadLevel(Application.loadedLevel);
				}
		}
	}
	void OnDestroy() {
	}
}
