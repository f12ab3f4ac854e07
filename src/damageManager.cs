/*
 * Tracks a target's health and shows it as a cube bar whose width and material follow the share
 * left. On death it destroys the object and passes its reward to scoreManager.
 */
using UnityEngine;

public class damageManager : MonoBehaviour {

	public int health;
	public int reward;

	int maxHealth;
	float maxWidth;

	public GameObject theCube;
	public Material[] rgb;




	public scoreManager sm;

	void Start () {
		// Integer division, so health 95 gives a reward of 9. The bar is drawn once to set its
		// scale, then hidden until the first hit.
		reward = health / 10;
		maxHealth = health;
		maxWidth = theCube.transform.localScale.x;		
		colorChanger();
		theCube.SetActive (false);

	}


	public void DamageControl(int d)
	{
		if (health < 1) return;
		health = health - d;
		colorChanger ();
		if (health < 1) {

			Destroy (this.gameObject);
			sm.nextKill (reward);

		}
	}


	void colorChanger()
	{


		float percent = ((float)health / maxHealth)*100;

		float nowWidth = (percent / 100)*maxWidth;

		Vector3 t = theCube.transform.localScale;
		t.x = nowWidth;
		theCube.transform.localScale = t;

		theCube.SetActive (true);

		theCube.transform.LookAt (Camera.main.gameObject.transform.position);
		theCube.GetComponent<timerScript> ().reload ();

		if (percent >= 70) {

			theCube.renderer.material = rgb [0];

		}  else if (percent >= 30 && percent < 70) {
				theCube.renderer.material = rgb [1];		
		}  else if (percent > 0 && percent < 30) {
				theCube.renderer.material = rgb [2];
		}
	
}
}
