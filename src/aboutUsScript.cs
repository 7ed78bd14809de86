/*
 * Backs the about dialogue. Each social, store or privacy button opens a fixed external page in
 * the system browser, and the cross and about buttons hide or show the dialogue.
 */
using UnityEngine;

public class aboutUsScript : MonoBehaviour 
{
	public GameObject[] otherDilogues;
	public GameObject aboutUsDialogue;

	// Use this for initialization
	void Start () 
	{	}

	public void facebookButtonClicked()
	{
		
		Application.OpenURL ("https://www.facebook.com/examplegamesstudio");

	}


	public void twitterButtonClicked()
	{

		Application.OpenURL ("https://twitter.com/examplegamesstudio");

	}

	public void gPlusButtonClicked()
	{

		Application.OpenURL ("https://plus.google.com/+ExampleGamesStudioChannel/posts");

	}


	public void youtubeButtonClicked()
	{

		Application.OpenURL ("https://www.youtube.com/user/examplegamesstudio");

	}

	public void moreButtonClicked()
	{

		Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Games+Studio");

	}

	public void privacyPolicyButtonClicked()
	{

		Application.OpenURL("http://www.examplegamesstudio.example/privacypolicy.html");

	}
	public void crossButtonClicked()
	{
		// Only aboutUsDialogue is toggled; the other dialogues are left as they are.
		aboutUsDialogue.SetActive (false);
	}

	public void aboutUsButtonClicked()
	{
		aboutUsDialogue.SetActive(true);
	}

}
