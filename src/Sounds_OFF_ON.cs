/*
 * On Awake, a Sounds pref of 1 disables this object's AudioListener, and any other value enables
 * it.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;

public class Sounds_OFF_ON : MonoBehaviour 
{
	void Awake () 
	{
		

		if(ObscuredPrefs.GetInt("Sounds") == 1)
		{
			GetComponent<AudioListener>().enabled = false;
		}
		else
		{
			GetComponent<AudioListener>().enabled = true;
		}
	}
}
