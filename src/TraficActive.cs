/*
 * When a "TukTuk" enters, Traffic2 is shown and Traffic1 hidden; both fields must be assigned, and
 * exit does nothing.
 */
using UnityEngine;



public class TraficActive : MonoBehaviour
{
	public GameObject Traffic2, Traffic1;
	void Start ()
	{
	
	}
	
	void Update ()
	{
	
	}

	void OnTriggerEnter(Collider col)
	{
		if (col.gameObject.tag == "TukTuk")
		{
			Traffic2.SetActive (true);
			Traffic1.SetActive (false);
		}
	}
}
