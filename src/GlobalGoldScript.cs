using UnityEngine;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;

/// <summary>
/// The gold display. CalcGold takes the amount off the saved gold (a negative amount adds it) and
/// shows the new total.
/// </summary>
public class GlobalGoldScript : MonoBehaviour {

	public Text GoldText;

	void Start ()
	{
		GoldText.text = ObscuredPrefs.GetInt("Gold").ToString();
	}

	public void CalcGold(int amount)
	{
		int Gold = ObscuredPrefs.GetInt("Gold") - amount;
		ObscuredPrefs.SetInt("Gold", Gold);
		GoldText.text = Gold.ToString();
	}
}
