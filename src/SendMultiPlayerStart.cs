/*
 * Forwards a call to StartMultiPlayerGame on MainScripts to begin the multiplayer game.
 */
using UnityEngine;

public class SendMultiPlayerStart : MonoBehaviour {

	public GameObject MainScripts;

   public void	Send_MultiPlayer_Start()
	{
		MainScripts.GetComponent<StartMultiPlayerGame> ().Start_MultiPlayer_GameNow();
	}



}
