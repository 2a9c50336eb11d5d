using UnityEngine;

public class SendPointsBack : MonoBehaviour {

	public int Points;
}
