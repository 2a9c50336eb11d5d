using UnityEngine;
using GooglePlayGames;

/// <summary>
/// On the menu's online object. StartQuickmatch asks the service for a quick game with one
/// opponent, with the Matchmaker as listener. When the room connects, the entry fee is taken and
/// the match scene loads.
/// </summary>
public class MultiPlayer_Start : MonoBehaviour {

	public GameObject MatchMakerGO;
	public GameObject LoadLevelGO;
	public string MultiPlayerLevelName = "Level1";

	public void StartQuickmatch()
	{
		Matchmaker MatchmakerS = MatchMakerGO.GetComponent<Matchmaker>();
		MatchmakerS.MultiPlayer_Start_Script = this;
		PlayGamesPlatform.Instance.RealTime.CreateQuickGame(1, 1, 0, MatchmakerS);
	}

	public void RoomConnected()
	{
		LoadLevelGO.GetComponent<LoadLevel>().MinusGoldIfPlaying();
		LoadLevelGO.GetComponent<LoadMultiPlayerLevel>().LoadLevelFunc(MultiPlayerLevelName);
	}
}
