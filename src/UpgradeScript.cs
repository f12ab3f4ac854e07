/*
 * Runs the weapon upgrade shop. initiation copies the stored PlayerPrefs levels of three stats for
 * three guns into guns, adding one so each shows the next level to buy. setButtonInfo writes that
 * level and its price onto the three buttons and remembers which gun is shown, and upgradeWeapon
 * charges through transactionManager and raises the stored level. Start and every purchase refresh
 * in the order initiation then setButtonInfo, because labels and prices are read from guns. The
 * same keys feed UpgradeManager in the game scene.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class GunLevel
{
	public string name;
	public int damageLevel;
	public int damageRadius;

	/// <summary>
	/// Like the other two levels, it holds the stored level plus one, which is the level offered
	/// next.
	/// </summary>
	public int relaodTime;

    public int price;
}
[System.Serializable]
public class UpgradeButton
{
	public GameObject buttonHead;
	public Text price;
}
public class UpgradeScript : MonoBehaviour{

	public UpgradeButton[] buttons;
	public GunLevel[] guns;

	public Text gName;


	/// <summary>
	/// Gun shown by the last setButtonInfo call; checkMoney and upgradeWeapon act on it, and only
	/// values 0 to 2 lead to a purchase.
	/// </summary>
	int gunNumber;

    // Use this for initialization
    void Start () {


		initiation ();
		setButtonInfo (0);

	}


	/// <summary>
	/// i indexes guns and must be within its bounds. A displayed level above 3 means the stored
	/// level is already 3. For example, stored 2 shows "Level3" and "Price: 1500", and after that
	/// purchase the button shows Max Level.
	/// </summary>
	public void setButtonInfo(int i)
	{

		gName.text = guns [i].name;

		if (guns [i].damageLevel > 3) {
			buttons [0].price.text = "Max Level" ;
		} else {
			buttons [0].price.text = "Level" + guns [i].damageLevel + "\n" + "Price: " + 500*guns [i].damageLevel;
		}

		if (guns [i].damageRadius > 3) {
			buttons [1].price.text = "Max Level";
		} else {
			buttons [1].price.text = "Level" + guns [i].damageRadius + "\n" + "Price: " + 500*guns [i].damageRadius;
		}


		if (guns [i].relaodTime > 3) {
			buttons [2].price.text = "Max Level";
		} else {
			buttons[2].price.text = "Level" + guns [i].relaodTime + "\n" + "Price: " + 500*guns [i].relaodTime;
		}

		gunNumber = i;
	
	}


	/// <summary>
	/// Charges 500 times the shown level of stat i on the current gun; any i other than 0 or 1 is
	/// treated as the reload stat. The purchase goes ahead only when transact returns true.
	/// </summary>
	bool checkMoney(int i)
	{

		if (i == 0) {
			return GetComponent<transactionManager> ().transact(500*guns[gunNumber].damageLevel);
		} else if (i == 1) {
			return GetComponent<transactionManager> ().transact(500*guns[gunNumber].damageRadius);
		} else {
			return GetComponent<transactionManager> ().transact(500*guns[gunNumber].relaodTime);
		}
	}


	/// <summary>
	/// i picks the stat: 0 for damage, 1 for radius, 2 for reload time. The cap is checked on the
	/// stored value, so stored levels run from 0 to 3. Money is asked for only below the cap, and
	/// the stored level rises only when transact succeeds.
	/// </summary>
	public void upgradeWeapon(int i)
	{
		if (i == 0) {

			if (gunNumber == 0) {
				int nextLevel = PlayerPrefs.GetInt ("25 Damage Level", 0) + 1;

				if (nextLevel > 3) {
					AndroidDialogAndToastBinding.instance.toastLong ("Max Level Reached!");
				} else {
					if (checkMoney (i))
						PlayerPrefs.SetInt ("25 Damage Level", PlayerPrefs.GetInt ("25 Damage Level", 0) + 1);
				}
			} else if (gunNumber == 1) {

				int nextLevel = PlayerPrefs.GetInt ("44 Damage Level", 0) + 1;

				if (nextLevel > 3) {
					AndroidDialogAndToastBinding.instance.toastLong ("Max Level Reached!");
				} else {
					if (checkMoney (i))
						PlayerPrefs.SetInt ("44 Damage Level", PlayerPrefs.GetInt ("44 Damage Level", 0) + 1);
				}

			} else if (gunNumber == 2) {


				int nextLevel = PlayerPrefs.GetInt ("100 Damage Level", 0) + 1;

				if (nextLevel > 3) {
					AndroidDialogAndToastBinding.instance.toastLong ("Max Level Reached!");
				} else {
					if (checkMoney (i))
						PlayerPrefs.SetInt ("100 Damage Level", PlayerPrefs.GetInt ("100 Damage Level", 0) + 1);
				}

			}
		} else if (i == 1) {

			if (gunNumber == 0) {
				
				int nextLevel = PlayerPrefs.GetInt ("25 Damage Radius", 0) + 1;

				if (nextLevel > 3) {
					AndroidDialogAndToastBinding.instance.toastLong ("Max Level Reached!");
				} else {
					if (checkMoney (i))
						PlayerPrefs.SetInt ("25 Damage Radius", PlayerPrefs.GetInt ("25 Damage Radius", 0) + 1);
				}
			} else if (gunNumber == 1) {


				int nextLevel = PlayerPrefs.GetInt ("44 Damage Radius", 0) + 1;

				if (nextLevel > 3) {
					AndroidDialogAndToastBinding.instance.toastLong ("Max Level Reached!");
				} else {
					if (checkMoney (i))
						PlayerPrefs.SetInt ("44 Damage Radius", PlayerPrefs.GetInt ("44 Damage Radius", 0) + 1);
				}
			} else if (gunNumber == 2) {


				int nextLevel = PlayerPrefs.GetInt ("100 Damage Radius", 0) + 1;

				if (nextLevel > 3) {
					AndroidDialogAndToastBinding.instance.toastLong ("Max Level Reached!");
				} else {
					if (checkMoney (i))
						PlayerPrefs.SetInt ("100 Damage Radius", PlayerPrefs.GetInt ("100 Damage Radius", 0) + 1);
				}
			}
		} else if (i == 2) {

			if (gunNumber == 0) {
				

				int nextLevel = PlayerPrefs.GetInt ("25 Reload Time", 0) + 1;

				if (nextLevel > 3) {
					AndroidDialogAndToastBinding.instance.toastLong ("Max Level Reached!");
				} else {
					if (checkMoney (i))
						PlayerPrefs.SetInt ("25 Reload Time", PlayerPrefs.GetInt ("25 Reload Time", 0) + 1);
				}
			} else if (gunNumber == 1) {

				int nextLevel = PlayerPrefs.GetInt ("44 Reload Time", 0) + 1;

				if (nextLevel > 3) {
					AndroidDialogAndToastBinding.instance.toastLong ("Max Level Reached!");
				} else {
					if (checkMoney (i))
						PlayerPrefs.SetInt ("44 Reload Time", PlayerPrefs.GetInt ("44 Reload Time", 0) + 1);
				}
			} else if (gunNumber == 2) {

				int nextLevel = PlayerPrefs.GetInt ("100 Reload Time", 0) + 1;

				if (nextLevel > 3) {
					AndroidDialogAndToastBinding.instance.toastLong ("Max Level Reached!");
				} else {
					if (checkMoney (i))
						PlayerPrefs.SetInt ("100 Reload Time", PlayerPrefs.GetInt ("100 Reload Time", 0) + 1);
				}
			}
		}

		// Reloads the levels before relabelling, so a successful purchase moves the shown price to
		// the next tier straight away.
		initiation ();
		setButtonInfo (gunNumber);
	}

    void initiation()
    {
        guns[0].damageLevel = PlayerPrefs.GetInt("25 Damage Level", 0) + 1;
        guns[0].damageRadius = PlayerPrefs.GetInt("25 Damage Radius", 0) + 1;
        guns[0].relaodTime = PlayerPrefs.GetInt("25 Reload Time", 0) + 1;

        guns[1].damageLevel = PlayerPrefs.GetInt("44 Damage Level", 0) + 1;
        guns[1].damageRadius = PlayerPrefs.GetInt("44 Damage Radius", 0) + 1;
        guns[1].relaodTime = PlayerPrefs.GetInt("44 Reload Time", 0) + 1;

        guns[2].damageLevel = PlayerPrefs.GetInt("100 Damage Level", 0) + 1;
        guns[2].damageRadius = PlayerPrefs.GetInt("100 Damage Radius", 0) + 1;
        guns[2].relaodTime = PlayerPrefs.GetInt("100 Reload Time", 0) + 1;
    }

}
