using UnityEngine;

public class sparksBehaviour : MonoBehaviour
{
    private float startTime;

    // Start is called before the first frame update
    void Start()
    {
        startTime = Time.time;
    }

    // Update is called once per frame
    void Update()
    {
        // Removes itself 1.5 seconds after spawning.
        if(Time.time - startTime >= 1.5f)
        {
            Destroy(gameObject);
        }
    }
}
