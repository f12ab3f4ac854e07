using UnityEngine;

public class baseScript : MonoBehaviour {

	public UIManager ui;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	/// <summary>
	/// Shows the warning whenever an Enemy-tagged collider enters this trigger.
	/// </summary>
	void OnTriggerEnter(Collider other)
	{

		if (other.tag == "Enemy") {
			ui.showWarning ();
		}
	}
}
