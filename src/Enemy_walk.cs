/*
 * Pushes the body every frame toward the angle walk_dir, in degrees, and turns it around by adding
 * 180 whenever it hits a wall, a Block or a spike wall.
 */
using UnityEngine;

public class Enemy_walk : MonoBehaviour {
	public float walk_speed;
	public float walk_dir;
	GameObject block_zone;
	void Start(){
	
	}
	
	void Update () {
		// Degrees become radians as π·dir/180, so 0 pushes along +x and 180 along −x; sums past
		// 360 still work because sine and cosine repeat.
		rigidbody2D.AddForce(new Vector2 (walk_speed * Mathf.Cos((Mathf.PI*walk_dir)/180f),walk_speed * Mathf.Sin((Mathf.PI*walk_dir)/180f)));
	}
	
	void OnCollisionEnter2D(Collision2D collision){
		if(collision.gameObject.name == "wall"||collision.gameObject.name == "Block"||collision.gameObject.name == "spike_wall"){
			walk_dir+=180f;
		}
	}
}
