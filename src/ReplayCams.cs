using UnityEngine;

public class ReplayCams : MonoBehaviour {

	public bool FollowBool;

	public void ResetCam()
	{
	}
}
