// Plain stand-in for Unity's navigation: there is no navigation mesh, the agent walks straight.
using N = System.Numerics;

namespace UnityEngine.AI;

public class NavMeshAgent : Component
{
    public float speed = 3.5f;
    Vector3? destination;

    /// <summary>
    /// Unity's version returns a bool; this one returns nothing.
    /// </summary>
    public void SetDestination(Vector3 target) => destination = target;

    void Update()
    {
        if (destination is not Vector3 d)
            return;
        N.Vector3 way = d - transform.position;
        float step = MathF.Min(speed * Time.deltaTime, way.Length());
        if (step > 0)
            transform.position += (Vector3)(N.Vector3.Normalize(way) * step);
    }
}
