/*
 * Fades the gameplay music out while In_Menu is true and in while it is false. Each frame the
 * volume is clamped to the range 0..Max_music, and music_cent is kept alive across scene loads.
 */
using UnityEngine;

public class Music_game_sc : MonoBehaviour {
	public GameObject music_cent;
	public bool In_Menu;
	private AudioSource Music_cont;
	public float Max_music;
	 
	void Start () {
		In_Menu = true;
		Music_cont = GetComponent<AudioSource>();
		DontDestroyOnLoad(music_cent);
		Max_music = 0.5f;
		Music_cont.volume = Max_music;
		
	}
	
	void Update () {
			if(In_Menu){
				// Steps are applied per frame, not per second: at +0.01, a rise from 0 to 0.5
				// takes 50 frames.
				Music_cont.volume -= 0.005f;
			}else{
				Music_cont.volume += 0.01f;}
			if(Music_cont.volume > Max_music){
				Music_cont.volume = Max_music;
			}			
			if(Music_cont.volume < 0f){
			Music_cont.volume = 0f;
			}
	}
}
