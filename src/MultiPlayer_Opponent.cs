using UnityEngine;

public class MultiPlayer_Opponent : MonoBehaviour {

	public GameObject Player2_GO;
}
