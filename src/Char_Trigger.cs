/*
 * Each frame samples Space, W and S into flags. For every collider staying in this object's
 * trigger that has a Trigger_Reciever, it sets Port according to the receiver's Type: 3 at once, 2
 * while W is held, 1 while S is held, 0 while Space is held. The receiver then acts on Port in its
 * own Update. DebugLog turns on the prompt messages.
 */
using UnityEngine;

public class Char_Trigger : MonoBehaviour {

    public bool DebugLog;

    /// <summary>
    /// Held state, not press edges, so Port is set again on every physics step while the key is
    /// down.
    /// </summary>
    public bool PTrigger, UTrigger, DTrigger;

	void Start () {

	}

    void Update()
    {
        PTrigger = Input.GetKey(KeyCode.Space);
        UTrigger = Input.GetKey(KeyCode.W);
        DTrigger = Input.GetKey(KeyCode.S);
    }

    void OnTriggerStay(Collider other)
    {
        // Ignores colliders on this same object.
        if (other.gameObject != gameObject)
        {
            Trigger_Reciever Reciever = other.GetComponent<Trigger_Reciever>();
            if (Reciever != null)
            {
                if (Reciever.Type == 3)
                {
                    Reciever.Port = true;
                    if (DebugLog) { Debug.Log("Auto-Warp."); }
                }
                if (Reciever.Type == 2)
                {
                    if (DebugLog) { Debug.Log("Trigger UP to Warp."); }
                    if (UTrigger) {
                        Reciever.Port = true;
                        if (DebugLog) { Debug.Log("Warped UP."); }
                    }
                }
                if (Reciever.Type == 1)
                {
                    if (DebugLog) { Debug.Log("Trigger DOWN to Warp."); }
                    if (DTrigger)
                    {
                        Reciever.Port = true;
                        if (DebugLog) { Debug.Log("Warped DOWN."); }
                    }
                }
                if (Reciever.Type == 0)
                {
                    if (DebugLog) { Debug.Log("Trigger SPACE to Interact."); }
                    if (PTrigger)
                    {
                        Reciever.Port = true;
                        if (DebugLog) { Debug.Log("Interacted."); }
                    }
                }
            }
            else {
                // Colliders without a receiver are only logged.
                if (DebugLog) { Debug.Log("Unknown Object inside Player Controller"); }
            }
        }
    }
}
