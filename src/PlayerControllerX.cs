/*
 * Turns keyboard input into flight for this object each frame. W/S, A/D and the arrow keys rotate
 * it about its local x, y and z axes at 50 degrees per second. Holding Space moves it forward at
 * speed and switches off gravity on rb; releasing Space turns gravity back on. Shift with Q or E
 * steps speed by 10 within 0 to 100, and F or R spawns one of two prefabs at the plane. Update
 * fires first and changes speed last, so a new speed takes effect on the next frame's movement.
 */
using UnityEngine;

public class PlayerControllerX : MonoBehaviour
{
    public float speed;
    public float rotationSpeed;
    public float forwardInput;
    public Rigidbody rb;
    public GameObject propeller;
    public GameObject projectile;
    public GameObject projectile2;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        firemissile();
        playerlever();
        playerwingy();
        playerwingz();
        engine();
        accelrate();
    }

    /// <summary>
    /// Only one direction applies per frame, and W wins when W and S are both held.
    /// </summary>
    void playerlever()
    {
        if (Input.GetKey(KeyCode.W))
        {
            transform.Rotate(Vector3.right * 50 * Time.deltaTime * 1);
            Debug.Log("lever working");
        }
        else if (Input.GetKey(KeyCode.S))
        {
            transform.Rotate(Vector3.right * 50 * Time.deltaTime * -1);
            Debug.Log("lever working");
        }
    }

    void playerwingy()
    {
        if (Input.GetKey(KeyCode.A))
        {
            transform.Rotate(Vector3.up * 50 * Time.deltaTime * 1);
            Debug.Log("wingy working");
        }
        else if (Input.GetKey(KeyCode.D))
        {
            Debug.Log("wingy working");
            transform.Rotate(Vector3.up * 50 * Time.deltaTime * -1);
        }
    }

    void playerwingz()
    {
        if (Input.GetKey(KeyCode.LeftArrow))
        {
            transform.Rotate(Vector3.forward * 50 * Time.deltaTime * 1);
            Debug.Log("wingz working");
        }
        else if (Input.GetKey(KeyCode.RightArrow))
        {
            transform.Rotate(Vector3.forward * 50 * Time.deltaTime * -1);
            Debug.Log("wingz working");
        }
    }


    void engine()
    {
        if (Input.GetKey(KeyCode.Space))
        {
            rb.useGravity = false;
            // Translate works in local space by default, so the plane moves along its own nose
            // direction.
            transform.Translate(Vector3.forward * speed * Time.deltaTime * 1);
            propeller.transform.Rotate(Vector3.forward * speed * 100 * 100 * Time.deltaTime);
            Debug.Log("engine working");
        }
        else
        {
            rb.useGravity = true;
            propeller.transform.Rotate(transform.forward * 0);
                
            
        }
    }

   


    void accelrate()
    {
        // GetKeyDown is true only on the frame a key is pressed, so each press of Q or E with
        // Shift held changes speed by exactly 10.
        if ((Input.GetKey(KeyCode.LeftShift)) && (Input.GetKeyDown(KeyCode.Q)))
        {
            speed = speed + 10;
        }
        else if ((Input.GetKey(KeyCode.LeftShift)) && (Input.GetKeyDown(KeyCode.E)))
        {
            speed = speed - 10;
        }

        // The clamp runs after the step: at 95, Shift+Q gives 105, which becomes 100.
        if (speed < 0)
        {
            
                Debug.Log("At lowest Speed");
                speed = 0;
        }
        else if (speed > 100)
        {
            Debug.Log("At Highest Speed");
            speed = 100;
        }
        
    }

    void firemissile()
    {
        if (Input.GetKeyDown(KeyCode.F))
        {
            // Uses the prefab's own rotation, not the plane's, so the projectile's heading does
            // not follow the plane.
            Instantiate(projectile, transform.position, projectile.transform.rotation);
            Debug.Log("Missile launched");
        } else if (Input.GetKeyDown(KeyCode.R))
        {
            Instantiate(projectile2,transform.position, projectile2.transform.rotation);
            Debug.Log("Bomb launched");
        }
    }
}
