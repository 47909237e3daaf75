using UnityEngine;

public class ammo_pickup : MonoBehaviour {

	// Use this for initialization
	void OnTriggerStay( Collider other) {
		// Stay rather than Enter lets a pickup still work if touched before its collider settled.
		if(other.gameObject.GetComponent<Player_Health>()!=null){
		other.gameObject.GetComponent<Player_Health>().AmmoPack();
		Destroy(transform.gameObject);
		}
		}
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
