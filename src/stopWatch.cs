/*
 * Runs a fuel countdown shown as a bar out of 120 seconds. It warns once when less than 10 seconds
 * remain and stops at zero. StartStopWatch must be called before Update counts, and
 * GetTotalTimeForEachLevel measures from that same start time.
 */
using UnityEngine;
using UnityEngine.UI;

public class stopWatch : MonoBehaviour
{
    public GameObject OilReservedLight;
    public Image FuelBar;
    public GameManager gameManager;
    public AudioSource TimeoutSound;

    /// <summary>
    /// Fuel seconds chosen by the saved 1-based "Jeep" value, so a value of 1 gives 50 seconds.
    /// </summary>
    private float[] TotalTimeForEachLevel = { 50, 60, 70, 80, 90, 100, 110, 120 };
    float startTime;
    bool isStopwatch;
    float CurrentTime;
    bool isTimeOut;

    void Start()
    {
        resetStopwatch();
    }
	
	public void resetStopwatch()
    {
        startTime = TotalTimeForEachLevel[PlayerPrefs.GetInt("Jeep",1) - 1];
        // The bar is the fuel time out of 120, so 50 seconds shows about 0.42.
        FuelBar.fillAmount = startTime/120;
        isTimeOut = false;
        OilReservedLight.SetActive(false);
    }

	void Update ()
    {
		if(isStopwatch)
        {
            // Remaining time is startTime minus the time since StartStopWatch. For example, 50
            // seconds started at time 10 has 15 left at time 45, which gives a bar of 0.125.
            FuelBar.fillAmount = (startTime + CurrentTime - Time.time)/120;

            // isTimeOut makes the warning sound and light fire only once, until a reset, stop or
            // extra time clears it.
            if ((startTime + CurrentTime - Time.time) < 10 && !isTimeOut)
            {
                isTimeOut = true;
                TimeoutSound.Play();
                OilReservedLight.SetActive(true);
            }
            if (startTime + CurrentTime - Time.time < 0)
            {
                Debug.Log("Time Over");
                isStopwatch = false;
            }
        }
        else
        {
            // While the stopwatch is not running, the warning sound is paused every frame.
            TimeoutSound.Pause();
        }

	}

    public void StartStopWatch()
    {
        CurrentTime = Time.time;
        isStopwatch = true;
    }
    public void StopStopWatch()
    {
        isStopwatch = false;
        isTimeOut = false;
    }

    public float GetTotalTimeForEachLevel()
    {

        // Elapsed time since StartStopWatch. It is stored as a new best only when it is
        // lower, and the default best is 90.
        float elapsedTime = Time.time - CurrentTime;

        // The best time is stored per level under "BestTime" plus the saved CurrentLevel, for
        // example "BestTime3".
        if (PlayerPrefs.GetInt("BestTime" + PlayerPrefs.GetInt("CurrentLevel", 1), 90) > Mathf.RoundToInt(elapsedTime))
        {
            PlayerPrefs.SetInt("BestTime" + PlayerPrefs.GetInt("CurrentLevel", 1), Mathf.RoundToInt(elapsedTime));
        }
        return elapsedTime;
    }

    public void AddExtraTime()
    {
        // Sets the fuel time to 40 seconds rather than adding to it, so the remaining time becomes
        // 40 minus the time since StartStopWatch.
        startTime = 40;
        FuelBar.fillAmount = startTime/120;
        OilReservedLight.SetActive(false);
        isTimeOut = false;
    }

}
