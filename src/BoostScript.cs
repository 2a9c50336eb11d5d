using UnityEngine;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;

public class BoostScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
		int Boosts = ObscuredPrefs.GetInt ("Boosts");
		// Read once at start, so later purchases need a reload to show.
		GetComponent<Text> ().text = Boosts.ToString() + "X";
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
