/*
 * Checks the player in level 1: movement, jumping and the wall stop, the kick animation and hit,
 * trigger receivers, damage with its blinking grace time, health pickups and the reload on the
 * last point. Play.Frames holds keys for a count of frames, and state is read back from the
 * player's components.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PlayerTests
{
    /// <summary>
    /// The player's position, looked up afresh each time, since a reload replaces the player
    /// object.
    /// </summary>
    static Vector3 At => Play.Player.transform.position;

    [Fact]
    public void WalksFacesTheWayCrouchesJumpsAndStopsAtTheWall()
    {
        Play.Level(1);
        var sprite = Play.Find<Char_Sprite_Controller>();
        Play.Frames(5, KeyCode.W);
        // While W is held the player stays at y 1 with animation 3. Only after release does it
        // rise above 2 with animation 4.
        Assert.Equal(3, sprite.Animation_Index);
        Assert.Equal(1, At.y, 3);
        Play.Frames(10);
        Assert.True(At.y > 2);
        Assert.Equal(4, sprite.Animation_Index);
        Play.Frames(60);
        Assert.Equal(5, sprite.Animation_Index);
        Play.Frames(30);
        // Holding A and D together cancels out, leaving x at 0.
        Play.Frames(10, KeyCode.A, KeyCode.D);
        Assert.Equal(0, At.x, 3);
        Play.Frames(100, KeyCode.A);
        Assert.True(Play.Player.transform.localScale.x < 0);
        // Holding A mirrors the player and stops it at the wall, between x -7.5 and -6.9.
        Assert.InRange(At.x, -7.5f, -6.9f);
        Engine.step = 1 / 60f;
        Play.Frames(2, KeyCode.D);
        // With a step of 1/60, two frames of D bring the x velocity to 10.
        Assert.Equal(10, Play.Player.GetComponent<Rigidbody>().velocity.x, 3);
    }

    [Fact]
    public void ARaisedColliderWalksUnderACeilingJustAboveIt()
    {
        Play.Level(1);
        Play.Player.GetComponent<CapsuleCollider>().center = new Vector3(0, 0.5f, 0);
        // A unit box at y 2.7 has its bottom at 2.2, just above the raised collider. The walk
        // under it must reach the same wall range as without it.
        new GameObject("Ceiling").AddComponent<BoxCollider>().transform.position = new Vector3(-4, 2.7f, 0);
        Play.Frames(30);
        Play.Frames(100, KeyCode.A);
        Assert.InRange(At.x, -7.5f, -6.9f);
    }

    [Fact]
    public void WalkingJumpsAtOnce()
    {
        Play.Level(1);
        Play.Frames(5, KeyCode.D);
        Play.Frames(2, KeyCode.D, KeyCode.W);
        // When already walking, W lifts the player above y 1.1 within two frames instead of
        // waiting for release.
        Assert.True(At.y > 1.1f);
    }

    [Fact]
    public void AKickPlaysOnceThenStands()
    {
        Play.Level(1);
        var sprite = Play.Find<Char_Sprite_Controller>();
        var controller = Play.Find<Char_Controller>();
        controller.kicking = true;
        sprite.SetAnimation(2);
        // The kick is started by setting the flag and animation directly. It still shows its
        // second frame at frame 12, and by frame 22 it has returned to standing with the flag
        // cleared.
        Play.Frames(12);
        Assert.Equal(2, sprite.Animation_Index);
        Assert.Equal("Char_Kicking2", Play.Player.GetComponent<SpriteRenderer>().sprite.name);
        Play.Frames(10);
        Assert.Equal(0, sprite.Animation_Index);
        Assert.False(controller.kicking);
        Assert.Equal("Char_Standing", Play.Player.GetComponent<SpriteRenderer>().sprite.name);
    }

    [Fact]
    public void AKickHitsOnlyAnEnemyInFrontWhileTheSphereIsOn()
    {
        Play.Level(1);
        Play.Find<script_enemy>().transform.position = new Vector3(2, 1, 0);
        Play.Player.GetComponent<SphereCollider>().enabled = false;
        Play.Frames(2);
        Assert.Empty(Engine.log);
        Play.Player.GetComponent<SphereCollider>().enabled = true;
        Play.Frames(1);
        Assert.Contains("Kicked Enemy", Engine.log);
        Engine.log.Clear();
        // Holding A turns the player away. The first log entry of these frames is not checked, and
        // no later entry may be a kick.
        Play.Frames(2, KeyCode.A);
        Assert.DoesNotContain("Kicked Enemy", Engine.log.Skip(1));
    }

    [Theory]
    [InlineData(3, KeyCode.None)]
    [InlineData(2, KeyCode.W)]
    [InlineData(1, KeyCode.S)]
    [InlineData(0, KeyCode.Space)]
    public void AReceiverFiresOnItsTypesKeyAndEnablesItsTarget(int type, KeyCode key)
    {
        Play.Level(1);
        var talk = Play.Find<Trigger_Reciever>();
        talk.Type = type;
        Play.Player.transform.position = talk.transform.position;
        // For type 1 with S, for example, W and Space are held first and must not fire it. Type 3
        // fires with no key.
        Play.Frames(3, new[] { KeyCode.W, KeyCode.S, KeyCode.Space }.Where(k => k != key).ToArray());
        Assert.Equal(type == 3, talk.GetComponent<Test>().enabled);
        Play.Frames(3, key);
        Assert.True(talk.GetComponent<Test>().enabled);
        Assert.Contains(Engine.drawn, d => d.StartsWith("box"));
    }

    [Fact]
    public void HurtTakesAPointThenBlinksAndIgnoresHitsForTwoSeconds()
    {
        Play.Level(1);
        var health = Play.Find<Player_Health>();
        var fire = Play.Find<script_enemy>().MolotovRight.GetComponent<bullet_Molotov>().Explode;
        // Places a copy of the enemy's molotov explosion on the player.
        Object.Instantiate(fire, At, Quaternion.identity);
        Play.Frames(1);
        Assert.Equal(4, health.Health);
        Assert.Equal(1, Play.Player.GetComponent<AudioSource>().plays);
        Assert.Contains(Engine.drawn, d => d.StartsWith("texture HP4 "));
        bool blinked = false;
        // Within 95 frames the sprite is hidden at least once, and no second point is lost
        // although the player stays in the fire. By frame 106 the second point is lost.
        for (int i = 0; i < 95; i++)
        {
            Play.Frames(1);
            blinked |= !Play.Player.GetComponent<SpriteRenderer>().enabled;
        }
        Assert.True(blinked);
        Assert.Equal(4, health.Health);
        Play.Frames(10);
        Assert.Equal(3, health.Health);
    }

    [Fact]
    public void AHealthPickupAddsAPointBelowFiveAndStaysAtFive()
    {
        Play.Level(1);
        var pickup = Play.Find<hp_pickup>();
        Play.Player.transform.position = pickup.transform.position;
        Play.Frames(2);
        Assert.Equal(5, Play.Find<Player_Health>().Health);
        // Object's == reports a destroyed object as null. So this shows the pickup stays while
        // health is full and is used up below full.
        Assert.False(pickup == null);
        Play.Find<Player_Health>().Health = 3;
        Play.Frames(2);
        Assert.Equal(4, Play.Find<Player_Health>().Health);
        Assert.True(pickup == null);
    }

    [Fact]
    public void TheLastPointReloadsTheLevel()
    {
        Play.Level(1);
        var player = Play.Player;
        player.GetComponent<Player_Health>().Health = 1;
        Play.Find<script_enemy>().transform.position = At;
        Play.Frames(20);
        Assert.Same(player, Play.Player);
        Play.Frames(10);
        // The player dies by frame 30, and the level reloads with a new player at five points.
        Assert.NotSame(player, Play.Player);
        Assert.Equal(5, Play.Find<Player_Health>().Health);
    }
}
