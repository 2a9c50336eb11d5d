using UnityEngine;

public class ObsticlesScript : MonoBehaviour {

	public int ObistclesLevel;
	public int DifCounter;
	public GameObject CreatedGO;

	public void CreateObsticle2()
	{
	}
}
