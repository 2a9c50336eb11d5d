/*
 * When "NoCommercial" and "OfflineMode" are both 0 and the network is unreachable at start, a
 * popup is shown for 2.5 seconds and then the MainMenu scene loads.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
public class CheckOnline : MonoBehaviour
{
    public GameObject LoadLevelGO;
    public GameObject NoInternetBorderGO;

    void Start()
    {
        if (CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("NoCommercial") == 0)
        {
            if (CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("OfflineMode") == 0)
            {
                if (Application.internetReachability == NetworkReachability.NotReachable)
                {
                StartCoroutine(StartNoConnectionPopup());
                }
            }
        }
    }

    /// <summary>
    /// Runs as a coroutine so the popup stays visible through the wait before the scene change.
    /// </summary>
    IEnumerator StartNoConnectionPopup()
    {
        NoInternetBorderGO.SetActive(true);
        yield return new WaitForSeconds(2.5f);
        NoInternetBorderGO.SetActive(false);
        LoadLevelGO.GetComponent<LoadLevel>().LoadLevelFunc("MainMenu");
    }
}
