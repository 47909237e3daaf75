/*
 * Tests drive level 1 through the Play harness: load the level, move the player or set weapon
 * fields, advance frames with a key held, then check weapon state, object counts and the draw log
 * in Engine.drawn. Most melon tests share PickUpMelonGun as setup.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class WeaponTests
{
    /// <summary>
    /// Two frames on the pickup let it take effect; callers then treat Guns[1] as the melon gun.
    /// </summary>
    static Gun_List PickUpMelonGun()
    {
        Play.Level(1);
        Play.Player.transform.position = Play.Find<gun_pickup>().transform.position;
        Play.Frames(2);
        return Play.Find<Gun_List>();
    }

    [Fact]
    public void APickupSwitchesGunsAnotherRefillsAndTheMouseFires()
    {
        var guns = PickUpMelonGun();
        Assert.Equal(1, guns.Index);
        Assert.False(guns.Guns[0].activeSelf);
        Assert.True(guns.Guns[1].activeSelf);
        var melon = guns.Guns[1].GetComponent<Melon_Gun>();
        // The asserts expect each ten-frame hold of Mouse0 to cost one ammo: 4, then 3.
        Play.Frames(10, KeyCode.Mouse0);
        Assert.Equal(4, melon.ammo);
        Play.Frames(10, KeyCode.Mouse0);
        Assert.Equal(3, melon.ammo);
        // Zeroing rounds first makes the pickup's refill visible: ammo 5, rounds 3, pickup gone.
        melon.rounds = 0;
        Play.Player.transform.position = Play.Find<ammo_pickup>().transform.position;
        Play.Frames(2);
        Assert.Equal(5, melon.ammo);
        Assert.Equal(3, melon.rounds);
        Assert.Null(Play.Find<ammo_pickup>());
    }

    [Fact]
    public void AnEmptyGunFallsBackToGunZero()
    {
        var guns = PickUpMelonGun();
        var melon = guns.Guns[1].GetComponent<Melon_Gun>();
        // One ammo and no rounds: the last shot still fans three bullets, then the list falls back
        // to gun zero.
        melon.ammo = 1;
        melon.rounds = 0;
        Play.Frames(3, KeyCode.Mouse0);
        Assert.Equal(0, guns.Index);
        Assert.True(guns.Guns[0].activeSelf);
        Assert.Equal(0, melon.ammo);
        Assert.Equal(3, Play.Count("Melon_Bullet"));
    }

    [Fact]
    public void TheWaterGunFiresPerTwentyAndRegeneratesUpToItsMaximum()
    {
        Play.Level(1);
        var water = Play.Find<Water_Gun>();
        Play.Frames(1);
        Play.Frames(1, KeyCode.Mouse0);
        Assert.Equal(1, Play.Count("Water_Bullet(Clone)"));
        // The float is compared to three decimal places.
        Assert.Equal(80.1f, water.am, 3);
        Assert.Contains(Engine.drawn, d => d.StartsWith("texture UIAmmo (x 1090, y 630, w 144.18,"));
        Play.Frames(200);
        Assert.Equal(100, water.am);
        // Just under twenty; the assert expects exactly one Water_Bullet clone after firing.
        water.am = 19.9f;
        Play.Frames(1);
        Play.Frames(1, KeyCode.Mouse0);
        Assert.Equal(1, Play.Count("Water_Bullet(Clone)"));
    }

    [Fact]
    public void TheMelonGunFansThreeBulletsAndReloadsFromRounds()
    {
        var guns = PickUpMelonGun();
        var melon = guns.Guns[1].GetComponent<Melon_Gun>();
        Play.Frames(2, KeyCode.Mouse0);
        // Each angle comes from the bullet's velocity through Atan2, then is rounded and sorted
        // before comparing.
        var angles = Engine.Objects().Where(g => g.name.StartsWith("Melon_Bullet"))
            .Select(g => Mathf.Rad2Deg * System.MathF.Atan2(g.GetComponent<Rigidbody>().velocity.y, g.GetComponent<Rigidbody>().velocity.x));
        Assert.Equal(new[] { -20f, 0f, 20f }, angles.Select(a => (float)System.Math.Round(a)).OrderBy(a => a));
        Assert.Equal("Melon_Gun4", melon.sr.sprite.name);
        // Holding fire with no ammo reloads from rounds (5 ammo, rounds 3 to 2) and adds no
        // bullets beyond the first three.
        melon.ammo = 0;
        Play.Frames(20, KeyCode.Mouse0);
        Assert.Equal(5, melon.ammo);
        Assert.Equal(2, melon.rounds);
        Assert.Contains(Engine.drawn, d => d.StartsWith("texture Melon_Rounds2 "));
        Assert.Equal(3, Play.Count("Melon_Bullet"));
    }

    [Fact]
    public void BulletsFlyTheWayThePlayerFacesAndDamageAnEnemyOnce()
    {
        Play.Level(1);
        var enemy = Play.Find<script_enemy>();
        enemy.transform.position = new Vector3(-5, 1, 0);
        // A quarter of the width at mid height aims left of centre.
        Input.mousePosition = new Vector3(Screen.width * 0.25f, Screen.height / 2f, 0);
        Play.Frames(2, KeyCode.A);
        Play.Frames(30);
        Play.Frames(1, KeyCode.Mouse0);
        var bullet = Engine.Objects().Single(g => g.name == "Water_Bullet(Clone)");
        // A velocity x below -19 means the bullet flies left.
        Assert.True(bullet.GetComponent<Rigidbody>().velocity.x < -19);
        Play.Frames(10);
        Assert.Equal(75, enemy.health);
        Assert.True(bullet.GetComponent<bullet_Damage>().Damaged);
        // Moving the bullet off and back onto the enemy checks that Damaged blocks a second hit,
        // so health stays 75.
        bullet.transform.position = enemy.transform.position + new Vector3(0, 5, 0);
        Play.Frames(1);
        bullet.transform.position = enemy.transform.position;
        Play.Frames(1);
        Assert.Equal(75, enemy.health);
    }

    [Fact]
    public void TheArmTurnsToTheMouseAndSitsByAnimation()
    {
        Play.Level(1);
        // Top centre of the screen gives 90 degrees, compared to whole degrees.
        Input.mousePosition = new Vector3(Screen.width / 2f, Screen.height, 0);
        Play.Frames(60);
        Assert.Equal(90, Play.Find<get_ArmRot>().Rotation, 0);
        Play.Frames(5, KeyCode.W);
        // Holding W should place the arm at Positions[3].
        Assert.Equal(Play.Find<script_ArmPosFix>().Positions[3], Play.Find<script_Aim>().transform.localPosition);
    }
}
