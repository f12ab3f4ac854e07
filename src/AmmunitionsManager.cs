/*
 * Fires the Ammunition entry at weaponNumber while fire is set, at most once per fireRate seconds.
 * Each shot raycasts from webcam, damages every Enemy-tagged object within blastRadius of the hit
 * point and spawns its explosion there.
 */
using UnityEngine;

public class AmmunitionsManager : MonoBehaviour {

	public Ammunition[] hellfire;
	public Transform webcam;	
	public bool fire;
	public int weaponNumber;

	private RaycastHit hit;	
	private bool fireTimer;
		
	private float timer;
	// Use this for initialization
	void Start () {
	
	}
	
	void FixedUpdate () {
		if(fire){
			// fireTimer stays true until resetTimer, so this immediate first shot happens once per
			// firing cycle, and the check below then spaces the later shots.
			if(fireTimer == false){
				if(timer < Time.time){
					timer = Time.time + hellfire[weaponNumber].fireRate;
					fireTimer = true;				
					shoot();
				}
			}
			if(timer < Time.time){
				shoot();
				timer = Time.time + hellfire[weaponNumber].fireRate;
			}
		}
	}
	
	void shoot(){
		
		if(Physics.Raycast(webcam.position, webcam.forward, out hit, 5000)){
			GameObject[] enemiesNearby;
			enemiesNearby = GameObject.FindGameObjectsWithTag("Enemy");
			
			for(int i = 0; i < enemiesNearby.Length; i++){
				if(Vector3.Distance(enemiesNearby[i].transform.position, hit.point) < hellfire[weaponNumber].blastRadius){
					// Every enemy closer than 10 units calls greatStrike again, so one shot can
					// start several bravo clips.
					if(Vector3.Distance(enemiesNearby[i].transform.position, hit.point) < 10){
						this.GetComponent<RadioManager>().greatStrike();
					}
					enemiesNearby[i].GetComponent<damageManager>().DamageControl(hellfire[weaponNumber].damage);
				}
			}
			Instantiate(hellfire[weaponNumber].explosion, hit.point, Quaternion.Euler(Vector3.zero));
		}
	}
	
	public void resetTimer(){
		fire = false;
		fireTimer = false;
	}
}

[System.Serializable]
public class Ammunition{
	public string name;
	public GameObject round;
	public int damage;
	public float fireRate;
	public float blastRadius;
	public GameObject explosion;
}
