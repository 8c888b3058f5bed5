using UnityEngine;
using UnityEngine.UI;

public class enemyHealth : MonoBehaviour
{
    public float health;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Checked every frame, so health at or below zero removes the enemy.
        if(health <= 0)
        {
            Destroy(gameObject);
        }
    }
}
