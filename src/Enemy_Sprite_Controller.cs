/*
 * Uses the same frame pacing as the character sprite controller, but takes frames from inspector
 * arrays: 0 Standing, 1 Walking, 2 Attack. When the attack frames wrap back to 0, the index
 * becomes 3, which has no list. The last attack sprite then stays shown until SetAnimation picks
 * another animation.
 */
using UnityEngine;

public class Enemy_Sprite_Controller : MonoBehaviour {

	public int DelayMS = 10;
	public float tick;

	SpriteRenderer SR;
	public int Animation_Index;
	public int Image_Index;
	
	public Sprite[] Standing;
	
	public Sprite[] Walking;
	
	public Sprite[] Attack;


	void OnImageChange() {
		if (Animation_Index == 2 && Image_Index == 0) {
			Animation_Index = 3;
		}
	}
	
	void Start () {
		SR = GetComponent<SpriteRenderer> ();
	}
	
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
			// Copies frames one by one; an empty array draws nothing and keeps the previous
			// sprite.
			CurrentAnimation = new Sprite[Standing.Length];

            for (int i = 0; i < Standing.Length; i++)
            {
                CurrentAnimation[i] = Standing[i];
            }
		}
		if (Animation_Index == 1) {
			CurrentAnimation = new Sprite[Walking.Length];

            for (int i = 0; i < Walking.Length; i++)
            {
                CurrentAnimation[i] = Walking[i];
            }
		} if (Animation_Index == 2) {
			CurrentAnimation = new Sprite[Attack.Length];

            for (int i = 0; i < Attack.Length; i++)
            {
                CurrentAnimation[i] = Attack[i];
            }
		} 
		
		
		// With index 3 or an unknown index the list is empty, so Image_Index stays 0 and the
		// sprite is left unchanged.
		if (Image_Index <= CurrentAnimation.Length - 1) {
			SR.sprite = CurrentAnimation [Image_Index];
		} else {
			Image_Index = 0;
		}

        if (tick + 1.0f * (Time.deltaTime * (1000 / DelayMS)) < DelayMS)
        {
            tick += 1.0f * (Time.deltaTime * (1000 / DelayMS));
        }
        else
        {
            if (Image_Index + 1 > CurrentAnimation.Length - 1)
            {
                Image_Index = 0;
            }
            else {
                Image_Index += 1;
            }
            tick = 0;
            OnImageChange();
        }

	}
}
