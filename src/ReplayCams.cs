using UnityEngine;

/// <summary>
/// While FollowBool is set the camera follows the ball at FollowOffset, looking at it. ResetCam
/// puts it back where it started.
/// </summary>
public class ReplayCams : MonoBehaviour {

	public bool FollowBool;
	public GameObject BallGO;
	public Vector3 FollowOffset = new Vector3(0f, 1.5f, 4f);

	private Vector3 StartPos;
	private Quaternion StartRotation;

	void Awake ()
	{
		StartPos = transform.position;
		StartRotation = transform.rotation;
	}

	void LateUpdate ()
	{
		if (FollowBool)
		{
			transform.position = BallGO.transform.position + FollowOffset;
			transform.LookAt(BallGO.transform);
		}
	}

	public void ResetCam()
	{
		transform.position = StartPos;
		transform.rotation = StartRotation;
	}
}
