/*
 * Flickers the attached Light: every intervall fixed steps it either sets the range to 0 or
 * restores the range read at Start, each with even chance.
 */
using UnityEngine;

public class Flackern : MonoBehaviour {
    private float oldval;
    private int i;
    public int intervall;

	// Use this for initialization
	void Start () {
        oldval = GetComponent<Light>().range;
        i = 0;
	}
	
	void FixedUpdate () {
        // With intervall 0 this fires only on the first step, and a negative value never fires,
        // because i only grows after the reset to 0.
        if (intervall == i) {
            i = 0;

            if (Random.value < 0.5) {
                GetComponent<Light>().range = 0;
            }else
            {
                GetComponent<Light>().range = oldval;
            }
            
        }
        i++;
	}
}
