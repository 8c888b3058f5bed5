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
    static GameObject[] Tagged(string tag) => GameObject.FindGameObjectsWithTag(tag);

    [Fact]
    public void Welcome()
    {
        Assert.Contains("controls at (922.00", Play("Controls"));
        Assert.Contains("None, time 0.07, controls at (10000.00", Play("Back"));
        Assert.StartsWith("Level, cursor Locked", Play("2 NewGame"));
    }

    [Fact]
    public void WalkLookFallJump()
    {
        Assert.Contains("player at (0.00, 2.9", Play("2 NewGame", "Jump"));
        Assert.Contains("facing (0.00, 1.00, 0.00)", Play("Mouse_X=45 Mouse_Y=60"));
        Assert.Contains("player at (2.00, 1.00, 0.00)", Play("50", "20 Vertical=1"));
        Assert.Contains("player at (2.00, 1.13", Play("Jump"));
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
        var sparks = Tagged("Sparks").Single();
        Play("85");
        Assert.Contains(sparks, Tagged("Sparks"));
        Play("5");
        Assert.DoesNotContain(sparks, Tagged("Sparks"));
    }

    [Fact]
    public void LaserExpires()
    {
        Play("NewGame");
        foreach (var enemy in Tagged("Enemy"))
            enemy.transform.position = new(0, 1, 100);
        Assert.Contains("laser", Play("295 Mouse_Y=60 Fire1"));
        Assert.DoesNotContain("laser", Play("10"));
    }

    [Fact]
    public void Enemies()
    {
        Play("NewGame");
        Tagged("Enemy")[1].GetComponent<UnityEngine.AI.NavMeshAgent>().speed = 0;
        var s = Play("80");
        Assert.Contains("enemy 1 at (0.00, 1.12, 15.40) facing (-0.00, 0.00, -1.00)", s);
        Assert.Contains("health 175", s);
        Assert.DoesNotContain("enemy 2", log.ToString());
    }

    [Fact]
    public void Win()
    {
        Play("2 NewGame");
        foreach (var enemy in Tagged("Enemy"))
            enemy.GetComponent<enemyHealth>().health = 0;
        Assert.StartsWith("Win, cursor None", Play("3"));
    }

    [Fact]
    public void PlayerHealthDeathRestart()
    {
        Play("2 NewGame");
        var player = Game.player.GetComponent<playerHealth>();
        player.health = 300;
        Assert.Contains("health 200 bar 1.00", Play(""));
        player.health = 50;
        Assert.Contains("bar 0.25", Play(""));
        player.health = 0;
        Assert.StartsWith("Death, cursor None", Play("2"));
        Assert.StartsWith("Welcome", Play("2 Restart"));
    }

    [Fact]
    public void Pickup()
    {
        Play("2 NewGame");
        Game.player.GetComponent<playerHealth>().health = 50;
        Assert.Contains("-5.00) facing (0.02", Play(""));
        Assert.DoesNotContain("Pickup", Play("40 Vertical=-1"));
        Assert.Contains("health 150", Play(""));
    }

    [Fact]
    public void Gizmo()
    {
        Play("NewGame");
        typeof(enemyAI).GetMethod("OnDrawGizmosSelected", BindingFlags.NonPublic | BindingFlags.Instance)
            .Invoke(Tagged("Enemy")[0].GetComponent<enemyAI>(), null);
        Assert.Contains("a = 1 } wire sphere at (0.00, 1.00, 20.00), radius 20", log.ToString());
    }
}
