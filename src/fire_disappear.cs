/*
 * Shrinks the object's height linearly to zero over speed seconds, then destroys it.
 */
using UnityEngine;

public class fire_disappear : MonoBehaviour {
public float speed=10;
public float tick;
public float test;
private float scale; 
	// Use this for initialization
	void Start () {
		tick = speed;
		scale = transform.localScale.y;
	}
	
	// Update is called once per frame
	void Update () {
	if (tick - Time.deltaTime > 0) {
			tick -= Time.deltaTime;
		} else {
			tick = 0;
			Destroy (transform.gameObject);
		}
		// With speed 10, after 5 seconds test is 0.5 and the height is half the starting height.
		test = tick / speed;
		transform.localScale = new Vector3 (transform.localScale.x, scale * test, transform.localScale.z);
	}
}
