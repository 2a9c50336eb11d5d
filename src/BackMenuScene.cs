/*
 * Shows LoadingScreen and asynchronously loads the scene stored under LastMenuScene. MainMenu
 * loads instead when that name is the current scene or Tutorial, or when the current scene name is
 * empty.
 */
using UnityEngine;
using System.Collections;
using CodeStage.AntiCheat.ObscuredTypes;

public class BackMenuScene : MonoBehaviour 
{
	public GameObject LoadingScreen;
	AsyncOperation async1;

	IEnumerator StartLoading(string LevelName)
	{
		if(Application.loadedLevelName == LevelName || Application.loadedLevelName == string.Empty || "Tutorial" == LevelName)
			async1 = Application.LoadLevelAsync("MainMenu");
		else
			async1 = Application.LoadLevelAsync(LevelName);
		while (!async1.isDone)
		{
			Debug.Log(async1.progress);
			yield return async1;
		}
	}
	
	public void LoadLevelFunc()
	{
		LoadingScreen.SetActive(true);
		
		StartCoroutine("StartLoading", ObscuredPrefs.GetString("LastMenuScene"));
	}
}
