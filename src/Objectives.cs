/*
 * On start, shows the objective text for the saved 1-based Level, so level 3 shows
 * ObjectiveTexts[2]. Dismissing either the objective or the free-mode dialogue starts the level
 * through GameManager.StartLevel.
 */
using UnityEngine;
using UnityEngine.UI;

public class Objectives : MonoBehaviour
{
    public GameObject FreeModeDialogue;
    public GameObject ObjectiveDialogue;
    public Text ObjextiveText;
    public string[] ObjectiveTexts;
    public GameManager gameManager;

    
	void Start ()
    {
        ObjextiveText.text = ObjectiveTexts[PlayerPrefs.GetInt("Level", 1) - 1];
        ObjectiveDialogue.SetActive(true);
		
	}
	
	
	public void OkFreeModeDialogueClicked()
    {
        FreeModeDialogue.SetActive(false);
        gameManager.StartLevel();
    }

    public void ShowObjectiveDialogue()
    {
        ObjectiveDialogue.SetActive(true);
    }

    public void OkObjectiveClicked()
    {
        ObjectiveDialogue.SetActive(false);
        gameManager.StartLevel();
    }
}
