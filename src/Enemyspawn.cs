using UnityEngine;

public class Enemyspawn : MonoBehaviour
{
    public GameObject[] enemy;
    public float two = 0.3f;
    public float fourhundred = 400;
    int enemyIndex;
    // Start is called before the first frame update
    void Start()
    {
        // Picked once in Start, so every spawn uses the same prefab; the upper bound 2 is
        // exclusive, giving index 0 or 1.
        enemyIndex = Random.Range(0, 2);
        InvokeRepeating("spawn", 1, 10);
    }

    // Update is called once per frame
    void Update()
    {
        
    }


    void spawn()
    {
        // Unity's Random.Range with ints excludes the max, so x falls in -30..30 whichever order
        // is given.
        Vector3 spawnpoint = new Vector3(Random.Range(30,-31), Random.Range(two, 6), fourhundred);
        Instantiate(enemy[enemyIndex], spawnpoint, enemy[enemyIndex].transform.rotation);
    }

}
