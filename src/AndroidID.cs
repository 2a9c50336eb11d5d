/*
 * Syncs saved game progress with a server, keyed by the Android device ID, unless
 * FullVersionNotSoFastBool is set. Awake reads the ID through JNI and turns the PlayerPrefStrings
 * keys into a key/value/ string. If no first upload is on record, FirstTime and Register insert
 * the record, set FirstTimeUpload and fetch the stored progress, which DownloadFunc writes back
 * into ObscuredPrefs. Later launches post the same string to the update script. With
 * FullVersionBool set, DownloadFunc also shows FullVersionGO and may grant full-version rewards.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using System;
using CodeStage.AntiCheat.ObscuredTypes;


public class AndroidID : MonoBehaviour
{
	public bool		FullVersionBool;
	public GameObject	FullVersionGO;
	/// <summary>
	/// Value of Settings.Secure android_id, read in Awake and sent as DeviceID with every request.
	/// </summary>
	private string			android_id;
	public bool		FullVersionNotSoFastBool;
	private string	PlayerProgress;
	private string	successLogin;
	private string	PlayerPrefsString;
	private string	PlayerPrefsValue;
	private string	successLogin1;
	int counter = 0; 
	private string vergleich;
	/// <summary>
	/// Pref keys whose ObscuredPrefs int values make up the uploaded progress, in list order.
	/// </summary>
	public List<string> PlayerPrefStrings = new List<string>();
	private string PlayerDLString = string.Empty;

	void Awake()
	{
		// When FullVersionNotSoFastBool is true, no ID is read and nothing is sent; every
		// coroutine checks the same flag.
		if( !FullVersionNotSoFastBool ) 
		{
			AndroidJavaClass clsUnity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			AndroidJavaObject objActivity = clsUnity.GetStatic<AndroidJavaObject>("currentActivity");
			AndroidJavaObject objResolver = objActivity.Call<AndroidJavaObject>("getContentResolver");
			
			AndroidJavaClass clsSecure = new AndroidJavaClass("android.provider.Settings$Secure");
			android_id = clsSecure.CallStatic<String>("getString", objResolver, "android_id");


			// FirstTimeUpload stays 0 until Register gets an error-free reply, so each launch
			// before that takes the insert path.
			if( ObscuredPrefs.GetInt("FirstTimeUpload") == 0 )
			{
				FirstTime();
			}
			else
			{
				for( int j = 0; j < PlayerPrefStrings.Count; j++ )
				{
					// Keys Gold and Skins holding 350 and 2 give Gold/350/Skins/2/; PlayerProgress
					// starts null, which C# concatenation treats as empty.
					PlayerProgress += PlayerPrefStrings[j] + "/" + ObscuredPrefs.GetInt(PlayerPrefStrings[j]) + "/";
				}
				
				Debug.Log("PlayerProgres: " + PlayerProgress);
				
				WWWForm form = new WWWForm();
				form.AddField("DeviceID", android_id);
				form.AddField("GameProgress", PlayerProgress);
				WWW w = new WWW("http://203.0.113.10/UpdateEF2016.php", form);
				StartCoroutine(UpdateFunc(w));
				
				Debug.Log("UpdateTable");
			}

		}
	}

	public void FirstTime()
	{
		if( !FullVersionNotSoFastBool )
		{
			for( int j = 0; j < PlayerPrefStrings.Count; j++ )
			{
				PlayerProgress += PlayerPrefStrings[j] + "/" + ObscuredPrefs.GetInt(PlayerPrefStrings[j]) + "/";
			}
			
			Debug.Log("PlayerProgres: " + PlayerProgress);
			
			WWWForm form = new WWWForm();
			form.AddField("DeviceID", android_id);
			form.AddField("GameProgress", PlayerProgress);
			WWW w = new WWW("http://203.0.113.10/InsertEF2016.php", form);
			StartCoroutine(Register(w));
		}
		
	}

	IEnumerator UpdateFunc(WWW w)
	{
		if( !FullVersionNotSoFastBool )
		{
			yield return w;
			if (w.error == null)
			{
			}
		}
	}

	IEnumerator Register(WWW w)
	{
		if( !FullVersionNotSoFastBool )
		{
			yield return w;
			if (w.error == null)
			{
				// Set only after an error-free insert, so a failed insert is tried again on the
				// next launch.
				ObscuredPrefs.SetInt("FirstTimeUpload", 1);
				string vergleich = w.text;

				Debug.Log(vergleich);
				if( w.isDone )
				{
					WWWForm form2 = new WWWForm();
					form2.AddField("DeviceID", android_id);
					WWW w2 = new WWW("http://203.0.113.10/DownloadEF2016.php", form2);
					StartCoroutine(DownloadFunc(w2));
					Debug.Log("Downloading");
				}
			}
		}
	}

	IEnumerator DownloadFunc(WWW w2)
	{
		if( !FullVersionNotSoFastBool )
		{
			yield return w2;
			if (w2.error == null)
			{
				PlayerDLString = w2.text;	
			}

			// For Gold/350/ the first slash stores key Gold. The second leaves Gold350 once
			// slashes are removed, and removing the key gives 350, which is saved; text that won't
			// parse saves 0. The counter and buffer then reset for the next pair. After a failed
			// request PlayerDLString is still empty, so nothing is written.
			for( int i = 0; i < PlayerDLString.Length;i++ )
			{
				successLogin1 = successLogin1 + PlayerDLString[i];
				
				if( PlayerDLString[i] == '/')
				{
					counter = counter + 1;
					if( counter == 1 )
					{
						PlayerPrefsString = successLogin1;
						PlayerPrefsString = PlayerPrefsString.Replace("/", string.Empty);
					}
					
					
					if( counter == 2 )
					{
						PlayerPrefsValue = successLogin1;
						PlayerPrefsValue = PlayerPrefsValue.Replace("/", string.Empty);
						PlayerPrefsValue = PlayerPrefsValue.Replace(PlayerPrefsString, string.Empty);


						int ValueInt = int.TryParse(PlayerPrefsValue, out ValueInt) ? ValueInt : 0;

						Debug.Log(PlayerPrefsString + " " + ValueInt);
						ObscuredPrefs.SetInt(PlayerPrefsString, ValueInt);
						counter = 0;
						successLogin1 = string.Empty;
					}
				}
				
				
			}

			// isDone is true after the yield even on failure; rewards of 200 gold, Cloth19Store
			// and NoCommercial are given only while ProVersionBool reads 0, then progress is
			// uploaded again.
			if( w2.isDone && FullVersionBool )
			{
				FullVersionGO.SetActive(true);


				int ProVersionInt = ObscuredPrefs.GetInt("ProVersionBool");

				if(  ProVersionInt == 0 )
				{
					int getGold = ObscuredPrefs.GetInt("Gold");
					getGold		+= 200;
					
					ObscuredPrefs.SetInt("Gold", getGold);
					ObscuredPrefs.SetInt("Cloth19Store", 1);
					ObscuredPrefs.SetInt("NoCommercial", 1);
					
					// Cleared because PlayerProgress still holds the earlier upload, which
					// appending would duplicate.
					PlayerProgress = string.Empty;
					
					for( int j = 0; j < PlayerPrefStrings.Count; j++ )
					{
						PlayerProgress += PlayerPrefStrings[j] + "/" + ObscuredPrefs.GetInt(PlayerPrefStrings[j]) + "/";
					}
					
					Debug.Log("PlayerProgres: " + PlayerProgress);
					
					WWWForm form = new WWWForm();
					form.AddField("DeviceID", android_id);
					form.AddField("GameProgress", PlayerProgress);
					WWW w = new WWW("http://203.0.113.10/UpdateEF2016.php", form);
					StartCoroutine(UpdateFunc(w));
					
					Debug.Log("UpdateTable");
					
				}
			}




		}

	}


}
