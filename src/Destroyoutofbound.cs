using UnityEngine;

public class Destroyoutofbound : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Checks run in order, so only one Destroy call happens per frame; z above 450 lies past
        // the spawn distance of 400.
        if(transform.position.z > 450)
        {
            Destroy(gameObject);
        }else if (transform.position.y < -10)
        {
            Destroy(gameObject);
        }else if (transform.position.z < -120)
        {
            Destroy(gameObject);
            Debug.Log("Enemy Reached");
        }
    }
}
