// Plain stand-in for the Unity engine: the members the scripts call, on sphere colliders, driven by a
// host through the members marked *. No rendering or sound.
using System.Reflection;
using UnityEngine.SceneManagement;
using N = System.Numerics;

namespace UnityEngine;

/// <summary>
/// Vector3 and Quaternion wrap System.Numerics. Each GameObject adds itself to SceneManager.objects
/// and counts as live only while it is listed, active and under live parents, which is the test
/// that Frame, Physics and tag lookup use.
/// </summary>
public record struct Vector3(float x, float y, float z)
{
    public static Vector3 up => new(0, 1, 0);
    public static Vector3 forward => new(0, 0, 1);
    public static Vector3 back => new(0, 0, -1);
    public static implicit operator N.Vector3(Vector3 v) => new(v.x, v.y, v.z);
    public static implicit operator Vector3(N.Vector3 v) => new(v.X, v.Y, v.Z);
    public static Vector3 operator +(Vector3 a, Vector3 b) => N.Vector3.Add(a, b);
    public static Vector3 operator -(Vector3 a, Vector3 b) => N.Vector3.Subtract(a, b);
    public static Vector3 operator *(Vector3 a, float f) => N.Vector3.Multiply(a, f);
    public static float Distance(Vector3 a, Vector3 b) => N.Vector3.Distance(a, b);
    public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
}

public struct Quaternion
{
    internal N.Quaternion q;
    internal Quaternion(N.Quaternion q) => this.q = q;
    public static Quaternion identity => new(N.Quaternion.Identity);

    public static Quaternion LookRotation(Vector3 d) =>
        new(N.Quaternion.CreateFromYawPitchRoll(MathF.Atan2(d.x, d.z), MathF.Atan2(-d.y, MathF.Sqrt(d.x * d.x + d.z * d.z)), 0));

    public static Quaternion Slerp(Quaternion a, Quaternion b, float t) => new(N.Quaternion.Slerp(a.q, b.q, t));

    internal static N.Quaternion Euler(Vector3 e) => N.Quaternion.CreateFromYawPitchRoll(e.y * MathF.PI / 180, e.x * MathF.PI / 180, e.z * MathF.PI / 180);
}

public class GameObject
{
    public string name, tag = "Untagged";
    public int layer; // *
    public Transform transform;
    public bool activeSelf { get; private set; } = true;
    internal List<Component> components = new();

    public GameObject(string name)
    {
        this.name = name;
        AddComponent<Transform>();
        SceneManager.objects.Add(this);
    }

    internal bool live => activeSelf && SceneManager.objects.Contains(this) && (transform.parent?.gameObject.live ?? true);

    public void SetActive(bool value) => activeSelf = value;

    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

    // * a RectTransform takes the place of the object's Transform
    public T AddComponent<T>() where T : Component, new()
    {
        var c = new T { gameObject = this };
        if (c is Transform t)
        {
            components.Remove(transform);
            transform = t;
        }
        components.Add(c);
        return c;
    }

    /// <summary>
    /// Any tag is matched as a plain string, and an unknown tag finds nothing, where Unity throws
    /// for a tag that is not defined.
    /// </summary>
    public static GameObject[] FindGameObjectsWithTag(string tag) => SceneManager.objects.Where(o => o.live && o.tag == tag).ToArray();
}

public class Component
{
    public GameObject gameObject;
    internal bool started;
    public Transform transform => gameObject.transform;
    public string name => gameObject.name;
    public string tag => gameObject.tag;

    public T GetComponent<T>() => gameObject.GetComponent<T>();

    internal void Send(string method, params object[] args) =>
        GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, args);

    /// <summary>
    /// Only the object's own components are cloned, and shallowly: fields that referred to the
    /// original or its components are pointed at the copies. Unlike Unity, children are not copied.
    /// </summary>
    public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
    {
        var copy = new GameObject(original.name) { tag = original.tag, layer = original.layer };
        var map = new Dictionary<object, object> { [original] = copy };
        copy.components.Clear();
        foreach (var c in original.components)
            copy.components.Add((Component)(map[c] = c.MemberwiseClone()));
        foreach (var k in copy.components)
            foreach (var f in k.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                if (f.GetValue(k) is { } v && map.TryGetValue(v, out var n))
                    f.SetValue(k, n);
        copy.transform = (Transform)map[original.transform];
        copy.transform.position = position;
        copy.transform.rotation = rotation;
        return copy;
    }

    /// <summary>
    /// Removes the object at once, so its components skip the rest of this frame's Update pass,
    /// where Unity delays destruction until after the current Update loop.
    /// </summary>
    public static void Destroy(GameObject o) => SceneManager.objects.Remove(o);
}

public class MonoBehaviour : Component
{
}

public class Transform : Component
{
    public Transform parent; // *
    public Vector3 localPosition; // *
    internal N.Quaternion localRotation = N.Quaternion.Identity;

    N.Quaternion world => parent == null ? localRotation : parent.world * localRotation;

    // set on root objects only
    public Vector3 position
    {
        get => parent == null ? localPosition : parent.position + parent.TransformDirection(localPosition);
        set => localPosition = value;
    }

    public Quaternion rotation
    {
        get => new(world);
        set => localRotation = value.q;
    }

    public Vector3 localEulerAngles { set => localRotation = Quaternion.Euler(value); }
    public Vector3 forward => TransformDirection(Vector3.forward);

    public Vector3 TransformDirection(Vector3 d) => N.Vector3.Transform(d, world);

    public void Rotate(Vector3 eulers) => localRotation *= Quaternion.Euler(eulers);

    public void Rotate(float x, float y, float z) => Rotate(new Vector3(x, y, z));

    public void LookAt(Transform target) => rotation = Quaternion.LookRotation(target.position - position);
}

public class RectTransform : Transform
{
}

// every collider is a sphere
public class Collider : Component
{
    public float radius = 0.5f; // *
}

public struct RaycastHit
{
    public Vector3 point;
    public Collider collider;
    public Transform transform => collider.transform;
}

public struct LayerMask
{
    public int value; // *
}

public static class Physics
{
    internal static List<Collider> colliders => SceneManager.objects.Where(o => o.live).SelectMany(o => o.components.OfType<Collider>()).ToList();

    public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance = float.PositiveInfinity) =>
        SphereCast(origin, 0, direction, out hit, maxDistance);

    public static bool SphereCast(Vector3 origin, float radius, Vector3 direction, out RaycastHit hit, float maxDistance)
    {
        hit = default;
        var d = N.Vector3.Normalize(direction);
        foreach (var c in colliders)
        {
            N.Vector3 centre = c.transform.position, m = origin - c.transform.position;
            float r = c.radius + radius, b = N.Vector3.Dot(m, d), q = m.LengthSquared() - r * r;
            float t = -b - MathF.Sqrt(b * b - q);
            if (q > 0 && t >= 0 && t <= maxDistance)
            {
                maxDistance = t;
                hit = new RaycastHit { collider = c, point = centre + (m + d * t) * (c.radius / r) };
            }
        }
        return hit.collider != null;
    }

    public static bool CheckSphere(Vector3 position, float radius, LayerMask layerMask) =>
        colliders.Any(c => (layerMask.value >> c.gameObject.layer & 1) == 1 && Vector3.Distance(position, c.transform.position) < radius + c.radius);
}

public class CharacterController : Collider
{
    public void Move(Vector3 motion)
    {
        transform.position += motion;
        foreach (var c in Physics.colliders)
        {
            N.Vector3 away = transform.position - c.transform.position;
            if (c == this || away.Length() >= radius + c.radius)
                continue;
            transform.position = c.transform.position + (Vector3)(N.Vector3.Normalize(away) * (radius + c.radius));
            foreach (var s in gameObject.components.ToList())
                s.Send("OnControllerColliderHit", new ControllerColliderHit { gameObject = c.gameObject });
        }
    }
}

public class ControllerColliderHit
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
}

public static class Time
{
    /// <summary>
    /// deltaTime is fixed at 1/60 s, where Unity measures it each frame.
    /// </summary>
    public static float time, deltaTime = 1f / 60;
}

public static class Input
{
    public static Dictionary<string, float> axes = new(); // *
    public static HashSet<string> pressed = new(); // * this frame's buttons and keys

    /// <summary>
    /// Gives the typed value unsmoothed and 0 for an unset axis, where Unity smooths keyboard and
    /// joystick axes and throws for an axis that is not set up.
    /// </summary>
    public static float GetAxis(string axisName) => axes.GetValueOrDefault(axisName);

    public static bool GetButtonDown(string buttonName) => pressed.Contains(buttonName);

    public static bool GetKeyDown(string name) => pressed.Contains(name);
}

public enum CursorLockMode
{
    None,
    Locked
}

public static class Cursor
{
    public static CursorLockMode lockState;
}

public static class Mathf
{
    public static float Sqrt(float f) => MathF.Sqrt(f);

    public static float Clamp(float value, float min, float max) => Math.Clamp(value, min, max);
}

public static class Debug
{
    public static void Log(object message) => Console.WriteLine(message);
}

public record struct Color(float r, float g, float b, float a)
{
    public static Color red => new(1, 0, 0, 1);
}

public static class Gizmos
{
    public static Color color;

    public static void DrawWireSphere(Vector3 center, float radius) => Console.WriteLine($"Gizmo: {color} wire sphere at {center}, radius {radius}");
}

public class AudioSource : Component
{
    public void Play() => Console.WriteLine($"{name}: sound plays");
}

public class Animator : Component
{
    public void SetBool(string name, bool value) => Console.WriteLine($"{this.name}: animation {name} = {value}");
}
