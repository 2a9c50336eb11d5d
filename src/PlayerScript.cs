using UnityEngine;

public class PlayerScript : MonoBehaviour {

	public void StartShootAnimation()
	{
	}
}
