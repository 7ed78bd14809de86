/*
 * Fills the Parking image while a TukTuk-tagged collider stays in this trigger. Once it is full,
 * it freezes the vehicle, switches to the animated camera and completes the level three seconds
 * later. Leaving the trigger resets the fill.
 */
using UnityEngine;
using UnityEngine.UI;

public class PickUpScript : MonoBehaviour
{
    public GameObject MainCamera,Parking;
    public GameObject Animatedcamera;
    public GameManager GameManagerHandler;
    public float speed;
    /// <summary>
    /// Makes sure Stop runs only once, and Stop also turns off the trigger collider.
    /// </summary>
    bool once;
    void Start()
    {
    }

    private void OnTriggerStay(Collider other)
    {
        if (other.gameObject.tag.Equals("TukTuk"))
        {

            Debug.Log(other.gameObject.tag + " " + other.gameObject.name);
            // The fill grows by speed each second, so a speed of 0.5 fills it in about two
            // seconds. Image clamps fillAmount to 0 to 1, which lets the equality check with 1
            // come true.
            if (Parking.GetComponent<Image>().fillAmount == 1 && !once)
            {
                once = true;
                Parking.SetActive(false);
                Stop();
            }
            else
            {
                Parking.GetComponent<Image>().fillAmount += speed * Time.deltaTime;
            }
            if (!once)
            {
                Debug.Log("enter in");
                Parking.SetActive(true);

            }
            else
            {
                Parking.GetComponent<Image>().fillAmount = 0;
                Parking.SetActive(false);

            }
        }
    }
    private void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag.Equals("TukTuk"))
        {
            Parking.GetComponent<Image>().fillAmount = 0;

            Parking.SetActive(false);
        }

    }
    void Stop()
    {
        GameManagerHandler.RbDeactive();

        Animatedcamera.SetActive(true);
        MainCamera.SetActive(false);
        GetComponent<BoxCollider>().enabled = false;
        
        // Invoke uses scaled time, so the level completes three game seconds after the vehicle is
        // frozen.
        Invoke("GameComplete",3f);
    }


    
    void GameComplete()
    {
        GameManagerHandler.LevelComplete();
    }
}
