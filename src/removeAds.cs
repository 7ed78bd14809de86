/*
 * Handles the main store purchases and their persistent effects. Buttons pass a product id to
 * GSSInAppPurchases.PurchaseItem with this object as listener. PurchaseSuccessful writes the
 * PlayerPrefs keys for whichever product matches: removing ads, unlocking all buses, unlocking all
 * levels, or everything at once. These are the keys MenuManager and LevelSelectionScript read to
 * hide their offers.
 */
using UnityEngine;
using System;

 
 
public class removeAds : MonoBehaviour, IGSSInAppPurchases {

	public GameObject removeAdsButton;
	public AudioSource buttonSound;

	// Use this for initialization
	void Start () 
	{	
	}

	public void PurchaseSuccessful(String Id)
	{        
		// Each product is tested in its own if rather than an else-if; a given id matches at most
		// one branch.
		if (Id.Equals ("com.pelvedor.police.offroad.bus.driver.cop.prisoner.transport.removeads"))
		{
			PlayerPrefs.SetInt ("Removeads", 1);
			removeAdsButton.SetActive (false);
		}	

		if (Id.Equals ("com.pelvedor.police.offroad.bus.driver.cop.prisoner.transport.unlockeverything")) 
		{			
			// Unlock everything writes the keys of all the other products plus its own flag, and
			// it also tells AdsUtility to stop ads.
			PlayerPrefs.SetInt ("Removeads", 1);
			PlayerPrefs.SetInt ("Bus1", 1);
			PlayerPrefs.SetInt ("Bus2", 1);
			PlayerPrefs.SetInt ("Bus3", 1);
			PlayerPrefs.SetInt ("Bus4", 1);
			// Ten is the count that LevelSelectionScript and MenuManager compare against.
			PlayerPrefs.SetInt ("UnlockedLevels", 10);
			PlayerPrefs.SetInt ("Unlockeverything", 1);
			removeAdsButton.SetActive (false);
			AdsUtility.removeAds ();
		}	
		
		if (Id.Equals ("com.pelvedor.police.offroad.bus.driver.cop.prisoner.transport.unlockallbuses")) 
		{
            CustomAnalytics.logDesignEvent("In App For Remove Ads was Purchased Successfully");
			PlayerPrefs.SetInt ("Bus1", 1);
			PlayerPrefs.SetInt ("Bus2", 1);
			PlayerPrefs.SetInt ("Bus3", 1);
			PlayerPrefs.SetInt ("Bus4", 1);

		}       
		
		if (Id.Equals ("com.pelvedor.police.offroad.bus.driver.cop.prisoner.transport.unlockalllevels")) 
		{
			PlayerPrefs.SetInt("UnlockedLevels", 10);
		}	
	}
	
	public void Unlockalllevelsclicked()
	{
        
		handlerIAPItem("com.pelvedor.police.offroad.bus.driver.cop.prisoner.transport.unlockalllevels");
	}
	public void UnlockAllBusClick()
	{
		buttonSound.Play ();

		handlerIAPItem("com.pelvedor.police.offroad.bus.driver.cop.prisoner.transport.unlockallbuses");
	}
    /// <summary>
    /// Writes the same keys as an unlock-everything purchase without going through the store, but
    /// it does not call AdsUtility.removeAds.
    /// </summary>
    public void allgameunlocked()
    {
        PlayerPrefs.SetInt("Removeads", 1);
        PlayerPrefs.SetInt("Bus1", 1);
        PlayerPrefs.SetInt("Bus2", 1);
        PlayerPrefs.SetInt("Bus3", 1);
        PlayerPrefs.SetInt("Bus4", 1);
        PlayerPrefs.SetInt("UnlockedLevels", 10);
        PlayerPrefs.SetInt("Unlockeverything", 1);
        removeAdsButton.SetActive(false);
    }

	public void removeAdsButtonClicked()
	{
		buttonSound.Play ();

		handlerIAPItem("com.pelvedor.police.offroad.bus.driver.cop.prisoner.transport.removeads");
	}
	
	public void unlockeveythingclicked()
	{
		buttonSound.Play ();

		handlerIAPItem("com.pelvedor.police.offroad.bus.driver.cop.prisoner.transport.unlockeverything");
	}


	public void handlerIAPItem(string id)
	{
		GSSInAppPurchases.PurchaseItem(id, this);
	}	

	public void PurchaseCanceled(string sku)
	{
		
	}
		
}
