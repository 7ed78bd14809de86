/*
 * Runs the main menu. It shows the settings and about panels over the main menu, shows a banner ad
 * on start, and on Escape from the main menu shows exit ads. The unlock-everything offer is hidden
 * only when every key the unlock-everything purchase writes is already set.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MenuManager : MonoBehaviour
{

	public AudioSource ButtonClickSound;
	public GameObject Settings,MainMenu,AboutUs;
	public GameObject main_env;
	public GameObject Unlockeverything;

	// Use this for initialization
	void Awake () 
	{
		main_env.SetActive (true);
	}
	
	void Start () 
	{
		// All seven keys must match. Buying remove-ads, all buses and all levels separately still
		// leaves Unlockeverything at 0, so the offer keeps showing.
		if (PlayerPrefs.GetInt ("Removeads", 0) == 1 && PlayerPrefs.GetInt ("Bus1", 0) == 1 && PlayerPrefs.GetInt ("Bus2", 0) == 1 && PlayerPrefs.GetInt ("Bus3", 0) == 1 && PlayerPrefs.GetInt ("Bus4", 0) == 1 && PlayerPrefs.GetInt ("UnlockedLevels", 0) == 10 && PlayerPrefs.GetInt ("Unlockeverything", 0) == 1) 
		{
			Unlockeverything.SetActive (false);
		}
		else
		{
			Unlockeverything.SetActive (true);
		}
		AdsUtility.showBanner ();
		
	}
	
	void Update () 
	{
		// Escape also reports the Android back button; the ads run only while MainMenu is active.
		if (Input.GetKeyDown(KeyCode.Escape) && MainMenu.activeSelf==true) 
		{
			
			AdsUtility.showExitAd ();          
			AdsUtility.showAd (false);     
		}
	}
	
	public void BackClicked()
	{
		ButtonClickSound.Play ();
		Settings.SetActive (false);
		AboutUs.SetActive (false);
		MainMenu.SetActive (true);
	}
	
	public void SettingsClicked()
	{
		ButtonClickSound.Play ();
		Settings.SetActive (true);
	}
	
	public void AboutUsClicked()
	{
		ButtonClickSound.Play ();
		AboutUs.SetActive (true);
	}

	public void LevelSelectionClicked()
	{
		ButtonClickSound.Play ();
		// Loads TaxiSelection directly, without a loading panel.
		SceneManager.LoadScene ("TaxiSelection");
	}
}
