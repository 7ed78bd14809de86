/*
 * Shows a level grid with locks. A lock is hidden for each unlocked level, and the unlock-all
 * button is hidden once exactly 10 levels are unlocked. A level button saves its number and loads
 * the Level1 scene. An unlock-all purchase callback, or unlockgame, sets UnlockedLevels to 10 and
 * removes the first ten locks.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System;

public class LevelSelectionScript : MonoBehaviour,IGSSInAppPurchases
{
	public GameObject[] Locks;
	public GameObject Loading;
	int totalLevelsUnlocked;
	public AudioSource buttonSound;
	public GameObject Unlockalllevels;

	void Start () 
	{		
		// Any value other than 10, including a missing key, keeps the unlock-all button visible.
		if (PlayerPrefs.GetInt ("UnlockedLevels", 0) == 10)
		{
			Unlockalllevels.SetActive (false);
		}
		else 
		{
			Unlockalllevels.SetActive (true); 
		}
		for (int i = 0; i < PlayerPrefs.GetInt ("UnlockedLevels",1); i++)
		{
			Locks [i].SetActive (false);
		}
		print("Total Levels unlocked : "+totalLevelsUnlocked);
	}

	void Update ()
	{
	}
		
	public void BackButtonClicked()
	{
		buttonSound.Play ();
		// LoadScene completes on a later frame, so activating the loading panel after the call
		// still takes effect before the switch.
		SceneManager.LoadScene ("TukTukMenu");
		Loading.SetActive (true);
	}
	public void Unlockalllevelsclicked()
	{
		
		handlerIAPItem("com.pelvedor.police.offroad.bus.driver.cop.prisoner.transport.unlockalllevels");
	} 
	public void handlerIAPItem(string id)
	{
		GSSInAppPurchases.PurchaseItem(id, this);
	}
	public void PurchaseSuccessful(String Id)
	{
		
		if (Id.Equals("com.pelvedor.police.offroad.bus.driver.cop.prisoner.transport.unlockalllevels"))
		{
			
			PlayerPrefs.SetInt("UnlockedLevels", 10);
			for (int i = 0; i < PlayerPrefs.GetInt ("UnlockedLevels",1); i++)
			{
				Locks [i].SetActive (false);
			}
		}
	}
	public void unlockgame()
	{
		PlayerPrefs.SetInt("UnlockedLevels", 10);
		for (int i = 0; i < PlayerPrefs.GetInt ("UnlockedLevels",1); i++)
		{
			Locks [i].SetActive (false);
		}
	}
	public void PurchaseFailed(String id)
	{
		
	}

	public void LevelButtonClicked(int level)
	{
		buttonSound.Play ();

		// Buttons pass a 0-based index, so button 0 stores Level 1.
		PlayerPrefs.SetInt ("Level", level + 1);
		Loading.SetActive (true);
		SceneManager.LoadScene("Level1"); 
	}
}
