using UnityEngine;

public class script_cutscene : MonoBehaviour {
	public float Timer;
	public int Index;
	public float fadetime=0;
	public Color fadecolor;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	// When Timer runs out the level load is called every frame.
	if(Timer-Time.deltaTime>0){
	Timer-=Time.deltaTime;
	}
	else{
		AutoFade.LoadLevel (Index,fadetime, fadetime, fadecolor);
	}
	}
}
