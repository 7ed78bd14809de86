/*
 * Drops off tourists once the vehicle has stayed in this trigger long enough. A TukTuk-tagged
 * collider fills the Parking image at one unit per second, so about one second fills it. When
 * full, it freezes the vehicle, turns on the tourists and walks them to target, then completes the
 * level four seconds later.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TouristDropScript : MonoBehaviour
{
    public GameObject Parking;
    
    public GameObject MainCamera;
    public GameManager GameManagerHandler;
    public List<GameObject> Tourists;
    public AudioSource StopSound;
    public GameObject lookAt;
    public GameObject target;

    void Start()
    {
     }

    private void OnTriggerStay(Collider other)
    {

        // Any collider staying in the trigger shows the Parking image, but only a TukTuk-tagged
        // collider fills it. Any exit resets it.
        Parking.SetActive(true);
        if (other.gameObject.tag.Equals("TukTuk"))
        {

            if (Parking.GetComponent<Image>().fillAmount == 1)
            {

                Parking.SetActive(false);
                DropCop();
            }


            else
            {
                Parking.GetComponent<Image>().fillAmount += Time.deltaTime;
            }
        }
    }

    private void OnTriggerExit(Collider other)
    {
        Parking.GetComponent<Image>().fillAmount = 0;
        Parking.SetActive(false);
    }

    void DropCop()
    {
        StopSound.Play();
        // Hides vehicle children 11 and 12 and shows child 9, so the vehicle's child order must
        // stay fixed.
        GameManagerHandler.newJeep.transform.GetChild(11).gameObject.SetActive(false);
        GameManagerHandler.newJeep.transform.GetChild(12).gameObject.SetActive(false);
        GameManagerHandler.newJeep.transform.GetChild(9).gameObject.SetActive(true);

        GameManagerHandler.RbDeactive();
        MainCamera.SetActive(false);

        foreach (GameObject tourist in Tourists)
        {
            tourist.SetActive(true);

            tourist.transform.LookAt(lookAt.transform.position);

            // Each tourist first faces lookAt, then iTween moves it to target over three seconds.
            iTween.MoveTo(tourist, target.transform.position, 3f);
        }

        // Hides this trigger's own children and turns off its collider, so the drop-off cannot
        // fire again.
        for (int i = 0; i < transform.childCount; i++)
        {
            transform.GetChild(i).gameObject.SetActive(false);
        }
        GetComponent<BoxCollider>().enabled = false;

        // Four seconds gives the three-second walk time to finish before the level completes.
        Invoke("GameComplete", 4f);
    }

    void GameComplete()
    {
        GameManagerHandler.LevelComplete();
    }
}
