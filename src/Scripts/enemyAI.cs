/*
 * Drives an enemy that idles until it sees the player within 30 units or its enemyHealth value
 * drops below 100. From then on, every frame, it faces the player, walks the NavMesh agent toward
 * them and fires the laser prefab no more than once per second while closer than 25 units. The
 * found flag is never cleared, so pursuit lasts for the object's lifetime.
 */
using UnityEngine;
using UnityEngine.AI;

public class enemyAI : MonoBehaviour
{
    public GameObject player;
    public GameObject laser;
    private NavMeshAgent agent;
    private bool playerFound;
    private float delayShoot;
    public AudioSource shootSound;
    public float speed = 4f;

    // Start is called before the first frame update
    void Start()
    {
        agent = GetComponent<NavMeshAgent>();
        delayShoot = Time.time;
    }

    // Update is called once per frame
    void Update()
    {
        RaycastHit hit;
        
        // The ray stops at the first collider within 30 units, so any obstacle between enemy and
        // player blocks detection.
        if (Physics.Raycast(transform.position, player.transform.position - transform.position, out hit, 30f))
        {
            if(hit.transform.tag == "Player")
            {
                playerFound = true;

            }
        }

        if (GetComponent<enemyHealth>().health < 100f)
        {
            playerFound = true;
        }

        if (playerFound)
        {
            Vector3 direction = player.transform.position - transform.position;

            direction.y = 0;



            Quaternion toRotation = Quaternion.LookRotation(direction);

            // With t of 1 the Slerp returns toRotation outright, so the enemy snaps to face the
            // player.
            transform.rotation = Quaternion.Slerp(transform.rotation, toRotation, 1f);


            float distance = Vector3.Distance(transform.position, player.transform.position);

            if (distance < 25f)
            {
                if(Time.time - delayShoot > 1f)
                {
                    delayShoot = Time.time;
                    GameObject newLaser = Instantiate(laser, transform.position, Quaternion.identity);
                    newLaser.transform.LookAt(player.transform);
                    shootSound.Play();
                }

            }
            if(distance > 2f)
            {

                agent.SetDestination(player.transform.position);

            }
            else
            {
                agent.SetDestination(transform.position);
            }
        }

        


    }

    private void OnDrawGizmosSelected()
    {
        Gizmos.color = Color.red;
        Gizmos.DrawWireSphere(transform.position, 20f);
    }

}
