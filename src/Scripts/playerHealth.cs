using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class playerHealth : MonoBehaviour
{
    public float health;
    public Slider healthBar;
    // Start is called before the first frame update
    void Start()
    {
        health = 200f;
    }

    // Update is called once per frame
    void Update()
    {
        // Caps health at 200. The bar shows health as a fraction of 200, e.g. 150 gives 0.75.
        if(health > 200f)
        {
            health = 200f;
        }
        healthBar.value = health/200f;
        if(health <= 0)
        {
            SceneManager.LoadScene("Death");
        }
    }
}
