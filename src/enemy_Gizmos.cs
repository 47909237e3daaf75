using UnityEngine;

public class enemy_Gizmos : MonoBehaviour {

	// Use this for initialization
	void OnDrawGizmos()
        {
            // Red marks an enemy spot in the scene view; green a larger sphere when selected.
            Gizmos.color = Color.red;
            Gizmos.DrawSphere(transform.position, .8f);
        }
        void OnDrawGizmosSelected()
        {
            Gizmos.color = Color.green;
            Gizmos.DrawSphere(transform.position, 1f);
        }

	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
