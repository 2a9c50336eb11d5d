/*
 * Wipes every stored ObscuredPrefs value, then seeds Gold with 100000.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class resetall : MonoBehaviour
{
	void Start ()
	{
	}

	public void ResetAll()
	{
		ObscuredPrefs.DeleteAll ();
		ObscuredPrefs.SetInt ("Gold", 100000);
	}
	
}
