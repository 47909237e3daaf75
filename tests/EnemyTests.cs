/*
 * Runs level 1 through Play and checks the two enemies' patrol, attacks, contact damage and death.
 * It steps frames and reads their state, positions, health and counts of cloned objects found by
 * name prefix. Each test starts with Play.Level, which resets the engine, so no test depends on
 * another's scene.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class EnemyTests
{
    [Fact]
    public void TheEnemyThrowsAMolotovThatBurnsThePlayerThenFadesAway()
    {
        Play.Level(1);
        var enemy = Play.Find<script_enemy>();
        // This spot brings the enemy into its attack state within five frames. The throw is
        // checked at frame 60 and its end at frame 120.
        Play.Player.transform.position = new Vector3(17, 1, 0);
        Play.Frames(5);
        Assert.Equal(script_enemy.States.Attack, enemy.state);
        Play.Frames(55);
        Assert.Equal(1, Play.Count("MolotovLeft(Clone)"));
        Assert.Equal(1.5f, enemy.cooldown);
        // By frame 120 the molotov has landed: no clone remains, a fire object is left, and the
        // player is down from five points to four.
        Play.Frames(60);
        Assert.NotEqual(script_enemy.States.Attack, enemy.state);
        Assert.Equal(0, Play.Count("MolotovLeft(Clone)"));
        var fire = Play.Find<fire_disappear>();
        Assert.Equal(4, Play.Find<Player_Health>().Health);
        Play.Frames(54);
        // The fire's height is about half after 54 more frames, and the fire is gone within 80
        // frames after that.
        Assert.InRange(fire.transform.localScale.y, 0.4f, 0.6f);
        Play.Frames(80);
        Assert.Null(Play.Find<fire_disappear>());
    }

    [Fact]
    public void TheEnemyAndTheSoldierWalkToAWaypointStandStillThreeSecondsAndTurn()
    {
        Play.Level(1);
        var enemy = Play.Find<script_enemy>();
        var soldier = Play.Find<script_soldier>();
        Play.Frames(70);
        Assert.Equal(script_enemy.States.Stand, enemy.state);
        Assert.Equal(script_soldier.States.Stand, soldier.state);
        float x = enemy.transform.position.x, soldierX = soldier.transform.position.x;
        Play.Frames(30);
        Assert.Equal(x, enemy.transform.position.x);
        Assert.Equal(soldierX, soldier.transform.position.x);
        // The waypoint stop lies between x 24 and 25. The enemy stands until some time after frame
        // 200, and by frame 230 it walks back left, mirrored by its negative x scale.
        Assert.InRange(x, 24, 25);
        Play.Frames(100);
        Assert.Equal(script_enemy.States.Stand, enemy.state);
        Play.Frames(30);
        Assert.Equal(script_enemy.States.Walk, enemy.state);
        Assert.True(enemy.transform.localScale.x < 0);
        Assert.True(enemy.transform.position.x < x);
    }

    [Fact]
    public void TouchingAnEnemyHurtsThePlayer()
    {
        Play.Level(1);
        // Two units below the player, so one frame of overlap costs a point.
        Play.Find<script_soldier>().transform.position = Play.Player.transform.position - new Vector3(0, 2, 0);
        Play.Frames(1);
        Assert.Equal(4, Play.Find<Player_Health>().Health);
    }

    [Fact]
    public void AtNoHealthAnEnemyDropsAmmoOrHealthAndDies()
    {
        Play.Level(1);
        Play.Find<script_enemy>().health = 0;
        Play.Find<script_soldier>().health = 0;
        Play.Frames(1);
        Assert.Null(Play.Find<script_enemy>());
        Assert.Null(Play.Find<script_soldier>());
        Assert.Equal(2, Play.Count("Die(Clone)"));
        // Each enemy leaves one death effect and one drop, and either drop may be ammo or health.
        Assert.Equal(2, Play.Count("AMMO(Clone)") + Play.Count("HPUP(Clone)"));
    }

    [Fact]
    public void ADeathEffectPlaysItsFramesOnceAndGoes()
    {
        Play.Level(1);
        Play.Find<script_enemy>().health = 0;
        Play.Frames(13);
        // The effect shows its frame Die2 at frame 13 and is gone by frame 23.
        Assert.Equal("Die2", Play.Find<script_SpriteParticle>().GetComponent<SpriteRenderer>().sprite.name);
        Play.Frames(10);
        Assert.Equal(0, Play.Count("Die(Clone)"));
    }

    [Fact]
    public void TheSoldierShootsThePlayerAndItsBulletIsGoneOnImpact()
    {
        Play.Level(1);
        var soldier = Play.Find<script_soldier>();
        Play.Player.transform.position = new Vector3(30, 1, 0);
        Play.Frames(1);
        float x = soldier.transform.position.x;
        Play.Frames(59);
        // The soldier holds its x from frame 1 to frame 60. By frame 70 it has fired once, with a
        // bullet moving left faster than 9 units a second.
        Assert.Equal(x, soldier.transform.position.x);
        Play.Frames(10);
        Assert.Equal(1, soldier.source.plays);
        Assert.True(Play.Find<bullet_Gun>().GetComponent<Rigidbody>().velocity.x < -9);
        Play.Frames(50);
        Assert.Equal(4, Play.Find<Player_Health>().Health);
        Assert.Null(Play.Find<bullet_Gun>());
    }
}
