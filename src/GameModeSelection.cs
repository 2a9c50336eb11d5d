using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

/// <summary>
/// LocationInt is the stadium chosen, read from "LocationDesign".
/// </summary>
public class GameModeSelection : MonoBehaviour {

	public int LocationInt;

	void Start ()
	{
		LocationInt = ObscuredPrefs.GetInt("LocationDesign");
	}
}
