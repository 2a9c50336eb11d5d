using UnityEngine;

/// <summary>
/// A bonus target in the goal. The ball (layer 10) hitting it marks the corner hit in the
/// tutorial; otherwise it gives the bonus points and bonus time.
/// </summary>
public class ExtraBonus : MonoBehaviour {

	public bool TutorialBool;
	public StartScript StartScript_Script;

	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.layer == 10)
		{
			if (TutorialBool)
			{
				StartScript_Script.CornerHittedBool = true;
			}
			else
			{
				StartScript_Script.ExtraScoreFunc();
				StartScript_Script.ExtraTimeFunc();
			}
		}
	}
}
