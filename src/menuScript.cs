/*
 * Runs the main menu. Start shows the saved money, hides the settings and upgrade panels, restores
 * the sound toggle from preferences, preloads an interstitial ad and starts the ad and analytics
 * services. UI buttons call buttPlug with a name that picks the action. Each time an interstitial
 * is shown, another is requested at once, so one is ready for the next trigger. Escape swaps the
 * main panel for the quit box.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.Advertisements;
using UnityEngine.UI;
public class menuScript : MonoBehaviour {
	// import objects

	public GameObject sOnBtn ;
	public GameObject sOffBtn;
	
	public GameObject settingsBox;
	public GameObject quitBox;
	public GameObject Main;
	public GameObject upgradeBox;
	public GameObject sound;
	
	public Text money;

	void Start () {
		money.text = PlayerPrefs.GetInt("Money",0).ToString();
		settingsBox.SetActive(false);
		upgradeBox.SetActive(false);

		// A missing Sound key counts as 1, so sound starts on. The sound object and the matching
		// toggle button follow the saved value.
		if(PlayerPrefs.GetInt("Sound", 1) == 1){
			sound.SetActive(true);
			sOnBtn.SetActive(true);
			sOffBtn.SetActive(false);


		}else{
			sound.SetActive(false);
			sOffBtn.SetActive(true);
			sOnBtn.SetActive(false);


		}
		AdmobAd.Instance().LoadInterstitialAd(true);
		if (Advertisement.isSupported) {
			Advertisement.Initialize ("YOUR_UNITY_ADS_GAME_ID", false);
		} else {
			Debug.Log ("Platform not supported");
		}
		if(GoogleAnalytics.instance){
			GoogleAnalytics.instance.LogScreen("Main Menu");
		}
	}
	void interstitial(){
		AdmobAd.Instance().ShowInterstitialAd();
		AdmobAd.Instance().LoadInterstitialAd(true);
	}
	void Update () {
		if(Input.GetKeyDown(KeyCode.Escape)){
			Main.SetActive(false);
			quitBox.SetActive(true);
			AdmobAd.Instance().ShowInterstitialAd();
			AdmobAd.Instance().LoadInterstitialAd(true);
		}
	}
	IEnumerator splashTimer(){
		yield return new WaitForSeconds(3);

	}
	/// <summary>
	/// Names must match exactly, including case and spaces. An unknown name does nothing.
	/// </summary>
	public void buttPlug(string name){
		if(name == "Play"){
			interstitial();
			Application.LoadLevel(1);

		}else if(name == "Settings"){
			settingsBox.SetActive(true);
		}else if(name == "Close All"){
			// Only the settings and upgrade panels close here. The quit box is left as it is.
			upgradeBox.SetActive(false);
			settingsBox.SetActive(false);
		}else if(name == "Upgrade"){
			upgradeBox.SetActive(true);
		}else if(name == "More"){
			Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Game+Studio");
		}else if(name == "PrivacyPolicy"){
			Application.OpenURL("http://studio.example/privacy.html");
		}else if(name == "Rate"){
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.examplestudio.airstrike.gunship.battle.war.attack");
		}else if(name == "Sound On"){
			// The Sound On button is visible while sound plays, so pressing it saves 0 and
			// switches everything to the off state.
			PlayerPrefs.SetInt("Sound", 0);
			sound.SetActive(false);
			sOffBtn.SetActive(true);
			sOnBtn.SetActive(false);
			AdmobAd.Instance().ShowInterstitialAd();
			AdmobAd.Instance().LoadInterstitialAd(true);

		}else if(name == "Sound Off"){
			PlayerPrefs.SetInt("Sound", 1);
			sound.SetActive(true);
			sOnBtn.SetActive(true);
			sOffBtn.SetActive(false);
			AdmobAd.Instance().ShowInterstitialAd();
			AdmobAd.Instance().LoadInterstitialAd(true);
		}else if(name == "Yes"){
			Application.Quit();
		}else if(name == "No"){
			Main.SetActive(true);
			quitBox.SetActive(false);
		}else if(name == "Plug 1"){
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.examplepartner.lion.hunting3d");
		}else if(name == "Plug 2"){
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.examplepartner.deer.stag.hunting3d");
		}else if(name == "Plug 3"){
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.examplepartner.jungle.survival.hunt.free");
		}

		
	}
}
