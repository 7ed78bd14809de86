/*
 * When a "TukTuk" enters, it activates traffic and, if trafficOff is assigned, deactivates it;
 * leaving does nothing.
 */
using UnityEngine;



public class TrafficScript : MonoBehaviour
{
    public GameObject traffic;
    public GameObject trafficOff;
    private void OnTriggerEnter(Collider other)
    {
        if(other.gameObject.tag.Equals("TukTuk"))
        {
            traffic.SetActive(true);
            if(trafficOff != null)
            {
                trafficOff.SetActive(false);
            }
        }
    }
}
