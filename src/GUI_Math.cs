/*
 * Each frame publishes the ammo area's scale, size and bottom-right screen position in static
 * fields for other scripts. It confines and hides the system cursor and draws Cur centred on the
 * mouse.
 */
using UnityEngine;

public class GUI_Math : MonoBehaviour {

    public Vector2 AmmoSize;
    public float AmmoScale;
    public Texture2D Cur;
    public Vector2 CursorSize;

    public static float Multiplier;
    public static Vector2 AmmoSpaceSize;
    public static Vector2 AmmoSpacePos;

    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        Multiplier = AmmoScale;
        AmmoSpaceSize = AmmoSize * AmmoScale;
        AmmoSpacePos = new Vector2(Screen.width - AmmoSpaceSize.x, Screen.height - AmmoSpaceSize.y);
        Cursor.lockState = CursorLockMode.Confined;
        Cursor.visible = false;
	}

    void OnGUI() {
        // GUI y runs from the top while mouse y runs from the bottom, hence Screen.height minus
        // the mouse y.
        GUI.DrawTexture(new Rect(Input.mousePosition.x - (CursorSize.x / 2), Screen.height - Input.mousePosition.y - (CursorSize.y / 2), CursorSize.x, CursorSize.y), Cur);
        
    }
}
