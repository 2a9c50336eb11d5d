using UnityEngine;

public class IceTimeScript : MonoBehaviour {

	public void StartIceTime()
	{
	}
}
