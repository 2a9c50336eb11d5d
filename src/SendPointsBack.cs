using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// On a points pop-up. When its clip ends, SendPoints brings the points to the round's score
/// text. A goal's points are already in StartScript.ScoreInt; the bonus pop-up (ExtraPointsBool)
/// adds its points there first. Points are cleared, so each pop-up counts once.
/// </summary>
public class SendPointsBack : MonoBehaviour {

	public int Points;
	public bool ExtraPointsBool;
	public StartScript StartScript_Script;
	public Text ScoreText;

	public void SendPoints()
	{
		if (ExtraPointsBool)
		{
			StartScript_Script.ScoreInt += Points;
		}
		Points = 0;
		ScoreText.text = StartScript_Script.ScoreInt.ToString();
	}
}
