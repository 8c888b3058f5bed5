/*
 * Fires the player's laser on a Fire1 press no more often than every 0.25 seconds. It plays a
 * sound, casts a ray from the camera along the muzzle's forward only to log whether an Enemy was
 * hit, and spawns the laser prefab at the camera aimed at the muzzle.
 */
using UnityEngine;

public class shoot : MonoBehaviour
{
    public GameObject laser;
    public GameObject cam;
    public GameObject muzzle;
    public GameObject r;
    private GameObject itemHit;
    private float shootDelay = 0.25f;
    private float buttonTime;
    public AudioSource shootSound;

    private Vector3 direction;
    private Vector3 destination;
    // Start is called before the first frame update
    void Start()
    {
        // Backdating by a second lets the first press fire at once, since the 0.25 second gap is
        // already met.
        buttonTime = Time.time-1;
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetButtonDown("Fire1") && ((Time.time - buttonTime) >= shootDelay ))
        {
            buttonTime = Time.time;
            shootSound.Play();
            RaycastHit hit;

            if(Physics.Raycast(cam.transform.position, muzzle.transform.TransformDirection(Vector3.forward), out hit) && hit.transform.tag == "Enemy")
            {
                Debug.Log("Enemy Hit!");
            }
            else
            {
                Debug.Log("Didn't hit");
            }
  
            GameObject newLaser = Instantiate(laser, cam.transform.position, Quaternion.identity);
            newLaser.transform.rotation = Quaternion.Slerp(newLaser.transform.rotation, Quaternion.LookRotation(muzzle.transform.position - newLaser.transform.position), 1f);
        }
        
    }
}
