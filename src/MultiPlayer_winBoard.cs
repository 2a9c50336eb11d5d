using UnityEngine;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;

/// <summary>
/// The online match's board. StartScript.StartWinboard hands it this player's score, shots and
/// hits; TotalScoreInt_Player22 is the opponent's total. StartWinBoard shows both totals and the
/// result as EndGameFunction_MultiPlayer judges it; a win counts in "MultiPlayerWins" and pays the
/// pot that addGold counts up, twice the entry fee.
/// </summary>
public class MultiPlayer_winBoard : MonoBehaviour {

	public int TotalScoreInt2;
	public int TotalShotsInt;
	public int HitShotsInt;
	public int TotalScoreInt_Player22;

	public Text ScoreText;
	public Text ScorePlayer2Text;
	public Text ShotsText;
	public Text HitsText;
	public Text ResultText;
	public GameObject GoldCountGO;

	public void StartWinBoard()
	{
		ScoreText.text = TotalScoreInt2.ToString();
		ScorePlayer2Text.text = TotalScoreInt_Player22.ToString();
		ShotsText.text = TotalShotsInt.ToString();
		HitsText.text = HitShotsInt.ToString();

		if (TotalScoreInt2 > TotalScoreInt_Player22)
		{
			ResultText.text = "YOU WIN";
			ObscuredPrefs.SetInt("MultiPlayerWins", ObscuredPrefs.GetInt("MultiPlayerWins") + 1);
			ObscuredPrefs.SetInt("Gold", ObscuredPrefs.GetInt("Gold") + 2 * ObscuredPrefs.GetInt("EntyFee"));
			GoldCountGO.SetActive(true);
		}
		else if (TotalScoreInt2 == TotalScoreInt_Player22)
		{
			ResultText.text = "DRAW";
		}
		else
		{
			ResultText.text = "YOU LOSE";
		}
	}
}
