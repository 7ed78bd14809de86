using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// Applies the saved Music and SFX flags on start, where 0 means off and the default is on. The
/// toggle methods switch the objects and save the new state.
/// </summary>
public class SoundManager : MonoBehaviour
{

    public GameObject SFX, Music;
    /// <summary>
    /// The car sounds, which the scene assigns and which follow the SFX flag.
    /// </summary>
    public GameObject CarSounds;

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
        PlayerPrefs.SetInt("Music", Music.activeSelf ? 1 : 0);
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
        PlayerPrefs.SetInt("SFX", SFX.activeSelf ? 1 : 0);
    }
}
