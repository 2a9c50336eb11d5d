using UnityEngine;

/// <summary>
/// On the ball. Entering an active goal trigger scores the shot through StartScript.ScoreFunc;
/// HitCounterInt counts the hits of this shot and is cleared for each ball.
/// </summary>
public class HitScript : MonoBehaviour {

	public StartScript StartScript_Script;
	public int HitCounterInt;

	void OnTriggerEnter(Collider other)
	{
		for (int i = 0; i < StartScript_Script.AllGoalTriggers.Length; i++)
		{
			if (other.gameObject == StartScript_Script.AllGoalTriggers[i] && other.gameObject.activeInHierarchy)
			{
				HitCounterInt++;
				StartScript_Script.ScoreFunc();
				return;
			}
		}
	}
}
