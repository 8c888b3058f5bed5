/*
 * Runs the example's entry point in-process on scripted input and checks its printed reports. Each
 * input line adds one report, preceded by any lines the scripts print during its frames, and the
 * fixed first line "2" gives lines[0].
 */
using System.Reflection;
using UnityEngine;
using Xunit;

public class GameTests
{
    /// <summary>
    /// xUnit makes a new instance per test, so log holds only this test's output, and some asserts
    /// search all of it.
    /// </summary>
    readonly StringWriter log = new();

    // types input in, returns the lines printed
    string[] Run(string input)
    {
        Console.SetOut(log);
        Console.SetIn(new StringReader(input));
        Assembly.Load("Example").EntryPoint.Invoke(null, [new string[0]]);
        // Trim drops the final newline, so the last element is the last report.
        return log.ToString().Trim().Split('\n');
    }

    [Fact]
    public void WelcomeHealthDeathRestart()
    {
        // lines[1] and lines[2] report Controls and Back, one frame each, so after four frames
        // time is 4/60 = 0.07. The 300 idle frames, five seconds, end in Death.
        var lines = Run("Controls\nBack\n2 NewGame\n40 Vertical=-1\n300\n2 Restart");
        Assert.Contains("controls at (922", lines[1]);
        Assert.Contains("None, time 0.07, controls at (10000", lines[2]);
        Assert.StartsWith("Level, cursor Locked", lines[3]);
        // pickup at full health
        Assert.Contains("health 200", lines[4]);
        Assert.StartsWith("Death, cursor None", lines[^2]);
        Assert.StartsWith("Welcome", lines[^1]);
    }

    [Fact]
    public void WalkLookFallJump()
    {
        // lines[2] follows one frame of falling from the start height of 3.
        var lines = Run("2 NewGame\nJump\nMouse_X=45 Mouse_Y=60\n50\n20 Horizontal=1 Vertical=1\nJump");
        Assert.Contains("player at (0.00, 2.9", lines[2]);
        Assert.Contains("facing (0.00, 1.00, 0.00)", lines[3]);
        Assert.Contains("(2.00, 1.00, -2.00)", lines[^2]);
        Assert.Contains("player at (2.00, 1.12", lines[^1]);
    }

    [Fact]
    public void Use()
    {
        // The first e adds no output, and the three door lines print during the turned e, ahead of
        // its report.
        var lines = Run("50 NewGame\ne\nMouse_X=45 e\n95\n2");
        Assert.Equal(["door: animation Use = True", "door: sound plays", "raycast found object"], lines[3..6]);
        Assert.Contains("secret wall", lines[^2]);
        Assert.DoesNotContain("secret wall", lines[^1]);
    }

    [Fact]
    public void Shoot()
    {
        var lines = Run("50 NewGame\nFire1\nFire1");
        // Both printed lines come from the first Fire1, between the NewGame report and the two
        // Fire1 reports.
        Assert.Equal(["player: sound plays", "Enemy Hit!"], lines[2..^2]);
        Assert.Contains("(0.00, 1.60, 1.67)", lines[^1]);
    }

    [Fact]
    public void LaserExpires()
    {
        // out of the enemies' range
        var lines = Run("2 NewGame\n295 Vertical=-1 Mouse_Y=60 Fire1\n10");
        Assert.Contains("laser", lines[^2]);
        Assert.DoesNotContain("laser", lines[^1]);
    }

    [Fact]
    public void Enemies()
    {
        var lines = Run("63 NewGame");
        Assert.Equal("enemy 1: sound plays", lines[1]);
        Assert.Contains("(0.00, 1.13, 16.45) facing (-0.00, 0.00, -1.00)", lines[2]);
    }

    [Fact]
    public void LasersWin()
    {
        var lines = Run("50 NewGame\n16 Fire1\n16 Fire1\n16 Fire1\n16 Fire1\nMouse_X=10.15\n16 Fire1\n16 Fire1\n16 Fire1\n16 Fire1");
        Assert.Contains("health 75, enemy 2", log.ToString());
        // sparks last 1.5 s
        Assert.Contains("time 2.48", lines.Last(line => line.Contains("sparks at (0.00, 1.52, 15.64)")));
        Assert.StartsWith("Win, cursor None", lines[^1]);
    }

    [Fact]
    public void Pickup()
    {
        var lines = Run("50 NewGame\n160\n40 Vertical=-1");
        Assert.Contains("-5.00) facing (0.97, 0.00, -0.25)", log.ToString());
        Assert.Contains("health 175 bar 0.88", lines[^1]);
    }

    [Fact]
    public void Gizmo()
    {
        Run("NewGame");
        typeof(enemyAI).GetMethod("OnDrawGizmosSelected", BindingFlags.NonPublic | BindingFlags.Instance)
            .Invoke(GameObject.FindGameObjectsWithTag("Enemy")[0].GetComponent<enemyAI>(), []);
        // Gizmos.color prints through the record struct's generated ToString, hence the "r = 1, g
        // = 0" form.
        Assert.Contains("r = 1, g = 0, b = 0, a = 1 } wire sphere at (0.00, 1.00, 20.00), radius 20", log.ToString());
    }
}
