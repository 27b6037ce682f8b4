/*
 * Fades the menu music as the mirror of the gameplay music: it rises 0.01 per frame toward
 * Max_music in the menu and falls 0.005 per frame toward 0 outside it. music_cent is kept across
 * scene loads.
 */
using UnityEngine;

public class music_magic : MonoBehaviour {
	public GameObject music_cent;
	public bool In_Menu;
	private AudioSource Music_cont;
	public float Max_music;
	
	void Start () {
		In_Menu = true;
		Music_cont = GetComponent<AudioSource>();
		Max_music = 0.5f;
		Music_cont.volume = Max_music;
		DontDestroyOnLoad(music_cent);
	}
	
	
	void Update () {
		if(!In_Menu){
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
