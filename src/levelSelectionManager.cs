/*
 * Runs the level selection screen. A marker moves to the chosen level's RectTransform, and the
 * title shows the level's name and price. Ownership is kept in PlayerPrefs keys Level0, Level1 and
 * so on, and level 0 is granted at every start. buttPLug switches between selecting, playing and
 * going back, and moneyMan buys the selected level through transactionManager.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

[System.Serializable]
public class levelsInfo
{
    public string name;
    public RectTransform rekt;
    public int price;
}

public class levelSelectionManager : MonoBehaviour {


    public RectTransform target;

    public GameObject buyButton;
    public GameObject playButton;
    public GameObject loadingScreen;
	public Text title;


	public levelsInfo[] levels;

    public GameObject sound;

    int selected;
    // Use this for initialization
    void Start () {


        target.anchoredPosition = levels[0].rekt.anchoredPosition;
        title.text = levels[0].name +" | Price:"+ levels[0].price.ToString();

        PlayerPrefs.SetInt("Level0", 1);
        buyButton.SetActive(false);
        loadingScreen.SetActive(false);

        if (PlayerPrefs.GetInt("Sound", 1) == 1)
        {
            sound.SetActive(true);
        }
        else
        {
            sound.SetActive(false);
        }


        if (GoogleAnalytics.instance != null) {
            GoogleAnalytics.instance.LogScreen("Level Selection");
        }

    }

    void interstitial()
    {
        AdmobAd.Instance().ShowInterstitialAd();
        AdmobAd.Instance().LoadInterstitialAd(true);
    }

    /// <summary>
    /// Values 0 to 2 select a level and show either the buy or the play button, depending on
    /// ownership. 10 shows an ad and the loading screen, then starts the selected level. Any other
    /// value returns to scene 0.
    /// </summary>
    public void buttPLug(int i)
    {

            if (i < 3)
            {

                target.anchoredPosition = levels[i].rekt.anchoredPosition;
                selected = i;

                title.text = levels[i].name + " | Price:" + levels[i].price.ToString();


                if (PlayerPrefs.GetInt("Level" + i, 0) == 1)
                {

                    buyButton.SetActive(false);
                    playButton.SetActive(true);

                }
                else
                {
                    buyButton.SetActive(true);
                    playButton.SetActive(false);
                }

            }
            else if (i == 10)
            {
                interstitial();
                loadingScreen.SetActive(true);
                // The scene index is the selection plus two, so level 1 loads scene 3 after the
                // two-second wait, which runs on scaled time.
                if (selected == 0)
                {
                    StartCoroutine(splashTimer(2));
                }
                else if (selected == 1)
                {
                    StartCoroutine(splashTimer(3));
                }
                else if (selected == 2)
                {
                    StartCoroutine(splashTimer(4));
                }
            }
            else
            {
                Application.LoadLevel(0);
            }

    }

    IEnumerator splashTimer(int i)
    {
        yield return new WaitForSeconds(2);
        Application.LoadLevel(i);

    }

    public void moneyMan()
    {

        // GetInt without a default returns 0 for a missing key, so a level that was never bought
        // counts as not owned.
        if (PlayerPrefs.GetInt("Level" + selected) != 1)
        {
            if (GetComponent<transactionManager>().transact(levels[selected].price))
            {

                PlayerPrefs.SetInt("Level" + selected, 1);
                buyButton.SetActive(false);
                playButton.SetActive(true);

            }
        }



    }
 
}
