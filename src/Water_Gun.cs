/*
 * Fires single bullets from a regenerating pool: am refills at regenspeed per second up to
 * maxammo, and each shot costs 20. ammo mirrors am as a whole number each frame, and the HUD bar's
 * width scales with am / maxammo.
 */
using UnityEngine;

public class Water_Gun : abstract_Gun{
	public Vector3 bulletPos;
	public GameObject bullet;
	public float rot;
	public float am=100;
	public float regenspeed=5;
	public Texture2D UIBG;
	public Vector2 UIAO;
	public Vector2 UIAS;
	public Texture2D UIAmmo;

	public Vector2 LabelSize;
	public Vector2 LabelOffset;
	public Texture2D Name;
	public AudioSource source;
	
	void Start () {
	
	}
	public override void shoot ()
	{
		// The check reads ammo, which the last Update copied from am, so a shot needs at least 20
		// whole units.
		if(ammo>=20)
		{
		if(GameObject.FindGameObjectWithTag("Player").transform.localScale.x>0){
		Object.Instantiate(bullet,bulletPos,transform.rotation);
		}
		else{
		Object.Instantiate(bullet,bulletPos,Quaternion.Euler(transform.eulerAngles*-1));
		}
		am-=20;
		source.Play();
		}
		}
	
	// Update is called once per frame
	void Update () {
		ammo = (int) am;
		// With regenspeed 5, an empty pool reaches 20, enough for one shot, after four seconds.
		if(am+regenspeed*Time.deltaTime<maxammo)
		{
			
			am+=regenspeed*Time.deltaTime;
		}
		else
		{
			am=maxammo;
		}
		bulletPos = transform.TransformPoint(Vector3.right*0.1350204f+Vector3.up*0.01526316f);
		rot = transform.eulerAngles.z;
	}
	void OnGUI(){
	
		GUI.DrawTexture (new Rect (GUI_Math.AmmoSpacePos.x+UIOffset.x,GUI_Math.AmmoSpacePos.y+UIOffset.y,UISize.x*GUI_Math.Multiplier,UISize.y*GUI_Math.Multiplier),UIBG);
	
		GUI.DrawTexture (new Rect (GUI_Math.AmmoSpacePos.x+UIOffset.x+UIAO.x,GUI_Math.AmmoSpacePos.y+UIOffset.y+UIAO.y,UIAS.x*GUI_Math.Multiplier*(am/maxammo),UIAS.y*GUI_Math.Multiplier),UIAmmo);
	
		GUI.DrawTexture (new Rect (GUI_Math.AmmoSpacePos.x+UIOffset.x+LabelOffset.x,GUI_Math.AmmoSpacePos.y+UIOffset.y+LabelOffset.y,LabelSize.x*GUI_Math.Multiplier,LabelSize.y*GUI_Math.Multiplier),Name);
	
	}
}
