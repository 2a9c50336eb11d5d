using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

/// <summary>
/// HaveBoolTrue tells whether the chosen ball ("YourCurrentBall") is owned: its "SuperBall" flag
/// is 1. The three free balls are owned from the start, as in the shop.
/// </summary>
public class SelectionBall : MonoBehaviour {

	public bool HaveBoolTrue;

	void Start ()
	{
		ObscuredPrefs.SetInt("SuperBall0", 1);
		ObscuredPrefs.SetInt("SuperBall1", 1);
		ObscuredPrefs.SetInt("SuperBall2", 1);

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
