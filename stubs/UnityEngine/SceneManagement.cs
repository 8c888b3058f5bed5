// Plain stand-in for Unity's scenes and frame loop.

namespace UnityEngine.SceneManagement;

/// <summary>
/// LoadScene only records the index; at the end of the next Frame all objects are cleared and
/// sceneLoaded fills the new scene.
/// </summary>
public record struct Scene(int buildIndex, string name);

public static class SceneManager
{
    public static string[] scenesInBuild; // *
    public static Action<Scene> sceneLoaded; // * fills the new scene
    internal static List<GameObject> objects = new();
    static Scene active;
    static int? next;

    public static Scene GetActiveScene() => active;

    public static void LoadScene(int sceneBuildIndex) => next = sceneBuildIndex;

    public static void LoadScene(string sceneName) => next = Array.IndexOf(scenesInBuild, sceneName);

    // * one frame
    public static void Frame()
    {
        Time.time += Time.deltaTime;
        var components = objects.Where(o => o.live).SelectMany(o => o.components).ToList();
        foreach (var c in components.Where(c => !c.started))
        {
            c.started = true;
            c.Send("Start");
        }
        foreach (var c in components.Where(c => c.gameObject.live))
            c.Send("Update");
        Input.pressed.Clear();
        if (next is int i)
        {
            next = null;
            objects.Clear();
            active = new Scene(i, scenesInBuild[i]);
            sceneLoaded?.Invoke(active);
        }
    }
}
