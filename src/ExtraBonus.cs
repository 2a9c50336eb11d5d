using UnityEngine;

public class ExtraBonus : MonoBehaviour {

	public bool TutorialBool;
}
