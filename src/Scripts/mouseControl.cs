using UnityEngine;

public class mouseControl : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // Releases the cursor lock that playerController sets in its Start.
        Cursor.lockState = CursorLockMode.None; //unlock mouse
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
