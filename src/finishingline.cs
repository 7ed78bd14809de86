using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Plays the finish effects in slow motion at timeScale 0.1, then returns to normal speed.
/// </summary>
public class finishingline : MonoBehaviour
{
    public GameManager gameManager;

    public GameObject Flames,FinishCamera1;
    void Start()
    {
        
    }

    void OnTriggerEnter(Collider other)
    {
        StartCoroutine("FinishingScene");

        // Every collider starts the finish scene, but only the Player completes the level here.
        // The coroutine then calls LevelComplete again, and that call restarts completion.
        if (other.gameObject.CompareTag("Player")){
            Debug.Log("fafa");
            gameManager.LevelComplete();
        }
    }

    IEnumerator FinishingScene()
    {
        
        gameManager.SoundEffectsForLevelComplete();
        Flames.SetActive(true);
        Time.timeScale = 0.1f;
        FinishCamera1.SetActive(true);
        yield return new WaitForSeconds(0.35f);
        Time.timeScale = 1f;
         gameManager.LevelComplete();
    }
}
