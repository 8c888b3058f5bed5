// Does Unity's part for the scripts: fills each scene as its scene file would and plays typed input.
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Game
{
    static Dictionary<string, Action> buttons;
    public static GameObject player;

    public static void Main()
    {
        Console.WriteLine(Start());
        while (Console.ReadLine() is string line)
            Console.WriteLine(Play(line));
    }

    public static string Start()
    {
        SceneManager.scenesInBuild = ["Welcome", "Level", "Win", "Death"];
        SceneManager.sceneLoaded = Fill;
        SceneManager.LoadScene(0);
        Time.time = 0;
        return Play("2");
    }

    // [frames] Axis=value, button or key ...
    public static string Play(string line)
    {
        var words = line.Split();
        int.TryParse(words[0], out var frames);
        Input.axes.Clear();
        foreach (var word in words.Skip(frames > 0 ? 1 : 0))
            if (word.Split('=') is [var axis, var value])
                Input.axes[axis.Replace('_', ' ')] = float.Parse(value);
            else if (buttons.TryGetValue(word, out var click))
                click();
            else
                Input.pressed.Add(word);
        for (int i = 0; i < frames || i == 0; i++)
            SceneManager.Frame();
        var s = $"{SceneManager.GetActiveScene().name}, cursor {Cursor.lockState}, time {Time.time:F2}";
        foreach (var o in new[] { "Controls", "Player", "MainCamera", "Enemy", "Pickup", "Laser", "Sparks", "Secret" }.SelectMany(GameObject.FindGameObjectsWithTag))
            s += $", {o.name} at {o.transform.position} facing {o.transform.forward}" +
                (o.GetComponent<enemyHealth>() is { } e ? $" health {e.health}" : "") +
                (o.GetComponent<playerHealth>() is { } p ? $" health {p.health} bar {p.healthBar.value:F2}" : "");
        return s;
    }

    static GameObject Make(string name, float x, float y, float z, GameObject parent = null, string tag = "", float radius = 0)
    {
        var o = new GameObject(name) { tag = tag };
        o.transform.parent = parent?.transform;
        o.transform.localPosition = new Vector3(x, y, z);
        if (radius > 0)
            o.AddComponent<Collider>().radius = radius;
        return o;
    }

    static void Fill(Scene scene)
    {
        var page = Make(scene.name, 0, 0, 0);
        buttons = new();
        if (scene.buildIndex == 1)
            Level();
        else
            page.AddComponent<mouseControl>();
        if (scene.buildIndex > 1)
            buttons["Restart"] = page.AddComponent<restartScript>().OnButtonPress;
        if (scene.buildIndex > 0)
            return;
        var welcome = page.AddComponent<welcomePageScript>();
        welcome.t = Make("controls", 0, 0, 0, null, "Controls").AddComponent<RectTransform>();
        welcome.ControlsDisappear();
        buttons = new() { ["NewGame"] = welcome.NewGame, ["Controls"] = welcome.ControlsAppear, ["Back"] = welcome.ControlsDisappear };
    }

    static void Level()
    {
        Make("ground", 0, -1000, 0, null, "", 1000).layer = 8;
        player = Make("player", 0, 3, 0, null, "Player");
        player.AddComponent<CharacterController>().radius = 1;
        player.AddComponent<playerHealth>().healthBar = player.AddComponent<Slider>();
        var cam = Make("camera", 0, 0.6f, 0, player, "MainCamera");
        var muzzle = Make("muzzle", 0, 0, 1, cam);
        var controller = player.AddComponent<playerController>();
        (controller.movementSpeed, controller.cam, controller.muzzle, controller.groundCheck, controller.groundMask) =
            (6, cam, muzzle, Make("ground check", 0, -1, 0, player).transform, new LayerMask { value = 1 << 8 });
        var laser = Make("laser", 0, 0, 0, null, "Laser");
        var beam = laser.AddComponent<laserScript>();
        (beam.tip, beam.particles) = (laser, Make("sparks", 0, 0, 0, null, "Sparks"));
        beam.particles.AddComponent<sparksBehaviour>();
        beam.particles.SetActive(false);
        laser.SetActive(false);
        var gun = player.AddComponent<shoot>();
        (gun.laser, gun.cam, gun.muzzle, gun.shootSound) = (laser, cam, muzzle, player.AddComponent<AudioSource>());
        foreach (var (name, x, z) in new[] { ("enemy 1", 0f, 20f), ("enemy 2", 10f, 27f) })
        {
            var enemy = Make(name, x, 1, z, null, "Enemy", 1);
            enemy.AddComponent<NavMeshAgent>();
            enemy.AddComponent<enemyHealth>().health = 100;
            var ai = enemy.AddComponent<enemyAI>();
            (ai.player, ai.laser, ai.shootSound) = (player, laser, enemy.AddComponent<AudioSource>());
        }
        var door = Make("door", 5, 1, 0);
        door.AddComponent<Animator>();
        var use = door.AddComponent<useScript>();
        use.secretSound = door.AddComponent<AudioSource>();
        Make("door button", 0, 0.6f, 0, door, "Use", 0.5f);
        use.eventObject = Make("secret wall", -5, 1, 0, null, "Secret", 1);
        Make("healthPickup", 0, 1, -5, null, "Pickup", 0.5f).AddComponent<spinScript>();
    }
}
