using UnityEngine;

/// <summary>
/// Reads one swipe from the first touch (or the mouse). Releasing an upward swipe sets
/// SwipeHeight, moves the aim point across the goal by the sideways travel, starts the kick and
/// the ball timer, and switches this script off until StartNewBall turns it back on.
/// </summary>
public class MouseSwipe : MonoBehaviour {

	public float SwipeHeight;
	public bool ShootStartedBool;
	// The middle of the goal; a swipe across the whole screen width moves the aim AimWidth units
	// along its right axis.
	public GameObject AimCenterGO;
	public float AimWidth = 8f;
	public float MinSwipeLength = 30f;

	private bool SwipingBool;
	private Vector2 SwipeStartPos;

	void Update ()
	{
		if (Input.touchCount > 0)
		{
			Touch FirstTouch = Input.GetTouch(0);
			if (FirstTouch.phase == TouchPhase.Began)
			{
				SwipingBool = true;
				SwipeStartPos = FirstTouch.position;
			}
			if (FirstTouch.phase == TouchPhase.Ended && SwipingBool)
			{
				SwipingBool = false;
				SwipeReleased(FirstTouch.position - SwipeStartPos);
			}
		}
		else
		{
			if (Input.GetMouseButtonDown(0))
			{
				SwipingBool = true;
				SwipeStartPos = Input.mousePosition;
			}
			if (Input.GetMouseButtonUp(0) && SwipingBool)
			{
				SwipingBool = false;
				SwipeReleased((Vector2)Input.mousePosition - SwipeStartPos);
			}
		}
	}

	/// <summary>
	/// Only an upward swipe shoots; a short or downward one is ignored.
	/// </summary>
	void SwipeReleased(Vector2 SwipeVector)
	{
		if (SwipeVector.y < MinSwipeLength)
		{
			return;
		}

		SwipeHeight = Mathf.Clamp01(SwipeVector.y / Screen.height);

		ShootScript ShootScriptS = GetComponent<ShootScript>();
		GameObject AimGO = ShootScriptS.ProjecTileTarget.FinalTargetP;
		AimGO.transform.position = AimCenterGO.transform.position + AimCenterGO.transform.right * (SwipeVector.x / Screen.width * AimWidth);

		ShootScriptS.Shoot();
		ShootScriptS.StartTimerBool = true;
		enabled = false;
	}

	public void ResetMouseSwipe()
	{
		SwipingBool = false;
		SwipeHeight = 0f;
	}
}
