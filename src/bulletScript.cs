/*
 * Moves a projectile along its local z by speed each physics step. When it hits an enemy or
 * terrain, it spawns the explosion at the preset target point rather than at the contact point, so
 * settings must be called after spawning.
 */
using UnityEngine;
using System.Collections;

public class bulletScript : MonoBehaviour {

	Vector3 target;
	float speed;
	GameObject expo;

	void Start () {
		
	}

	public void settings(Vector3 t, float s, GameObject e)
	{
		target = t;
		speed = s;
		expo = e;
	}
	
	void FixedUpdate () {
		transform.Translate (0, 0, speed);	

	}

	void OnTriggerEnter(Collider other)
	{

		Debug.Log (other.name); 

		if (other.tag == "Enemy") {
			Destroy (other.gameObject);
			Instantiate (expo, target, Quaternion.Euler (Vector3.zero));

			Destroy (this.gameObject);
		} else if (other.tag == "Terrain") {
			Instantiate (expo, target, Quaternion.Euler (Vector3.zero));
			speed = 0;
			StartCoroutine (destiny ());

		}
	}

	IEnumerator destiny()
	{

		yield return new WaitForSeconds (1f);

		Destroy (this.gameObject);

	}
}
