/*
 * Checks level flow and screen drawing: the warp and cutscene loads, fade timing, the dialogue
 * box, cursor and HUD placement, the flickering light, the Escape key, the mouse follower and the
 * scene-view markers. Drawing is checked as text lines in Engine.drawn.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests
{
    static string Box => Engine.drawn.FirstOrDefault(d => d.StartsWith("box"));
    /// <summary>
    /// Looks for a full-screen black overlay at the given alpha, drawn over the 1280 by 720 screen.
    /// </summary>
    static bool Covered(string alpha) => Engine.drawn.Contains($"texture  (x 0, y 0, w 1280, h 720) RGBA(0, 0, 0, {alpha})");

    [Fact]
    public void TheWarpFadesOutLoadsItsLevelAndFadesIn()
    {
        Play.Level(1);
        Play.Player.transform.position = Play.Find<Warp>().transform.position;
        // Twenty frames into the warp the screen is 0.8 covered and level 1 still runs. Ten frames
        // later level 0 is loaded, and after thirty more the overlay is gone.
        Play.Frames(20);
        Assert.Equal(1, Engine.level);
        Assert.True(Covered("0.8"));
        Play.Frames(10);
        Assert.Equal(0, Engine.level);
        Play.Frames(30);
        Assert.DoesNotContain(Engine.drawn, d => d.StartsWith("texture  "));
    }

    [Fact]
    public void TheCutsceneLoadsTheMainLevelWhenItsTimerRunsOut()
    {
        Play.Level(0);
        Play.Frames(170);
        Assert.Equal(0, Engine.level);
        Play.Frames(10);
        Assert.Equal(1, Engine.level);
        Assert.NotNull(Play.Player);
    }

    [Fact]
    public void AFadeIgnoresCallsWhileItRunsAndFadesAgainAfter()
    {
        Play.Level(1);
        AutoFade.LoadLevel(0, 0.1f, 0.1f, Color.black);
        // This second call comes while the first fade runs and is dropped, so level 0 is loaded,
        // not level 1.
        AutoFade.LoadLevel(1, 0.1f, 0.1f, Color.black);
        Play.Frames(6);
        Assert.Equal(0, Engine.level);
        Play.Frames(6);
        // With the first fade over, a zero-length fade loads level 1 within one frame.
        AutoFade.LoadLevel(1, 0, 0, Color.black);
        Play.Frames(1);
        Assert.Equal(1, Engine.level);
    }

    [Fact]
    public void TheDialogueScrollsHidesCodesCompletesAdvancesAndCloses()
    {
        Play.Level(0);
        Play.Frames(45);
        Assert.Equal("box \"Kap\"", Box.Substring(0, 9));
        Play.Frames(13);
        Assert.Equal("box \"Kapp\"", Box.Substring(0, 10));
        foreach (var line in new[] { "Kappa", "Kappa", "Lel", "End." })
        {
            Play.Frames(1, KeyCode.Space);
            // Each Space press is followed by a frame without it, so the next press is a new
            // key-down. The first press shows the whole line and the second moves on.
            Play.Frames(1);
            Assert.StartsWith($"box \"{line}\"", Box);
            Play.Frames(1, KeyCode.Space);
            Play.Frames(1);
        }
        Assert.Null(Box);
    }

    [Fact]
    public void TheCursorFollowsTheMouseAndTheAmmoAreaSitsInTheCorner()
    {
        Play.Level(1);
        Input.mousePosition = new Vector3(100, 200, 0);
        Play.Frames(1);
        // The 32-pixel cursor is centred on the mouse, with y flipped: x is 100 - 16 = 84 and y is
        // 720 - 200 - 16 = 504.
        Assert.Contains("texture Cur (x 84, y 504, w 32, h 32) RGBA(1, 1, 1, 1)", Engine.drawn);
        Assert.Equal(1080, GUI_Math.AmmoSpacePos.x);
        Assert.Equal(620, GUI_Math.AmmoSpacePos.y);
        Assert.False(Cursor.visible);
        Cursor.visible = true;
        Play.Frames(1);
        // The cursor is hidden again on each frame.
        Assert.False(Cursor.visible);
    }

    [Fact]
    public void TheLightFlickersBetweenOffAndItsRange()
    {
        Play.Level(1);
        var light = Play.Find<Light>();
        var ranges = Enumerable.Range(0, 100).Select(i => { Play.Frames(1); return light.range; }).Distinct();
        Assert.Equal(new[] { 0f, 10f }, ranges.OrderBy(r => r));
    }

    [Fact]
    public void EscapeQuits()
    {
        Play.Level(1);
        Play.Frames(1);
        Assert.False(Engine.quit);
        Play.Frames(1, KeyCode.Escape);
        Assert.True(Engine.quit);
    }

    [Fact]
    public void TheFollowerStaysAtTheMouse()
    {
        Play.Level(1);
        // With orthographicSize 5 and a 720-pixel-high screen, ScreenToWorldPoint gives 5 * 2 /
        // 720 = 1/72 unit per pixel. So 72 pixels right of centre is one unit.
        Input.mousePosition = new Vector3(Screen.width / 2f + 72, Screen.height / 2f, 0);
        Play.Frames(1);
        Assert.Equal(1, Play.Find<script_Test>().transform.position.x, 3);
    }

    [Fact]
    public void TheSceneViewShowsEnemySpotsAndSightRanges()
    {
        Play.Level(1);
        Engine.DrawGizmos();
        Assert.Contains("sphere (20, 1, 0) radius 0.8 RGBA(1, 0, 0, 1)", Engine.drawn);
        Assert.Contains("sphere (20, 1, 0) radius 1 RGBA(0, 1, 0, 1)", Engine.drawn);
        // RGBA(1, 0.92, 0.02, 1) is Unity's Color.yellow, and the two wire spheres are sight
        // ranges of 5 and 8.
        Assert.Contains("wire sphere (20, 1, 0) radius 5 RGBA(1, 0.92, 0.02, 1)", Engine.drawn);
        Assert.Contains("wire sphere (36, -1, 0) radius 8 RGBA(1, 0.92, 0.02, 1)", Engine.drawn);
    }
}
