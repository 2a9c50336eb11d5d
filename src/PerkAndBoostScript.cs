/*
 * Spends saved Perks and Boosts on the current team and shows the resulting multiplier. The team
 * prefab is loaded from Resources by a saved index, which comes from the YourCountry pref in
 * championship mode and from the Cloth pref otherwise. The multiplier is computed the same way in
 * each place: the team's saved per-flag perks, plus its ExtraMultiplier, plus UsedBoosts. A click
 * spends one unit from the global pool in ObscuredPrefs. It then refreshes the texts, plays a
 * sound and calls BlizzardFunc. Both click handlers end by asking TotalStatsS to recalculate.
 */
using UnityEngine;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;

public class PerkAndBoostScript : MonoBehaviour {

	public Text BoostText;
	public Text PerkText;

	public Text GloabalBoostText;
	public Text GloabalPerkText;

	int GameMode;

	public Image TeamImage;

	public Text CountryText;
	public Text MultiplierText;

	/// <summary>
	/// Chooses which pref holds the team index: YourCountry when true, Cloth when false.
	/// </summary>
	public bool ChampionShipBool;

	public PlayerSelection PlayerSelectionS;

	public TotalStatsWindow TotalStatsS;

	public BlizzardScriptUI BlizzardS;




	/// <summary>
	/// Shows the unspent global Perks and Boosts counts as "NX".
	/// </summary>
	void Start () {

		int Perks = ObscuredPrefs.GetInt("Perks");
		int Boosts = ObscuredPrefs.GetInt("Boosts");
		int UsedBoosts = ObscuredPrefs.GetInt("Boosts");

		BoostText.text =  Boosts.ToString () + "X";
		PerkText.text = Perks.ToString () + "X";
	
	}

	/// <summary>
	/// Fills the team flag, country name and multiplier for the team picked by ChampionShipBool;
	/// both branches differ only in which pref gives the prefab index.
	/// </summary>
	public void GetCurrentTeam () {

		if (!ChampionShipBool) {
		
			GameObject Team = Resources.Load ("Cloth/Item" + ObscuredPrefs.GetInt ("Cloth").ToString ()) as GameObject;

			TeamImage.sprite = Resources.Load ("EuroFlags/" + Team.GetComponent <ClothScript> ().FlagName + "1", typeof(Sprite)) as Sprite;

			CountryText.text = Team.GetComponent <ClothScript> ().FlagName;


			int Perks = ObscuredPrefs.GetInt ("Perks" + Team.GetComponent <ClothScript> ().FlagName);
		
			// For example, per-flag perks 3, ExtraMultiplier 2 and UsedBoosts 1 show as
			// "MULTIPLIER: X6".
			Perks += Team.GetComponent <ClothScript> ().ExtraMultiplier + ObscuredPrefs.GetInt ("UsedBoosts");

			MultiplierText.text = "MULTIPLIER: X" + Perks.ToString ();
		} else {



			GameObject Team = Resources.Load ("Cloth/Item" + ObscuredPrefs.GetInt ("YourCountry").ToString ()) as GameObject;

			TeamImage.sprite = Resources.Load ("EuroFlags/" + Team.GetComponent <ClothScript> ().FlagName + "1", typeof(Sprite)) as Sprite;

			CountryText.text = Team.GetComponent <ClothScript> ().FlagName;


			int Perks = ObscuredPrefs.GetInt ("Perks" + Team.GetComponent <ClothScript> ().FlagName);

			Perks += Team.GetComponent <ClothScript> ().ExtraMultiplier + ObscuredPrefs.GetInt ("UsedBoosts");

			MultiplierText.text = "MULTIPLIER: X" + Perks.ToString ();

		}



	}


	public void ClickOnPerks () {


		// This load serves only the cap check below; each branch reloads the same team before
		// writing.
		GameObject Team = Resources.Load ("Cloth/Item" + ObscuredPrefs.GetInt (ChampionShipBool ? "YourCountry" : "Cloth").ToString ()) as GameObject;

	

		int Perks = ObscuredPrefs.GetInt ("Perks" + Team.GetComponent <ClothScript> ().FlagName);

		Perks += Team.GetComponent <ClothScript> ().ExtraMultiplier ;

		// The cap leaves out UsedBoosts, so boosts never block perks. For example, per-flag perks
		// 8 plus ExtraMultiplier 2 gives 10, and the click then changes nothing except the CalcIt
		// call.
		if (Perks < 10 ) {

			if (!ChampionShipBool) {
		
				GameObject Team2 = Resources.Load ("Cloth/Item" + ObscuredPrefs.GetInt ("Cloth").ToString ()) as GameObject;


				int Perks2 = ObscuredPrefs.GetInt ("Perks" + Team2.GetComponent <ClothScript> ().FlagName);


				// The incremented value is only saved if the global pool has a perk left;
				// otherwise it is discarded.
				Perks2 += 1;



				// A perk can only be spent while the global Perks count is above zero, so the pool
				// never goes negative here.
				if (ObscuredPrefs.GetInt ("Perks") > 0) {

					ObscuredPrefs.SetInt ("Perks" + Team2.GetComponent<ClothScript> ().FlagName, Perks2);

					int Perks3 = ObscuredPrefs.GetInt ("Perks");

					Perks3 -= 1;

					ObscuredPrefs.SetInt ("Perks", Perks3);

					int Perks4 = ObscuredPrefs.GetInt ("Perks" + Team2.GetComponent <ClothScript> ().FlagName);

					// Reads back the value just saved, so the shown multiplier matches what is
					// stored.
					Perks4 += Team2.GetComponent <ClothScript> ().ExtraMultiplier + ObscuredPrefs.GetInt ("UsedBoosts");

					MultiplierText.text = "MULTIPLIER: X" + Perks4.ToString ();

					GetComponent<PlaySingleSound> ().PlaySound ();

					PerkText.text = "X" + ObscuredPrefs.GetInt ("Perks");

					GloabalPerkText.text = "X" + ObscuredPrefs.GetInt ("Perks");


					// Runs only after a successful spend, never on a blocked click.
					BlizzardS.BlizzardFunc ();

				}

			} else {



				GameObject Team2 = Resources.Load ("Cloth/Item" + ObscuredPrefs.GetInt ("YourCountry").ToString ()) as GameObject;


				int Perks2 = ObscuredPrefs.GetInt ("Perks" + Team2.GetComponent <ClothScript> ().FlagName);


				Perks2 += 1;



				if (ObscuredPrefs.GetInt ("Perks") > 0) {

					ObscuredPrefs.SetInt ("Perks" + Team2.GetComponent<ClothScript> ().FlagName, Perks2);

					int Perks3 = ObscuredPrefs.GetInt ("Perks");

					Perks3 -= 1;

					ObscuredPrefs.SetInt ("Perks", Perks3);

					int Perks4 = ObscuredPrefs.GetInt ("Perks" + Team2.GetComponent <ClothScript> ().FlagName);

					Perks4 += Team2.GetComponent <ClothScript> ().ExtraMultiplier + ObscuredPrefs.GetInt ("UsedBoosts");

					MultiplierText.text = "MULTIPLIER: X" + Perks4.ToString ();

					GetComponent<PlaySingleSound> ().PlaySound ();

					PerkText.text = "X" + ObscuredPrefs.GetInt ("Perks");

					GloabalPerkText.text = "X" + ObscuredPrefs.GetInt ("Perks");


					BlizzardS.BlizzardFunc ();

				}

		}





		}


		// Runs on every click, including blocked ones; the check lets this component work without
		// a stats window assigned.
		if (TotalStatsS) {

			TotalStatsS.CalcIt ();

		}

	}









	/// <summary>
	/// Spends one global Boost. A boost raises UsedBoosts, which has no cap and is not tied to any
	/// team, so it adds to every team's multiplier.
	/// </summary>
	public void ClickOnBoosts () {



		if (!ChampionShipBool) {

			GameObject Team = Resources.Load ("Cloth/Item" + ObscuredPrefs.GetInt ("Cloth").ToString ()) as GameObject;


			int UsedBoosts = ObscuredPrefs.GetInt ("UsedBoosts");

			// Like the perk path, the new count is only saved when a Boost is available.
			UsedBoosts += 1;





			if (ObscuredPrefs.GetInt ("Boosts") > 0) {


				ObscuredPrefs.SetInt ("UsedBoosts", UsedBoosts);


				int Boosts = ObscuredPrefs.GetInt ("Boosts");

				Boosts -= 1;



				ObscuredPrefs.SetInt ("Boosts", Boosts);


				int Perks4 = ObscuredPrefs.GetInt ("Perks" + Team.GetComponent <ClothScript> ().FlagName);

				// For example, per-flag perks 3, the new UsedBoosts 2 and ExtraMultiplier 1 give
				// X6.
				Perks4 += UsedBoosts ;
				Perks4 += Team.GetComponent <ClothScript> ().ExtraMultiplier;

				MultiplierText.text = "MULTIPLIER:X" + Perks4.ToString ();

				GetComponent<PlaySingleSound> ().PlaySound ();

				BoostText.text = "X" + ObscuredPrefs.GetInt ("Boosts").ToString ();

				GloabalBoostText.text = "X" + ObscuredPrefs.GetInt ("Boosts").ToString ();


				BlizzardS.BlizzardFunc ();

			}

		} else {







			GameObject Team = Resources.Load ("Cloth/Item" + ObscuredPrefs.GetInt ("YourCountry").ToString ()) as GameObject;


			int UsedBoosts = ObscuredPrefs.GetInt ("UsedBoosts");

			UsedBoosts += 1;





			if (ObscuredPrefs.GetInt ("Boosts") > 0) {


				ObscuredPrefs.SetInt ("UsedBoosts", UsedBoosts);


				int Boosts = ObscuredPrefs.GetInt ("Boosts");

				Boosts -= 1;



				ObscuredPrefs.SetInt ("Boosts", Boosts);


				int Perks4 = ObscuredPrefs.GetInt ("Perks" + Team.GetComponent <ClothScript> ().FlagName);

				Perks4 += UsedBoosts ;
				Perks4 += Team.GetComponent <ClothScript> ().ExtraMultiplier;

				MultiplierText.text = "MULTIPLIER: X" + Perks4.ToString ();

				GetComponent<PlaySingleSound> ().PlaySound ();

				BoostText.text = "X" + ObscuredPrefs.GetInt ("Boosts").ToString ();

				GloabalBoostText.text = "X" + ObscuredPrefs.GetInt ("Boosts").ToString ();


				BlizzardS.BlizzardFunc ();

			}

		}




		// Recalculates the totals whether or not a boost was spent.
		if (TotalStatsS) {

			TotalStatsS.CalcIt ();

		}

	}




}
