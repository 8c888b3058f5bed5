/*
 * Flies a laser projectile straight ahead and sphere-casts 1.5 units ahead of its tip each frame.
 * A hit spawns sparks, subtracts 25 health from an Enemy or Player target and destroys the laser,
 * which otherwise expires after 5 seconds.
 */
using UnityEngine;

public class laserScript : MonoBehaviour
{
    public float speed = 100f;
    private float startTime;
    public GameObject player;
    public GameObject tip;
    public GameObject particles;
    private GameObject sparks;

    // Start is called before the first frame update
    void Start()
    {
        startTime = Time.time;
        // Flipping the yaw by 180 degrees turns the spawn aim into the local back direction, which
        // both the cast and the minus-forward movement use.
        transform.Rotate(0, 180, 0);
    }

    // Update is called once per frame
    void Update()
    {
        if (Time.time - startTime > 5f)
        {
            Destroy(gameObject);
        }
        else
        {
            RaycastHit hit;

            if (Physics.SphereCast(tip.transform.position, 0.2f, transform.TransformDirection(Vector3.back), out hit, 1.5f))
            {
                sparks = Instantiate(particles, hit.point, Quaternion.identity);
                sparks.transform.LookAt(tip.transform);
                if(hit.transform.tag == "Enemy")
                {
                    
                    hit.collider.GetComponent<enemyHealth>().health -= 25f;
                }
                else if (hit.transform.tag == "Player")
                {

                    hit.collider.GetComponent<playerHealth>().health -= 25f;
                }
                Destroy(gameObject);
            }
            transform.position -= transform.forward * Time.deltaTime * speed;
        }
    }
}
