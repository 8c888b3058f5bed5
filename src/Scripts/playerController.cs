/*
 * Handles first-person movement for a CharacterController: keyboard axes move the body along its
 * facing, the mouse yaws the body and pitches the camera, and a separate vertical velocity carries
 * gravity and jumps. Each frame it also loads the next scene in build order once no Enemy-tagged
 * objects remain, lets E call the useScript on the parent of a Use-tagged object under the
 * camera's aim, and consumes health pickups on contact.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class playerController : MonoBehaviour
{
    private float horizontalInput;
    private float verticalInput;
    public float movementSpeed;
    public GameObject cam;
    public GameObject muzzle;
    private float yRotation;
    private float xRotation;
    public float mouseSpeed = 2f;
    private CharacterController cc;
    private Vector3 moveDirection;
    private Vector3 velocity;
    public Transform groundCheck;
    public float gravity = -9.81f;
    public float groundDistance = 0.4f;
    public float jumpHeight = 3f;
    public LayerMask groundMask;
    private bool isGrounded;
    private GameObject[] finds;

    void Start()
    {
        cc = gameObject.GetComponent<CharacterController>(); //get character controller component
        Cursor.lockState = CursorLockMode.Locked; //lock mouse
    }

    void Update()
    {
        WinCheck();


        isGrounded = Physics.CheckSphere(groundCheck.position, groundDistance, groundMask); //check if grounded


        horizontalInput = Input.GetAxis("Horizontal"); //get keyboard movement input
        verticalInput = Input.GetAxis("Vertical"); //get keyboard movement input

        moveDirection = new Vector3(Input.GetAxis("Horizontal") * movementSpeed, 0, Input.GetAxis("Vertical") * movementSpeed);

        moveDirection = transform.TransformDirection(moveDirection);


        cc.Move(moveDirection * Time.deltaTime);

        CameraMove();


        if (isGrounded && velocity.y < 0) //if grounded
        {
            // Resetting to a small negative value instead of letting it keep growing stops
            // downward speed from accumulating while standing.
            velocity.y = -2f; //add minor velocity down
        }
        velocity.y += gravity * Time.deltaTime; //gravity works over time

        if (Input.GetButtonDown("Jump") && isGrounded) //checking for jump
        {
            // From v squared equals 2gh: with jumpHeight 3 and gravity -9.81 this is the square
            // root of 58.86, about 7.67.
            velocity.y = Mathf.Sqrt(jumpHeight * -2f * gravity);
        }

        cc.Move(velocity * Time.deltaTime);

        RaycastHit hit;

        if(Input.GetKeyDown("e") && Physics.Raycast(cam.transform.position, cam.transform.TransformDirection(Vector3.forward), out hit))
        {
            if(hit.transform.tag == "Use")
            {
                hit.transform.parent.GetComponent<useScript>().Use();
                Debug.Log("raycast found object");
            }
        }



    }

    private void CameraMove()
    {
        float mouseX = Input.GetAxis("Mouse X");
        float mouseY = Input.GetAxis("Mouse Y");

        // yRotation holds only this frame's delta, applied as an incremental body turn, while
        // xRotation accumulates an absolute camera pitch clamped between straight up and straight
        // down.
        yRotation = mouseX * mouseSpeed;

        xRotation -= mouseY * mouseSpeed;

        xRotation = Mathf.Clamp(xRotation, -90, 90);

        cam.transform.localEulerAngles = new Vector3(xRotation, 0, 0);
        transform.Rotate(Vector3.up * yRotation);

    
    }

    private void WinCheck()
    {
        finds = GameObject.FindGameObjectsWithTag("Enemy");
        if (finds.Length == 0)
        {

            // This runs every frame, so the load is requested as soon as the last enemy is
            // destroyed.
            SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1);
        }
    }

    private void OnControllerColliderHit(ControllerColliderHit hit)
    {
        if(hit.transform.tag == "Pickup")
        {
            PickUp(hit);
        }
    }

    private void PickUp(ControllerColliderHit item)
    {
        if(item.gameObject.name == "healthPickup")
        {
            Destroy(item.gameObject);
            // Health can pass 200 here; playerHealth clamps it back on its next Update.
            GetComponent<playerHealth>().health += 100f;
        }
    }
}
