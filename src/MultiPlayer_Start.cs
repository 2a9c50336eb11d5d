using UnityEngine;

public class MultiPlayer_Start : MonoBehaviour {

	public void StartQuickmatch()
	{
	}
}
