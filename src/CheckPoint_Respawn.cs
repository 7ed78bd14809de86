using UnityEngine;

/// <summary>
/// Keeps the respawn point of the level: the last checkpoint touched, or the level's start until
/// one is. SPAWN_NOW puts the player's bus there and resets it.
/// </summary>
public class CheckPoint_Respawn : MonoBehaviour
{
    public static CheckPoint_Respawn gcp;
    public GameManager gameManager;
    Transform respawnPoint;

    void Awake()
    {
        gcp = this;
    }

    public void assignRespawnPoint(Transform point)
    {
        respawnPoint = point;
    }

    public void SPAWN_NOW()
    {
        Transform point = respawnPoint != null ? respawnPoint : gameManager.StartingPositions[PlayerPrefs.GetInt("Level", 1) - 1];
        gameManager.newJeep.transform.position = point.position;
        gameManager.newJeep.transform.rotation = point.rotation;
        gameManager.ReSpawnBus();
    }
}
