/*
 * Steers a vehicle through waypoint objects found by tag, with Start picking the nearest one. Each
 * physics step it may accelerate or brake, then moves by carSpeed in local space, turns toward
 * target on the horizontal plane, and pins the height of aerial units. Other objects drive it
 * through setTarget and speedUP.
 */
using UnityEngine;

public class carMovementScript : MonoBehaviour {

	public GameObject[] nodes;
	public float rotSpeed;
	public Vector3 carSpeed;
	public string nodeName;
	public GameObject previous;
	public GameObject target;
	public bool arial;
	public bool isCar;

	bool accelerate;

	Vector3 t;
	float originalY;

	// Use this for initialization
	void Start () {
		nodes = GameObject.FindGameObjectsWithTag (nodeName);
		oneTimeTargetFinder ();
		if (arial) {
			originalY = transform.position.y;
		}

	}

	void oneTimeTargetFinder()
	{

		float nearestDistance = Mathf.Infinity;
		int nearest = 0;


		// Because the test is <=, the later node wins on equal distances. An empty node list makes
		// nodes[0] throw.
		for (int i = 0; i < nodes.Length; i++) {
			if (Vector3.Distance(transform.position, nodes[i].transform.position) <= nearestDistance)
			{
				nearest = i;
				nearestDistance = Vector3.Distance(transform.position, nodes[i].transform.position);
			}
		}

		target = nodes [nearest];
		previous = nodes [nearest];

	}

	void FixedUpdate(){

		if (isCar) {
			accelerationFunc ();
		}
		mover ();
		rotator ();
		clamper ();



	}

	void accelerationFunc()
	{

		// At 0.001 per step, speed rises from rest to the 0.2 cap in 200 steps; braking at 0.002
		// per step stops it from 0.2 in 100 steps.
		if (accelerate) {

			if (carSpeed.z >= 0.2f) {
				carSpeed.z = 0.2f;
			} else {
				carSpeed.z += 0.001f;
			}


		} else {

			if (carSpeed.z <= 0) {
				carSpeed.z = 0;
			} else {
				carSpeed.z -= 0.002f;
			}

		}

	}

	void clamper()
	{
		if (arial) {
			t = transform.position;
			t.y = Mathf.Clamp (t.y, originalY, originalY);
			transform.position = t;
		}
	}


	void mover()
	{

		transform.Translate (carSpeed);

	}

	void rotator()
	{

		Vector3 targetDirection = target.transform.position - transform.position;
		targetDirection.y = 0;

		Quaternion lookRotation = Quaternion.LookRotation (targetDirection);

		transform.rotation = Quaternion.Slerp (transform.rotation, lookRotation, rotSpeed * Time.deltaTime);

	}


	public void setTarget(GameObject obj)
	{

		previous = target;
		target = obj;

	}

	public void speedUP(int u)
	{

		if (u == 1) {
			accelerate = true;
		} else {
			accelerate = false;
		}
	}
}
