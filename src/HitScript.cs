using UnityEngine;

public class HitScript : MonoBehaviour {

	public int HitCounterInt;
}
