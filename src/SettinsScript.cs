/*
 * Opens the game's store listing in the browser when the rate button is pressed.
 */
using UnityEngine;

public class SettinsScript : MonoBehaviour 
{

	void Start()
	{
	}
	public void RateUsClicked()
	{
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.pelvedor.police.offroad.bus.driver.cop.prisoner.transport");
	}
}
