/*
 * Runs a timed pickup stop: while an object tagged "TukTuk" stays in this trigger, the Parking
 * image fills at speed per second, and when it is full the pickup runs once. PickUpCop plays a
 * sound, turns on a child of the game manager's jeep, calls RbDeactive, hides the main camera,
 * turns off this trigger, starts the tourists' Animators and hides this object's children. Six
 * seconds later ResumeCar undoes most of that: it shows the go text, swaps jeep children, turns
 * the camera back on, calls RbActive and shows the destination in place of the pickup dot.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class PicUpScript2 : MonoBehaviour {

    public GameObject MainCamera;
    public GameObject Parking;
    public float speed;
    /// <summary>
    /// Set when the pickup fires and never cleared here, so each instance runs its pickup sequence
    /// a single time.
    /// </summary>
    bool once;
    public bool isMove;
    public GameManager GameManagerHandler;
    public List< GameObject> Tourists;
    public GameObject checkInScriptHandler;
    public GameObject destination;
    public GameObject pickupDot;
    public AudioSource StopSound;
    public GameObject CurrentArrow;
    public GameObject NextArrow;
    public GameObject PreviousArrow;
   
    void Start () {

    }

    void OnTriggerStay(Collider other)
    {
        if (other.gameObject.tag.Equals("TukTuk"))
        {
            // Image.fillAmount is clamped to 0..1, so the growing fill lands exactly on 1f and the
            // equality test works. The test runs before the add, so the pickup fires on the step
            // after the bar is full. Example: with speed 0.5 the bar takes about 2 seconds of
            // staying.
            if (Parking.GetComponent<Image>().fillAmount == 1f && !once)
            {
                once = true;
                Parking.SetActive(false);
                CurrentArrow.SetActive(false);
                if(NextArrow!=null && PreviousArrow != null)
                { 
                    NextArrow.SetActive(true);
                    PreviousArrow.SetActive(false);
                }

                PickUpCop();
            }
            else
            {
                Parking.GetComponent<Image>().fillAmount += speed * Time.deltaTime;

            }

            // Before the pickup the bar stays visible while the vehicle waits. After it, the bar
            // is reset and hidden on every stay step.
            if (!once)
            {
                Parking.SetActive(true);
            }
            else
            {
                Parking.GetComponent<Image>().fillAmount = 0f;
                Parking.SetActive(false);
            }

        }

    }

    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag.Equals("TukTuk"))
        {
            // Leaving early throws away the progress, so the wait starts again from zero on
            // return.
            Parking.GetComponent<Image>().fillAmount = 0f;
            Parking.SetActive(false);
        }
    }

    public void ResumeCar()
    {
        GameManagerHandler.textGo.SetActive(true);
        StartCoroutine(GameManagerHandler.GoDialogue());

        GameManagerHandler.newJeep.transform.GetChild(9).gameObject.SetActive(false);
        GameManagerHandler.newJeep.transform.GetChild(10).gameObject.SetActive(true);
        if (PlayerPrefs.GetInt("Level", 1) == 4)
        {
            GameManagerHandler.newJeep.transform.GetChild(11).gameObject.SetActive(true);
            GameManagerHandler.newJeep.transform.GetChild(12).gameObject.SetActive(true);
        }

        MainCamera.SetActive(true);
        GameManagerHandler.RbActive();
        activeDestination();
    }

    public void activeDestination()
    {
        destination.SetActive(true);
        pickupDot.SetActive(false);
    }

    void PickUpCop()
    {
        StopSound.Play();
        GameManagerHandler.newJeep.transform.GetChild(9).gameObject.SetActive(true);

        GameManagerHandler.RbDeactive();
        isMove = true;
        MainCamera.SetActive( false);

        // Turning off this collider stops the trigger from sending more stay callbacks once the
        // pickup has run.
        gameObject.GetComponent<BoxCollider>().enabled = false;

        for (int i = 0; i < Tourists.Count; i++)
        {
            Tourists[i].GetComponent<Animator>().enabled = true;
        }

        for (int i = 0; i < transform.childCount; i++)
        {
            transform.GetChild(i).gameObject.SetActive(false);
        }
        // Invoke finds ResumeCar by its name string, so renaming that method breaks the resume
        // without a compile error.
        Invoke("ResumeCar", 6f);

    }

    public void PlayAnimation()
    {

    }

}
