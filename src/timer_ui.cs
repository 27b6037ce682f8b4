using UnityEngine;

public class timer_ui : MonoBehaviour {
	public float time_glob;
	private float time;

	// Use this for initialization
	void Start () {
		time = time_glob;
	}
	
	// Update is called once per frame
	void Update () {
		// Stops at zero or slightly below, since the last frame's deltaTime can overshoot.
		if (time > 0) {
			time -= Time.deltaTime;
		}
	}
}
