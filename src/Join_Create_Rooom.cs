/*
 * Handles Google Play Games real-time multiplayer for a quick match and reports room events
 * through ShowMPStatus, which only logs them. StartMatchMaking registers this object as the
 * listener, so the connection, peer and message callbacks below are invoked on it afterwards.
 * Setup progress and participant-left events are accepted and ignored.
 */
using UnityEngine;
using UnityEngine.UI;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.Multiplayer;
using CodeStage.AntiCheat.ObscuredTypes;

public class Join_Create_Rooom : RealTimeMultiplayerListener {
	
	/// <summary>
	/// Setting both minimum and maximum opponents to 1 limits every room to exactly two players.
	/// </summary>
	private const int MinOpponents = 1;       
	private const int MaxOpponents = 1;       
	private const int GameVariant = 0;        


	
	public void OnRoomConnected(bool success){
		

		if (success) {
			ShowMPStatus("We are connected to the room! I would probably start our game now.");

		} else {
			ShowMPStatus("Uh-oh. Encountered some error connecting to the room.");
		}
		
		
		

	}

	public void ShowMPStatus(string message) {
		Debug.Log(message);
	
	}


	public void StartMatchMaking(){

		PlayGamesPlatform.Instance.RealTime.CreateQuickGame(MinOpponents, MaxOpponents,GameVariant, this);
		
	}



	public void OnLeftRoom(){
		
		
		ShowMPStatus("Players Left the Room");
	}
	public void OnPeersConnected(string[] participantIds) {
		foreach (string participantId in participantIds) {
			
			ShowMPStatus("Player " + participantId + " has joined.");

		}
	}

	public void OnRoomSetupProgress(float percent)
	{
	}

	public void OnParticipantLeft(Participant participant)
	{
	}
	
	public void OnPeersDisconnected (string[] participantIds) {
		foreach (string participantId in participantIds) {

			ShowMPStatus("Player " + participantId + " has left.");
			
		}
	}

	/// <summary>
	/// Only the sender is logged; the payload bytes and reliability flag are never read.
	/// </summary>
	public void OnRealTimeMessageReceived(bool isReliable, string senderId, byte[] data)
	{
		ShowMPStatus("We have received some gameplay messages from participant ID:" + senderId);
	}
	
}
