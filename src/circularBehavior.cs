/*
 * Orbits the object around origin in the x-z plane, keeping its own height and facing the centre;
 * at degrees 90 it sits radius units along +z.
 */
using UnityEngine;

public class circularBehavior : MonoBehaviour {

	public Transform origin;
	public float radius;
	public float speed;

	Vector2 circle;

	public float degrees = 1f;

	// Use this for initialization
	void Start () {
		
	}

	void FixedUpdate()
	{
	
		circle.x = origin.position.x + radius*Mathf.Cos(degrees*Mathf.Deg2Rad);
		circle.y = origin.position.z + radius*Mathf.Sin(degrees*Mathf.Deg2Rad);


		transform.position = new Vector3 (circle.x, transform.position.y, circle.y);

		degrees = degrees + speed;

		transform.LookAt (origin.position);

	}
}
