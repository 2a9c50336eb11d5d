/*
 * Shows the saved global Perks count as "NX" once at start.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class PerkScript : MonoBehaviour {



	void Start () {
	
		int Perks = ObscuredPrefs.GetInt ("Perks");

		GetComponent<UnityEngine.UI.Text> ().text = Perks.ToString () + "X";
	}
	

	void Update () {
	
	}

}
