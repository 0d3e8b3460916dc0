using UnityEngine;

public class PropellerSpinner : MonoBehaviour
{
    public float rspeed = 100;
    
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Spins at a fixed 10000 degrees per second.
        transform.Rotate(Vector3.forward * 100 * 100 * Time.deltaTime);
    }
}
