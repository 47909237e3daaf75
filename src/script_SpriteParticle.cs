/*
 * Cycles Frames on the SpriteRenderer and can destroy the object after the first full loop.
 */
using UnityEngine;

public class script_SpriteParticle : MonoBehaviour {
	public int DelayMS=10;
	public float tick;
	private SpriteRenderer SR;
	public int Image_Index;
	public Sprite[] Frames;
	public bool DestoryAfterLoop=false;
	void OnImageChange(){
		if(Image_Index==0 && DestoryAfterLoop==true){
			Destroy(transform.gameObject);
		}
	}
	// Use this for initialization
	void Start () {
		SR = GetComponent<SpriteRenderer>();
	}
	// Update is called once per frame
	void Update () {
		Sprite[] current = Frames;
		if(Image_Index<=current.Length-1)
		{
		SR.sprite = current[Image_Index];
		}
		else
		{
		Image_Index=0;
		}
		// tick gains 1000/DelayMS per second, an integer quotient, and the frame advances when
		// tick reaches DelayMS; DelayMS 10 gives a new frame every 0.1 seconds.
		if(tick+1*(Time.deltaTime*(1000/DelayMS))<DelayMS)
		{
			tick+=1*(Time.deltaTime*(1000/DelayMS));
		}
		else
		{
			if(Image_Index+1>current.Length-1)
			{
				Image_Index =0;
			}
			else{
			Image_Index++;
			}
			tick=0;
			OnImageChange();
		}
	}
}
