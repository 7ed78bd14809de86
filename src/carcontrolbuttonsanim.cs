 /*
  * Animates car control buttons with iTween, each tween lasting 1 second. Each down method turns
  * the given object to a set angle on one axis, and the matching up method turns it back to 0. The
  * angles are x 45 for race, x 30 for brake, y 45 for left, y -45 for right and z -15 for the
  * handbrake, which also plays its sound. allbutton instead starts the object at z 90 and animates
  * it back to its current rotation.
  */
 using UnityEngine;


public class carcontrolbuttonsanim : MonoBehaviour
{
    public AudioSource HandBrakeSound;
	public void racedown(GameObject racebutton)
	{
		iTween.RotateTo(racebutton,iTween.Hash("x",45.0f	,"time",1.0f));
	}
	public void raceup(GameObject raceup)
	{
		iTween.RotateTo (raceup, iTween.Hash ("x", 0f, "time", 1.0f));
	}
	public void breakdown(GameObject racebutton)
	{
		iTween.RotateTo(racebutton,iTween.Hash("x",30f	,"time",1.0f));
	}
	public void breakup(GameObject raceup)
	{
		iTween.RotateTo (raceup, iTween.Hash ("x", 0f, "time", 1.0f));
	}

	public void leftbuttondown(GameObject leftbutton)
	{
		iTween.RotateTo (leftbutton, iTween.Hash ("y", 45f, "time", 1.0f));
	}
	public void leftbuttonup(GameObject leftbutton)
	{
		iTween.RotateTo (leftbutton, iTween.Hash ("y", 0f, "time", 1.0f));
	}

	public void rightbuttondown(GameObject rightbutton)
		{
		iTween.RotateTo (rightbutton, iTween.Hash ("y", -45f, "time", 1.0f));
		}
	public void rightbuttonup(GameObject rightbutton)
	{
		iTween.RotateTo (rightbutton, iTween.Hash ("y", 0f, "time", 1.0f));
	}
	public void handbrakedown(GameObject rightbutton)
	{
        HandBrakeSound.Play();
		iTween.RotateTo (rightbutton, iTween.Hash ("z", -15f, "time", 1.0f));
	}
	public void handbrakeup(GameObject rightbutton)
	{
		iTween.RotateTo (rightbutton, iTween.Hash ("z", 0f, "time", 1.0f));
	}
	public void allbutton(GameObject rightbutton)
	{
		// RotateFrom sets the given angle first and then tweens to the pose the object had when
		// called.
		iTween.RotateFrom (rightbutton, iTween.Hash ("z", 90f, "time", 1.0f));
	}
}
