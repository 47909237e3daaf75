/*
 * Opens the shared textbox at startup with four lines. The %r and %b pairs switch the box colour;
 * the first line shows as "Kappa" in red.
 */
using UnityEngine;

public class Test : MonoBehaviour {
	void Start () {
        string[] texts =  {
            "Kap%rpa", "Kap%bpa", "Lel", "End."
        };

        Textbox.Open(texts);
	}

	void Update () {
	
	}
}
