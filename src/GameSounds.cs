using UnityEngine;

public class GameSounds : MonoBehaviour {

	public void PlayEndSoundF()
	{
	}
}
