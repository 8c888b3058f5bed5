using UnityEngine;

public class useScript : MonoBehaviour
{
    private Animator anim;
    public GameObject eventObject;
    private bool used;
    private float waitTime;
    public AudioSource secretSound;


    // Start is called before the first frame update
    void Start()
    {
        used = false;
    }

    // Update is called once per frame
    void Update()
    {
        // Once used, eventObject is hidden 1.6 seconds after the last Use call.
        if(used && (Time.time - waitTime) > 1.6f)
        {
            eventObject.SetActive(false);
        }


    }

    public void Use()
    {
        // Requires an Animator with a "Use" bool on this object. Another call restarts the timer.
        anim = gameObject.GetComponent<Animator>();
        anim.SetBool("Use", true);
        used = true;
        waitTime = Time.time;
        secretSound.Play();
    }
}
