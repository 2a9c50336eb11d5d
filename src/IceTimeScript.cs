using UnityEngine;
using System.Collections;

/// <summary>
/// Ice time after a streak: ScoreFunc has stopped the clock; the ice effect shows for IceTimeF
/// seconds, then the clock runs again.
/// </summary>
public class IceTimeScript : MonoBehaviour {

	public StartScript StartScript_Script;
	public GameObject IceEffectGO;
	public float IceTimeF = 3f;

	public void StartIceTime()
	{
		StartCoroutine(IceTime());
	}

	IEnumerator IceTime()
	{
		IceEffectGO.SetActive(true);
		yield return new WaitForSeconds(IceTimeF);
		IceEffectGO.SetActive(false);
		StartScript_Script.StartBool = true;
		if (StartScript_Script.GetComponent<ChampionChipIngame>())
		{
			StartScript_Script.GetComponent<ChampionChipIngame>().StartBool = true;
		}
	}
}
