/*
 * While Port is set, enables the Behaviour at index Target among this object's components captured
 * at Start, then clears Port. Char_Trigger reads Type to decide when to set Port.
 */
using UnityEngine;

public class Trigger_Reciever : MonoBehaviour {

    Behaviour[] Scripts;

    public bool Port;
    public int Target, Type;

	void Start () {
        Scripts = GetComponents<Behaviour>();
	}

	void Update () {
        if (Port) {
            Scripts[Target].enabled = true;
            Port = false;
        }
	}
}
