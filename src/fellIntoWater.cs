/*
 * Any collider entering this trigger, not only the player, fails the level through
 * GameManager.LevelFail_Water.
 */
using UnityEngine;

public class fellIntoWater : MonoBehaviour
{
    public GameManager gameManager;

    void OnTriggerEnter(Collider other) {
        gameManager.LevelFail_Water();
    }
}
