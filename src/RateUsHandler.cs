/*
 * Manages the rate prompt. A RateUs value of 1 hides the button for good; otherwise the dialogue
 * opens on start whenever the saved level is a multiple of three.
 */
using UnityEngine;

public class RateUsHandler : MonoBehaviour 
{
	public GameObject RateUsButton,RateUsDialogue;
	public AudioSource ButtonClick;
	// Use this for initialization
	void Start () 
	{
		if (PlayerPrefs.GetInt ("RateUs", 0) == 1) 
		{
			RateUsButton.SetActive (false);
		}
		else if(PlayerPrefs.GetInt ("RateUs",0)==0 && PlayerPrefs.GetInt ("Level",1)%3==0)  
		{
			RateUsDialogue.SetActive (true);
		}
	}

	public void RateUsClicked()
	{
		ButtonClick.Play ();
		if (RateUsDialogue.activeSelf) 
		{
			RateUsDialogue.SetActive (false);
		}
		// Opening the store page does not set RateUs, so the dialogue can return on later
		// multiples of three; only NeverClicked stops it.
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.pelvedor.police.offroad.bus.driver.cop.prisoner.transport");
	}

	public void NotNowClicked()
	{
		ButtonClick.Play ();
		RateUsDialogue.SetActive (false);

	}

	public void NeverClicked()
	{
		ButtonClick.Play ();
		RateUsDialogue.SetActive (false);
		PlayerPrefs.SetInt ("RateUs", 1);
	}

}
