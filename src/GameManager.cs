/*
 * Runs one race level. It reads the saved Level to turn on that level and its time limit, spawns
 * the chosen vehicle when StartLevel is called, and counts the limit down each frame. The level
 * ends with either the completion dialogue or the water-fail dialogue. Trigger and dialogue
 * scripts call into it and act on newJeep, so StartLevel must spawn the vehicle before they run.
 * Pause, fail and completion freeze play with a near-zero Time.timeScale, and the resume, revive
 * and scene-leaving paths set it back to 1.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameManager : MonoBehaviour, RewardedVideoListenrer
{

  
   public SoundManager soundManager;

    public stopWatch StopWatch;
    public GameObject LongDriveMode;
    public GameObject StopWatchGauge;
    public GameObject TotalCoinsText;
    public GameObject PauseButton;
    public Text StartingRaceText;

    public GameObject fuelButton;
    public Text totalFuelPacks;

    public AudioSource SlowMotionEffect, FirePop, LevelCompleteMusic, LevelFailMusic, Gameplay, IgnitionSound, Start_321_girl, HornSound, buttonclick,
        CoinsCountingSound, CoinsCollectSound;

    public GameObject LevelCompleteDialogue;
    public Text CoinsOnLevelComplete;
    /// <summary>
    /// Coin reward per level, read with the 1-based level minus one and added to the saved XP in
    /// countCoins.
    /// </summary>
    public int[] CoinsForEachLevel;

    public GameObject LevelFailDialogue_Water;
    public GameObject LevelFailDialogue_Time;

    public RCC_CarControllerV3[] selectableVehicles;
    public GameObject newJeep;
    public GameObject tempbus;

    public GameObject[] Levels;
    public Transform[] StartingPositions;
    public Transform[] LongDriveRandomPositions;

    public RCC_Camera Camera;

    public GameObject nextbutton;

    /// <summary>
    /// 1-based level read from the saved "Level" key, so level 1 uses Levels[0], levelTimings[0]
    /// and StartingPositions[0].
    /// </summary>
    int level;

    bool cashPointPass;

    public int selectedCarIndex;
    /// <summary>
    /// Time limit in seconds per level, copied into currentLevelTime at Start and then counted down
    /// in Update.
    /// </summary>
    public int[] levelTimings;
    float currentLevelTime;
    public Text timeText;
    public bool isStartTime;
    public GameObject loading;
    public GameObject textGo;

    Vector3 jeepPosition;
    Quaternion jeepRotation;
    public GameObject env;


    public GameObject cutscene,firedbus;



  
    public GameObject rcccontrols;


    public GameObject Revivie_btn;
    public GameObject Revive_trigger;
    public GameObject dummy_trigger;

    public GameObject Revive_button;

    /// <summary>
    /// Guards the time-out failure so it fires only once per scene load, even though Update keeps
    /// running afterwards.
    /// </summary>
    bool levelFailCompleteEvent;

    private void OnDisable()
    {
        AdsUtility.hideBigBanner();
    }
    private void Awake()
    {
        env.SetActive(true);
    }
    void Start()
    {

        // Keeps the scene-assigned vehicle in tempbus before SpawnJeep replaces newJeep with the
        // spawned copy.
        tempbus = newJeep;
        level = PlayerPrefs.GetInt("Level", 1);
        Debug.Log("level no  "+level);
        Levels[level - 1].SetActive(true);
        currentLevelTime = levelTimings[level - 1];
    }
    

    void SpawnJeep()
    {
        jeepPosition = StartingPositions[level - 1].position;
        jeepRotation = StartingPositions[level - 1].rotation;

        // The copy spawns one unit above the level's start point, facing the start rotation, and
        // the camera is pointed at it.
        newJeep = Instantiate(selectableVehicles[selectedCarIndex].gameObject, jeepPosition + Vector3.up, jeepRotation);
        newJeep.GetComponent<RCC_CarControllerV3>().canControl = true;

        Camera.SetPlayerCar(newJeep);
    }

    public void RbDeactive(){
        newJeep.GetComponent<Rigidbody>().isKinematic =true;
    }

    public IEnumerator GoDialogue(){
        yield return new WaitForSeconds(1);
        textGo.SetActive(false);
    }


    public void ReSpawnBus(){
        newJeep.GetComponent<RCC_CarControllerV3>().ResetCar();
    }//resetcar for respawning

    public void RbActive(){
        newJeep.GetComponent<Rigidbody>().isKinematic =false;
    }

    public void StartLevel()
    {
        // Saved level 2 first plays the cutscene coroutine, which does the same setup 16 seconds
        // later and also turns on firedbus.
        if(PlayerPrefs.GetInt("Level", 1) == 2)
        {
            StartCoroutine(CutScene());
            return;
        }

        // The saved "Selected Bus" value is 1-based with a default of 1, so the default selects
        // selectableVehicles[0].
        selectedCarIndex = PlayerPrefs.GetInt("Selected Bus", 1) - 1;

        SpawnJeep();
        rcccontrols.SetActive(true);
        Camera.gameObject.SetActive(true);

        StartCoroutine("StartGame");
        newJeep.GetComponent<RCC_CarControllerV3>().fuelInput = 1;
        newJeep.GetComponent<RCC_CarControllerV3>().KillOrStartEngine();

        // The vehicle is held kinematic here, and StartGame releases it one second later.
        newJeep.GetComponent<Rigidbody>().isKinematic = true;


    }

    IEnumerator CutScene()
    {
        cutscene.SetActive(true);
        yield return new WaitForSeconds(16f);
        selectedCarIndex = PlayerPrefs.GetInt("Selected Bus", 1) - 1;

        SpawnJeep();
        firedbus.SetActive(true);
        cutscene.SetActive(false);
        rcccontrols.SetActive(true);
        StartCoroutine("StartGame");
        Camera.gameObject.SetActive(true);

        newJeep.GetComponent<RCC_CarControllerV3>().fuelInput = 1;
        newJeep.GetComponent<RCC_CarControllerV3>().KillOrStartEngine();
        
        newJeep.GetComponent<Rigidbody>().isKinematic = true;
    }

    IEnumerator StartGame()
    {
        // The countdown starts at once, although the vehicle stays frozen for the first second and
        // the pause button appears only after two seconds.
        isStartTime = true;
        yield return new WaitForSeconds(1);
        newJeep.GetComponent<Rigidbody>().isKinematic = false;
        yield return new WaitForSeconds(1);
        PauseButton.SetActive(true);
       
        if (PlayerPrefs.GetInt("Mode", 0) == 1)
        {
        }


    }

    private void Update()
    {
        if (isStartTime)
        {
            if (currentLevelTime > 0)
            {
                currentLevelTime -= Time.deltaTime;
                timeText.text = ToMiutesSeconds((int)currentLevelTime);
            }
            else
            {
                // When the timer runs out, the level fails through the water-fail dialogue, and
                // the revive button is hidden so a time-out cannot be revived.
                if (!levelFailCompleteEvent)
                {

                    LevelFail_Water();
                    Revive_button.SetActive(false);
                    isStartTime = false;
                    levelFailCompleteEvent = true;
                }

            }
        }

    }

    /// <summary>
    /// Formats whole seconds as minutes and zero-padded seconds, for example 75 gives "1 : 15" and
    /// 65 gives "1 : 05".
    /// </summary>
    string ToMiutesSeconds(int time)
    {

        int minute = time / 60;
        int seconds = time % 60;
        if (seconds >= 10)
        {
            return minute + " : " + seconds;
        }
        else
        {
            return minute + " : " + 0 + seconds;
        }


    }

    public void SoundEffectsForLevelComplete()
    {
        StartCoroutine("SoundEffectsHandler");
    }

    IEnumerator SoundEffectsHandler()
    {
        Gameplay.Stop();
        SlowMotionEffect.Play();
        yield return new WaitForSeconds(0.1f);
        FirePop.Play();
        yield return new WaitForSeconds(0.2f);
       

    }

    public void LevelComplete()
    {
        newJeep.GetComponent<RCC_CarControllerV3>().fuelInput = 0;
        isStartTime = false;
        // Stops this behaviour's coroutines, including StartGame and the sound handler, before the
        // completion sequence starts.
        StopAllCoroutines();
        
        StartCoroutine("LevelCompleted");
    }

    IEnumerator LevelCompleted()
    {
        
        // Unlocks the next level only when this level is the highest one unlocked. For example,
        // finishing level 3 with UnlockedLevels at 3 stores 4, while replaying level 2 changes
        // nothing.
        if (level >= PlayerPrefs.GetInt("UnlockedLevels", 1))
        {
            PlayerPrefs.SetInt("UnlockedLevels", level+1);
            Debug.Log(PlayerPrefs.GetInt("UnlockedLevels", 1));
        }
        Gameplay.Stop();
       
        LevelCompleteMusic.Play();
        // Level 15 hides the Next button.
        if (PlayerPrefs.GetInt("Level", 1) == 15)
        {
            nextbutton.SetActive(false);
        }
        else
        {
            nextbutton.SetActive(true);
        }
        LevelCompleteDialogue.SetActive(true);
        newJeep.GetComponent<Rigidbody>().isKinematic = true;

        CoinsOnLevelComplete.text = PlayerPrefs.GetInt("XP", 0).ToString();

        yield return new WaitForSeconds(1);
        AdsUtility.showBigBanner(BigBannerPosition.Right);
        AdsUtility.showAd(show:false);

        yield return new WaitForSeconds(1);
        StartCoroutine("countCoins");
    }

    IEnumerator countCoins()
    {
        int TotalCoins = PlayerPrefs.GetInt("XP", 0);
        int newcoins = TotalCoins + CoinsForEachLevel[level - 1];
        StartCoroutine("CountingSound");
        // Shows the total rising in steps of 50. For example, 1000 XP plus a reward of 300 shows
        // 1000, 1050 and so on up to 1300, then saves 1300.
        while (TotalCoins <= newcoins)
        {
            CoinsOnLevelComplete.text = "" + TotalCoins;
            TotalCoins += 50;
            yield return new WaitForSeconds(0.001f);
        }
        // The counting-sound loop runs until this call, which works because it was started by the
        // same name.
        StopCoroutine("CountingSound");
        CoinsOnLevelComplete.color = Color.yellow;
        CoinsCollectSound.Play();
        PlayerPrefs.SetInt("XP", newcoins);
        // Freezes the scene behind the dialogue, and NextLevelClicked, RestartLevel and
        // BackToMainMenu set it back to 1.
        Time.timeScale = 0.000001f;


    }

    public IEnumerator CountingSound()
    {
        while (true)
        {
            CoinsCountingSound.Play();
            yield return new WaitForSeconds(0.1f);
        }
    }

    public void LevelFail_Water()
    {
        Gameplay.Stop();
        LevelFailMusic.Play();
        LevelFailDialogue_Water.SetActive(true);
        AdsUtility.showBigBanner(BigBannerPosition.Right);
        Debug.Log("showbigbanner custom call called");
        AdsUtility.showAd(false);
        // Near-zero time scale freezes play while the dialogue is open, and a revive or a scene
        // change sets it back to 1.
        Time.timeScale = 0.000001f;

    }

   

    public void NextLevelClicked()
    {
        buttonclick.Play();
        // Time.timeScale carries over into the next scene, so it is set back to 1 before loading.
        Time.timeScale = 1f;
        AdsUtility.hideBigBanner();
        PlayerPrefs.SetInt("Level", PlayerPrefs.GetInt("Level", 1) + 1);
        loading.SetActive(true);
        SceneManager.LoadScene("TaxiSelection");
      
    }

    public void RestartLevel()
    {
        buttonclick.Play();
        Time.timeScale = 1f;
        AdsUtility.hideBigBanner();

        Invoke("Hidebanner", 5f);
        
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);

    }

    public void BackToMainMenu()
    {
        buttonclick.Play();
        Time.timeScale = 1f;
        loading.SetActive(true);
        AdsUtility.hideBigBanner();

        SceneManager.LoadScene("TukTukMenu");
        loading.SetActive(false);

    }

    public void watchVideoButtonClicked()
    {

        AdsUtility.showRewardedVideo(this);

    }

    public void incentivizeUsers()
    {
        Debug.Log("User rewarded With Fuel");

    }

    public void PauseClicked()
    {
        buttonclick.Play();
        // Mutes the vehicle by turning off its "All Audio Sources" child. The time scale itself is
        // set by the caller.
        newJeep.gameObject.transform.Find("All Audio Sources").gameObject.SetActive(false);
        Gameplay.Stop();
        AdsUtility.showAd(false);
        AdsUtility.showBigBanner(BigBannerPosition.Right);

    }

    public void ResumeClicked()
    {
        // At a time scale of 0.001, ResumetheGame's 0.001-second wait takes about one real second,
        // so resuming happens after a short real delay.
        Time.timeScale = 0.001f;
        StartCoroutine("ResumetheGame");
        AdsUtility.hideBigBanner();
        Invoke("Hidebanner", 5f);

    }

    IEnumerator ResumetheGame()
    {
        yield return new WaitForSeconds(0.001f);

        newJeep.gameObject.transform.Find("All Audio Sources").gameObject.SetActive(true);

        Gameplay.Play();
        Time.timeScale = 1f;
        yield return new WaitForSeconds(1);
        PauseButton.SetActive(true);
    }

    public void HornButtonOn()
    {
        HornSound.Play();
    }

    public void showrewardedvid()
    {
        AdsUtility.hideBigBanner();
        Invoke("Hidebanner",5f);
        AdsUtility.showRewardedVideo(this);

    }

    public void testing()
    {

        
        LevelFailDialogue_Water.SetActive(false);




        newJeep.gameObject.transform.Find("All Audio Sources").gameObject.SetActive(true);
        Gameplay.Play();
        Time.timeScale = 1f;
        // Does the same steps as RewardedVideoComplete, but it leaves the countdown flag and the
        // revive button unchanged.
        CheckPoint_Respawn.gcp.SPAWN_NOW();

        PauseButton.SetActive(true);
        AdsUtility.hideBigBanner();

    }


    public void RewardedVideoComplete()
    {
       

       
        Time.timeScale = 1f;
        Invoke("Hidebanner", 5f);
        AdsUtility.hideBigBanner();
        print("rewarded calling now");
        Revive_button.SetActive(false);
        CheckPoint_Respawn.gcp.SPAWN_NOW();
        // Sets the countdown running again after the water-fail dialogue, and respawns the vehicle
        // through CheckPoint_Respawn.gcp.
        isStartTime = true;
        LevelFailDialogue_Water.SetActive(false);

        newJeep.gameObject.transform.Find("All Audio Sources").gameObject.SetActive(true);
        Gameplay.Play();
   

        PauseButton.SetActive(true);

    }

    public void Hidebanner()
    {
        AdsUtility.hideBigBanner();
    }

}
