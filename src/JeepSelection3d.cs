/*
 * Drives a one-at-a-time 3D vehicle showroom. The current vehicle number selects the active entry
 * of Jeeps, the price and stat bars, and whether the lock, buy or select controls show. Next and
 * previous run a coroutine that hides the UI, lowers the model, swaps it after two seconds, raises
 * it, refreshes the locks and restores the UI two seconds later. Buying deducts coins kept in
 * PlayerPrefs and writes the vehicle's owned key. Selecting saves the number under Jeep and loads
 * GamePlay after a one-second loading panel.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class JeepSelection3d : MonoBehaviour
{
	public AudioSource Open, Close;	

	private GameObject Jeep; 
	/// <summary>
	/// Vehicle numbers are 1-based, and the shown model is Jeeps[CurrentJeep - 1], so vehicle 1 is
	/// element 0.
	/// </summary>
	private int CurrentJeep;

	public GameObject[] Jeeps;

	public Animation RollingAnim;

	public GameObject PreviousButton, NextButton, UI, LockImage, SelectButton, BuyButton;
	public AudioSource JeepStartSound, TruckStartSound;
	public GameObject NotEnoughCoins;

	private int TotalCoins;

	public Text Price, Coins;
	public Image Acceleration, Brakes, Suspension, FuelCapacity;

	public GameObject Loading;

	void Start ()
	{
		// Once FirstLevelPlayed is 1 and the Ford key is still 0, the saved choice is set to 2, so
		// the showroom opens on vehicle 2.
		if(PlayerPrefs.GetInt("FirstLevelPlayed",0)==1 && PlayerPrefs.GetInt("Ford",0)==0)
		{
			PlayerPrefs.SetInt("Jeep",2);
		}

		TotalCoins = PlayerPrefs.GetInt ("Coins",100);
		Coins.text = TotalCoins.ToString ();

		// Defaults to 1; the value must lie between 1 and the length of Jeeps because it indexes
		// the array minus one.
		CurrentJeep = PlayerPrefs.GetInt ("Jeep", 1);
		Jeeps [CurrentJeep - 1].SetActive (true);
		ArrowButtonsCheck ();

		CheckLocks ();
	}


	public void nextJeepClicked()
	{
		UI.SetActive (false);
		StartCoroutine ("NextJeep");
	}

	void UnLocked()
	{
		LockImage.SetActive (false);
		BuyButton.SetActive (false);
		SelectButton.SetActive (true);	
	}

	void LoadStats(float accelaration,float brakes,float suspension,float fuelCapacity)
	{
		Acceleration.fillAmount = accelaration;
		Brakes.fillAmount = brakes;
		Suspension.fillAmount = suspension;
		FuelCapacity.fillAmount = fuelCapacity;
	}

	void CheckLocks()
	{	
		// Every vehicle starts locked, and each branch then sets its price and stats and calls
		// UnLocked only when its owned key is 1. Vehicle 1 is always unlocked and leaves Price
		// untouched.
		LockImage.SetActive (true);
		BuyButton.SetActive (true);
		SelectButton.SetActive (false);

		if(CurrentJeep==1)
		{
			UnLocked ();
			// Stats are Image fill amounts from 0 to 1, so 0.5 fills half a bar.
			LoadStats(0.3f,0.2f,0.5f,0.41f);
		}

		else if (CurrentJeep == 2) 
		{
			Price.text = "300";
			LoadStats(0.4f,0.5f,0.45f,0.5f);
			if (PlayerPrefs.GetInt ("Ford", 0) == 1) 
			{
				UnLocked ();		
			}
		} 

		else if (CurrentJeep == 3) 
		{
			Price.text = "500";
			LoadStats (0.6f, 0.3f, 0.5f, 0.58f);
			if (PlayerPrefs.GetInt ("RangeRover", 0) == 1) 
			{
				UnLocked ();
			}
		}

		else if (CurrentJeep == 4) 
		{
			Price.text = "700";
			LoadStats (0.5f, 0.6f, 0.65f, 0.66f);
			if (PlayerPrefs.GetInt ("GMC1500", 0) == 1) 
			{
				UnLocked ();
			}
		}

		else if (CurrentJeep == 5) 
		{
			Price.text = "900";
			LoadStats (0.65f, 0.7f, 0.5f, 0.74f);
			if (PlayerPrefs.GetInt ("HummerH3", 0) == 1) 
			{
				UnLocked ();
			}
		}

		else if (CurrentJeep == 6) 
		{
			Price.text = "1200";
			LoadStats (0.75f, 0.9f, 0.75f, 0.82f);
			if (PlayerPrefs.GetInt ("HummerH3V8", 0) == 1) 
			{
				UnLocked ();
			}
		}

		else if (CurrentJeep == 7) 
		{
			Price.text = "1500";
			LoadStats (0.9f, 0.8f, 0.85f, 0.9f);
			if (PlayerPrefs.GetInt ("RangeRoverSport", 0) == 1) 
			{
				UnLocked ();
			}
		}

		else if (CurrentJeep == 8) 
		{
			Price.text = "2000";
			LoadStats (1f, 0.9f, 0.95f, 1f);
			if (PlayerPrefs.GetInt ("GMC3500HD", 0) == 1) 
			{
				UnLocked ();
			}
		}
	}

	IEnumerator NextJeep()
	{
		// The first wait lets MovingDown finish before the models swap. The second keeps the UI
		// hidden while MovingUp plays, so no second move can start mid-animation.
		GoDown ();
		yield return new WaitForSeconds (2.0f);
		Jeeps[CurrentJeep-1].SetActive (false);
		// No bounds check is made here; ArrowButtonsCheck hides Next at vehicle 8, which keeps the
		// number in range.
		CurrentJeep++;
		Jeeps [CurrentJeep-1].SetActive (true);
		GoUp ();
		CheckLocks ();
		yield return new WaitForSeconds (2.0f);
		UI.SetActive (true);
		ArrowButtonsCheck ();
	}

	public void PreviousJeepClicked()
	{
		UI.SetActive (false);
		StartCoroutine ("PreviousJeep");
	}

	void ArrowButtonsCheck()
	{
		// Hides Previous at vehicle 1 and Next at vehicle 8, which keeps navigation within 1 to 8.
		// These limits have to match the length of Jeeps.
		if (CurrentJeep == 1) {
			PreviousButton.SetActive (false);
			NextButton.SetActive (true);
		} else if (CurrentJeep == 8) {
			PreviousButton.SetActive (true);
			NextButton.SetActive (false);
		} else {
			NextButton.SetActive (true);
			PreviousButton.SetActive (true);
		}
	}
		
	IEnumerator PreviousJeep()
	{
		GoDown ();
		yield return new WaitForSeconds (2.0f);
		Jeeps[CurrentJeep-1].SetActive (false);
		CurrentJeep--;
		Jeeps [CurrentJeep-1].SetActive (true);
		GoUp ();
		CheckLocks ();
		yield return new WaitForSeconds (2.0f);
		UI.SetActive (true);
		ArrowButtonsCheck ();
	}

	void GoDown()
	{
		// GoDown and GoUp each play a sound and this object's MovingDown or MovingUp clip,
		// stopping RollingAnim on the way down and restarting it on the way up.
		Open.Play ();
		gameObject.GetComponent<Animation> ().Play ("MovingDown");
		RollingAnim.Stop ();
	}

	void GoUp()
	{
		Close.Play ();

		gameObject.GetComponent<Animation> ().Play ("MovingUp");
		RollingAnim.Play ();
	}

	public void JeepSelected()
	{
		// Persists the shown vehicle number under Jeep, the same key Start reads and JeepSelection
		// writes.
		PlayerPrefs.SetInt ("Jeep", CurrentJeep);
		ShowLoading (); 
	}

	public void ShowLoading()
	{
		Loading.SetActive (true);
		Invoke("StartGamePlay",1.0f);
	}

	public void StartGamePlay()
	{
		SceneManager.LoadScene ("GamePlay");
	}

	//Not Enough Coins
	IEnumerator NotEnoughCoinsDialogue()
	{
		// Shows the warning for 1.5 seconds, then hides it.
		NotEnoughCoins.SetActive (true);
		yield return new WaitForSeconds (1.5f);
		NotEnoughCoins.SetActive (false);
	}

	public void Ford()
	{
		// Every buy method follows this pattern: with enough coins it writes the owned key,
		// subtracts the price, saves and shows the new balance, and unlocks the controls. For
		// example, 350 coins minus this 300 price leaves 50.
		if (TotalCoins >= 300) {
			PlayerPrefs.SetInt ("Ford", 1);
			TotalCoins -= 300;
			PlayerPrefs.SetInt ("Coins", TotalCoins);
			Coins.text = TotalCoins.ToString ();
			UnLocked ();
			TruckStartSound.Play ();

		} else {
			// Stopping the running warning first restarts its 1.5 s timer on repeated taps, so an
			// older coroutine cannot hide a newly shown warning early.
			StopCoroutine ("NotEnoughCoinsDialogue");
			StartCoroutine ("NotEnoughCoinsDialogue");
		}
	}

	public void RangeRover()
	{
		if (TotalCoins >= 500) {
			PlayerPrefs.SetInt("RangeRover",1);
			TotalCoins -= 500;
			PlayerPrefs.SetInt ("Coins", TotalCoins);
			Coins.text = TotalCoins.ToString ();
			UnLocked ();
			JeepStartSound.Play ();
		} else {
			StopCoroutine ("NotEnoughCoinsDialogue");
			StartCoroutine ("NotEnoughCoinsDialogue");
		}
	}

	public void GMC1500()
	{
		if (TotalCoins >= 700) {
			PlayerPrefs.SetInt ("GMC1500", 1);
			TotalCoins -= 700;
			PlayerPrefs.SetInt ("Coins", TotalCoins);
			Coins.text = TotalCoins.ToString ();
			UnLocked ();
			TruckStartSound.Play ();
		} else {
			StopCoroutine ("NotEnoughCoinsDialogue");
			StartCoroutine ("NotEnoughCoinsDialogue");
		}
	}

	public void HummerH3()
	{
		if (TotalCoins >= 900) 
		{
			PlayerPrefs.SetInt ("HummerH3", 1);
			TotalCoins -= 900;
			PlayerPrefs.SetInt ("Coins", TotalCoins);
			Coins.text = TotalCoins.ToString ();
			UnLocked ();
			JeepStartSound.Play ();
		} else {
			StopCoroutine ("NotEnoughCoinsDialogue");
			StartCoroutine ("NotEnoughCoinsDialogue");
		}
	}

	public void RangeRoverSport()
	{
		if (TotalCoins >= 1500) {
			PlayerPrefs.SetInt ("RangeRoverSport", 1);
			TotalCoins -= 1500;
			PlayerPrefs.SetInt ("Coins", TotalCoins);
			Coins.text = TotalCoins.ToString ();
			UnLocked ();
			JeepStartSound.Play ();
		} else {
			StopCoroutine ("NotEnoughCoinsDialogue");
			StartCoroutine ("NotEnoughCoinsDialogue");
		}
	}

	public void GMC3500HD()
	{
		if (TotalCoins >= 2000) {
			PlayerPrefs.SetInt ("GMC3500HD", 1);
			TotalCoins -= 2000;
			PlayerPrefs.SetInt ("Coins", TotalCoins);
			Coins.text = TotalCoins.ToString ();
			UnLocked ();
			TruckStartSound.Play ();
		} else {
			StopCoroutine ("NotEnoughCoinsDialogue");
			StartCoroutine ("NotEnoughCoinsDialogue");
		}
	}

	public void HummerH3V8()
	{
		if (TotalCoins >= 1200) {
			PlayerPrefs.SetInt ("HummerH3V8", 1);
			TotalCoins -= 1200;
			PlayerPrefs.SetInt ("Coins", TotalCoins);
			Coins.text = TotalCoins.ToString ();
			UnLocked ();
			JeepStartSound.Play ();
		} else {
			StopCoroutine ("NotEnoughCoinsDialogue");
			StartCoroutine ("NotEnoughCoinsDialogue");
		}
	}

	public void BuyClicked()
	{
		// Maps the current vehicle to its buy method using the same prices CheckLocks shows.
		// Vehicle 6 calls HummerH3V8 (1200) and vehicle 7 calls RangeRoverSport (1500), following
		// CheckLocks' order. Vehicle 1 has no entry because it is never locked.
		if (CurrentJeep == 2) 
		{
			Ford ();
		}

		else if (CurrentJeep == 3) 
		{
			RangeRover ();
		}

		else if (CurrentJeep == 4) 
		{
			GMC1500 ();
		}

		else if (CurrentJeep == 5) 
		{
			HummerH3 ();
		}

		else if (CurrentJeep == 6) 
		{
			HummerH3V8 ();
		}

		else if (CurrentJeep == 7) 
		{
			RangeRoverSport ();
		}

		else if (CurrentJeep == 8) 
		{
			GMC3500HD ();
		}
	}
}
