using UnityEngine;

public class blade : MonoBehaviour
{
    public GameObject Plane;
    public float vertical;
    public float bladedown = 7f;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        vertical = Input.GetAxis("Vertical");
        // Turns at bladedown * 10 degrees per second at full axis, so 70 degrees per second by
        // default, reversing with the axis sign.
        transform.Rotate(Vector3.right * Time.deltaTime * bladedown * vertical*10f);
    }

    
}
