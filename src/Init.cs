/*
 * Hides the system cursor once when the scene starts.
 */
using UnityEngine;

public class Init : MonoBehaviour {

	void Start () {
		Cursor.visible = false;
	}

	void Update () {
	
	}
}
