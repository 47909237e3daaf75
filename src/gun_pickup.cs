using UnityEngine;

public class gun_pickup : MonoBehaviour {
	public int WeaponID;
	// Use this for initialization
	void OnTriggerStay( Collider other) {
	// Any object with Player_Health picks up the gun and the pickup is consumed.
	if(other.gameObject.GetComponent<Player_Health>()!=null){
	other.gameObject.GetComponent<Player_Health>().SetGun(WeaponID);
	Destroy(transform.gameObject);
	}
	}
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
