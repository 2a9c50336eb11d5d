/*
 * Places a group of defenders relative to the ball and chooses how many of them, plus an optional
 * attacker, are shown, based on DefenderLevelInt. Start records each defender's local position and
 * the group's start position and hides everyone. RecalcDefenders rebuilds the layout from those
 * records on each call, so Start must have run first.
 */
using UnityEngine;
using System.Collections.Generic;

public class AllDefenders : MonoBehaviour {

	public List<GameObject> AllDefendersList = new List<GameObject>();
	public List<GameObject> AllDefendersAttack = new List<GameObject>();
	public List<Vector3> AllDefendersListPositions = new List<Vector3>();
	public GameObject AllDefGO;
	public Vector3 StartPosAllDef;
	public GameObject BallGO;
	public float MaxDistance = 10;
	public bool TutorialBool;
	public int DefenderLevelInt;
	private int NewRnd;
	private int NewRnd1;
	private int NewRnd2;
	private int NewRnd3;
	public GameObject GoalPosGO;
	// Use this for initialization
	void Start () {
		for(int s=0; s< AllDefendersList.Count; s++)
		{
			// Random.Range with integers excludes the upper bound, so each defender gets an idle
			// variant of 0, 1 or 2.
			int RndIdle = Random.Range(0,3);
			AllDefendersList[s].GetComponent<Animator>().SetInteger("Idle", RndIdle);
		}
	
		for(int i=0;i< AllDefendersList.Count; i++)
		{
			AllDefendersListPositions.Add(AllDefendersList[i].transform.localPosition);
			AllDefendersList[i].SetActive(false);
		}

		for(int i=0;i< AllDefendersAttack.Count; i++){
			AllDefendersAttack[i].SetActive(false);
		}
		StartPosAllDef = AllDefGO.transform.localPosition;
		
	}
	
	/// <summary>
	/// Recalculate the defenders position and active state.
	/// </summary>
	public void RecalcDefenders()
	{

		if(!TutorialBool)
		{
			float dis2 = Vector3.Distance(AllDefGO.transform.position, GoalPosGO.transform.position);
			float dis = Vector3.Distance(AllDefGO.transform.position, BallGO.transform.position);
			// Higher levels stand closer: level 0 gives 10 and level 3 gives 10 - 3/3.33 ≈ 9.1.
			// With the ball 15 units away at level 0, dis becomes 5 and the group shifts 5 units
			// from its start toward the ball; a ball nearer than MaxDistance makes dis negative
			// and pushes the group back.
			MaxDistance = 10 -(DefenderLevelInt/3.33f);
			dis -= MaxDistance;
			// The ball is lifted to the group's height so the shift direction stays horizontal.
			Vector3 Dif = AllDefGO.transform.position - new Vector3(BallGO.transform.position.x,AllDefGO.transform.position.y,BallGO.transform.position.z);
			AllDefGO.transform.localPosition = StartPosAllDef - Dif.normalized * dis;
			for(int i=0;i< AllDefendersListPositions.Count; i++)
			{
				AllDefendersList[i].transform.localPosition = AllDefendersListPositions[i];
			}
			
			Vector3 TargetPos = new Vector3(BallGO.transform.position.x, AllDefGO.transform.position.y, BallGO.transform.position.z);
			AllDefGO.transform.LookAt(TargetPos);
			
			for(int j=0; j< AllDefendersList.Count; j++)
			{
				AllDefendersList[j].gameObject.SetActive(false);
			}
			// Indices 0 to 3 are drawn independently and may repeat, and a value not redrawn on
			// this call keeps its last value. Above level 8 all four slots are fixed, and the list
			// needs at least four defenders.
			if(DefenderLevelInt >=1 && DefenderLevelInt < 2)
			{
				NewRnd = Random.Range(0, 4);
			}
			
			if(DefenderLevelInt > 2 && DefenderLevelInt < 4)
			{
				NewRnd1 = Random.Range(0, 4);
			}
			
			if(DefenderLevelInt > 4 && DefenderLevelInt < 6)
			{
				NewRnd2 = Random.Range(0, 4);
			}
			
			if(DefenderLevelInt > 6 && DefenderLevelInt < 8)
			{
				NewRnd3 = Random.Range(0, 4);
			}
			if(DefenderLevelInt > 8)
			{
				NewRnd = 0;
				NewRnd1 = 1;
				NewRnd2 = 2;
				NewRnd3 = 3;
			}
			
			if(DefenderLevelInt>=1)
			{
				AllDefendersList[NewRnd].gameObject.SetActive(true);
			}
			
			if(DefenderLevelInt>=2)
			{
				AllDefendersList[NewRnd1].gameObject.SetActive(true);
			}
			
			if(DefenderLevelInt>=3)
			{
				AllDefendersList[NewRnd2].gameObject.SetActive(true);
			}
			
			if(DefenderLevelInt>=4)
			{
				AllDefendersList[NewRnd3].gameObject.SetActive(true);
			}
			for(int k=0; k< AllDefendersAttack.Count; k++)
			{
				AllDefendersAttack[k].SetActive(false);
			}
			
			if(DefenderLevelInt >=3)
			{
				int RndDefAttack = Random.Range(0, AllDefendersAttack.Count);
				AllDefendersAttack[RndDefAttack].SetActive(true);
				AllDefendersAttack[RndDefAttack].GetComponent<DefendersScript>().DefTimer = (float)DefenderLevelInt/4;
			}
		}
	}
	public void DefendersJump()
	{
		for(int s=0; s< AllDefendersList.Count; s++)
		{
			int RndIdle = Random.Range(0,3);
			AllDefendersList[s].GetComponent<Animator>().SetInteger("Idle", RndIdle);
		}
		for(int j=0; j< AllDefendersList.Count; j++)
		{
			AllDefendersList[j].GetComponent<Animator>().SetBool("JumpBool", true);
		}
	}
}
