/*
 * Throws a projectile along DegOffset. When it hits an untagged or Player-tagged collider, it
 * spawns Explode at its position plus OffsetEx and destroys itself.
 */
using UnityEngine;

public class bullet_Molotov : MonoBehaviour {
private GameObject Player;
public float IniVel;
public float DegOffset;
public GameObject Explode;	
public Vector3 OffsetEx;
	// Use this for initialization
	void Start () {
		Player = GameObject.FindGameObjectWithTag("Player");
		get_ArmRot aro = Player.GetComponent<get_ArmRot> ();
		Vector3 ivel = new Vector3 (1 * Mathf.Cos(DegOffset * Mathf.Deg2Rad) ,1 * Mathf.Sin(DegOffset * Mathf.Deg2Rad) ,0);
		Vector3 svel = IniVel * ivel;
		GetComponent<Rigidbody>().velocity = svel;
	}
	void OnCollisionEnter(Collision collision)
	{
// Collisions with any other tag leave the projectile in flight.
if(collision.collider.gameObject.tag=="Untagged" || collision.collider.gameObject.tag=="Player"){
Instantiate(Explode,transform.position+OffsetEx,Quaternion.identity);
Destroy(transform.gameObject);
}
}	
	// Update is called once per frame
	void Update () {
	
	}
}
