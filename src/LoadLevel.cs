/*
 * Handles menu actions that leave the current scene. GameMode validates and stores a chosen mode,
 * then hands off to LoadMenuScene. The loader methods show an optional loading screen, reset the
 * time scale and, when CommercialBool is set, show a full-screen video through MyBannerAds. They
 * then start StartLoading for the target scene. LoadLevelCheckBall chooses between Level1 and
 * Level2 from MultiPlayer_Selection.
 */
using UnityEngine;
using System.Collections;
using CodeStage.AntiCheat.ObscuredTypes;

public class LoadLevel : MonoBehaviour {


	public GameObject LoadingScreen;

	public GameObject LoadingCircle;
	public GameObject SelectionBallGO;
	public GameObject LockedGO;
	public GameObject PopUpGO;

	public bool Connected_Bool;
	public GameObject PleaseConnectGO;

	public bool CommercialBool;
	public GameObject CommercialGO;

	public GameObject SpecialPayerGO;

	public bool MultiPlayer_Selection;




	
	IEnumerator StartLoading(string LevelName)
	{
		AsyncOperation async = Application.LoadLevelAsync(LevelName);
		while(!async.isDone)
		{

			yield return async;
		}
	}

	
	/// <summary>
	/// Reads Gold and EntyFee and stores their difference back into Gold.
	/// </summary>
	public void MinusGoldIfPlaying(){
		
		int MyGold=ObscuredPrefs.GetInt("Gold");
		MyGold-=ObscuredPrefs.GetInt("EntyFee");
		
		ObscuredPrefs.SetInt("Gold",MyGold);
		
	}
	
	
	public void GameMode(int GameModeInt){

		// Mode 2 is refused when the GameModeSelection location is above 3; the player hears a
		// sound and sees PopUpGO instead.
		if (GameModeInt == 2 && GetComponent<GameModeSelection>().LocationInt>3) {
		

			GetComponent<PlaySingleSound> ().PlaySound ();

			
			PopUpGO.SetActive(true);
			
		} else {


			// An active LockedGO blocks the mode: only the sound plays, and nothing is stored or
			// loaded.
			if(!LockedGO.activeSelf){
			
				ObscuredPrefs.SetInt("GameMode",GameModeInt);
			
			

				// This goes through LoadMenuScene, so the time-scale reset and ad steps here are
				// skipped, and the current scene is saved as LastMenuScene.
				GetComponent<LoadMenuScene> ().LoadLevelFunc ("SelectionScene");
			

			}


			else{

				GetComponent<PlaySingleSound> ().PlaySound ();
			}
		}


		

		
	
	}
	

	public void MultiPlayer(string Level_Name){

		// When Connected_Bool is false, only PleaseConnectGO is shown and nothing loads.
		if (Connected_Bool==true){

			LoadLevelFunc(Level_Name);

		}
		else{


			PleaseConnectGO.SetActive(true);

		}

	
	}
	
	public void LoadLevelFunc (string LevelName) {
		if(LoadingScreen!=null){
			LoadingScreen.SetActive(true);

		}
		Time.timeScale = 1;

		


		// CommercialGO must be assigned whenever CommercialBool is true.
		if(CommercialBool==true){

			CommercialGO.GetComponent<MyBannerAds>().ShowFullScreenVideo();
		}

		
		StartCoroutine("StartLoading",LevelName);
		
	}


	public void LoadChampionChip () {
		if(LoadingScreen!=null){
			LoadingScreen.SetActive(true);
			
		}
		Time.timeScale = 1;
		

		
		
		
		if(CommercialBool==true){
			
			CommercialGO.GetComponent<MyBannerAds>().ShowFullScreenVideo();
		}

		// A StartedChampionChip value of 0 opens ChampionChipSelection; any other value goes
		// straight to Challange.
		if (ObscuredPrefs.GetInt ("StartedChampionChip") == 0) {
			StartCoroutine ("StartLoading", "ChampionChipSelection");

		} else {

			StartCoroutine ("StartLoading", "Challange");
		}
		
	}

	
	public void MainMenuBack () {
		if(LoadingScreen!=null){
			LoadingScreen.SetActive(true);
			
		}
		Time.timeScale = 1;
		
		
		
		
		
		if(CommercialBool==true){
			
			CommercialGO.GetComponent<MyBannerAds>().ShowFullScreenVideo();
		}
		
		
		StartCoroutine("StartLoading","MainMenu");
		
	}
	
	public void LoadLevelCheckBall () {


		// block if not SpecialPayer

		if (SelectionBallGO.GetComponent<SelectionBall>().HaveBoolTrue&&SpecialPayerGO.activeSelf==false){

			GetComponent<ShowGameObject>().Show();

			if(MultiPlayer_Selection==false){

				LoadLevelFunc("Level1");


			}

			else{

				GetComponent<ShowGameObject>().Show();

				// Stores GameMode 100 for the Level2 path, the same value LoadMultiPlayerLevel
				// writes.
				ObscuredPrefs.SetInt("GameMode",100);

				LoadLevelFunc("Level2");

			}
		}

	}
	
}
