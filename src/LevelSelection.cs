/*
 * Runs the level map. On start it resets the time scale, auto-scrolls the map toward the last
 * played level and shows one ring per unlocked level. Choosing a level stores its 1-based number
 * under Level and switches to the vehicle screen. The unlock-all purchase, reported back through
 * PurchaseSuccessful, raises UnlockedLevels to 20 and reveals every ring.
 */
using UnityEngine;
using System.Collections;

using UnityEngine.UI;

public class LevelSelection : MonoBehaviour, IGSSInAppPurchases
{		
	public ScrollRect Slider;
	public GameObject JeepSelections;
	public GameObject[] Rings;
	public GameObject PurchasedImage;

	public float[] AutoScrollingArray;

	public AudioSource RingSound2;

	void Start ()
	{
		// Time scale carries over between scenes, so this undoes any pause left by an earlier
		// scene.
		Time.timeScale = 1;
		StartCoroutine ("AutoScrolling");

		if (PlayerPrefs.GetInt ("UnlockedAllLevels", 0) == 1) 
		{
			PurchasedImage.SetActive (true);
		}

		// UnlockedLevels is a count with a default of 1, so only Rings[0] shows on first run;
		// Rings needs at least that many entries.
		for (int i = 0; i < PlayerPrefs.GetInt ("UnlockedLevels",1); i++) 
		{
			Rings [i].SetActive (true);
		}
	}

	IEnumerator AutoScrolling()
	{
		// The map scrolls left until the content's x position reaches AutoScrollingArray[level].
		// The step grows with the level; for example, level 7 moves 20 units every 0.01 s.
		int level = PlayerPrefs.GetInt ("Level", 0);
		while (Slider.content.anchoredPosition.x > AutoScrollingArray[level])
		{
			if (level < 5) 
			{
				Slider.content.anchoredPosition =Slider.content.anchoredPosition - new Vector2 (10.0f, 0);
			} 
			else if (level < 10) 
			{
				Slider.content.anchoredPosition =Slider.content.anchoredPosition - new Vector2 (20.0f, 0);
			}
			else if (level < 15) 
			{
				Slider.content.anchoredPosition =Slider.content.anchoredPosition - new Vector2 (30.0f, 0);
			}

			else if (level <= 20) 
			{
				Slider.content.anchoredPosition =Slider.content.anchoredPosition - new Vector2 (40.0f, 0);
			}
			yield return new WaitForSeconds (0.01f);
		}
		yield return new WaitForSeconds (0.2f);
	}

	public void LevelButtonClicked(int SelectedLevel)
	{

		PlayerPrefs.SetInt ("Level", SelectedLevel);
		// Level numbers are 1-based, so level 3 animates Rings[2].
		Rings [SelectedLevel-1].GetComponent<Animation> ().Play ();

		RingSound2.Play ();
		JeepSelections.SetActive (true);
		gameObject.SetActive (false);
	}

	void UnlockAllLevels()
	{
		PlayerPrefs.SetInt ("UnlockedLevels", 20);
		for (int i = 0; i < PlayerPrefs.GetInt ("UnlockedLevels",1); i++) 
		{
			Rings [i].SetActive (true);
		}
		PurchasedImage.SetActive (true);
	}

	public void PurchaseSuccessful(string Id)
	{
		if (Id == "com.pelvedor.police.offroad.bus.driver.cop.prisoner.transport.unlockalllevels") 
		{
			PlayerPrefs.SetInt ("UnlockedAllLevels", 1);
			UnlockAllLevels ();
		}
	}

	public void UnlockAllLevelsClicked()
	{
		RingSound2.Play ();
		handlerIAPItem ("com.pelvedor.police.offroad.bus.driver.cop.prisoner.transport.unlockalllevels");
	}

	public void handlerIAPItem(string id)
	{
		GSSInAppPurchases.PurchaseItem(id, this);
	}	

	public void PurchaseFailed(string sku,string errorMessage)
	{

	}

	public void PurchaseCancelled(string sku)
	{

	}
}
