using UnityEngine;

public class Projectile2script : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Moves along its local up axis at 100 units per second.
        transform.Translate(Vector3.up * Time.deltaTime * 100);
    }
    /// <summary>
    /// Fires on leaving the trigger, so the enemy is destroyed once the bomb has passed through it.
    /// </summary>
    private void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "Enemy")
        {
            Destroy(gameObject);
            Destroy(other.gameObject);
        }
    }
}
