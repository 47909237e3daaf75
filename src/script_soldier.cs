/*
 * Drives a patrolling enemy soldier as a three-state machine. In Walk it moves along x between two
 * waypoints. Reaching one calls turnAround twice over time: first it stops into Stand for three
 * seconds, then it flips direction back into Walk. From Walk or Stand, a player within SeeDist
 * with cooldown at zero switches it to Attack. Attack aims the Arms object, fires on one sprite
 * frame, and returns to Walk when the sprite controller reaches animation 3. Player bullets lower
 * health in OnCollisionEnter, and the end of each Update checks it, drops a pickup and removes the
 * soldier.
 */
using UnityEngine;

public class script_soldier : MonoBehaviour
{
    private void OnCollisionEnter(Collision collision)
    {
        GameObject col = collision.collider.gameObject;
        if (col.tag == "Player_Bullet" && col.GetComponent<bullet_Damage>() != null)
        {
            bullet_Damage bul = col.GetComponent<bullet_Damage>();
            // Damaged marks the bullet as spent, so it subtracts its Damage at most once from any
            // soldier that checks this flag.
            if (!bul.Damaged)
            {
                this.health -= bul.Damage;
                bul.Damaged = true;
            }
        }
        // Contact with any object carrying Player_Health hurts it, whatever its tag.
        if (col.GetComponent<Player_Health>() != null)
        {
            col.GetComponent<Player_Health>().Hurt();
        }
    }

    private void OnDrawGizmosSelected()
    {
        Gizmos.color = Color.yellow;
        Gizmos.DrawWireSphere(transform.position, this.SeeDist);
    }

    /// <summary>
    /// From Walk it halts and starts a 3 second Stand. From Stand, once wait runs out, it flips
    /// dir, mirrors the sprite through the x scale and resumes walking. From Attack it does
    /// nothing.
    /// </summary>
    private void turnAround()
    {
        if (this.state == States.Walk)
        {
            this.wait = 3f;
            this.rbody.velocity = new Vector3(0f, 0f, 0f);
            this.state = States.Stand;
            return;
        }
        if (this.state == States.Stand)
        {
            this.dir *= -1;
            base.transform.localScale = new Vector3(this.dir * this.scale, base.transform.localScale.y, base.transform.localScale.z);
            this.state = States.Walk;
        }
    }

    private void Start()
    {
        this.Player = GameObject.FindGameObjectWithTag("Player");
        this.rbody = base.GetComponent<Rigidbody>();
        this.spr = base.GetComponent<Enemy_Sprite_Controller>();
        // Keeps the unsigned x scale, so later flips set it to dir or facing times this value
        // without compounding a negative sign.
        this.scale = Mathf.Abs(base.transform.localScale.x);
    }

    private void Update()
    {
        // Waypoints contribute only their x; copying the soldier's own y and z makes the distance
        // checks below purely horizontal.
        this.Apos = new Vector3(this.WaypointA.transform.position.x, base.transform.position.y, base.transform.position.z);
        this.Bpos = new Vector3(this.WaypointB.transform.position.x, base.transform.position.y, base.transform.position.z);
        if (this.state == States.Walk)
        {
            // Counts down but clamps to exactly 0, because the attack checks compare cooldown with
            // 0 for equality.
            if (this.cooldown - Time.deltaTime > 0f)
            {
                this.cooldown -= Time.deltaTime;
            }
            else
            {
                this.cooldown = 0f;
            }
            this.spr.SetAnimation(1);
            this.rbody.velocity = new Vector3(this.dir * this.Speed, 0f, 0f);
            // With dir 1 it turns within 1 unit of waypoint A, and with dir -1 within 1 unit of
            // waypoint B.
            if (this.dir == 1)
            {
                if (Vector3.Distance(this.Apos, base.transform.position) < 1f)
                {
                    this.turnAround();
                }
            }
            else if (Vector3.Distance(this.Bpos, base.transform.position) < 1f)
            {
                this.turnAround();
            }
            if (Vector3.Distance(this.Player.transform.position, base.transform.position) <= this.SeeDist && this.cooldown == 0f)
            {
                this.state = States.Attack;
            }
        }
        // This block also runs in the same frame that Walk switched to Stand, so the wait
        // countdown starts at once.
        if (this.state == States.Stand)
        {
            this.spr.SetAnimation(0);
            if (this.wait - Time.deltaTime > 0f)
            {
                this.wait -= Time.deltaTime;
            }
            else
            {
                this.wait = 0f;
                this.turnAround();
            }
            if (this.cooldown - Time.deltaTime > 0f)
            {
                this.cooldown -= Time.deltaTime;
            }
            else
            {
                this.cooldown = 0f;
            }
            if (Vector3.Distance(this.Player.transform.position, base.transform.position) <= this.SeeDist && this.cooldown == 0f)
            {
                this.state = States.Attack;
            }
        }
        if (this.state == States.Attack)
        {
            if (this.spr.Animation_Index < 2)
            {
                this.spr.SetAnimation(2);
                this.rbody.velocity = new Vector3(0f, 0f, 0f);
            }
            Vector3 toPlayer = this.Player.transform.position;
            // Aims at a point 2 units below the player's position, in the soldier's own z plane.
            toPlayer = new Vector3(toPlayer.x, toPlayer.y - 2f, base.transform.position.z) - base.transform.position;
            // Mathf.Sign returns 1 for zero, so facing is always 1 or -1, and a player directly
            // above counts as to the right.
            int facing = (int)Mathf.Sign(this.Player.transform.position.x - base.transform.position.x);
            // Vector2.Angle is unsigned, 0 to 180, measured from the facing axis. For example, a
            // target 45 degrees above horizontal on either side gives 45. FixedUpdate turns Arms
            // toward this angle.
            this.angle = Vector2.Angle(new Vector2(facing, 0f), new Vector2(toPlayer.x, toPlayer.y));
            base.transform.localScale = new Vector3(facing * this.scale, base.transform.localScale.y, base.transform.localScale.z);
            // rightAim is the unit vector of the arm's z rotation. leftAim mirrors it across the
            // vertical axis (180 minus z) for a flipped sprite.
            Vector3 rightAim = new Vector3(Mathf.Cos(this.Arms.transform.eulerAngles.z * Mathf.Deg2Rad), Mathf.Sin(this.Arms.transform.eulerAngles.z * Mathf.Deg2Rad), 0f);
            Vector3 leftAim = new Vector3(Mathf.Cos((-this.Arms.transform.eulerAngles.z + 180f) * Mathf.Deg2Rad), Mathf.Sin((-this.Arms.transform.eulerAngles.z + 180f) * Mathf.Deg2Rad), 0f);
            // Setting cooldown to 1.5 stops repeat shots while frame 12 lasts several Updates.
            // Cooldown only counts down in Walk and Stand, so re-entering Attack waits 1.5 seconds
            // after leaving it.
            if (this.spr.Image_Index == 12 && this.cooldown == 0f)
            {
                if (facing == 1)
                {
                    Instantiate(this.Bullet, base.transform.position + this.BOff + rightAim * this.BDist, Quaternion.Euler(0f, 0f, this.Arms.transform.eulerAngles.z));
                }
                if (facing == -1)
                {
                    Instantiate(this.Bullet, base.transform.position + this.BOff + leftAim * this.BDist, Quaternion.Euler(0f, 0f, -this.Arms.transform.eulerAngles.z + 180f));
                }
                this.cooldown = 1.5f;
                this.source.Play();
            }
            // Animation 3 ends the attack and restores the scale to the patrol direction dir,
            // which Attack never changes.
            if (this.spr.Animation_Index == 3)
            {
                base.transform.localScale = new Vector3(this.dir * this.scale, base.transform.localScale.y, base.transform.localScale.z);
                this.state = States.Walk;
            }
        }
        if (this.health <= 0)
        {
            // Random.Range with int bounds excludes 100, so roll is 0 to 99: 49 values drop AMMO
            // and 51 drop HPUP.
            int roll = Random.Range(0, 100);
            if (roll < 49)
            {
                Instantiate(this.AMMO, base.transform.position, Quaternion.identity);
            }
            else
            {
                Instantiate(this.HPUP, base.transform.position, Quaternion.identity);
            }
            Instantiate(this.Die, base.transform.position, Quaternion.identity);
            Destroy(base.transform.gameObject);
        }
    }

    private void FixedUpdate()
    {
        if (this.state == States.Attack)
        {
            // Inside FixedUpdate, Time.deltaTime is the fixed step, so each step the arm moves
            // that step times 10 of the way to angle; at 0.02 s that is 20 percent.
            this.Arms.transform.rotation = Quaternion.Lerp(this.Arms.transform.rotation, Quaternion.Euler(0f, 0f, this.angle), Time.deltaTime * 10f);
        }
    }

    public int health = 100;

    public int dir = 1;

    public float Speed = 3f;

    public States state = States.Walk;

    public GameObject Player;

    public GameObject WaypointA;

    public GameObject WaypointB;

    private Rigidbody rbody;

    private Enemy_Sprite_Controller spr;

    private Vector3 Apos;

    private Vector3 Bpos;

    public float wait;

    public float cooldown;

    public float SeeDist;

    private float scale;

    public GameObject Die;

    public GameObject Arms;

    public GameObject Bullet;

    public Vector3 BOff;

    public float BDist;

    public float angle;

    public GameObject HPUP;

    public GameObject AMMO;

    public AudioSource source;

    public Vector3 fix;

    public enum States
    {
        Stand,

        Walk,

        Attack
    }
}
