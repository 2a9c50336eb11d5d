/*
 * Counts up an entry-fee gold reward shown in a text. ADDGOLD forwards to the addGold on
 * GoldTextGO, whose CalcGold adds a tenth of the stored EntyFee per call, updates the text and
 * plays a sound.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class addGold : MonoBehaviour
{

	public GameObject GoldTextGO;
	public bool StartCalcBool;


	private int EntyFeeGold; 
	private int TotalGOld;
	public int Counter;


	public void ADDGOLD()
	{
		GoldTextGO.GetComponent<addGold> ().CalcGold ();

	}

	void Start ()
	{
		if (StartCalcBool == true) 
		{

			EntyFeeGold = ObscuredPrefs.GetInt ("EntyFee");
			EntyFeeGold = EntyFeeGold / 10;

			if (EntyFeeGold < 1) {
				EntyFeeGold = 1;
			}




		}
	}



	public void CalcGold()
	{
		if (EntyFeeGold != 1) {

			Counter = Counter + 1;

			TotalGOld = TotalGOld + EntyFeeGold;


			// On the 19th call the total snaps to a round value: a fee of 30 adds 3 per call and
			// reaches 57, which becomes 50.
			if (TotalGOld >= 9 && TotalGOld < 20 && Counter == 19) {

				TotalGOld = 10;
			}

			if (TotalGOld > 20 && TotalGOld < 60 && Counter == 19) {

				TotalGOld = 50;
			}

			if (TotalGOld > 170 && TotalGOld < 300 && Counter == 19) {

				TotalGOld = 200;
			}

			if (TotalGOld > 400 &&  Counter == 19) {
			
				TotalGOld = 500;
			}

		} else {

			TotalGOld = 10;
		
		}

		GoldTextGO.GetComponent<UnityEngine.UI.Text> ().text = TotalGOld.ToString();

		GetComponent<PlaySingleSound> ().PlaySound ();


	}
}
