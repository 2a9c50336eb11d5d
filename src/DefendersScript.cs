/*
 * Drives a defender's animator through a wait, a tackle and an attack on the player.
 * StartAttacking zeroes its local position, clears the tackle and attack flags and arms a timer
 * that Update advances. Once the timer passes the delay the tackle starts, and the attack follows
 * once PlayerGO is within 2.75 units. ResetAttacking returns the defender to its local origin and
 * idle state.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class DefendersScript : MonoBehaviour {
	public bool AttackerBool;
	public bool StartAttackingBool;
	public Animator ThisAnim;
	public int DefendersStrength;
	public float DefTimer;
	public GameObject DefenderPos;
	public Vector3 StartPositionOfDefender;
	public float DefenseF;
	public GameObject PlayerGO;
	float timerf;
	void Start () {
	StartPositionOfDefender = Vector3.zero;
		DefendersStrength = ObscuredPrefs.GetInt("DefendersStrength");
		// This is integer division, so a stored strength of 25 sets Defense to 2.
		GetComponent<Animator>().SetFloat("Defense", DefendersStrength/10);
	}
	
	// Update is called once per frame
	void Update () {
		if(StartAttackingBool == true)
		{
			timerf += Time.deltaTime;
			if(timerf > 0.02f)
			{
				// LookAtScript stops turning the defender about 0.02 seconds into the wait.
				GetComponent<LookAtScript>().enabled = false;
			}
			// With a DefTimer of 0.5, the tackle begins after 2 seconds.
			if(timerf > 2.5f - DefTimer)
			{
			ThisAnim.SetBool("TackleBool", true);
			AttackerBool = true;
			StartAttackingBool = false;
			timerf = 0;
			}
		}
		if(AttackerBool == true)
		{
			float gotodistance = Vector3.Distance(transform.position, PlayerGO.transform.position);
			if(gotodistance < 2.75f)
			{
				ThisAnim.SetBool("TackleBool", false);
				ThisAnim.SetBool("AttackBool", true);
			}
		}
	}

	public void ResetAttacking()
	{
		AttackerBool = false;
		ThisAnim.Play("mixamo.com");
		ThisAnim.SetBool("TackleBool", false);
		ThisAnim.SetBool("AttackBool", false);
		transform.localPosition = Vector3.zero;
		GetComponent<LookAtScript>().enabled = true;
	}

	public void StartArms()
	{
		ThisAnim.SetBool("ArmsUpBool", true);
	}
		public void EndArms()
	{
		ThisAnim.SetBool("ArmsUpBool", false);
	}
		public void StartAttacking()
	{
		StartAttackingBool = true;
		transform.localPosition = Vector3.zero;
		ThisAnim.SetBool("TackleBool", false);
		ThisAnim.SetBool("AttackBool", false);
		GetComponent<LookAtScript>().enabled = true;
	}
		public void EndJumpBool()
	{
		ThisAnim.SetBool("JumpBool", false);
	}
}
