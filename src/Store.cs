/*
 * Sells fuel packs. PackClicked maps pack 1, 2 or 3 to a store product, and the purchase callback
 * adds 2, 5 or 10 packs. A finished rewarded video adds 1. AddFuelPacks keeps the field, the label
 * and the FuelPacks key in step.
 */
using UnityEngine;

using UnityEngine.UI;

public class Store : MonoBehaviour, IGSSInAppPurchases, RewardedVideoListenrer
{
	public GameObject[] Rings;
	public Text FuelPacks;

	int totalFuelPacks;

	// Use this for initialization
	void Start () 
	{
		totalFuelPacks=PlayerPrefs.GetInt ("FuelPacks", 0);
		FuelPacks.text = totalFuelPacks.ToString ();
	}

	public void PackClicked(int SelectedPack)
	{
		// Any other pack number starts no purchase.
		if (SelectedPack == 1) 
		{			
			handlerIAPItem ("com.elritro.offroad.deep.drive.adventures.fuel2");
		} 
		else if (SelectedPack == 2) 
		{
			handlerIAPItem ("com.elritro.offroad.deep.drive.adventures.fuel5");
		} 
		else if (SelectedPack == 3)
		{
			handlerIAPItem ("com.elritro.offroad.deep.drive.adventures.fuel10");
		}
	}

	void AddFuelPacks(int packs)
	{
		// For example, 3 stored packs plus a 5-pack make 8, saved right away so the count survives
		// restarts.
		totalFuelPacks += packs;
		FuelPacks.text = totalFuelPacks.ToString ();
		PlayerPrefs.SetInt ("FuelPacks", totalFuelPacks);
	}

	public void PurchaseSuccessful(string Id)
	{
		if (Id == "com.elritro.offroad.deep.drive.adventures.fuel2") 
		{
			AddFuelPacks (2);
		} 
		else if (Id == "com.elritro.offroad.deep.drive.adventures.fuel5") 
		{
			AddFuelPacks (5);
		} 
		else if (Id == "com.elritro.offroad.deep.drive.adventures.fuel10") 
		{
			AddFuelPacks (10);
		}
	}

	public void handlerIAPItem(string id)
	{
		GSSInAppPurchases.PurchaseItem(id, this);
	}

	public void watchVideoButtonClicked()
	{
		AdsUtility.showRewardedVideo(this);
	}

	/// <summary>
	/// Listener callback for the video started in watchVideoButtonClicked, which passes this
	/// object.
	/// </summary>
	public void RewardedVideoComplete()
	{
		incentivizeUsers ();
	}

	public void incentivizeUsers() 
	{
		Debug.Log("User rewarded With Fuel");
		AddFuelPacks (1);
	}

	public void PurchaseFailed(string sku,string errorMessage)
	{

	}

	public void PurchaseCancelled(string sku)
	{
	}

}
