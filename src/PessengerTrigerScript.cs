using UnityEngine;

public class PessengerTrigerScript : MonoBehaviour 
{
	public bool isPessenger;
	// Use this for initialization
	void Start () 
	{
		isPessenger = false;

	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// The flag is set once a collider tagged "Pessenger" enters; nothing shown here clears it
	/// afterwards.
	/// </summary>
	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag.Equals ("Pessenger")) 
		{
			isPessenger = true;
			Debug.Log (	"isPessenger"+isPessenger);
		}

	}
	}
