/*
 * Drives an enemy that patrols between two waypoints and pauses three seconds at each end. It
 * attacks when the player is within SeeDist and its cooldown is spent. An attack throws a molotov
 * on sprite frame 12 and returns to patrol when the sprite controller reports animation 3. Bullets
 * and contact are handled in OnCollisionEnter. At zero health the enemy drops either ammo or
 * health, along with a death object.
 */
using UnityEngine;

public class script_enemy : MonoBehaviour {
	public enum States{Stand,Walk,Attack};
	public GameObject Player;
	public GameObject WaypointA;
	public GameObject WaypointB;
	private Rigidbody rbody;
	private Enemy_Sprite_Controller spr;
	private Vector3 Apos;
	private Vector3 Bpos;
	public float Speed=3;
	public int health = 100;
	public int dir=1;
	public States state = States.Walk;
	public float wait;
	public float cooldown;
	public float SeeDist;
	private float scale;
	public GameObject Die;
	public GameObject MolotovRight;
	public Vector3 MolotovRightOffset;
	public GameObject MolotovLeft;
	public Vector3 MolotovLeftOffset;
	public GameObject HPUP;
	public GameObject AMMO;
	void OnCollisionEnter (Collision collision)
	{
	GameObject col =collision.collider.gameObject;
		if(col.tag=="Player_Bullet")
		{
			if(col.GetComponent<bullet_Damage>()!=null)
			{
			// Damaged marks the bullet so it takes health only once, even over several contacts.
			bullet_Damage bul=col.GetComponent<bullet_Damage>();
			if(!bul.Damaged){
			health-=bul.Damage;
			bul.Damaged=true;
			}
			
			}
		}
		// Touching the enemy's body hurts the player.
		if(col.gameObject.GetComponent<Player_Health>()!=null)
		{
			col.gameObject.GetComponent<Player_Health>().Hurt();
		}
	}

	void OnDrawGizmosSelected()
        {
            Gizmos.color = Color.yellow;
            Gizmos.DrawWireSphere(transform.position,SeeDist);
        }

	/// <summary>
	/// Turning takes two steps: from Walk the enemy stops and waits three seconds in Stand; from
	/// Stand it flips dir and its facing, then walks again.
	/// </summary>
	void turnAround()
	{
	if(state == States.Walk)
	{
			wait=3;
			rbody.velocity = new Vector3(0,0,0);
			state=States.Stand;
	}
	else if(state == States.Stand)
	{
			dir=dir*-1;
			transform.localScale = new Vector3(scale*dir,transform.localScale.y,transform.localScale.z);
			state=States.Walk;
	}
}

	// Use this for initialization
	void Start () {
		Player = GameObject.FindGameObjectWithTag("Player");
		rbody=GetComponent<Rigidbody>();
		spr=GetComponent<Enemy_Sprite_Controller>();
		// Kept positive so the sign of dir or facing alone sets the facing.
		scale=Mathf.Abs(transform.localScale.x);
	}
	
	// Update is called once per frame
	void Update () {
	     
	     	// Waypoints take the enemy's own y and z, so the one-unit arrival checks depend on x
	     	// alone.
	     	Apos = new Vector3(WaypointA.transform.position.x,transform.position.y ,transform.position.z);
		Bpos = new Vector3(WaypointB.transform.position.x,transform.position.y ,transform.position.z);
		
		if(state == States.Walk)
		{
		     if(cooldown - Time.deltaTime>0)
		     {
		     	cooldown-=Time.deltaTime;
		     }
		     else
		     {
		     	cooldown=0;
		     }
		     
		     spr.SetAnimation(1);
		     rbody.velocity = new Vector3(Speed*dir,0,0);
		     if(dir==1)
		     {
				if(Vector3.Distance(Apos,transform.position)<1)
				{
				turnAround();
		   		}
			}
			else
			{
				if(Vector3.Distance(Bpos,transform.position)<1)
				{
							turnAround();
		   		}
		   		
		    }
		    if(Vector3.Distance(Player.transform.position,transform.position)<=SeeDist && cooldown == 0)
		    {
		    	state = States.Attack;
		    }
		    }
		    // These state blocks are not chained with else, so a state change set above runs its
		    // new block in the same frame.
		    if(state == States.Stand)
		    {
		 	    		
		    	     spr.SetAnimation(0);
			     if(wait - Time.deltaTime>0)
		     	  	{
		     			wait-=Time.deltaTime;
		     		}
		     		else
		     		{
		     	   		wait=0;
		     	   		turnAround();
		     		}
                if(cooldown - Time.deltaTime>0)
		     	  	{
		     			cooldown-=Time.deltaTime;
		     		}
		     		else
		     		{
		     	   		cooldown=0;
		     		}
				if(Vector3.Distance(Player.transform.position,transform.position)<=SeeDist  && cooldown == 0)
		    		{
		    			state = States.Attack;
		    		}
				}
		     	if(state == States.Attack)
		     	{
		     		if(spr.Animation_Index<2)
		     		{spr.SetAnimation(2);
		     		rbody.velocity = new Vector3(0,0,0);
		     		}
				int facing = (int)Mathf.Sign(Player.transform.position.x-transform.position.x);
		     		transform.localScale = new Vector3(scale*facing,transform.localScale.y,transform.localScale.z);
		     		// While Image_Index stays 12 across updates, cooldown 1.5, which only counts
		     		// down in Walk and Stand, blocks a repeat throw.
		     		if(spr.Image_Index==12 && cooldown==0)
		     		{
					if(facing==1){
		     		Instantiate(MolotovRight,transform.position+MolotovRightOffset,Quaternion.identity);
		     		}
		     		if(facing==-1)
		     		{
		     		Instantiate(MolotovLeft,transform.position+MolotovLeftOffset,Quaternion.identity);
		     		}
		     			cooldown=1.5f;
		     		}
		     		
		     		if(spr.Animation_Index==3)
		     		{
		     			// Restores the patrol facing that the attack overrode to face the player.
		     			transform.localScale = new Vector3(scale*dir,transform.localScale.y,transform.localScale.z);
		     			
		     			state=States.Walk;
		     		}
		     		
		     	}
		     	
		     	if(health<=0)
		     	{
				int rand = Random.Range (0, 100);
				

					// Random.Range gives 0 to 99, so 49 of 100 values drop ammo and 51 drop
					// health.
					if(rand< 49)
					{
						
						Instantiate (AMMO,transform.position, Quaternion.identity);
					}
					else
					{
						Instantiate (HPUP,transform.position, Quaternion.identity);
					}
		     		Instantiate (Die,transform.position, Quaternion.identity);
		     		
		     		Destroy(transform.gameObject);
		     	}			
	}
}
