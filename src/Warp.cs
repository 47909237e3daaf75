/*
 * Reloads scene LevelIndex with a fade of fadetime in and out when an object tagged Player enters
 * its trigger.
 */
using UnityEngine;

public class Warp : MonoBehaviour {
public int LevelIndex;
public float fadetime;
public Color fadecolor;
	void Start () {
	
	}
	void OnTriggerEnter(Collider collider)
	{
		if(collider.gameObject.tag=="Player"){
      	 		AutoFade.LoadLevel (LevelIndex,fadetime, fadetime, fadecolor);

		}
	}
	// Update is called once per frame
	void Update () {
	
	}
}
