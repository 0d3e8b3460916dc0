using UnityEngine;

public class FollowPlayerX : MonoBehaviour
{
    public GameObject plane;
    /// <summary>
    /// Fixed world-space offset, so the camera keeps 7 up and 17 behind regardless of the plane's
    /// rotation.
    /// </summary>
    private Vector3 offset = new Vector3(0, 7, -17);
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        transform.position = plane.transform.position + offset;
    }
}
