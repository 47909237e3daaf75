/*
 * Turns the object toward the mouse, measured from the screen center, and smooths the turn each
 * physics step.
 */
using UnityEngine;

public class script_Aim : MonoBehaviour {
	public Camera cam;
	public GameObject Player;
	// Use this for initialization
	void Start () {
	
	}
	void FixedUpdate () {
		Vector2 target = new Vector2(Input.mousePosition.x,Input.mousePosition.y)-new Vector2(Screen.width/2,Screen.height/2);
		Vector2 forward = new Vector2(Player.transform.localScale.x,0);
		float angle = Vector2.Angle( forward,target);
	
   		 Vector3 cross = Vector3.Cross( forward, target);
		
		// Vector2.Angle only gives 0 to 180, so the sign of the cross product picks the side,
		// reversed when facing left; the mouse straight below the center gives 270 either way.
		if((Mathf.Sign(forward.x)>0)){
   	 	if (cross.z <0)
    		    angle = 360 - angle;
    		    }
    		    else
    		    {
    		     if(cross.z>0){
    		     angle = 360 - angle;
    		     }
    		    }
		transform.rotation = Quaternion.Slerp(transform.rotation,Quaternion.Euler(new Vector3(0,0,angle)),Time.deltaTime*10);
	}
}
