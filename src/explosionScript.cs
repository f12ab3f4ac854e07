/*
 * Spawns random short-lived explosion effects near this object, first after one second, then over
 * and over.
 */
using UnityEngine;

public class explosionScript : MonoBehaviour {
	public GameObject[] Explosion;

	// Use this for initialization
	void Start () {
		Invoke("ExplosionFnc",1f);
	}

	
	// Update is called once per frame
	void Update () {
	
	}

	void ExplosionFnc(){
		// Rescheduling comes first so the chain keeps going; the int form of Range gives a gap of
		// 1 or 2 seconds.
		Invoke("ExplosionFnc",Random.Range(1,3));
		Vector3 thePos = new Vector3(transform.position.x + Random.Range(-20,20), transform.position.y + Random.Range(-20,20), transform.position.z + Random.Range(-15,20));
		// Explosion needs at least three prefabs, since indexes 0 to 2 are picked.
		GameObject theExp = Instantiate(Explosion[Random.Range(0,3)], thePos, transform.rotation) as GameObject;
		Destroy(theExp, 1f);
	}
}
