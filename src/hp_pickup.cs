using UnityEngine;

public class hp_pickup : MonoBehaviour {

	// Use this for initialization
	void OnTriggerStay( Collider other) {
		if(other.gameObject.GetComponent<Player_Health>()!=null){
		// At full health the pickup stays for later.
		if(other.gameObject.GetComponent<Player_Health>().Health<5){
		other.gameObject.GetComponent<Player_Health>().Health++;
		Destroy(transform.gameObject);
		}
		}
	}
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
