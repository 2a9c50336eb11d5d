using UnityEngine;

public class MultiPlayer_Modes : MonoBehaviour {

	public void Game_Mode_Right()
	{
	}

	public void Game_Mode_Left()
	{
	}
}
