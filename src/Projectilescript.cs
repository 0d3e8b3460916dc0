using UnityEngine;

public class Projectilescript : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
        transform.Translate(Vector3.up*Time.deltaTime*100);
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Enemy")
        {
            Destroy(gameObject);
            // The enemy starts to fall instead of being destroyed, and Destroyoutofbound removes
            // it below y -10.
            other.attachedRigidbody.useGravity = true;
        }
    }
}
