/*
 * Drives a vehicle selection screen for buses numbered 1 to 4, with ownership and money kept in
 * PlayerPrefs. Awake grants a one-time bonus, shows the saved bus and hides the unlock-all UI once
 * buses 2 to 4 are owned. The arrow buttons step selectedBusNum, switch the matching Stats panel
 * and call CheckForUnlock, which shows that bus model and either its price or a Select button.
 * Money stored under "XP" is earned through a rewarded video callback, spent by BuyButtonClicked,
 * or bypassed by the unlock-all purchase callback.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class TaxiSelectionScript : MonoBehaviour, RewardedVideoListenrer, IGSSInAppPurchases
{

    public GameObject buses;
    public GameObject rightButton;
    public GameObject leftButton;
    public GameObject Unlockallbuses;
    int currentLevel;
    int totalLevelsUnlocked;
    int selectedlevel;
    public GameObject unlockAllButton;
    public GameObject lockedImg;
    public GameObject Loading;
    public Text XPText;
    public Text costText;
    /// <summary>
    /// Indexed by bus number minus one, so it needs an entry for every bus; cost[0] belongs to bus
    /// 1.
    /// </summary>
    public int[] cost;
    public GameObject VideoButton;
    public AudioSource buttonSound;
    bool isWatchVideoClicked;
    /// <summary>
    /// One panel per bus, indexed by bus number minus one; after an arrow click exactly one panel
    /// is active.
    /// </summary>
    public GameObject[] Stats;
    /// <summary>
    /// Bus numbers start at 1, while the child index in buses is this value minus one.
    /// </summary>
    public int selectedBusNum;
    public GameObject SelectButton;

    void Awake()
    {

        // The "Bonus" flag persists, so the 500 grant happens once per saved profile.
        if (PlayerPrefs.GetInt("Bonus", 0) == 0)
        {
            int updateXP = PlayerPrefs.GetInt("XP", 0);
            PlayerPrefs.SetInt("XP", updateXP + 500);
            PlayerPrefs.SetInt("Bonus", 1);
        }
        // Bus 1 is marked owned on every load, so the default bus never shows as locked.
        PlayerPrefs.SetInt("Bus1", 1);
        selectedBusNum = PlayerPrefs.GetInt("Selected Bus", 1);
        hideAllBuses();
        // Assumes the saved selection is between 1 and the number of children under buses.
        buses.transform.GetChild(selectedBusNum - 1).gameObject.SetActive(true);
        if (selectedBusNum == 4)
            rightButton.GetComponent<Image>().enabled = false;
        else if (selectedBusNum == 1)
            leftButton.GetComponent<Image>().enabled = false;

        // Bus 1 is left out of this test because it was just marked owned.
        if (PlayerPrefs.GetInt("Bus3", 0) == 1 && PlayerPrefs.GetInt("Bus2", 0) == 1 && PlayerPrefs.GetInt("Bus4", 0) == 1)
        {
            unlockAllButton.SetActive(false);
            lockedImg.SetActive(false);
            Unlockallbuses.SetActive(false);
        }
        else
        {
            Unlockallbuses.SetActive(true);

        }
    }

    void hideAllBuses()
    {
        for (int i = 0; i < buses.transform.childCount; i++)
        {
            buses.transform.GetChild(i).gameObject.SetActive(false);
        }
    }

    void Start()
    {
        
        
        Debug.Log("in start rewarded video  ");
        currentLevel = PlayerPrefs.GetInt("CurrentLevel", 1);
        totalLevelsUnlocked = PlayerPrefs.GetInt("TotalLevelsUnlocked", 1);
        selectedlevel = totalLevelsUnlocked - 1;

        int updateXP = PlayerPrefs.GetInt("XP", 0);

        // Written here without number grouping, while the video reward uses "n0". Example: 1500
        // shows here as "$ 1500" and there as "$ 1,500".
        XPText.text = "$ " + updateXP.ToString();
        ShowSelectedBus();
    }

   
    public void VideoButtonClicked()
    {
        buttonSound.Play();
        // The flag limits payment to completions that follow a click on this screen's video
        // button.
        isWatchVideoClicked = true;
        AdsUtility.showRewardedVideo(this);
        
        Debug.Log("watch vedio after watching");
    }

    public void RewardedVideoComplete()
    {
       
        // Pays 300 once per click and clears the flag, so a repeated completion callback does not
        // pay twice.
        if (isWatchVideoClicked)
        {
            
            int updateXP = PlayerPrefs.GetInt("XP", 0);
            PlayerPrefs.SetInt("XP", updateXP + 300);
            isWatchVideoClicked = false;

            if (XPText != null)
            {
                XPText.text = "$ " + PlayerPrefs.GetInt("XP", 0).ToString("n0");
            }
            else
                Debug.Log("text is null ");
           
        }
    }

    public void SelectButtonClicked()
    {
        buttonSound.Play();
        if (selectedlevel + 1 <= totalLevelsUnlocked)
        {
            Loading.SetActive(true);
            SceneManager.LoadScene("LevelSelection");
            Debug.Log("bus selcted " + PlayerPrefs.GetInt("Selected Bus", 1));
        }
    }

    public void BackButtonClicked()
    {
        buttonSound.Play();
        SceneManager.LoadScene("TukTukMenu");
        // SceneManager.LoadScene finishes on the next frame, so turning on the loading panel
        // afterwards still shows it.
        Loading.SetActive(true);
    }

    void ShowSelectedBus()
    {
        CheckForUnlock();
    }

    /// <summary>
    /// Trace: going from 2 to 1 hides the left arrow image and shows Stats[0]; going from 4 to 3
    /// shows the right arrow image again.
    /// </summary>
    public void LeftNavButton_OnClick()
    {
        buttonSound.Play();
        selectedBusNum--;
        
        if (selectedBusNum == 1)
        {
            leftButton.GetComponent<Image>().enabled = false;
            Stats[0].SetActive(true);
            Stats[1].SetActive(false);
            Stats[2].SetActive(false);
            Stats[3].SetActive(false);
        }
        if (selectedBusNum == 3)
        {
            rightButton.GetComponent<Image>().enabled = true;
            Stats[0].SetActive(false);
            Stats[1].SetActive(false);
            Stats[2].SetActive(true);
            Stats[3].SetActive(false);
        }
        if (selectedBusNum == 2)
        {
            Stats[0].SetActive(false);
            Stats[1].SetActive(true);
            Stats[2].SetActive(false);
            Stats[3].SetActive(false);
        }
        if (selectedBusNum == 4)
        {
            Stats[0].SetActive(false);
            Stats[1].SetActive(false);
            Stats[2].SetActive(false);
            Stats[3].SetActive(true);
        }
        CheckForUnlock();
    }

    /// <summary>
    /// Trace: going from 1 to 2 shows the left arrow image again; going from 3 to 4 hides the right
    /// arrow image and shows Stats[3].
    /// </summary>
    public void RightNavButton_OnClick()
    {
        buttonSound.Play();
        selectedBusNum++;
        if (selectedBusNum == 4)
        {
            rightButton.GetComponent<Image>().enabled = false;
            Stats[0].SetActive(false);
            Stats[1].SetActive(false);
            Stats[2].SetActive(false);
            Stats[3].SetActive(true);

        }
        if (selectedBusNum == 3)
        {
            Stats[0].SetActive(false);
            Stats[1].SetActive(false);
            Stats[2].SetActive(true);
            Stats[3].SetActive(false);
        }
        if (selectedBusNum == 1)
        {
            Stats[0].SetActive(true);
            Stats[1].SetActive(false);
            Stats[2].SetActive(false);
            Stats[3].SetActive(false);
        }
        if (selectedBusNum == 2)
        {
            leftButton.GetComponent<Image>().enabled = true;
            Stats[0].SetActive(false);
            Stats[1].SetActive(true);
            Stats[2].SetActive(false);
            Stats[3].SetActive(false);
        }

        CheckForUnlock();

    }

    public void UnlockAllBusClick()
    {
        buttonSound.Play();
        // This product id must match the one tested in PurchaseSuccessful, or the unlock never
        // happens.
        handlerIAPItem("com.pelvedor.police.offroad.bus.driver.cop.prisoner.transport.unlockallbuses");
    }

    public void PurchaseSuccessful(string Id)
    {
        // On success all four buses are marked owned and the unlock UI is hidden.
        if (Id.Equals("com.pelvedor.police.offroad.bus.driver.cop.prisoner.transport.unlockallbuses"))
        {
            CustomAnalytics.logDesignEvent("In App For Remove Ads was Purchased Successfully");
            unlockAllButton.SetActive(false);
            lockedImg.SetActive(false);


            PlayerPrefs.SetInt("Bus1", 1);
            PlayerPrefs.SetInt("Bus2", 1);
            PlayerPrefs.SetInt("Bus3", 1);
            PlayerPrefs.SetInt("Bus4", 1);
        }
    }

    public void handlerIAPItem(string id)
    {
        GSSInAppPurchases.PurchaseItem(id, this);
    }

   public void PurchaseCanceled(string sku)
    {

    }

    /// <summary>
    /// Hides every model, then shows the current one. Example: if bus 3 is not owned and cost[2] is
    /// 2500, the text reads "Earn $ 2,500 to unlock this Bus" and Select is hidden. If it is owned,
    /// the choice is saved at once, so just browsing to an owned bus changes the saved selection.
    /// </summary>
    void CheckForUnlock()
    {
        hideAllBuses();
        buses.transform.GetChild(selectedBusNum - 1).gameObject.SetActive(true);
        if (PlayerPrefs.GetInt("Bus" + (selectedBusNum), 0) == 0)
        {
            lockedImg.SetActive(true);
            SelectButton.SetActive(false);
            costText.text = "Earn $ " + cost[selectedBusNum - 1].ToString("n0") + " to unlock this Bus";
        }

        else
        {
            lockedImg.SetActive(false);
            SelectButton.SetActive(true);
            costText.text = string.Empty;
            PlayerPrefs.SetInt("Selected Bus", selectedBusNum);
        }
    }

    /// <summary>
    /// Example: with XP 3000 and a cost of 2500, 500 is saved, and the bus is marked owned and
    /// selected. With too little money nothing changes.
    /// </summary>
    public void BuyButtonClicked()
    {
        buttonSound.Play();
        int updateXP = PlayerPrefs.GetInt("XP", 0);
        if (updateXP >= cost[selectedBusNum - 1])
        {
            updateXP -= cost[selectedBusNum - 1];
            PlayerPrefs.SetInt("XP", updateXP);
            XPText.text = "$ " + updateXP;
            lockedImg.SetActive(false);
            SelectButton.SetActive(true);
            PlayerPrefs.SetInt("Bus" + selectedBusNum, 1);
            PlayerPrefs.SetInt("Selected Bus", selectedBusNum);
        }
    }
}
