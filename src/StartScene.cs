/*
 * Runs the single-player intro and countdown. Outside the tutorial, Awake plays the intro camera
 * and idle animations when the NoStartBanner pref is 0. StartGame swaps to the in-game camera,
 * hides the start button, zeroes the score and starts a coroutine. The coroutine enables the
 * DestroyGO objects, positions the player, counts down with three beeps and a go sound, and
 * finally calls StartScript.StartGame2 on GameLogicGO.
 */
using System.Collections;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using UnityEngine.UI;

public class StartScene : MonoBehaviour 
{

	public Image StartCounterImage;
	public Sprite[] StartImages;
	public AudioClip BeepSound1;
	public AudioClip GoSound;

	public List<GameObject> AllAvaibleChars = new List<GameObject>();
	public GameObject PlayerGO;
	public GameObject MainCamGO;
	public GameObject[] DestroyGO;
    public GameObject GameLogicGO;
    public GameObject[] DestroyShadow;
    public bool TutorialBool;
    public GameObject IngameCamGO;

    void Awake () 
	{
        // Tutorial scenes skip the pref checks and the intro animations.
        if(!TutorialBool)
        {
            int GameMode = ObscuredPrefs.GetInt("GameMode");

            if(GameMode == 100)
            {

            }
            else
            {
            
            }

            int NoStartBanner = ObscuredPrefs.GetInt("NoStartBanner");

            if(NoStartBanner == 0)
            {
                MainCamGO.GetComponent<Animator>().Play("FirstCam");
                PlayerGO.GetComponent<Animator>().Play("StartIdle");
            }
            
        }
        
	}

	public void StartGame()
	{
		PlayerGO.GetComponent<Animator>().Play("StartAnimation");
		
        StartCoroutine(WaitAndPrint(1.0f));

        StartCounterImage.gameObject.SetActive(true);
        MainCamGO.SetActive(false);
        IngameCamGO.SetActive(true);
		IngameCamGO.GetComponent<Animator>().Play("MainCamAnimation");
		IngameCamGO.GetComponent<Animator>().enabled = true;

        GameLogicGO.GetComponent<StartScript>().ScoreInt = 0;
        GameLogicGO.GetComponent<StartScript>().StartBtnGO.SetActive(false);
    }

	private IEnumerator WaitAndPrint(float waitTime) 
	{
	    // Null entries in DestroyGO are skipped.
	    for(int Count = 0; Count < DestroyGO.Length; Count ++)
	    {
            if(DestroyGO[Count])
            {
                DestroyGO[Count].SetActive(true);
            }
	    }

	    yield return new WaitForSeconds(0.25f);

        int NoStartBanner = ObscuredPrefs.GetInt("NoStartBanner");
        // When the intro banner was skipped, the start animation is played once more here, after
        // the short delay.
        if(NoStartBanner == 1)
        {
            PlayerGO.GetComponent<Animator>().Play("StartAnimation");
        }
        

        GameLogicGO.GetComponent<StartScript>().PositionPlayer();

        StartCounterImage.sprite = StartImages[0];

        GetComponent<AudioSource>().PlayOneShot(BeepSound1,1.0f);

        // This step waits waitTime - 0.25 because 0.25 seconds already passed above. With waitTime
        // 1.0, each countdown step still lasts 1 second, and the game starts about 3 seconds after
        // StartGame.
        yield return new WaitForSeconds(waitTime - 0.25f);	

        StartCounterImage.sprite = StartImages[1];

        GetComponent<AudioSource>().PlayOneShot(BeepSound1,1.0f);

        yield return new WaitForSeconds(waitTime);	

        StartCounterImage.sprite = StartImages[2];

        GetComponent<AudioSource>().PlayOneShot(BeepSound1,1.0f);

        PlayerGO.GetComponent<Animator>().SetBool("StartBool", true);

        yield return new WaitForSeconds(waitTime);	

        GetComponent<AudioSource>().PlayOneShot(GoSound,1.0f);

        StartCounterImage.gameObject.SetActive(false);
        
        IngameCamGO.GetComponent<Animator>().enabled = false;

        GameLogicGO.GetComponent<StartScript>().StartGame2();
        
        
	}
	
	
}
