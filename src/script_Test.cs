/*
 * Each physics step moves the object to the world point under the mouse through cam.
 */
using UnityEngine;

public class script_Test : MonoBehaviour {
	public Camera cam;
	// Use this for initialization
	void Start () {
	
	}
	void FixedUpdate () {
	
transform.position = cam.ScreenToWorldPoint (Input.mousePosition);
	}
}
