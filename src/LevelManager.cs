/*
 * Holds inspector references for level and vehicle selection panels, lock markers and a six-entry
 * price table; Start is empty, so the component does no setup of its own.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LevelManager : MonoBehaviour
{
	public GameObject rightButton,leftButton,unlockall;
	public GameObject[] Locks;
	public GameObject[] TukTukLocks;
	public GameObject TukTukSelection;
	public GameObject Loading;
	public AudioSource ButtonSound;
	public GameObject Group1,Group2,Group3;
	public GameObject NotEnoughCoins;
	int[] Price = new int[]{200,300,500,700,800,1000};

	bool isUnlockAll;

	public Text CoinsOnSelection;

	void Start () 
	{
	}
}
