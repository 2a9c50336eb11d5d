using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

/// <summary>
/// HaveBoolTrue tells whether the chosen ball ("YourCurrentBall") is owned: its "SuperBall" flag
/// is 1.
/// </summary>
public class SelectionBall : MonoBehaviour {

	public bool HaveBoolTrue;

	void Start ()
	{
		CheckBall();
	}

	void Update ()
	{
		CheckBall();
	}

	void CheckBall()
	{
		HaveBoolTrue = ObscuredPrefs.GetInt("SuperBall" + ObscuredPrefs.GetInt("YourCurrentBall")) == 1;
	}
}
