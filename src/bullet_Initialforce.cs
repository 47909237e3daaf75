/*
 * Sets the bullet's starting velocity from the player's arm angle plus DegOffset, with the
 * horizontal part flipped when the player faces left.
 */
using UnityEngine;

public class bullet_Initialforce : MonoBehaviour {
private GameObject Player;
public float IniVel;
public float DegOffset;
	// Use this for initialization
	void Start () {
		Player = GameObject.FindGameObjectWithTag("Player");
		get_ArmRot aro = Player.GetComponent<get_ArmRot> ();
		Vector3 ivel = new Vector3 (1 * Mathf.Cos((aro.Rotation+DegOffset) * Mathf.Deg2Rad) ,1 * Mathf.Sin((aro.Rotation+DegOffset) * Mathf.Deg2Rad) ,0);
		// With the arm at 30 degrees and the player facing left, direction (0.87, 0.5) becomes
		// (-0.87, 0.5).
		Vector3 svel = IniVel * new Vector3(ivel.x*Mathf.Sign(Player.transform.localScale.x),ivel.y,ivel.z);
		GetComponent<Rigidbody>().velocity = svel;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
