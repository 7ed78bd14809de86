/*
 * Runs a loading screen that grows a fill image once per second and then loads the scene whose
 * build index is saved under "Level". Once the fill passes 0.38, a single async load starts with
 * activation held back. After waiting 2.5 seconds, or 5 in LevelSelection, the bar is set to full
 * and the new scene may activate.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class runAnimation : MonoBehaviour
{
    public Image fillImage;
    private float speed = 5f;
    private bool canSwitchLevel = true;
    private AsyncOperation async; // When assigned, load is in progress.


    void Start()
    {
        if (!Application.loadedLevelName.Equals("LevelSelection"))
        {
            speed = 15;
        }

        // Calls fillIt every second after a 1 second delay, rather than every frame.
        InvokeRepeating("fillIt", 1, 1);
    }

    void fillIt()
    {
        // The step uses the current frame's deltaTime, so it is small per tick. Example: at 60 fps
        // with speed 15, each tick adds about 0.25 and crosses 0.38 on the second tick. With speed
        // 5 it takes about five ticks.
        fillImage.fillAmount = fillImage.fillAmount + Time.deltaTime * speed;

        if (fillImage.fillAmount > 0.38f && canSwitchLevel)
        {
            // Cleared before the load starts, so later ticks cannot start a second load.
            canSwitchLevel = false;
            switchLevel();
        }
    }

    void switchLevel()
    {
       
        print("switchLevel");
        StartCoroutine(LoadSelectedLevel());
    }

    IEnumerator LoadSelectedLevel()
    {
       
        // If "Level" was never saved, GetInt returns 0 and build index 0 is loaded.
        async = Application.LoadLevelAsync(PlayerPrefs.GetInt("Level"));
        async.allowSceneActivation = false;
        if (!Application.loadedLevelName.Equals("LevelSelection"))
        {

            yield return new WaitForSeconds(2.5f);
            fillImage.fillAmount = 1f;
            async.allowSceneActivation = true;

        }
        else
        {

            yield return new WaitForSeconds(5f);
            fillImage.fillAmount = 1f;
            async.allowSceneActivation = true;

        }


    }
}
