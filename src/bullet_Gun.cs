/*
 * Launches the bullet along its own spawn rotation and destroys it on any collision, first calling
 * Hurt when it hits the player.
 */
using UnityEngine;

public class bullet_Gun : MonoBehaviour {
private GameObject Player;
public float IniVel;
public float DegOffset;
	// Use this for initialization
	void Start () {
	        // The spawn z angle replaces any inspector DegOffset; at z 90 the velocity is (0,
	        // IniVel, 0).
	        DegOffset = transform.localEulerAngles.z;
		Player = GameObject.FindGameObjectWithTag("Player");
		get_ArmRot aro = Player.GetComponent<get_ArmRot> ();
		Vector3 ivel = new Vector3 (1 * Mathf.Cos(DegOffset * Mathf.Deg2Rad) ,1 * Mathf.Sin(DegOffset * Mathf.Deg2Rad) ,0);
		Vector3 svel = IniVel * ivel;
		GetComponent<Rigidbody>().velocity = svel;
	}
	void OnCollisionEnter(Collision collision)
	{
	
	if(collision.collider.gameObject.tag=="Player"){
	
	collision.collider.gameObject.GetComponent<Player_Health>().Hurt();
	Destroy(transform.gameObject);
	}
	
	else
	{
	Destroy(transform.gameObject);
	}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
