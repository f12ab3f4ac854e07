/*
 * Spawns enemies in waves: rePool instantiates poolSize inactive enemies at random Spawn Point
 * objects, and FixedUpdate activates one each timeDelay seconds. The tick after the pool runs out
 * plays a radio alert and builds a fresh pool instead of activating an enemy.
 */
using UnityEngine;

public class SpawnManager : MonoBehaviour {

	public GameObject[] spawnPoints;
	public GameObject[] enemies;
	public GameObject[] pool;
	public int[] percentage;
	public float timeDelay;
	public int poolSize;
	public int difficulty = 1;
	float timer;
	int counter;
	// Use this for initialization
	void Start () {
		spawnPoints = GameObject.FindGameObjectsWithTag("Spawn Point");
		// Clones of inactive templates start inactive, so the instances rePool creates stay hidden
		// until FixedUpdate activates them.
		setActiver(enemies, false);
		timer = Time.time + timeDelay;
		rePool();
	}
	
	void difficultySetter(){
		if(difficulty == 1){
			percentage[1] = 90;
		}else if(difficulty == 2){
			percentage[1] = 80;
		}else if(difficulty == 3){
			percentage[1] = 70;
		}
	}
	
	void setActiver(GameObject[] obj, bool tof){
		for(int i = 0; i < obj.Length; i++){
			obj[i].SetActive(tof);
		}
	}
	
	void rePool(){
		
		int percentRandom = 0;
		int enemyRandom = 0;
		int posRandom = 0;
		
		pool = new GameObject[poolSize];		
		for(int i = 0; i < pool.Length; i++){
			percentRandom = Random.Range(0,100);
			
			// percentage holds two thresholds over Random.Range(0,100): with {60, 90}, 0 to 59
			// picks enemies[0], 60 to 89 picks enemies[1] and 90 to 99 picks enemies[2].
			if(percentRandom >= 0 && percentRandom < percentage[0]){
				enemyRandom = 0;
			}else if(percentRandom >= percentage[0] && percentRandom < percentage[1]){
				enemyRandom = 1;
			}else if(percentRandom >= percentage[1]){
				enemyRandom = 2;
			}
			posRandom = Random.Range(0,spawnPoints.Length);
			pool[i] = Instantiate(enemies[enemyRandom], spawnPoints[posRandom].transform.position, Quaternion.Euler(Vector3.zero)) as GameObject;
		}
	}
	
	void FixedUpdate () {
		if(timer < Time.time){
			if(counter < poolSize){
				pool[counter].SetActive(true);
				counter ++;
			}else{
				this.GetComponent<RadioManager>().newEnemies();
				counter = 0;
				rePool();
			}
			timer = Time.time + timeDelay;
		}
	}
	public void increaseDifficulty(){
		difficulty ++;	
		// Lowering both thresholds shifts the odds toward later enemies, and the change takes
		// effect from the next rePool.
		if(difficulty == 2){
			percentage[0] -= 10;
			percentage[1] -= 5;		
		}else if(difficulty == 3){
			percentage[0] -= 20;
			percentage[1] -= 5;		
		}	
	}
}
