/*
 * Pauses this car's SWS splineMove while an object tagged "TukTuk" is inside its trigger, pausing
 * again on every stay step, and resumes it on exit. Each entering object's tag is logged.
 */
using UnityEngine;


public class trafficcarScript : MonoBehaviour
{
    void OnTriggerEnter(Collider col)
    {
        // Logs the tag of every entering collider, not just vehicles, which helps show what is
        // hitting the trigger.
        Debug.Log(">>>>>>>>>>."+col.gameObject.tag+"<<<<<<<<<<<<");
        if (col.gameObject.tag == "TukTuk")
        {
            gameObject.GetComponent<SWS.splineMove>().Pause();
            
 


        }

    }

    void OnTriggerStay(Collider col)
    {

        if (col.gameObject.tag == "TukTuk")
        {
            gameObject.GetComponent<SWS.splineMove>().Pause();
            



        }

    }

    void OnTriggerExit(Collider col)
    {

        if (col.gameObject.tag == "TukTuk")

        {
            // Resume continues from the point where the spline was paused.
            gameObject.GetComponent<SWS.splineMove>().Resume();
            
        }
    }
}
