/*
 * Tracks the player's hit points and gives two seconds of blinking invulnerability after each hit.
 * A hit that lands with one point left restarts currentlevel instead. It also forwards pickup
 * calls to the Gun_List found in a child object.
 */
using UnityEngine;

public class Player_Health : MonoBehaviour {
	public Texture2D BG;
	public Texture2D[] HP;
	public Texture2D Label;
	
	public Vector2 LOff;
	public int Health=5;
	public float cooldown=0;
	public float tick;
	public float interval;
	
	private SpriteRenderer sr;
	private Char_Sprite_Controller csc;
	public Gun_List gun;

	public int currentlevel;
	private AudioSource source;
	// Use this for initialization
	void Start () {
	sr = GetComponent<SpriteRenderer>();
	csc = GetComponent<Char_Sprite_Controller>();
	gun=GetComponentInChildren<Gun_List>();
	source=GetComponent<AudioSource>();
	}
	
	// Update is called once per frame
	void Update () {
		if(Health>5){
			Health=5;
			}
		if(cooldown>0)
		{
			// Every interval seconds the sprite and its controller are toggled together, which
			// makes the blink.
			if(tick+Time.deltaTime<interval)
			{
				tick+=Time.deltaTime;
			}
			else
			{
			if(sr.enabled)
			{
				csc.enabled=false;
				sr.enabled=false;
			}
			else
			{
				sr.enabled=true;
				csc.enabled=true;
			}
			tick=0;
			}
		cooldown-=Time.deltaTime;
		}
		else
		{
		// Setting cooldown to exactly zero is what lets the equality check in Hurt pass again.
		cooldown=0;
		sr.enabled=true;
		csc.enabled=true;
		}
		
	}
	public void AmmoPack(){
	gun.AddRound();
	}
	public void SetGun(int ind){
	gun.SetWeapon(ind);
	
	}
	public void Hurt(){
	if(cooldown==0)
	{
		if(Health>1)
		{
			source.Play();
			Health-=1;
			cooldown=2;
		}
		else
		{
     	 	AutoFade.LoadLevel (currentlevel,0.5f, 0.5f, Color.black);
		}
		}
	
	}
	
	void OnGUI(){
	GUI.DrawTexture (new Rect (LOff.x,Screen.height-80-LOff.y,200,40),Label);
	GUI.DrawTexture (new Rect (0,Screen.height-80,400,80),BG);
	if(Health>0){
		// HP needs entries 1 through 5, the range Health stays in.
		GUI.DrawTexture (new Rect (0,Screen.height-80,400,80),HP[Health]);
		}
	}
}
