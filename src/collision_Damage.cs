using UnityEngine;

public class collision_Damage : MonoBehaviour {

	// Use this for initialization
	void OnTriggerStay( Collider other) {
		// Stay calls Hurt every physics step; the player's cooldown limits it to one hit per 2
		// seconds.
		if(other.gameObject.GetComponent<Player_Health>()!=null){
		other.gameObject.GetComponent<Player_Health>().Hurt();
		}
	}
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
