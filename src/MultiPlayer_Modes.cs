using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

/// <summary>
/// The online modes the menu pages through (0 to 3, as SwipeUI pages them). Each step saves the
/// chosen mode's entry fee as "EntyFee"; the winner of a match gets twice the fee.
/// </summary>
public class MultiPlayer_Modes : MonoBehaviour {

	public int ModeInt;
	public int[] EntryFees = { 5, 25, 100, 250 };

	void Start ()
	{
		ModeInt = 0;
		ObscuredPrefs.SetInt("EntyFee", EntryFees[ModeInt]);
	}

	public void Game_Mode_Right()
	{
		ModeInt = Mathf.Min(ModeInt + 1, EntryFees.Length - 1);
		ObscuredPrefs.SetInt("EntyFee", EntryFees[ModeInt]);
	}

	public void Game_Mode_Left()
	{
		ModeInt = Mathf.Max(ModeInt - 1, 0);
		ObscuredPrefs.SetInt("EntyFee", EntryFees[ModeInt]);
	}
}
