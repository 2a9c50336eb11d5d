using UnityEngine;

/// <summary>
/// Every loss handler marks the championship as lost on each call. The prize gold is paid (CalcGold
/// takes a negative amount, so it adds) and texts are shown only while "CalcLooseOnce" is 1, and the
/// flag is then cleared, so repeated calls pay only once until the flag is set to 1 again.
/// </summary>
public class LostChampionChip : MonoBehaviour {
	public GameObject NoGroupText;
	public GameObject NoPriceText;
	public GameObject Stage1Text,Price1Text;
	public GameObject Stage2Text,Price2Text;
	public GameObject Stage3Text,Price3Text;
	public GameObject Stage4Text,Price4Text;
	public GameObject Stage5Text,Price5Text;
	public GameObject GoldGO;
	
	void Start() {
		}
	/// <summary>
	/// Records the loss and shows its texts without paying any gold.
	/// </summary>
	public void NoGroupPassed() {
		CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("YouLostChampionChip",1);
		if (CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("CalcLooseOnce")==1) {
			NoPriceText.SetActive(true);
			NoGroupText.SetActive(true);
			CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("CalcLooseOnce",0);
		}
	}
	public void Stage1() {
		CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("YouLostChampionChip",1);
		if (CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("CalcLooseOnce")==1) {
			// The prize doubles with each stage reached: 500, 1000, 2000 and 4000, then 6000 for
			// winning the final (Stage5).
			GoldGO.GetComponent<GlobalGoldScript>().CalcGold(-500);
			Price1Text.SetActive(true);
			Stage1Text.SetActive(true);
			Debug.Log("Lost Stage 1");
			CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("CalcLooseOnce",0);
		}
	}
	public void Stage2() {
		CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("YouLostChampionChip",1);
		if (CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("CalcLooseOnce")==1) {
			GoldGO.GetComponent<GlobalGoldScript>().CalcGold(-1000);
			Price2Text.SetActive(true);
			Stage2Text.SetActive(true);
			Debug.Log("Lost Stage 2");
			CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("CalcLooseOnce",0);
		}
	}
	public void Stage3() {
		CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("YouLostChampionChip",1);
		if (CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("CalcLooseOnce")==1) {
			GoldGO.GetComponent<GlobalGoldScript>().CalcGold(-2000);
			Price3Text.SetActive(true);
			Stage3Text.SetActive(true);
			Debug.Log("Lost Stage 3");
			CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("CalcLooseOnce",0);
		}
	}
	public void Stage4() {
		CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("YouLostChampionChip",1);
		if (CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("CalcLooseOnce")==1) {
			GoldGO.GetComponent<GlobalGoldScript>().CalcGold(-4000);
			Price4Text.SetActive(true);
			Stage4Text.SetActive(true);
			Debug.Log("Lost Stage Final");
			CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("CalcLooseOnce",0);
		}
	}
	public void Stage5() {
		CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("YouLostChampionChip",1);
		if (CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("CalcLooseOnce")==1) {
			GoldGO.GetComponent<GlobalGoldScript>().CalcGold(-6000);
			Price5Text.SetActive(true);
			Stage5Text.SetActive(true);
			Debug.Log("Won Final");
			CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("CalcLooseOnce",0);
			}
	}
}
