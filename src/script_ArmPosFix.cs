using UnityEngine;

public class script_ArmPosFix : MonoBehaviour {
	public Vector3[] Positions;
	public Char_Sprite_Controller ctr;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Animation indexes beyond the Positions array keep the last arm position.
		if(ctr.Animation_Index <= Positions.Length-1){
			transform.localPosition = Positions[ctr.Animation_Index];
			}
	}
}
