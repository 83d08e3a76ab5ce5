using UnityEngine;

public class Spawner_chicks : MonoBehaviour
{
	public GameObject[] spawnpoints;
	public GameObject chicken;

	// Use this for initialization
	void Start () {
		// Spawns one chicken, once, 3 s after start, at a random spawn point.
		Invoke("Spawn_chick", 3);
	}

	void Spawn_chick()
    {
		int rand = Random.Range(0, spawnpoints.Length);
		Instantiate(chicken, spawnpoints[rand].transform.position, Quaternion.identity);
	}
	
	// Update is called once per frame
	void Update ()
	{}
}
