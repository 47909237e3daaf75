/*
 * Fires the current gun from Gun_List while the left mouse button is held, publishing it in the
 * static CurrentGun each frame. After a shot, delay takes the gun's shootdelay, unless its ammo is
 * 1, and counts down to 0.
 */
using UnityEngine;

public class shoot : MonoBehaviour
{
    private void Start()
    {
    }

    private void Update()
    {
        shoot.CurrentGun = this.List.currentGun.GetComponent<abstract_Gun>();
        if (Input.GetMouseButton(0) && this.delay == 0f)
        {
            if (shoot.CurrentGun.ammo != 1)
            {
                this.delay = shoot.CurrentGun.shootdelay;
            }
            shoot.CurrentGun.shoot();
        }
        if (this.delay - Time.deltaTime > 0f)
        {
            this.delay -= Time.deltaTime;
            return;
        }
        // Clamping to exactly 0 lets the fire check compare delay with 0.
        if (this.delay != 0f)
        {
            this.delay = 0f;
        }
    }

    public static abstract_Gun CurrentGun;

    public Gun_List List;

    private float delay;
}
