/*
 * A waypoint that turns into a kinematic trigger after 3 seconds. When an object with the animal
 * tag enters, its carMovementScript gets the next target, or the game ends and the object is
 * destroyed if there is no neighbour.
 */
using UnityEngine;
using System.Collections;

public class nodeScript : MonoBehaviour {
	
	public GameObject neighbour;
	public GameObject altNeighbour;
	public UIManager ui;
	public string animalTag = "Animal";
	/// <summary>
	/// disable gravity
	/// </summary>
	void Start () {
		StartCoroutine("theStartAfterStart");

	}
	IEnumerator theStartAfterStart(){
		yield return new WaitForSeconds(3);
		rigidbody.isKinematic = true;
		rigidbody.useGravity = false;
		this.GetComponent<BoxCollider>().isTrigger = true;
	}

	void OnTriggerEnter(Collider other){
		if (other.tag == animalTag){
			// there's a neighbour!
			if(neighbour){
				other.GetComponent<carMovementScript>().setTarget(assignTarget());

			}else{
				// you crossed the max circle
				ui.endGame();
				Destroy(other.gameObject);
			}
		}

	}

	GameObject assignTarget(){
		if(altNeighbour){
			// The int form of Range excludes 2, so each neighbour gets half of the picks.
			int rand = Random.Range(0,2);
			if(rand == 0){
				return neighbour;
			}else{
				return altNeighbour;
			}
		}else{
			return neighbour;
		}
	}
}
