/*
 * ApplyDamage sets the Animal animator's IsDead flag and destroys this object after a three-second
 * delay.
 */
using UnityEngine;

public class Status : MonoBehaviour {
	private Vector3 velositydamage;
	public int hp = 100;
	public Transform Animal;
	public AudioClip[] hitsound;
    public void ApplyDamage()
    {
		Debug.Log("i am dead");
		Animal.GetComponent<Animator>().SetBool("IsDead", true);

		Destroy(gameObject, 3);
	}
}
