// Does Unity's part for the scripts: fills each scene as its scene file would and plays typed input.
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// Sets up the scene list and the Fill hook, requests scene 0, then hands each input line to Play
// and prints its report. SceneManager builds a requested scene only at the end of a frame, and
// Fill also replaces buttons at that point. So the button names typed on a line reach the scene
// that was active after the previous line.
Dictionary<string, Action> buttons = [];
SceneManager.scenesInBuild = ["Welcome", "Level", "Win", "Death"];
SceneManager.sceneLoaded = Fill;
SceneManager.LoadScene(0);
// Time is static, so a second run of the entry point in one process, as in the tests, would
// otherwise keep the old clock.
Time.time = 0;
// The fixed first line "2" runs two frames: the first ends by loading Welcome, and the second
// starts and updates it.
for (var line = "2"; line != null; line = Console.ReadLine())
    Console.WriteLine(Play(line));

// [frames] Axis=value, button or key ...
string Play(string line)
{
    var words = line.Split();
    // A line with no leading count runs one frame, and "40" runs 40, since the do-while counts
    // down to 0. Axes hold for every frame of the line, but pressed keys hold only for the first,
    // because Frame clears them.
    int.TryParse(words[0], out var frames);
    Input.axes.Clear();
    // Mouse_X=45 sets axis "Mouse X" to 45, and a word naming a current button is called before
    // any frame runs.
    foreach (var word in words.Skip(frames > 0 ? 1 : 0))
        if (word.Split('=') is [var axis, var value])
            Input.axes[axis.Replace('_', ' ')] = float.Parse(value);
        else if (buttons.TryGetValue(word, out var click))
            click();
        else
            Input.pressed.Add(word);
    do
        SceneManager.Frame();
    while (--frames > 0);
    var s = $"{SceneManager.GetActiveScene().name}, cursor {Cursor.lockState}, time {Time.time:F2}";
    foreach (var o in "Controls Player MainCamera Enemy Pickup Laser Sparks Secret".Split().SelectMany(GameObject.FindGameObjectsWithTag))
        s += $", {o.name} at {o.transform.position} facing {o.transform.forward}" +
            (o.GetComponent<enemyHealth>() is { } e ? $" health {e.health}" : "") +
            (o.GetComponent<playerHealth>() is { } p ? $" health {p.health} bar {p.healthBar.value:F2}" : "");
    return s;
}

// The object joins the scene being filled. A positive radius gives it the sphere collider that
// raycasts, the ground check and controller pushes see.
GameObject Make(string name, float x, float y, float z, string tag = "", float radius = 0, GameObject parent = null)
{
    var o = new GameObject(name) { tag = tag };
    o.transform.parent = parent?.transform;
    o.transform.localPosition = new(x, y, z);
    if (radius > 0)
        o.AddComponent<Collider>().radius = radius;
    return o;
}

void Fill(Scene scene)
{
    var page = new GameObject(scene.name);
    // The old objects are already cleared by now, so only this scene's handlers stay.
    buttons = [];
    if (scene.buildIndex == 1)
        Level();
    else
        page.AddComponent<mouseControl>();
    if (scene.buildIndex > 1)
        buttons["Restart"] = page.AddComponent<restartScript>().OnButtonPress;
    if (scene.buildIndex > 0)
        return;
    var welcome = page.AddComponent<welcomePageScript>();
    welcome.t = Make("controls", 0, 0, 0, "Controls").AddComponent<RectTransform>();
    // This runs before any frame, so the page opens as Back leaves it.
    welcome.ControlsDisappear();
    buttons = new() { ["NewGame"] = welcome.NewGame, ["Controls"] = welcome.ControlsAppear, ["Back"] = welcome.ControlsDisappear };
}

void Level()
{
    // The top of this sphere is at y 0. Layer 8 is the only bit of groundMask, so the ground check
    // sees only this sphere, and a radius 1 player resting on it sits at y 1.
    Make("ground", 0, -1000, 0, "", 1000).layer = 8;
    var player = Make("player", 0, 3, 0, "Player");
    player.AddComponent<CharacterController>().radius = 1;
    player.AddComponent<playerHealth>().healthBar = player.AddComponent<Slider>();
    var cam = Make("camera", 0, 0.6f, 0, "MainCamera", 0, player);
    var muzzle = Make("muzzle", 0, 0, 1, "", 0, cam);
    var controller = player.AddComponent<playerController>();
    (controller.movementSpeed, controller.cam, controller.groundCheck, controller.groundMask) =
        (6, cam, Make("ground check", 0, -1, 0, "", 0, player).transform, new LayerMask { value = 1 << 8 });
    var laser = Make("laser", 0, 0, 0, "Laser");
    var beam = laser.AddComponent<laserScript>();
    (beam.tip, beam.particles) = (laser, Make("sparks", 0, 0, 0, "Sparks"));
    beam.particles.AddComponent<sparksBehaviour>();
    beam.particles.SetActive(false);
    // While inactive, the laser and sparks are neither updated nor found by tag.
    laser.SetActive(false);
    var gun = player.AddComponent<shoot>();
    (gun.laser, gun.cam, gun.muzzle, gun.shootSound) = (laser, cam, muzzle, player.AddComponent<AudioSource>());
    foreach (var (name, x, z) in new[] { ("enemy 1", 0f, 20f), ("enemy 2", 10f, 27f) })
    {
        var enemy = Make(name, x, 1, z, "Enemy", 1);
        enemy.AddComponent<NavMeshAgent>();
        enemy.AddComponent<enemyHealth>().health = 100;
        var ai = enemy.AddComponent<enemyAI>();
        (ai.player, ai.laser, ai.shootSound) = (player, laser, enemy.AddComponent<AudioSource>());
    }
    var door = Make("door", 5, 1, 0);
    door.AddComponent<Animator>();
    var use = door.AddComponent<useScript>();
    use.secretSound = door.AddComponent<AudioSource>();
    Make("door button", 0, 0.6f, 0, "Use", 0.5f, door);
    use.eventObject = Make("secret wall", -5, 1, 0, "Secret", 1);
    Make("healthPickup", 0, 1, -5, "Pickup", 0.5f).AddComponent<spinScript>();
}
