/*
 * Applies the upgrade levels stored in PlayerPrefs by the upgrade screen to the three hellfire
 * entries of AmmunitionsManager when the scene starts. Entries 0, 1 and 2 take the 25, 44 and 100
 * keys.
 */
using UnityEngine;
using UnityEngine.UI;

public class UpgradeManager : MonoBehaviour {

	int gun25Damage;
	int gun25Radius;
	int gun25Reload;

	int gun44Damage;
	int gun44Radius;
	int gun44Reload;

	int gun100Damage;
	int gun100Radius;
	int gun100Reload;

	public AmmunitionsManager am;

	// Use this for initialization
	void Start () {
	
		gun25Damage = PlayerPrefs.GetInt ("25 Damage Level", 0);
		gun25Radius = PlayerPrefs.GetInt ("25 Damage Radius", 0);
		gun25Reload = PlayerPrefs.GetInt ("25 Reload Time", 0);

		gun44Damage = PlayerPrefs.GetInt ("44 Damage Level", 0);
		gun44Radius = PlayerPrefs.GetInt ("44 Damage Radius", 0);
		gun44Reload = PlayerPrefs.GetInt ("44 Reload Time", 0);

		gun100Damage = PlayerPrefs.GetInt ("100 Damage Level", 0);
		gun100Radius = PlayerPrefs.GetInt ("100 Damage Radius", 0);
		gun100Reload = PlayerPrefs.GetInt ("100 Reload Time", 0);

		// Damage grows by its own base value per level, so a base of 40 at level 2 becomes 120.
		// Radius gains 5, 10 or 15 per level, and fireRate drops by 0.1 per level.
		am.hellfire [0].damage += am.hellfire [0].damage * gun25Damage;
		am.hellfire [0].blastRadius += 5 * gun25Radius;
		am.hellfire [0].fireRate -= 0.1f * gun25Reload;

		am.hellfire [1].damage += am.hellfire [1].damage * gun44Damage;
		am.hellfire [1].blastRadius += 10 * gun44Radius;
		am.hellfire [1].fireRate -= 0.1f * gun44Reload;

		am.hellfire [2].damage += am.hellfire [2].damage * gun100Damage;
		am.hellfire [2].blastRadius += 15 * gun100Radius;
		am.hellfire [2].fireRate -= 0.1f * gun100Reload;

	}
}
