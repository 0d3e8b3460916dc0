using UnityEngine;

public class Enemyfly : MonoBehaviour
{
    public Rigidbody body;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Moves along the enemy's own forward axis at 10 units per second, independent of its
        // Rigidbody.
        transform.Translate(Vector3.forward * Time.deltaTime*10);
    }
}
