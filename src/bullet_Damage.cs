using UnityEngine;

public class bullet_Damage : MonoBehaviour {
	/// <summary>
	/// Damage is applied once; Damaged marks the bullet as spent on an enemy.
	/// </summary>
	public int Damage;
	public bool Damaged = false;
	// Use this for initialization
	void Start () {
	    
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
