/*
 * Holds a traffic car on its spline while an object tagged "TukTuk" is in front of it, inside its
 * trigger. Enter and stay pause the SWS splineMove, stop the Animation on children 0 to 3 of the
 * first child and print a message. Exit resumes the spline and plays those animations. Unlike the
 * similar handler that uses children 1 to 4, this one starts at index 0.
 */
using UnityEngine;



public class TraficMoveCarHandler : MonoBehaviour
{
	void OnTriggerEnter(Collider col){

		if (col.gameObject.tag == "TukTuk")
		{
			gameObject.GetComponent<SWS.splineMove>().Pause();
            print("There is something in front of the Car pause!");
            // Needs the first child to have at least four children, each with an Animation
            // component.
            gameObject.transform.GetChild(0).transform.GetChild(0).gameObject.GetComponent<Animation>().Stop();
            gameObject.transform.GetChild(0).transform.GetChild(1).gameObject.GetComponent<Animation>().Stop();
            gameObject.transform.GetChild(0).transform.GetChild(2).gameObject.GetComponent<Animation>().Stop();
            gameObject.transform.GetChild(0).transform.GetChild(3).gameObject.GetComponent<Animation>().Stop();


        }
    }
	
	/// <summary>
	/// Pauses again on every physics step while the vehicle is inside, so the car stays stopped for
	/// as long as they overlap.
	/// </summary>
	void OnTriggerStay(Collider col){
		
		if (col.gameObject.tag == "TukTuk")
		{
			gameObject.GetComponent<SWS.splineMove>().Pause();
			print("There is something in front of the Car!");
            gameObject.transform.GetChild(0).transform.GetChild(0).gameObject.GetComponent<Animation>().Stop();
            gameObject.transform.GetChild(0).transform.GetChild(1).gameObject.GetComponent<Animation>().Stop();
            gameObject.transform.GetChild(0).transform.GetChild(2).gameObject.GetComponent<Animation>().Stop();
            gameObject.transform.GetChild(0).transform.GetChild(3).gameObject.GetComponent<Animation>().Stop();



        }
		
  	}
	
	void OnTriggerExit(Collider col){
		
		if (col.gameObject.tag == "TukTuk")
			
		{
			// Resumes from the point where the spline was paused, then plays each component's
			// default clip.
			gameObject.GetComponent<SWS.splineMove>().Resume();
			 gameObject.transform.GetChild(0).transform.GetChild(0).gameObject.GetComponent<Animation>().Play();
            gameObject.transform.GetChild(0).transform.GetChild(1).gameObject.GetComponent<Animation>().Play();
            gameObject.transform.GetChild(0).transform.GetChild(2).gameObject.GetComponent<Animation>().Play();
            gameObject.transform.GetChild(0).transform.GetChild(3).gameObject.GetComponent<Animation>().Play();
            print("There is Nothing in front of the Car!");

        }
    }
}
