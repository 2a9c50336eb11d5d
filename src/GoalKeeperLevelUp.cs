using UnityEngine;

/// <summary>
/// Sets the keeper's strength for levels 1 to 10: the dive speed of its Animator grows by a tenth
/// per level.
/// </summary>
public class GoalKeeperLevelUp : MonoBehaviour {

	public GameObject GoalKeeperGO;
	public int GoalKeeperLevelInt;

	public void LevelGoalKeeperUp2(int level)
	{
		GoalKeeperLevelInt = Mathf.Clamp(level, 1, 10);
		GoalKeeperGO.GetComponent<Animator>().SetFloat("DiveSpeed", 1f + (GoalKeeperLevelInt - 1) * 0.1f);
	}
}
