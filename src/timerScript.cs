using UnityEngine;

/// <summary>
/// Deactivates its object delay seconds after each enable or reload.
/// </summary>
public class timerScript : MonoBehaviour {
	float timer;
	public float delay;

	// Use this for initialization
	void Start () {
		timer = Time.time + delay;

	}
	/// <summary>
	/// Restarts the countdown each time the object is reactivated.
	/// </summary>
	void OnEnable(){
		timer = Time.time + delay;

	}
	public void reload(){
		timer = Time.time + delay;
	}
	// Update is called once per frame
	void FixedUpdate () {
		if(timer < Time.time){
			gameObject.SetActive(false);
		}
	}
}
