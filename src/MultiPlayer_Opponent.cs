using UnityEngine;

/// <summary>
/// On the Matchmaker's object. Player2_GO is the opponent's character in the match scene (the one
/// StartMultiPlayerGame chose), shown at the end.
/// </summary>
public class MultiPlayer_Opponent : MonoBehaviour {

	public GameObject Player2_GO;

	void Update ()
	{
		if (Player2_GO)
		{
			return;
		}
		foreach (StartMultiPlayerGame MatchStart in FindObjectsOfType<StartMultiPlayerGame>())
		{
			if (MatchStart.MatchMakerGO == gameObject && MatchStart.PlayerGO2)
			{
				Player2_GO = MatchStart.PlayerGO2;
			}
		}
	}
}
