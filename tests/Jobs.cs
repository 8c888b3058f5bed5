using System.Reflection;
using UnityEngine;
using Xunit;

// one class, as the engine's state is static
public class Jobs
{
    readonly StringWriter log = new();

    public Jobs()
    {
        Console.SetOut(log);
        Game.Start();
    }

    static string Play(params string[] lines) => lines.Aggregate("", (_, line) => Game.Play(line));

    [Fact]
    public void Welcome()
    {
        Assert.Contains("controls at (922", Play("Controls"));
        Assert.Contains("None, time 0.07, controls at (10000", Play("Back"));
        Assert.StartsWith("Level, cursor Locked", Play("2 NewGame"));
    }

    [Fact]
    public void WalkLookFallJump()
    {
        Assert.Contains("player at (0.00, 2.9", Play("2 NewGame", "Jump"));
        Assert.Contains("facing (0.00, 1.00, 0.00)", Play("Mouse_X=45 Mouse_Y=60"));
        Assert.Contains("player at (2.00, 1.00, -2.00)", Play("50", "20 Horizontal=1 Vertical=1"));
        Assert.Contains("player at (2.00, 1.12", Play("Jump"));
    }

    [Fact]
    public void Use()
    {
        Play("50 NewGame", "e", "Mouse_X=45 e");
        Assert.Equal("door: animation Use = True\ndoor: sound plays\nraycast found object\n", log.ToString());
        Assert.Contains("secret wall", Play("95"));
        Assert.DoesNotContain("secret wall", Play("2"));
    }

    [Fact]
    public void Shoot()
    {
        Assert.Contains("laser at (0.00, 1.60, 1.67)", Play("50 NewGame", "Fire1", "Fire1"));
        Assert.Equal("player: sound plays\nEnemy Hit!\n", log.ToString());
    }

    [Fact]
    public void Lasers()
    {
        Assert.Contains("health 75", Play("50 NewGame", "15 Fire1"));
        Assert.Contains("sparks at (0.00, 1.52, 15.64)", Play("85"));
        Assert.DoesNotContain("sparks at (0.00, 1.52", Play("5"));
    }

    [Fact]
    public void LaserExpires()
    {
        // walking back out of the enemies' range
        Assert.Contains("laser", Play("2 NewGame", "295 Vertical=-1 Mouse_Y=60 Fire1"));
        Assert.DoesNotContain("laser", Play("10"));
    }

    [Fact]
    public void Enemies()
    {
        Assert.Contains("enemy 1 at (0.00, 1.13, 16.45) facing (-0.00, 0.00, -1.00)", Play("63 NewGame"));
        Assert.Equal("enemy 1: sound plays\n", log.ToString());
    }

    [Fact]
    public void Win()
    {
        Play("2 NewGame");
        foreach (var enemy in GameObject.FindGameObjectsWithTag("Enemy"))
            enemy.GetComponent<enemyHealth>().health = 0;
        Assert.StartsWith("Win, cursor None", Play("3"));
    }

    [Fact]
    public void PlayerHealthDeathRestart()
    {
        Assert.Contains("health 200", Play("2 NewGame", "40 Vertical=-1"));
        Assert.StartsWith("Death, cursor None", Play("300"));
        Assert.StartsWith("Welcome", Play("2 Restart"));
    }

    [Fact]
    public void Pickup()
    {
        Play("2 NewGame");
        Game.player.GetComponent<playerHealth>().health = 50;
        Assert.Contains("-5.00) facing (0.02", Play(""));
        var s = Play("40 Vertical=-1");
        Assert.DoesNotContain("Pickup", s);
        Assert.Contains("health 150 bar 0.75", s);
    }

    [Fact]
    public void Gizmo()
    {
        Play("NewGame");
        typeof(enemyAI).GetMethod("OnDrawGizmosSelected", BindingFlags.NonPublic | BindingFlags.Instance)
            .Invoke(GameObject.FindGameObjectsWithTag("Enemy")[0].GetComponent<enemyAI>(), null);
        Assert.Contains("r = 1, g = 0, b = 0, a = 1 } wire sphere at (0.00, 1.00, 20.00), radius 20", log.ToString());
    }
}
