/*
 * Stops a spline-following traffic car while an object tagged "TukTuk" is inside its trigger, and
 * starts it again when that object leaves. Enter and stay both pause the SWS splineMove and stop
 * the Animation on children 1 to 4 of the first child, and stay repeats this on every physics
 * step. Exit resumes the spline and plays those same animations again.
 */
using UnityEngine;



public class TrafficMovementHandler : MonoBehaviour
{
	void Start ()
	{
	
	}
	
	void Update ()
	{
	
	}

    void OnTriggerEnter(Collider col){

        if (col.gameObject.tag == "TukTuk")
        {
            // Needs the first child to have at least five children, each of indexes 1 to 4
            // carrying an Animation component; child 0 is not touched.
            gameObject.GetComponent<SWS.splineMove>().Pause();
            gameObject.transform.GetChild(0).transform.GetChild(1).gameObject.GetComponent<Animation>().Stop();
            gameObject.transform.GetChild(0).transform.GetChild(2).gameObject.GetComponent<Animation>().Stop();
            gameObject.transform.GetChild(0).transform.GetChild(3).gameObject.GetComponent<Animation>().Stop();
            gameObject.transform.GetChild(0).transform.GetChild(4).gameObject.GetComponent<Animation>().Stop();

        }
     
    }

    void OnTriggerStay(Collider col){

        if (col.gameObject.tag == "TukTuk")
        {
            gameObject.GetComponent<SWS.splineMove>().Pause();
			gameObject.transform.GetChild(0).transform.GetChild(1).gameObject.GetComponent<Animation>().Stop();
			gameObject.transform.GetChild(0).transform.GetChild(2).gameObject.GetComponent<Animation>().Stop();
			gameObject.transform.GetChild(0).transform.GetChild(3).gameObject.GetComponent<Animation>().Stop();
			gameObject.transform.GetChild(0).transform.GetChild(4).gameObject.GetComponent<Animation>().Stop();

        }

    }

    void OnTriggerExit(Collider col){

        if (col.gameObject.tag == "TukTuk")

        {
            // Animation.Play with no argument plays each component's default clip.
            gameObject.GetComponent<SWS.splineMove>().Resume();
			gameObject.transform.GetChild(0).transform.GetChild(1).gameObject.GetComponent<Animation>().Play();
			gameObject.transform.GetChild(0).transform.GetChild(2).gameObject.GetComponent<Animation>().Play();
			gameObject.transform.GetChild(0).transform.GetChild(3).gameObject.GetComponent<Animation>().Play();
			gameObject.transform.GetChild(0).transform.GetChild(4).gameObject.GetComponent<Animation>().Play();

        }
    }
}
