/*
 * Drives the in-game HUD. It switches weapons by changing the crosshair sprite and camera field of
 * view and by telling AmmunitionsManager which ammunition slot is active. Every HUD button is
 * routed through one string dispatcher, which also handles pause, resume, replay and quit through
 * Time.timeScale and shows an interstitial ad before leaving the scene. Start calls TutorialFN
 * first, so the PlayerPrefs key infopnl decides whether the tutorial panel or the normal node view
 * appears. The end screen compares double the on-screen score with the high score kept in
 * PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class UIManager : MonoBehaviour {

    public Camera webCam;
    /// <summary>
    /// Indexed by the number passed to changeWeapon: slot 0 is the Wide view and slots 1 to 3 are
    /// the guns, so it needs at least four entries.
    /// </summary>
    public Weapon[] weapons;
    public Image cross;
    public Text score;
    public Text money;
    public Text finalMoney;
    public Text finalScore;
    public Text finalHighScore;
    public Text currentHighScore;
    public Text InfoText;
    public GameObject alarmMessage;

    public GameObject fireButton;
    public GameObject PauseButton;
    public GameObject Crosshair;
    public GameObject buttonPanel;
    public GameObject pauseBox;
    public GameObject quitBox;

	public GameObject	Wide;
	public	GameObject	Button25;
	public	GameObject	Button44;
	public	GameObject	Button100;
	public	GameObject	pauseButton;

	public GameObject InfoPanal;
	public GameObject Nodes;

	enum gunName
	{
		Wide,
		TwentyFiveMM,
		fortyfourMM,
		hundredMM
	}


	public AmmunitionsManager amu;


	public int count;




    // Use this for initialization
    void Start() {

		TutorialFN();
        // The fire button stays hidden while the starting weapon is applied. It is shown again
        // once changeWeapon(1) has selected the 25mm gun.
        fireButton.SetActive(false);
        pauseBox.SetActive(false);
        alarmMessage.SetActive(false);
        quitBox.SetActive(false);
        changeWeapon(1);
        fireButton.SetActive(true);

        //Unity Ads Initialization
        if (Advertisement.isSupported)
        {
            Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID", false);
        }
        else
        {
            Debug.Log("Platform not supported");
        }

        //Admob Interstitial
        AdmobAd.Instance().LoadInterstitialAd(true);

        if (GoogleAnalytics.instance) {
            GoogleAnalytics.instance.LogScreen(Application.loadedLevelName);
        }
	
	}

    void interstitial()
    {
        // Unity Ads is used when it has an ad ready. Otherwise the AdMob interstitial is shown and
        // a new one is requested at once for the next call.
        if (Advertisement.isReady())
        {
            Advertisement.Show();
        }
        else
        {
            AdmobAd.Instance().ShowInterstitialAd();
            AdmobAd.Instance().LoadInterstitialAd(true);
        }
    }

    public void showWarning()
    {
        alarmMessage.SetActive(true);
        alarmMessage.GetComponent<timerScript>().reload();
    }

    public void hideWarning()
    {
        alarmMessage.SetActive(false);
    }


    void changeWeapon(int i)
    {
        // Weapon slots are one ahead of ammunition slots: 25mm (1) uses ammunition 0 and 100mm (3)
        // uses 2, while Wide (0) sets weaponNumber to -1.
        amu.weaponNumber = i - 1;
        cross.sprite = weapons[i].crosshair;
        webCam.fieldOfView = weapons[i].zoom;
    }

    public void incrementScore(int t)
    {
        score.text = t.ToString();
    }

    public void incrementMoney(int t)
    {
        money.text = t.ToString();
    }

    /// <summary>
    /// Single handler for every HUD button, chosen by the label string the UI passes in; an
    /// unmatched string does nothing. A weapon choice turns its own button black and the other
    /// three red.
    /// </summary>
    public void buttPlug(string name)
    {
        if (name == "Wide")
        {
			Wide.GetComponent<Image>().color = Color.black;
			Button25.GetComponent<Image>().color = Color.red;
			Button44.GetComponent<Image>().color = Color.red;
			Button100.GetComponent<Image>().color = Color.red;
            // Wide resets the ammunition timer and hides the fire button, so no shot can be
            // started from the fire button in this view.
            changeWeapon(0);
            amu.resetTimer();
            fireButton.SetActive(false);
        }
        else if (name == "25MM")
        {
			Wide.GetComponent<Image>().color = Color.red; 
			Button25.GetComponent<Image>().color = Color.black;
			Button44.GetComponent<Image>().color = Color.red;
			Button100.GetComponent<Image>().color = Color.red;
            changeWeapon(1);
            fireButton.SetActive(true);
        }
        else if (name == "44MM")
        {
			Wide.GetComponent<Image>().color = Color.red; 
			Button25.GetComponent<Image>().color = Color.red;
			Button44.GetComponent<Image>().color = Color.black;
			Button100.GetComponent<Image>().color = Color.red;
            changeWeapon(2);
            fireButton.SetActive(true);
        }
        else if (name == "100MM")
        {
			Wide.GetComponent<Image>().color = Color.red; 
			Button25.GetComponent<Image>().color = Color.red;
			Button44.GetComponent<Image>().color = Color.red;
			Button100.GetComponent<Image>().color = Color.black;
            changeWeapon(3);
            fireButton.SetActive(true);
        }
        else if (name == "Fire")
        {
            // Only raises amu.fire; the shot itself is left to AmmunitionsManager.
            amu.fire = true;
        }
        else if (name == "Fire Over")
        {
            amu.resetTimer();
        }
        else if (name == "Resume")
        {
            // Time.timeScale is global and survives scene loads, so Resume, Quit and Replay all
            // set it back to 1 before going on.
            Time.timeScale = 1.0F;
            buttonPanel.SetActive(true);
            pauseBox.SetActive(false);
        }
        else if (name == "Quit")
        {            
            Time.timeScale = 1.0F;
            interstitial();
            Application.LoadLevel(0);
        }
        else if (name == "Pause")
        {
            buttonPanel.SetActive(false);
            pauseBox.SetActive(true);
            Time.timeScale = 0;
        }
        else if (name == "Replay")
        {
            Time.timeScale = 1.0F;
            interstitial();
            Application.LoadLevel(Application.loadedLevel);
        }
    }

    /// <summary>
    /// Shows the game-over box. For example, a displayed score of 120 is doubled to 240, which
    /// replaces a saved HighScore of 200 and appears in finalHighScore. currentHighScore shows the
    /// saved value after that update, and finalScore shows the undoubled score.
    /// </summary>
    public void endGame()
    {
       

        finalMoney.text = PlayerPrefs.GetInt("Money", 0).ToString();
        // score.text must hold a plain integer, as incrementScore writes it; otherwise int.Parse
        // throws a FormatException.
        int totalScore = int.Parse(score.text);
        totalScore = totalScore * 2;

        if (totalScore > PlayerPrefs.GetInt("HighScore", 0))
        {
            PlayerPrefs.SetInt("HighScore", totalScore);
        }

        finalHighScore.text = totalScore.ToString();
        currentHighScore.text = PlayerPrefs.GetInt("HighScore", 0).ToString();
        finalScore.text = score.text;
        buttonPanel.SetActive(false);
        quitBox.SetActive(true);
    }


	/// <summary>
	/// Advances the first-play tutorial by one step per press. Steps 1 to 3 make only the 25mm,
	/// 44mm and then the 100mm button interactable, and step 4 unlocks all four. Step 5 stores
	/// infopnl = 1 and reloads the scene, so TutorialFN takes its normal branch; later presses do
	/// nothing.
	/// </summary>
	public void NextButtonFnc()
	{

		count = count + 1;

		if (count == 1) {

			Wide.GetComponent<Button> ().interactable = false;
			Button25.GetComponent<Button> ().interactable = true;
			Button44.GetComponent<Button> ().interactable = false;
			Button100.GetComponent<Button> ().interactable = false;

			InfoText.text = "Use 25mm gun for better zoom and accuracy but damage rate is less than 44mm gun";
		}
		if (count == 2) {

			Wide.GetComponent<Button> ().interactable = false;
			Button25.GetComponent<Button> ().interactable = false;
			Button44.GetComponent<Button> ().interactable = true;
			Button100.GetComponent<Button> ().interactable = false;

			InfoText.text = "44mm gun has more damage rate but lesser zoom than 25mm";
		}
		if (count == 3) {

			Wide.GetComponent<Button> ().interactable = false;
			Button25.GetComponent<Button> ().interactable = false;
			Button44.GetComponent<Button> ().interactable = false;
			Button100.GetComponent<Button> ().interactable = true;

			InfoText.text = "100mm weapon has a huge damage rate and destroying abilities but zoom is way lesser than 44 and 25mm guns";
		}
		if (count == 4) {

			Wide.GetComponent<Button> ().interactable = true;
			Button25.GetComponent<Button> ().interactable = true;
			Button44.GetComponent<Button> ().interactable = true;
			Button100.GetComponent<Button> ().interactable = true;

			InfoText.text = "Now You Enjoy Game and Destroy your enemies";
		}
		if (count == 5) {

			InfoPanal.SetActive (false);
			PlayerPrefs.SetInt ("infopnl", 1);
			Application.LoadLevel(Application.loadedLevel);
		}


	}


	public void TutorialFN()
	{

		// infopnl stays 0 until the tutorial's last step, so a missing key means tutorial mode:
		// pause, fire and crosshair are disabled and only Wide can be pressed.
		if (PlayerPrefs.GetInt ("infopnl", 0) == 0) {

			PauseButton.GetComponent<Button> ().interactable = false;
			fireButton.GetComponent<Button> ().interactable = false;
			Crosshair.SetActive (false);

			Wide.GetComponent<Button> ().interactable = true;
			Button25.GetComponent<Button> ().interactable = false;
			Button44.GetComponent<Button> ().interactable = false;
			Button100.GetComponent<Button> ().interactable = false;

			InfoPanal.SetActive (true);
			Nodes.SetActive (false);
			InfoText.text = "You Can Shift Between 3 Guns 25 MM, 44 MM, 100 MM";

		} else {
			// Highlights 25mm as selected, matching the changeWeapon(1) that Start applies right
			// after this call.
			Button25.GetComponent<Image>().color = Color.black;
			Nodes.SetActive (true);
			InfoPanal.SetActive (false);
		}

	}
}

/// <summary>
/// Serializable so the weapons array can be edited in the Inspector. zoom is written straight into
/// Camera.fieldOfView in degrees.
/// </summary>
[System.Serializable]
public class Weapon
{
    public string name;
    public Sprite crosshair;
    public int zoom;
    public AudioSource sound;
}
