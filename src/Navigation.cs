/*
 * One second after Start, sends this object's NavMeshAgent to a random entry of Dest_Points and
 * sets the Chicken animator's IsWalk flag; any trigger contact destroys the object.
 */
using UnityEngine;
public class Navigation : MonoBehaviour {

	public Transform Chicken;
	NavMeshAgent agent;
	public Transform[] Dest_Points;
	// Use this for initialization
	void Start () {
		agent = GetComponent<NavMeshAgent>();
		Invoke("Walk", 1);
	}
	void Walk() {
		int rand = Random.Range(0, Dest_Points.Length);
		Chicken.GetComponent<Animator>().SetBool("IsWalk", true);
		agent.SetDestination(Dest_Points[rand].position);
	}
	// Update is called once per frame
	void Update () {
		
	}
    private void OnTriggerEnter(Collider other)
    {
		Destroy(gameObject);
    }
}
