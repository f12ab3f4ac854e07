/*
 * Spends saved money. transact refuses an amount above the balance with a toast. Otherwise it
 * deducts the amount, refreshes the label and saves.
 */
using UnityEngine;
using UnityEngine.UI;

public class transactionManager : MonoBehaviour {
	public int money;
	public Text txt;
	// Use this for initialization
	void Start () {
		money = PlayerPrefs.GetInt("Money",0);
		if(txt){
			txt.text = money.ToString();
		}
	}

	public bool transact(int amount ){
		// An amount equal to the balance succeeds and leaves zero.
		if(amount > money){
			AndroidDialogAndToastBinding.instance.toastShort("Not Enough Money!");
			return false;
		}else{
			money -=amount;
			if(txt){
				txt.text = money.ToString();
			}

			PlayerPrefs.SetInt("Money", money);
			return true;


		}
	}
}
