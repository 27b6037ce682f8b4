/*
 * An empty component: Start and Update do nothing.
 */
using UnityEngine;

public class block_sc : MonoBehaviour {
	void Start () {
	
	}
	
	void Update () {
	
	}
}
