using UnityEngine;

public class spinScript : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Turns half a degree about Y each frame.
        transform.Rotate(0f, 0.5f, 0f * Time.deltaTime);
    }
}
