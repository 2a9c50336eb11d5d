using System;
using UnityEngine;
using GooglePlayGames;
using GooglePlayGames.BasicApi.Multiplayer;
using CodeStage.AntiCheat.ObscuredTypes;

/// <summary>
/// The game's real-time listener, kept across the scene load. When the room connects it sends this
/// player's character ("YourPlayer" and, with SpecialPlayerBool2, the special look) and takes the
/// opponent's (CharacterInt). During the match (GameStartedBool from "Go" until WasPlaying is
/// cleared at the end) the points of this round go to the opponent, and the opponent's points
/// arrive through AddPoints_Player2. The match scene is the one whose StartScript names this
/// object as its MatchMakerGO.
/// </summary>
public class Matchmaker : MonoBehaviour, RealTimeMultiplayerListener {

	public int CharacterInt;
	public bool GameStartedBool;
	public bool WasPlaying;
	public bool SpecialPlayerBool2;
	public int ClothIntSpecial;
	public int HairIntSpecial;
	public int HairColorIntSpecial;
	public int SkinIntSpecial;
	public int BodyNormalIntSpecial;
	public int GlassesIntSpecial;

	public bool OpponentSpecialBool;
	public int[] OpponentSpecialLook = new int[6];
	public bool OpponentLeftBool;
	public MultiPlayer_Start MultiPlayer_Start_Script;

	private int SentScoreInt;
	private StartScript MatchRoundS;

	const byte ChoiceMessage = 1;
	const byte PointsMessage = 2;

	void Awake ()
	{
		DontDestroyOnLoad(gameObject);
	}

	public void OnRoomSetupProgress(float percent)
	{
	}

	public void OnRoomConnected(bool success)
	{
		if (!success)
		{
			return;
		}
		WasPlaying = true;
		GameStartedBool = false;
		OpponentLeftBool = false;
		SentScoreInt = 0;

		byte[] Choice = { ChoiceMessage, (byte)ObscuredPrefs.GetInt("YourPlayer"), (byte)(SpecialPlayerBool2 ? 1 : 0),
			(byte)ClothIntSpecial, (byte)HairIntSpecial, (byte)HairColorIntSpecial, (byte)SkinIntSpecial, (byte)BodyNormalIntSpecial, (byte)GlassesIntSpecial };
		PlayGamesPlatform.Instance.RealTime.SendMessageToAll(true, Choice);

		MultiPlayer_Start_Script.RoomConnected();
	}

	public void OnLeftRoom()
	{
		WasPlaying = false;
	}

	public void OnParticipantLeft(Participant participant)
	{
	}

	public void OnPeersConnected(string[] participantIds)
	{
	}

	/// <summary>
	/// The opponent left: nothing more is sent, and the match plays on to its end with the points
	/// received so far.
	/// </summary>
	public void OnPeersDisconnected(string[] participantIds)
	{
		OpponentLeftBool = true;
	}

	public void OnRealTimeMessageReceived(bool isReliable, string senderId, byte[] data)
	{
		if (data[0] == ChoiceMessage)
		{
			CharacterInt = data[1];
			OpponentSpecialBool = data[2] == 1;
			for (int i = 0; i < OpponentSpecialLook.Length; i++)
			{
				OpponentSpecialLook[i] = data[3 + i];
			}
		}
		if (data[0] == PointsMessage)
		{
			StartScript Round = MatchRound();
			foreach (AddPoints_Player2 PointsS in FindObjectsOfType<AddPoints_Player2>())
			{
				if (Round && PointsS.GameLogicGO == Round.gameObject)
				{
					PointsS.Points = BitConverter.ToInt32(data, 1);
					PointsS.AddPoints2();
				}
			}
		}
	}

	StartScript MatchRound()
	{
		if (MatchRoundS)
		{
			return MatchRoundS;
		}
		foreach (StartScript Round in FindObjectsOfType<StartScript>())
		{
			if (Round.MatchMakerGO == gameObject)
			{
				MatchRoundS = Round;
				return Round;
			}
		}
		return null;
	}

	void Update ()
	{
		if (!GameStartedBool)
		{
			return;
		}
		StartScript Round = MatchRound();
		if (Round && Round.ScoreInt > SentScoreInt && !OpponentLeftBool)
		{
			byte[] Points = new byte[5];
			Points[0] = PointsMessage;
			BitConverter.GetBytes(Round.ScoreInt - SentScoreInt).CopyTo(Points, 1);
			SentScoreInt = Round.ScoreInt;
			PlayGamesPlatform.Instance.RealTime.SendMessageToAll(true, Points);
		}
		// The match is over: leave the room.
		if (!WasPlaying)
		{
			GameStartedBool = false;
			PlayGamesPlatform.Instance.RealTime.LeaveRoom();
		}
	}
}
