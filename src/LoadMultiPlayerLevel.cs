/*
 * Starts an asynchronous scene load behind an optional loading screen, resets the time scale and
 * sets GameMode to 100.
 */
using UnityEngine;
using System.Collections;
using CodeStage.AntiCheat.ObscuredTypes;

public class LoadMultiPlayerLevel : MonoBehaviour {

	public GameObject LoadingScreen;

	public void LoadLevelFunc (string LevelName) {
		if(LoadingScreen!=null){
			LoadingScreen.SetActive(true);
			
		}
		Time.timeScale = 1;
		
		
		StartCoroutine("StartLoading",LevelName);

		// This runs after the coroutine starts but in the same frame, so the value is stored
		// before the new scene loads.
		ObscuredPrefs.SetInt ("GameMode", 100);
		
	}
	
	
	
	IEnumerator StartLoading(string LevelName)
	{
		AsyncOperation async = Application.LoadLevelAsync(LevelName);
		while(!async.isDone)
		{
			Debug.Log(async.progress);
			yield return async;
		}
	}
}
