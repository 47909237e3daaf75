/*
 * Fires a three-bullet spread from the arm and shows its ammo on the HUD. Each shoot call either
 * fires one volley, spending one shell, or, when the magazine is empty, refills it to five from a
 * spare round. Update keeps the gun sprite and the bullet spawn point in step with the arm, so
 * shoot uses the current muzzle position.
 */
using UnityEngine;

public class Melon_Gun : abstract_Gun{
	public Vector3 bulletPos;
	public GameObject bullet;
	public GameObject bulletdown;
	public GameObject bulletup;
	public float rot;
	public float am=100;
	public float regenspeed=5;
	
	public Vector2 UIAO;
	public Vector2 UIAS;
	public Texture2D[] UIRounds;
	public Texture2D[] UIAmmo;

	public Vector2 LabelSize;
	public Vector2 LabelOffset;
	public Texture2D Name;
	
	public Sprite[] AmmoGun;
	public SpriteRenderer sr;
	public AudioSource source;
	
	void Start () {
	
	}
	public override void shoot ()
	{
		if(ammo>=1)
		{
		// When the player faces left, every Euler angle is negated so the fan mirrors: an arm at z
		// 30 gives bullets at -30, -50 and -10 degrees.
		if(GameObject.FindGameObjectWithTag("Player").transform.localScale.x>0){
		Object.Instantiate(bullet,bulletPos,Quaternion.Euler(transform.eulerAngles));
		Object.Instantiate(bulletup,bulletPos,Quaternion.Euler(transform.eulerAngles+new Vector3(0,0,20)));
		Object.Instantiate(bulletdown,bulletPos,Quaternion.Euler(transform.eulerAngles-new Vector3(0,0,20)));
		}
		else{
		Object.Instantiate(bullet,bulletPos,Quaternion.Euler(transform.eulerAngles*-1));
		Object.Instantiate(bulletup,bulletPos,Quaternion.Euler((transform.eulerAngles+new Vector3(0,0,20))*-1));
		Object.Instantiate(bulletdown,bulletPos,Quaternion.Euler((transform.eulerAngles-new Vector3(0,0,20))*-1));
		}
		source.Play();
		ammo--;
		}
		else
		if(rounds>=1)
		{
			// The call that reloads fires nothing; the next call shoots.
			ammo=5;
			rounds--;
		}
		}
	
	// Update is called once per frame
	void Update () {
		// AmmoGun needs an entry for each ammo count, 0 through 5 once reloading has set it to
		// five.
		sr.sprite = AmmoGun[ammo];
		bulletPos = transform.TransformPoint(Vector3.right*0.17f+Vector3.up*-0.023f);
		rot = transform.eulerAngles.z;
	}
	void OnGUI(){
		GUI.DrawTexture (new Rect (GUI_Math.AmmoSpacePos.x+UIOffset.x+UIAO.x,GUI_Math.AmmoSpacePos.y+UIOffset.y+UIAO.y,UIAS.x,UIAS.y),UIRounds[rounds]);
		if(ammo!=0){
		GUI.DrawTexture (new Rect (GUI_Math.AmmoSpacePos.x+UIOffset.x,GUI_Math.AmmoSpacePos.y+UIOffset.y,UISize.x*GUI_Math.Multiplier,UISize.y*GUI_Math.Multiplier),UIAmmo[ammo]);
		}
		GUI.DrawTexture (new Rect (GUI_Math.AmmoSpacePos.x+UIOffset.x+LabelOffset.x,GUI_Math.AmmoSpacePos.y+UIOffset.y+LabelOffset.y,LabelSize.x*GUI_Math.Multiplier,LabelSize.y*GUI_Math.Multiplier),Name);
	
	
	}
}
