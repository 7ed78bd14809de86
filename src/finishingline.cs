/*
 * Plays the finish sequence when the Player crosses this trigger. It starts the completion sounds,
 * shows flames and a finish camera in slow motion, then restores time and completes the level.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class finishingline : MonoBehaviour
{
    public GameManager gameManager;

    public GameObject Flames,FinishCamera1;
    void Start()
    {
        
    }

    void OnTriggerEnter(Collider other)
    {
        // Only the Player starts the finish scene, which completes the level once at its end.
        if (other.gameObject.CompareTag("Player")){
            Debug.Log("fafa");
            StartCoroutine("FinishingScene");
        }
    }

    IEnumerator FinishingScene()
    {
        
        gameManager.SoundEffectsForLevelComplete();
        Flames.SetActive(true);
        // At a time scale of 0.1, the 0.35-second wait below takes about 3.5 real seconds of slow
        // motion.
        Time.timeScale = 0.1f;
        FinishCamera1.SetActive(true);
        yield return new WaitForSeconds(0.35f);
        Time.timeScale = 1f;
         gameManager.LevelComplete();
    }
}
