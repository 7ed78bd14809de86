/*
 * Opens the pause dialogue and passes pause and resume to GameManager. Pausing sets the near-zero
 * time scale after GameManager mutes audio, and resuming leaves it to GameManager.ResumeClicked to
 * restore time.
 */
using UnityEngine;

public class PauseScript : MonoBehaviour
{
    public GameObject PauseDialogue;
    public GameManager gameManager;
	
	public void PauseClicked()
    {
        CallAds();
        Debug.Log("Resume------------------");
        PauseDialogue.SetActive(true);
        gameManager.PauseClicked();
        Time.timeScale = 0.00001f;
    }

    public void ResumeClicked()
    {
        Debug.Log("Resume------------------2");
        gameManager.ResumeClicked();
        PauseDialogue.SetActive(false);
    }

    void CallAds()
    {
        if(PlayerPrefs.GetInt("RemoveAds", 0) == 0)
        {
           
        }
    }
}
