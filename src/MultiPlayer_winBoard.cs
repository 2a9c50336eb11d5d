using UnityEngine;

public class MultiPlayer_winBoard : MonoBehaviour {

	public int TotalScoreInt2;
	public int TotalShotsInt;
	public int HitShotsInt;
	public int TotalScoreInt_Player22;

	public void StartWinBoard()
	{
	}
}
