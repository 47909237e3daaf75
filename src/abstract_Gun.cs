/*
 * Base for guns: shared ammo, round and HUD layout fields, with shoot left to each subclass.
 */
using UnityEngine;

public abstract class  abstract_Gun : MonoBehaviour {
 public int ammo;
 public int maxammo;
 public int rounds;
 public int maxrounds;
 public float shootdelay;
 public Vector2 UIOffset;
 public Vector2 UISize;
	abstract public void shoot();
	void Start()
	{
	
	}
	void Update(){
	
	}

}
