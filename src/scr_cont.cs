using UnityEngine;

public class scr_cont : MonoBehaviour {
	// Use this for initialization

	void Start () {
	
	}
	void Update () {
		if (Input.GetKeyDown (KeyCode.Escape)) {
			// Escape quits; in the editor this call does nothing.
			Application.Quit();
		}
	}
	
}
