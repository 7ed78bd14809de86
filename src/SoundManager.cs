using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// Applies the saved Music and SFX flags on start, where 0 means off and the default is on. The
/// toggle methods change only the objects and do not save the new state.
/// </summary>
public class SoundManager : MonoBehaviour
{

    public GameObject SFX, Music;
    /// <summary>
    /// CarSounds is private and is never assigned here, so the SFX branches reach it as null.
    /// </summary>
    private GameObject CarSounds;

    void Start()
    {
        if (PlayerPrefs.GetInt("Music", 1) == 0)
        {
            
            Music.SetActive(false);
        }
        else if (PlayerPrefs.GetInt("Music", 1) == 1)
        {
           
            Music.SetActive(true);
        }


        if (PlayerPrefs.GetInt("SFX", 1) == 0)
        {
          
            SFX.SetActive(false);
            CarSounds.SetActive(false);
        }
        else if (PlayerPrefs.GetInt("SFX", 1) == 1)
        {
           
            SFX.SetActive(true);
            CarSounds.SetActive(true);
        }
    }

    public void MusicClicked()
    {
        if (Music.activeSelf == true)
        {
            Music.SetActive(false);
        }
        else if (Music.activeSelf == false)
        {
            Music.SetActive(true);
        }
    }

    public void SFXClicked()
    {
        if (SFX.activeSelf == true)
        {
            SFX.SetActive(false);
            CarSounds.SetActive(false);
        }
        else if (SFX.activeSelf == false)
        {
            SFX.SetActive(true);
            CarSounds.SetActive(true);
        }
    }
}
