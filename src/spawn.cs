/*
 * Periodically instantiates the chicken prefab at a randomly chosen spawn point, but only while
 * fewer than enemyCount objects tagged Chick exist in the scene.
 */
using UnityEngine;

public class spawn : MonoBehaviour
{
   public GameObject chicken;
    public int enemyCount;
    public Transform[] spawnPoints;
    public float TimeLimit;
   public  float spawnTime = 3f;          // How long between each spawn.      
    void Start()
    {
        // The first call comes after spawnTime seconds, then repeats every 3 seconds regardless of
        // spawnTime.
        InvokeRepeating("Spawn", spawnTime, 3);
        
    }

    // Update is called once per frame
    void Update()
    {

      
    }


    void Spawn()
    {
        GameObject[] chick = GameObject.FindGameObjectsWithTag("Chick");
        int spawnPointIndex = Random.Range(0, spawnPoints.Length);
        if (chick.Length < enemyCount)
        {
            Instantiate(chicken, spawnPoints[spawnPointIndex].position, spawnPoints[spawnPointIndex].rotation);
        }
    }

    void Failure()
    {
        // A zero time scale halts time-scaled updates.
        Time.timeScale = 0;
    }
}
