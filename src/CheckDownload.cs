/*
 * Shows a download banner on some launches and grants 1000 gold once, tracking progress in
 * ObscuredPrefs. GetReward moves from 0 to 1 when the download button is first clicked and to 2
 * once gold is paid. DoNotShowItAgainBro2 set to 1 stops the banner, and NotInstalledYet marks
 * that a request handler showed the banner.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;

public class CheckDownload : MonoBehaviour {

	string PlayerDLString;
	string android_id;
	public GameObject ShowDownloadBannerGO;
	public GameObject ShowRewardBannerGO;

	int ClickCounterInt;
	public Text DontShowItAgainText;
	public bool BannerBool;
	public GameObject ShowBorderGOSHOW;
	// Use this for initialization
	void Start () {
		CheckIt();
	}

	public void ShowBorderGO()
	{
		ShowBorderGOSHOW.SetActive(true);
	}
	public void DoNotShotItAgain()
	{
		// ClickCounterInt starts at 0 for each instance, so the first click always sets the
		// opt-out flag, whatever was stored before.
		if (ClickCounterInt%2==0) {
			ObscuredPrefs.SetInt("DoNotShowItAgainBro2", 1);
			DontShowItAgainText.text = "X";
		}else{
			DontShowItAgainText.text =string.Empty;
			ObscuredPrefs.SetInt("DoNotShowItAgainBro2", 0);
		}
		ClickCounterInt++;
	}
	public void CheckIt()
	{
		int DoNotShowItAgain = ObscuredPrefs.GetInt ("DoNotShowItAgainBro2");
		if (DoNotShowItAgain == 0) {
			int CheckItC = ObscuredPrefs.GetInt("CheckItCounter");
			CheckItC++;
			ObscuredPrefs.SetInt("CheckItCounter" , CheckItC);
			// The stored counter survives restarts, so the banner appears on the 4th, 8th, 12th
			// launch and so on.
			if(CheckItC%4 == 0)
			{
				ShowDownloadBannerGO.SetActive(true);
			}
		}
	}

	IEnumerator DelayReward()
	{
		// After 1.25 s the gold is paid, the banner is suppressed and GetReward becomes 2, so
		// neither this path nor the request handlers pay again.
		yield return new WaitForSeconds(1.25f);
		ShowRewardBannerGO.SetActive(true);
		int GetGold = ObscuredPrefs.GetInt("Gold");
		GetGold += 1000;
		ObscuredPrefs.SetInt("Gold", GetGold);
		ObscuredPrefs.SetInt ("DoNotShowItAgainBro2", 1);
		ObscuredPrefs.SetInt("GetReward", 2);
	}
	public void ClickOnDownload()
	{
		// Only the first click starts the payout; later ones just open the store page.
		if (ObscuredPrefs.GetInt("GetReward") == 0) {
		StartCoroutine(DelayReward());
		ObscuredPrefs.SetInt("GetReward", 1);
		}
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.examplestudio.example_game");
	}
	IEnumerator DownloadFunc(WWW w1)
	{
		yield return w1;
		if (w1.error == null) {
			// On an error PlayerDLString keeps any earlier text, so the branch below may act on a
			// previous response.
			PlayerDLString = w1.text;
		}
		if(w1.isDone)
		{

			// A response matching DeviceIDExist pays out only if a handler showed the banner
			// earlier and the button was clicked without a payout yet. Any other response shows
			// the banner while nothing has been claimed.
			if(PlayerDLString == "DeviceIDExist")
			{
				int NotInstalledYet = ObscuredPrefs.GetInt("NotInstalledYet");
				if(NotInstalledYet == 1)
				{
					ObscuredPrefs.SetInt ("DoNotShowItAgainBro2", 1);
					int GetReward = ObscuredPrefs.GetInt("GetReward");
					if(GetReward == 1)
					{
						ShowRewardBannerGO.SetActive(true);
						int GetGold = ObscuredPrefs.GetInt("Gold");
						GetGold += 1000;
						ObscuredPrefs.SetInt("Gold", GetGold);
						ObscuredPrefs.SetInt ("DoNotShowItAgainBro2", 1);
						ObscuredPrefs.SetInt("GetReward" , 2);
						
					}
				}
				
				
				
			}else{
				int GetReward = ObscuredPrefs.GetInt("GetReward");
				if(GetReward == 0)
				{
					ShowDownloadBannerGO.SetActive(true);
					ObscuredPrefs.SetInt("NotInstalledYet", 1);
				}
			}


		}

	}
	/// <summary>
	/// Follows the same steps as DownloadFunc, with extra logging.
	/// </summary>
	IEnumerator DownloadFunc2(WWW w2)
	{
		yield return w2;
		print("DEVICE EXIST" + w2);
		if (w2.error == null) {
			PlayerDLString = w2.text;
		}
		if(w2.isDone)
		{

			if(PlayerDLString == "DeviceIDExist")
			{
				int NotInstalledYet = ObscuredPrefs.GetInt("NotInstalledYet");
				if(NotInstalledYet == 1)
				{
					print("GetReward " + ObscuredPrefs.GetInt("GetReward"));
					int GetReward = ObscuredPrefs.GetInt("GetReward");
					if(GetReward == 1)
					{
						ShowRewardBannerGO.SetActive(true);
						int GetGold = ObscuredPrefs.GetInt("Gold");
						GetGold += 1000;
						ObscuredPrefs.SetInt("Gold", GetGold);
						ObscuredPrefs.SetInt ("DoNotShowItAgainBro2", 1);
						ObscuredPrefs.SetInt("GetReward" , 2);
						
					}
				}
				
				
				
			}else{
				int GetReward = ObscuredPrefs.GetInt("GetReward");
				if(GetReward == 0)
				{
					ShowDownloadBannerGO.SetActive(true);
					ObscuredPrefs.SetInt("NotInstalledYet", 1);

				}
			}


		}
		
	}
}
