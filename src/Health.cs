using UnityEngine;

public class Health : MonoBehaviour
{
    /// <summary>
    /// Holds a value that no script here reads or changes.
    /// </summary>
    public float health = 100;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
