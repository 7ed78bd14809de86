/*
 * When a Player-tagged collider enters, hides and disables this marker and passes its transform to
 * CheckPoint_Respawn.gcp.assignRespawnPoint.
 */
using UnityEngine;

public class GetCheckPoint : MonoBehaviour {
	
	
void OnTriggerEnter (Collider col)
	{
		if(col.CompareTag("Player"))
		{
			print("player entered in ");
			GetComponent<MeshRenderer>().enabled=false;
			GetComponent<BoxCollider>().enabled=false;
			CheckPoint_Respawn.gcp.assignRespawnPoint(this.transform);
		}
	}
}
