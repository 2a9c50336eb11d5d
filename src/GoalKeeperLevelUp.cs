using UnityEngine;

public class GoalKeeperLevelUp : MonoBehaviour {

	public void LevelGoalKeeperUp2(int level)
	{
	}
}
