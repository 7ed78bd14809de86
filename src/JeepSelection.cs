/*
 * Handles a simple vehicle-pick screen: it shows the saved coin balance, stores the chosen vehicle
 * number under the Jeep key, then after an engine sound shows the loading panel and loads the
 * GamePlay scene. It also starts the unlock-all-vehicles purchase through GSSInAppPurchases,
 * passing itself as listener. When PurchaseSuccessful reports that product, it sets a persistent
 * flag, writes every vehicle's owned key and shows the purchased marker.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

using UnityEngine.UI;

public class JeepSelection : MonoBehaviour, IGSSInAppPurchases
{
	public GameObject Loading,LevelSelection;
	public AudioSource RingButton,JeepStartSound,TruckStartSound;
	public GameObject PurchasedImage;
	public Text Coins;

	private int TotalCoins;

	void Start ()
	{
		TotalCoins = PlayerPrefs.GetInt ("Coins",100);
		Coins.text = TotalCoins.ToString ();

		if (PlayerPrefs.GetInt ("UnlockedAllJeeps", 0) == 1) 
		{
			PurchasedImage.SetActive (true);
		}
	}

	public void JeepClicked(int SelectedJeep)
	{
		PlayerPrefs.SetInt ("Jeep", SelectedJeep);

		// Even numbers get the truck sound and odd numbers the jeep sound; for example, 2 plays
		// the truck sound and 3 the jeep sound.
		if (SelectedJeep % 2 == 0) 
		{
			TruckStartSound.Play ();
		} else 
		{
			JeepStartSound.Play ();
		}
		// The 1.8 s delay lets the engine sound play, and ShowLoading waits another 1.0 s, so the
		// scene loads about 2.8 s after the click.
		Invoke ("ShowLoading", 1.8f);
	}

	IEnumerator SoundHandler()
	{
		yield return new WaitForSeconds (0.7f);
		RingButton.Play ();
	}

	public void BackFromJeepSel()
	{
		LevelSelection.SetActive (true);
		gameObject.SetActive (false);
	}

	public void ShowLoading()
	{
		Loading.SetActive (true);
		Invoke("StartGamePlay",1.0f);
	}

	public void StartGamePlay()
	{
		SceneManager.LoadScene("GamePlay");
	}

	public void UnlockAllJeeps ()
	{
		// These are the owned keys that JeepSelection3d.CheckLocks reads, so every paid vehicle
		// shows as unlocked there.
		PlayerPrefs.SetInt ("Ford", 1);
		PlayerPrefs.SetInt ("RangeRover", 1);
		PlayerPrefs.SetInt ("GMC1500", 1);
		PlayerPrefs.SetInt ("HummerH3", 1);
		PlayerPrefs.SetInt ("RangeRoverSport", 1);
		PlayerPrefs.SetInt ("GMC3500HD", 1);
		PlayerPrefs.SetInt ("HummerH3V8", 1);
	}

	public void PurchaseSuccessful(string Id)
	{	
		if (Id == "com.elritro.offroad.deep.drive.adventures.unlockjeeps") 
		{
			PlayerPrefs.SetInt ("UnlockedAllJeeps", 1);
			UnlockAllJeeps ();
			PurchasedImage.SetActive (true);
		}
	}

	public void UnlockAllJeepsClicked()
	{
		RingButton.Play ();
		handlerIAPItem ("com.elritro.offroad.deep.drive.adventures.unlockjeeps");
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
