using UnityEngine;
using UnityEngine.SceneManagement;

public class welcomePageScript : MonoBehaviour
{
    public RectTransform t;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void ControlsAppear()
    {
        // Fixed screen coordinates bring the controls panel into view.
        t.transform.position = new Vector3(922, 543, 0);
    }

    public void ControlsDisappear()
    {
        // An x of 10000 moves the panel off screen to hide it.
        t.transform.position = new Vector3(10000, 0, 0);
    }

    public void NewGame()
    {
        // Loads the next scene in build order.
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1);
    }
}
