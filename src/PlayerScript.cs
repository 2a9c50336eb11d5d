using UnityEngine;

/// <summary>
/// On each player. StartShootAnimation starts the kick; the kick clip's event calls RealShoot,
/// which launches the ball through ShootScript.
/// </summary>
public class PlayerScript : MonoBehaviour {

	public ShootScript ShootScript_Script;

	public void StartShootAnimation()
	{
		GetComponent<Animator>().SetBool("ShootBool", true);
	}

	public void RealShoot()
	{
		ShootScript_Script.RealShoot();
	}
}
