/*
 * Plays frame animations on the SpriteRenderer. Animation_Index picks the frame list rebuilt each
 * Update (0 standing, 1 seventeen walking frames, 2 four kicking frames, 3–5 single jump frames),
 * Image_Index picks the frame, and tick paces each step. Char_Controller sets the animation
 * through SetAnimation and reads Animation_Index back to end its kick.
 */
using UnityEngine;

public class Char_Sprite_Controller : MonoBehaviour {

	/// <summary>
	/// Each frame lasts DelayMS²/1000 seconds (10 gives 0.1 s). Values must be 1 to 1000: 0 throws
	/// on the integer division, and above 1000 the rate truncates to 0, so frames never advance.
	/// </summary>
	public int DelayMS = 10;
	public float tick;

	SpriteRenderer SR;
	public int Animation_Index;
	public int Image_Index;

	public Sprite Char_Standing;

	public Sprite Char_Walking0;
	public Sprite Char_Walking1;
	public Sprite Char_Walking2;
	public Sprite Char_Walking3;
	public Sprite Char_Walking4;
	public Sprite Char_Walking5;
	public Sprite Char_Walking6;
	public Sprite Char_Walking7;
	public Sprite Char_Walking8;
	public Sprite Char_Walking9;
	public Sprite Char_Walking10;
	public Sprite Char_Walking11;
	public Sprite Char_Walking12;
	public Sprite Char_Walking13;
	public Sprite Char_Walking14;
	public Sprite Char_Walking15;
	public Sprite Char_Walking16;
	
	public Sprite Char_Kicking0;
	public Sprite Char_Kicking1;
	public Sprite Char_Kicking2;
	public Sprite Char_Kicking3;

	public Sprite Char_Jumping0;

	public Sprite Char_Jumping1;
	public Sprite Char_Jumping2;





	/// <summary>
	/// Runs after every frame step; a kick whose frames have wrapped back to 0 falls back to
	/// standing.
	/// </summary>
	void OnImageChange() {
		if (Image_Index == 0 && Animation_Index == 2) {
			Animation_Index = 0;
		}
	}

	void Start () {
		SR = GetComponent<SpriteRenderer> ();
	}

	/// <summary>
	/// Restarts at frame 0 only on a change, so callers can repeat the same index every frame
	/// without resetting it.
	/// </summary>
	public void SetAnimation(int index) {
		if (Animation_Index != index) {
			Animation_Index = index;
			Image_Index = 0;
		} else {
			Animation_Index = index;
		}
	}

	void Update () {

		Sprite[] CurrentAnimation = new Sprite[0];

		if (Animation_Index == 0) {
			CurrentAnimation = new Sprite[1];

			CurrentAnimation[0] = Char_Standing;
		}
		if (Animation_Index == 1) {
			CurrentAnimation = new Sprite[17];

			CurrentAnimation[0] = Char_Walking0;
			CurrentAnimation[1] = Char_Walking1;
			CurrentAnimation[2] = Char_Walking2;
			CurrentAnimation[3] = Char_Walking3;
			CurrentAnimation[4] = Char_Walking4;
			CurrentAnimation[5] = Char_Walking5;
			CurrentAnimation[6] = Char_Walking6;
			CurrentAnimation[7] = Char_Walking7;
			CurrentAnimation[8] = Char_Walking8;
			CurrentAnimation[9] = Char_Walking9;
			CurrentAnimation[10] = Char_Walking10;
			CurrentAnimation[11] = Char_Walking11;
			CurrentAnimation[12] = Char_Walking12;
			CurrentAnimation[13] = Char_Walking13;
			CurrentAnimation[14] = Char_Walking14;
			CurrentAnimation[15] = Char_Walking15;
			CurrentAnimation[16] = Char_Walking16;
		} if (Animation_Index == 2) {
			CurrentAnimation = new Sprite[4];

			CurrentAnimation[0] = Char_Kicking0;
			CurrentAnimation[1] = Char_Kicking1;
			CurrentAnimation[2] = Char_Kicking2;
			CurrentAnimation[3] = Char_Kicking3;

		} if (Animation_Index == 3) {
			CurrentAnimation = new Sprite[1];
			
			CurrentAnimation[0] = Char_Jumping0;
		} if (Animation_Index == 4) {
			CurrentAnimation = new Sprite[1];
			
			CurrentAnimation[0] = Char_Jumping1;
		} if (Animation_Index == 5) {
			CurrentAnimation = new Sprite[1];
			
			CurrentAnimation[0] = Char_Jumping2;
		}


		// An index past the list's end, such as one carried over from a longer animation, resets
		// to 0 without drawing this frame. An unknown animation leaves an empty list, and the
		// previous sprite stays.
		if (Image_Index <= CurrentAnimation.Length - 1) {
			SR.sprite = CurrentAnimation [Image_Index];
		} else {
			Image_Index = 0;
		}

		if (tick + 1.0f  * (Time.deltaTime * (1000 / DelayMS)) < DelayMS) {
			tick += 1.0f  * (Time.deltaTime * (1000 / DelayMS));
		} else {
			// Wraps to frame 0 after the last frame; one-frame lists stay on 0.
			if (Image_Index + 1 > CurrentAnimation.Length - 1) {
				Image_Index = 0;
			} else {
				Image_Index += 1;
			}
			tick = 0;
			OnImageChange ();
		}


		
		

	}
}
