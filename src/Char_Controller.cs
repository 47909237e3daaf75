/*
 * Reads the A/D/W/Space keys each frame and turns them into Rigidbody velocity, jumps and
 * animation choices on the Char_Sprite_Controller. Update first calls CheckCol, which casts rays
 * down from the collider base to find the nearest ground and across the body in the move direction
 * to decide whether the way is clear. It then sets horizontal speed and zeroes it when blocked. JS
 * carries jump state between frames: 1 waits for a key release to jump, and 2 jumps at once. While
 * kicking is set, facing and horizontal speed stay frozen until the sprite controller drops back
 * to animation 0.
 */
using UnityEngine;

public class Char_Controller : MonoBehaviour {

    public float Speed;
    public float JumpSpeed;

    /// <summary>
    /// Number of horizontal rays CheckCol casts per frame.
    /// </summary>
    public int It = 20;
    public float DistanceToGround;
    public float HorizontalDistance;

    public float hspeed;
    public float vspeed;
    /// <summary>
    /// Facing scale magnitude captured at Start; its sign is flipped to mirror the sprite.
    /// </summary>
    public float sc;
    public int Left, Right, Jump, JumpC, JS, Kick, KickC;
	public bool kicking;

    public float vx, vy;

    public Char_Sprite_Controller cs;
    SpriteRenderer sr;
    public int move;

    public CapsuleCollider col;
    public GameObject[] collisions;
    public GameObject ground;
    /// <summary>
    /// Set to -1 at each check to mean no downward ray hit yet.
    /// </summary>
    public float DisttoGround;

    Player_Health hp;

    void Start()
    {
        cs = GetComponent<Char_Sprite_Controller>();
        sc = transform.localScale.x;
        hp = GetComponent<Player_Health>();
    }

    /// <summary>
    /// Returns a point on the scaled collider's vertical axis: it starts 0.1 below the top, then
    /// drops by Perc of the height, because h reduces to size.y * Perc and Iterations cancels.
    /// Example: height 2, scale 1, centre 0 gives a top point at +0.9; Perc 0.95 lowers it by 1.9,
    /// to 1.0 below the position.
    /// </summary>
    Vector3 GibeRoot(float Perc, int Iterations)
    {
        Vector3 scale = transform.localScale;
        Vector3 size = new Vector3(col.radius * scale.x, col.height * scale.y, col.radius * scale.z);
        Vector3 center = new Vector3(
            col.center.x * scale.x,
            col.center.y * scale.y,
            col.center.z * scale.z
            );

        Vector3 pos = transform.position + center + new Vector3(0, (size.y - 0.2f) / 2f, 0);
        float h = size.y / Iterations * (Perc * Iterations);
        return pos - new Vector3(0, h, 0);
    }

    /// <summary>
    /// Casts three downward rays from 95% depth (centre and ± size.x/2) and keeps the nearest hit
    /// in ground and DisttoGround. It then casts Iterations rays along move from top (i = 0) to
    /// bottom. It returns false when any ray hits a steep surface within range, or when a ray
    /// misses after a walkable surface was hit higher up.
    /// </summary>
    bool CheckCol(int Iterations) {
        collisions = new GameObject[Iterations];
        Vector3 scale = transform.localScale;
        Vector3 size = new Vector3(col.radius * scale.x, col.height * scale.y, col.radius * scale.z);
        DisttoGround = -1f;

        RaycastHit hit;

        if (Physics.Raycast(new Ray(GibeRoot(0.95f, Iterations), new Vector3(0, -1, 0)), out hit)) {
            if (DisttoGround == -1 || hit.distance < DisttoGround) {
                ground = hit.collider.gameObject;
                DisttoGround = hit.distance;
            }
        }
        if (Physics.Raycast(new Ray(GibeRoot(0.95f, Iterations) - new Vector3(size.x / 2, 0, 0), new Vector3(0, -1, 0)), out hit)) {
            if (DisttoGround == -1 || hit.distance < DisttoGround) {
                ground = hit.collider.gameObject;
                DisttoGround = hit.distance;
            }
        }
        if (Physics.Raycast(new Ray(GibeRoot(0.95f, Iterations) + new Vector3(size.x / 2, 0, 0), new Vector3(0, -1, 0)), out hit)) {
            if (DisttoGround == -1 || hit.distance < DisttoGround) {
                ground = hit.collider.gameObject;
                DisttoGround = hit.distance;
            }
        }
        bool Collide = true;
        bool firstup = false;
        for (int i = 0; i < Iterations; i++)
        {
            if (Physics.Raycast(new Ray(GibeRoot(i * (1f / Iterations), Iterations), new Vector3(move, 0, 0)), out hit))
            {
                // Objects tagged push and hits 1.4 or more away are ignored for blocking.
                if (hit.collider.tag != "push" && hit.distance < 1.4f)
                {
                    collisions[i] = hit.collider.gameObject;
                    // More than 70° from up counts as a wall; anything flatter marks a walkable
                    // step or slope.
                    if (Vector3.Angle(hit.normal, Vector3.up) > 70)
                    {
                        Collide = false;
                    } else {
                        firstup = true;
                    }
                }
            }
            else {
                if (firstup) {
                    Collide = false;
                }
            }
        }
        return Collide;
    }

    int BoolToInt(bool Boolean) {
        if (Boolean) {
            return 1;
        }
        return 0;
    }

    void Update() {
        Left = BoolToInt(Input.GetKey(KeyCode.A));
        Right = BoolToInt(Input.GetKey(KeyCode.D));
        // Jump and Kick are 1 only on the frame the key is released; JumpC and KickC are 1 while
        // the key is held.
        Jump = BoolToInt(Input.GetKeyUp(KeyCode.W));
        JumpC = BoolToInt(Input.GetKey(KeyCode.W));
        Kick = BoolToInt(Input.GetKeyUp(KeyCode.Space));
        KickC = BoolToInt(Input.GetKey(KeyCode.Space));

        // Gives -1, 0 or 1; holding both keys cancels to 0.
        move = - Left + Right;
        bool wayClear = CheckCol(It);
		
		if (!kicking) {
			if (move == -1) {
				transform.localScale = new Vector3 (-sc, transform.localScale.y, transform.localScale.z);
			}
			if (move == 1) {
				transform.localScale = new Vector3 (sc, transform.localScale.y, transform.localScale.z);
			}
		}
        
        // While W is held, hspeed keeps its last value, so speed is frozen during a jump press.
        if (JumpC == 0 && !kicking) {
            // Over the 50 at the velocity write: Speed 10 gives 0.2, so x velocity 10 at any frame
            // rate.
            hspeed = Speed * move / 50f;
        }

        vspeed = Mathf.Round(GetComponent<Rigidbody>().velocity.y);
		
		// The sprite controller resets index 2 to 0 once the kick frames wrap, which ends the kick
		// here.
		if (cs.Animation_Index == 0 && kicking) {
			kicking = false;
		}
		
        RaycastHit hit;
        Physics.Raycast(transform.position, new Vector3(0, -1, 0), out hit);

        // && binds tighter than ||, so this reads (hit > 0 and vertical velocity 0) or (hit > 0
        // and under 2.5). A missed ray leaves distance 0, so it fails both.
        if (hit.distance > 0 && GetComponent<Rigidbody>().velocity.y == 0 || hit.distance > 0 && hit.distance < 2.5) {
			if (!kicking) {
				// These ifs are not chained, so a held jump or kick key overrides walk, and walk
				// overrides idle.
				if (move == 0) {
					cs.SetAnimation (0);
				} if (move == 1 || move == -1) {
					cs.SetAnimation (1);
				} if (JumpC == 1 || KickC == 1) {
					// The jump kind is chosen once per press: 1 when standing still, 2 when
					// moving.
					if (JS == 0) {
						if (hspeed == 0) {
							JS = 1;
						} else {
							JS = 2;
						}
					}
					if (JS == 1) {
						// Decays speed by 1 per second until it is within 1 of zero, then snaps it
						// to 0. Example: Speed 10 gives hspeed 0.2, which falls straight to the
						// else branch.
						if (hspeed - 1 > 0) {
							hspeed -= 1 * Time.deltaTime;
						} else if (hspeed + 1 < 0) {
							hspeed += 1 * Time.deltaTime;
						} else {
							hspeed = 0;
						}
						cs.SetAnimation (3);
					} if (JS == 2) {
						// A moving jump fires while the key is still held; it keeps x velocity and
						// zeroes z.
						GetComponent<Rigidbody>().velocity = new Vector3 (GetComponent<Rigidbody> ().velocity.x, JumpSpeed * 5, 0);
						JS = 0;
					}                
				}
			}
            // This sits outside the kicking check, so releasing W or Space launches a pending
            // standing jump even during a kick.
            if (Jump == 1 || Kick == 1) {
                if (JS == 1) {
                    GetComponent<Rigidbody>().velocity = new Vector3(GetComponent<Rigidbody>().velocity.x, JumpSpeed * 5, 0);
                    JS = 0;
                }
            }
        }
        if (!wayClear) {
            hspeed = 0;
        }

        // Multiplying by 50 undoes the division above; z is forced to 0 to keep the body in its
        // plane.
        GetComponent<Rigidbody>().velocity = new Vector3(hspeed * 50, GetComponent<Rigidbody>().velocity.y, 0);
        DistanceToGround = hit.distance;
		
		if (!kicking) {
			// In-air animations: 5 when falling faster than 5.5, 4 when rising above 2 and more
			// than 0.4 above ground. Idle applies only when nothing is moving or held.
			if (vspeed < -5.5) {
				cs.SetAnimation (5);
			} if (vspeed > 2 && DisttoGround > 0.4f) {
				cs.SetAnimation (4);
			} if (vspeed == 0 && cs.Animation_Index != 0 && move == 0 && JumpC == 0 && KickC == 0) {
				cs.SetAnimation (0);
			}
		}
    }
}
