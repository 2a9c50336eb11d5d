using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// ObistclesLevel plus DifCounter picks the obstacle (level 1 is the first of ObsticlesGO);
/// CreateObsticle2 puts it halfway between ball and goal for this ball. Level 0 has none.
/// CreatedGO is the obstacle in play.
/// </summary>
public class ObsticlesScript : MonoBehaviour {

	public int ObistclesLevel;
	public int DifCounter;
	public GameObject CreatedGO;
	public List<GameObject> ObsticlesGO = new List<GameObject>();
	public GameObject BallGO;
	public GameObject GoalGO;

	public void CreateObsticle2()
	{
		if (CreatedGO)
		{
			CreatedGO.SetActive(false);
		}
		CreatedGO = null;

		int Level = Mathf.Min(ObistclesLevel + DifCounter, ObsticlesGO.Count);
		if (Level <= 0)
		{
			return;
		}

		CreatedGO = ObsticlesGO[Level - 1];
		Vector3 Between = (BallGO.transform.position + GoalGO.transform.position) / 2f;
		CreatedGO.transform.position = new Vector3(Between.x, CreatedGO.transform.position.y, Between.z);
		CreatedGO.transform.LookAt(new Vector3(BallGO.transform.position.x, CreatedGO.transform.position.y, BallGO.transform.position.z));
		CreatedGO.SetActive(true);
	}
}
