using UnityEngine;
using UnityEngine.SceneManagement;


public class restartScript : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void OnButtonPress()
    {
        // Loads build index 0, the first scene in build settings.
        SceneManager.LoadScene(0);
    }
}
