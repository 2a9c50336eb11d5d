/*
 * Runs the two-player intro and countdown. StartFirstAnimation picks both characters, with indices
 * above 1 falling back to 0. It also sets up their shadows and plays the idle and camera intro,
 * and it sets the PlayerGO and getPlayer2Int values that Start_MultiPlayer_GameNow relies on.
 * Start_MultiPlayer_GameNow then hides the second player's models and shadow, swaps to the in-game
 * camera and starts a countdown coroutine. When the countdown ends, the coroutine plays the go
 * sound, marks the Matchmaker game as started and calls StartScript.StartGame2.
 */
using System.Collections;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using UnityEngine.UI;


public class StartMultiPlayerGame : MonoBehaviour 
{

	public Image StartCounterImage;
	public Sprite[] StartImages;
	public AudioClip BeepSound1;
	public AudioClip BeepSound2;
	public AudioClip BeepSound3;
	public AudioClip GoSound;

	public List<GameObject> AllAvaibleChars = new List<GameObject>();
	public List<GameObject> AllAvaibleChars_Player2 = new List<GameObject>();
	
	public GameObject PlayerGO;
	public GameObject PlayerGO2;
	public GameObject MatchMakerGO;

	public GameObject MainCamGO;
	public GameObject IngameCameraGO;
	public GameObject[] Player1Shadows;
	public GameObject[] Player2Shadows;
    public int getPlayer2Int;

    public GameObject Ingame_Border_GO;
	public void StartFirstAnimation()
	{
		int PlayerInt = ObscuredPrefs.GetInt("YourPlayer");

		if(PlayerInt > 1 )
		{
			PlayerInt = 0;
		}

		PlayerGO = AllAvaibleChars[PlayerInt];

         if(PlayerInt == 0)
		{	
			Player1Shadows[0].SetActive(true);
		}
		else
		{
		}

		getPlayer2Int = MatchMakerGO.GetComponent<Matchmaker>().CharacterInt;

		if(getPlayer2Int > 1 )
		{
			getPlayer2Int = 0;
		}

		// Shadow 0 belongs to character 0. For the other character that shadow is destroyed, which
		// is why Start_MultiPlayer_GameNow then touches only Player2Shadows[1].
		if(getPlayer2Int == 0)
		{
			Player2Shadows[0].SetActive(true);
		}
		else
		{
		    Destroy(Player2Shadows[0]);
		}

		PlayerGO2 = AllAvaibleChars_Player2[getPlayer2Int];

		MainCamGO.GetComponent<Animator>().Play("MultiPlayerStartCam");
		PlayerGO.GetComponent<Animator>().Play("StartIdle");
		PlayerGO2.GetComponent<Animator>().Play("StartIdlePlayer2");
	}

    public void Start_MultiPlayer_GameNow()
    {
        Ingame_Border_GO.SetActive(true);

        for(int Count = 0;  Count < AllAvaibleChars_Player2.Count; Count ++)
        {
            AllAvaibleChars_Player2[Count].SetActive(false);
        }

         if(getPlayer2Int == 0)
		{	
			Player2Shadows[0].SetActive(false);
		}
		else
		{
			Player2Shadows[1].SetActive(false);
		}

    	PlayerGO.GetComponent<Animator>().Play("StartAnimation");
		
        StartCoroutine(WaitAndPrint(1.0f));

        StartCounterImage.gameObject.SetActive(true);
		MainCamGO.SetActive(false);
		IngameCameraGO.GetComponent<Animator>().Play("MainCamAnimation");
		IngameCameraGO.SetActive(true);
		IngameCameraGO.GetComponent<Animator>().enabled = true;

        // The score is zeroed on the StartScript attached to this same object before the countdown
        // finishes.
        GetComponent<StartScript>().ScoreInt = 0;
    }

	/// <summary>
	/// With waitTime 1.0 the sequence lasts about 3 seconds. Images 0, 1 and 2 appear at 0, 1 and 2
	/// seconds, StartBool is set with the third, and the game begins at 3 seconds.
	/// </summary>
	private IEnumerator WaitAndPrint(float waitTime) 
	{
			StartCounterImage.sprite = StartImages[0];

			GetComponent<AudioSource>().PlayOneShot(BeepSound1,1.0f);

			yield return new WaitForSeconds(waitTime);	

			StartCounterImage.sprite = StartImages[1];

			GetComponent<AudioSource>().PlayOneShot(BeepSound2,1.0f);

			yield return new WaitForSeconds(waitTime);	

			StartCounterImage.sprite = StartImages[2];

			GetComponent<AudioSource>().PlayOneShot(BeepSound3,1.0f);

			PlayerGO.GetComponent<Animator>().SetBool("StartBool", true);

			yield return new WaitForSeconds(waitTime);	

			GetComponent<AudioSource>().PlayOneShot(GoSound,1.0f);

			StartCounterImage.gameObject.SetActive(false);
			
			IngameCameraGO.GetComponent<Animator>().enabled = false;

			MatchMakerGO.GetComponent<Matchmaker>().GameStartedBool = true;
			GetComponent<StartScript>().StartGame2();
			
	}
	
	
}
