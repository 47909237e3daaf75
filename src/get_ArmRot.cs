using UnityEngine;

public class get_ArmRot : MonoBehaviour {
public float Rotation;
public Vector3 up;
public Vector3 right;
public GameObject Arms;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Cached each frame so bullets can read the arm angle without finding the arm.
		Rotation = Arms.transform.localEulerAngles.z;
		up = Arms.transform.up;
		right = Arms.transform.right;
	}
}
