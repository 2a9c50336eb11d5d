using UnityEngine;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;

/// <summary>
/// Adds the player's, the kit's and the ball's accuracy and power, shows both totals and saves the
/// power total as "TotalPOWER" for the shot.
/// </summary>
public class TotalStatsWindow : MonoBehaviour {

	public Text AccuracyText;
	public Text PowerText;

	public void CalcIt()
	{
		int TotalAccuracy = ObscuredPrefs.GetInt("PlayerAccuarcy") + ObscuredPrefs.GetInt("ClothBoostAccuracy") + ObscuredPrefs.GetInt("BallPrezission");
		int TotalPower = ObscuredPrefs.GetInt("PlayerPower") + ObscuredPrefs.GetInt("ClothBoostPower") + ObscuredPrefs.GetInt("BallSpeed");

		AccuracyText.text = TotalAccuracy.ToString();
		PowerText.text = TotalPower.ToString();
		ObscuredPrefs.SetInt("TotalPOWER", TotalPower);
	}
}
