/*
 * Counts kills, raises the spawn difficulty past set thresholds, and adds reward money to a total
 * saved under the Money key.
 */
using UnityEngine;
using UnityEngine.UI;
public class scoreManager : MonoBehaviour {
	public int kills;
	public SpawnManager sm;
	public UIManager ui;
	public int[] levelUp;
	public int money;
	public Text txt;
	// Use this for initialization
	void Start () {
		money = PlayerPrefs.GetInt("Money",0);
		if(txt){
			txt.text = money.ToString();
		}
	}
	public void moreMoneyMoreProblems(int m){
		money += m;
		PlayerPrefs.SetInt("Money", money);
		ui.incrementMoney(money);
	}
	public void nextKill(int m){
		kills++;
		// levelUp needs two entries. Every kill past each threshold calls increaseDifficulty
		// again.
		if(kills > levelUp[0]){
			sm.increaseDifficulty();
		}
		if(kills > levelUp[1]){
			sm.increaseDifficulty();
		}
		ui.incrementScore(kills);
		moreMoneyMoreProblems(m);

	}

}
