/*
 * Drives the character picker. It builds a ring of selectable characters, with the custom
 * character at index 0 and the special players after it, and steps through them and through the
 * owned cloths on each swipe. The choice is saved in ObscuredPrefs and the shared player mesh is
 * dressed to match. Start and both swipes end in Create_Your_Custom_Character or
 * CreateSpecialPlayer, which load textures from Resources by index, write the stat and boost
 * prefs, and set hair and glasses. ColorSwitchFunc fills HairColorSetup, so it must run before a
 * hair colour is applied. BuySpecialPlayer marks a player as owned and re-swipes to refresh the
 * view.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;


public class PlayerSelection : MonoBehaviour {

	public int NewPlayer_Int;
	/// <summary>
	/// Appended after the existing entries of AllAvaibleChars in Start, so their indices there are
	/// the values stored under "YourPlayer".
	/// </summary>
	public List<GameObject> SpecialPlayersL = new List<GameObject>();
	/// <summary>
	/// Every cloth item; an item's position in this list is the value stored under the "Cloth"
	/// pref.
	/// </summary>
	public List<GameObject> AllTeamsItems = new List<GameObject>();
	public Material[] Cloth_Material;
	public Material Player_Material;
	public bool InGameBool, MainMenuBool;

	/// <summary>
	/// Selection ring indexed by NewPlayer_Int. Outside the game, the transform of index 0 also
	/// receives a special player's height scale.
	/// </summary>
	public List<GameObject> AllAvaibleChars = new List<GameObject>();

	/// <summary>
	/// Scale of index 0 captured in Start; the base for resets and for height scaling.
	/// </summary>
	public Vector3 StartScale;
	public GameObject PlayerMesh, PlayerGO;

	public GameObject[] HairsList;
	public GameObject UnlockGO;
	/// <summary>
	/// Index into HairsList; 0 means no hair object is turned on.
	/// </summary>
	public int HairCounter;

	public GameObject GlasseMesh;
	public GameObject GlassesGO, GeneralPlayerGO;

	public bool MultiPlayerBool;
	public GameObject MatchMakerGO;

	/// <summary>
	/// The items of AllTeamsItems whose "&lt;ClothName&gt;Store" pref is 1, kept in the same order;
	/// ClothCounter indexes this list.
	/// </summary>
	public List<GameObject> AllAvaibleCloth = new List<GameObject>();
	/// <summary>
	/// Hair colour index, normally 0 to 14, read by ColorSwitchFunc.
	/// </summary>
	public int ColorSwitchInt;
	/// <summary>
	/// Written only by ColorSwitchFunc; keeps its previous value when the index is out of range.
	/// </summary>
	private Color HairColorSetup;
	public GameObject BuyBorderGO, Global_Gold_GO, NotEnoughGold_GO;

	public GameObject TotalStatsGO;
	public int ClothCounter;

	// Buy Border GO
	public Text NameText, SpecialPriceText, SpecialPlayerAccuracyText, PowerText;
	public int ShowCounterInt;

	// Use this for initialization
	void Start () {
		// for the shop to hide these two
		ObscuredPrefs.SetInt ("Cloth0Store", 1);
		ObscuredPrefs.SetInt ("Cloth0", 1);
		ObscuredPrefs.SetInt ("Cloth13Store", 1);
		ObscuredPrefs.SetInt ("Cloth15Store", 1);
		ObscuredPrefs.SetInt ("Cloth13", 1);
		ObscuredPrefs.SetInt ("Cloth15", 1);

		// Read before the special players are appended, so it is the scale of the first listed
		// character.
		StartScale = AllAvaibleChars [0].transform.localScale;

		for (int i = 0; i < SpecialPlayersL.Count; i++) {
			AllAvaibleChars.Add (SpecialPlayersL [i]);
		}

		// Keeps only items whose store flag is 1, including those forced on by the SetInt calls
		// above.
		for (int i = 0; i < AllTeamsItems.Count; i++) {

			if (ObscuredPrefs.GetInt (AllTeamsItems [i].GetComponent<ClothScript> ().ClothName + "Store") == 1) {
				AllAvaibleCloth.Add (AllTeamsItems [i]);
			}
		}

		// Position of the saved cloth within the filtered list; the swipes move from here.
		ClothCounter = AllAvaibleCloth.IndexOf (AllTeamsItems [ObscuredPrefs.GetInt ("Cloth")]);

		if (!MainMenuBool) {


			NewPlayer_Int = 0;



			// get which player was selected last in the menu
			int YourPlayerInt = ObscuredPrefs.GetInt ("YourPlayer");

			for (int i = 0; i < AllAvaibleChars.Count; i++) {
				AllAvaibleChars [i].SetActive (false);
			}



			// turn on the own default player on and do so after that the special player are on , if i went to one forword swipe
			AllAvaibleChars [YourPlayerInt].SetActive (true);
			// A special player is shown together with the index 0 object, the same pairing the
			// swipes use.
			if (YourPlayerInt > 0) {
				AllAvaibleChars [0].SetActive (true);
			}


			NewPlayer_Int = YourPlayerInt;

			if(NewPlayer_Int==0){
				Create_Your_Custom_Character ();
			}

			if (NewPlayer_Int > 0) {
				CreateSpecialPlayer ();
			}


		} else {

			// In the main menu only the index is restored; nothing is dressed or shown here.
			NewPlayer_Int = ObscuredPrefs.GetInt ("YourPlayer");

		}

		if (TotalStatsGO) {
			TotalStatsGO.GetComponent<TotalStatsWindow> ().CalcIt ();
			// Stepping left and then right returns both counters to their starting values (for
			// example player 2 → 1 → 2). Along the way it rebuilds the character, rewrites "Cloth"
			// and "YourPlayer", and shows the buy border if needed.
			SwipeLeft ();
			SwipeRight ();

		}

	}


	/// <summary>
	/// Dresses the shared mesh as the special player at NewPlayer_Int, so that entry must carry a
	/// SpecialPlayers component. Cloth boosts are zeroed, and accuracy and power come straight from
	/// the player.
	/// </summary>
	public void CreateSpecialPlayer () {



		// needs to be 0, player with plus are only special baseballs in playerselection and huds
		ObscuredPrefs.SetInt ("ClothBoostAccuracy", 0);
		ObscuredPrefs.SetInt ("ClothBoostPower", 0);

		// In multiplayer the special player's look indices are copied into the Matchmaker's
		// special fields.
		if (MultiPlayerBool) {

			MatchMakerGO.GetComponent<Matchmaker> ().SpecialPlayerBool2 = true;

			MatchMakerGO.GetComponent<Matchmaker> ().ClothIntSpecial = AllAvaibleChars [NewPlayer_Int].GetComponent<SpecialPlayers> ().ClothInt;

			MatchMakerGO.GetComponent<Matchmaker> ().HairIntSpecial = AllAvaibleChars [NewPlayer_Int].GetComponent<SpecialPlayers> ().HairInt;
			MatchMakerGO.GetComponent<Matchmaker> ().HairColorIntSpecial = AllAvaibleChars [NewPlayer_Int].GetComponent<SpecialPlayers> ().HairColorInt;

			MatchMakerGO.GetComponent<Matchmaker> ().SkinIntSpecial = AllAvaibleChars [NewPlayer_Int].GetComponent<SpecialPlayers> ().SkinInt;
			MatchMakerGO.GetComponent<Matchmaker> ().BodyNormalIntSpecial = AllAvaibleChars [NewPlayer_Int].GetComponent<SpecialPlayers> ().BodyNormalInt;

			MatchMakerGO.GetComponent<Matchmaker> ().GlassesIntSpecial = AllAvaibleChars [NewPlayer_Int].GetComponent<SpecialPlayers> ().GlassesInt;
		}

		// special scale
		if (!InGameBool) {
			// Only the y scale changes, by Height relative to 178. For example, a Height of 190
			// gives StartScale.y × 190/178 ≈ 1.067.
			AllAvaibleChars [0].transform.localScale = new Vector3 (StartScale.x,StartScale.y* AllAvaibleChars[NewPlayer_Int].GetComponent<SpecialPlayers>().Height/178f,StartScale.z);
		}

		if (InGameBool) {
			// In game, the general player object is scaled instead of index 0.
			GeneralPlayerGO.transform.localScale = new Vector3 (StartScale.x,StartScale.y* AllAvaibleChars[NewPlayer_Int].GetComponent<SpecialPlayers>().Height/178f,StartScale.z);
		}

		// set special skin
		Texture SkinTexture = Resources.Load ("Skins/Skin " + AllAvaibleChars [NewPlayer_Int].GetComponent<SpecialPlayers> ().SkinInt.ToString ()) as Texture;
		// Material 1 carries the body textures (skin, normal map, overlay) and material 0 the
		// cloth.
		PlayerMesh.GetComponent<Renderer> ().materials [1].SetTexture ("_DiffuseBase", SkinTexture);

		// set special bodynormal
		Texture BodyNormalTexture = Resources.Load ("Skins/BodyNormal" + AllAvaibleChars [NewPlayer_Int].GetComponent<SpecialPlayers> ().BodyNormalInt.ToString ()) as Texture;
		PlayerMesh.GetComponent<Renderer> ().materials [1].SetTexture ("_NormalMap", BodyNormalTexture);

		// set Tattoos
		Texture TattooTexture = Resources.Load ("Tattoos/Tattoo" + 0) as Texture;
		PlayerMesh.GetComponent<Renderer> ().materials [1].SetTexture ("_Overlay2", TattooTexture);

		// A LocationDesign above 7 replaces the tattoo overlay just set with the winter texture.
		if (ObscuredPrefs.GetInt ("LocationDesign") >7) {
			Texture AlwayEvenWhenLocked = Resources.Load ("Tattoos/Skin Winter") as Texture;
			PlayerMesh.GetComponent<Renderer>().materials[1].SetTexture("_Overlay2",AlwayEvenWhenLocked);
		}



		// set special cloth
		Texture ClothTexture = Resources.Load ("Cloth/Cloth" + AllAvaibleChars[NewPlayer_Int].GetComponent<SpecialPlayers>().ClothInt.ToString()) as Texture;

		PlayerMesh.GetComponent<Renderer> ().materials [0].SetTexture ("_MainTex", ClothTexture);

		GameObject ClothGO = Resources.Load ("Cloth/Item" + AllAvaibleChars[NewPlayer_Int].GetComponent<SpecialPlayers>().ClothInt.ToString()) as GameObject;
		// The multiplier comes from the cloth item prefab with the same index as the cloth
		// texture.
		ObscuredPrefs.SetInt("Multiplier",ClothGO.GetComponent<ClothScript>().ExtraMultiplier);




		// setting up stats
		ObscuredPrefs.SetInt ("PlayerAccuarcy", AllAvaibleChars [NewPlayer_Int].GetComponent<SpecialPlayers> ().AccuracyInt);
		ObscuredPrefs.SetInt ("PlayerPower", AllAvaibleChars [NewPlayer_Int].GetComponent<SpecialPlayers> ().PowerInt);




		HairCounter = AllAvaibleChars [NewPlayer_Int].GetComponent<SpecialPlayers> ().HairInt;
		if (HairCounter != 0) {
			HairsList [HairCounter].SetActive (true);
		}

		ColorSwitchInt = AllAvaibleChars [NewPlayer_Int].GetComponent<SpecialPlayers> ().HairColorInt;
		// Must run before the SetColor below, which reads HairColorSetup.
		ColorSwitchFunc ();

		if (HairCounter != 0) {
			HairsList [HairCounter].GetComponent<Renderer> ().materials [0].SetColor ("_Color", HairColorSetup);
		}

		// In game, hair objects past index 1 other than the chosen one are destroyed; indices 0
		// and 1 are always kept.
		if (InGameBool) {
			for (int i = 0; i < HairsList.Length; i++) {
				if (i > 1 && i != HairCounter) {
					UnityEngine.Object.Destroy (HairsList [i]);
				}
			}
		}



		int GlassesInt = AllAvaibleChars [NewPlayer_Int].GetComponent<SpecialPlayers> ().GlassesInt;

		// Glasses index 0 hides the glasses object, but its texture is still loaded below.
		if (GlassesInt == 0) {
			GlassesGO.SetActive (false);
		} else {
			GlassesGO.SetActive (true);
		}

		Texture GlassesTexture = Resources.Load ("Glasses/Glasses" + GlassesInt.ToString ()) as Texture;
		GlasseMesh.GetComponent<Renderer> ().materials [0].SetTexture ("_MainTex", GlassesTexture);


	}

	/// <summary>
	/// Dresses the mesh as the custom character from the saved prefs. It resets the scale to
	/// StartScale, zeroes base accuracy and power, and takes the cloth boosts and multiplier from
	/// the chosen cloth item.
	/// </summary>
	public void Create_Your_Custom_Character () {




		Texture BodyNormalTexture = Resources.Load ("Skins/BodyNormal" + 0.ToString ()) as Texture;
		PlayerMesh.GetComponent<Renderer> ().materials [1].SetTexture ("_NormalMap", BodyNormalTexture);
		AllAvaibleChars [0].transform.localScale = StartScale;


		ObscuredPrefs.SetInt ("PlayerAccuarcy", 0);
		ObscuredPrefs.SetInt ("PlayerPower", 0);


		// first initilize player
		Texture PlayerSkinTexture = Resources.Load ("Skins/Skin "+ObscuredPrefs.GetInt("Skins").ToString()) as Texture;
		PlayerMesh.GetComponent<Renderer>().materials[1].SetTexture("_DiffuseBase",PlayerSkinTexture);


		// set Tattoos
		Texture TattooTexture = Resources.Load ("Tattoos/Tattoo" + ObscuredPrefs.GetInt("Tattoos").ToString()) as Texture;
		PlayerMesh.GetComponent<Renderer> ().materials [1].SetTexture ("_Overlay2", TattooTexture);

		if (ObscuredPrefs.GetInt ("LocationDesign") >7) {
			Texture AlwayEvenWhenLocked = Resources.Load ("Tattoos/Skin Winter") as Texture;
			PlayerMesh.GetComponent<Renderer>().materials[1].SetTexture("_Overlay2",AlwayEvenWhenLocked);
		}

		// normal game
		if (ObscuredPrefs.GetInt ("GameMode") != 5) {


			Texture PlayerClothTexture = Resources.Load ("Cloth/"+AllTeamsItems[ObscuredPrefs.GetInt("Cloth")].GetComponent<ClothScript>().ClothName) as Texture;
			PlayerMesh.GetComponent<Renderer>().materials[0].SetTexture("_MainTex",PlayerClothTexture);

			GameObject ClothGO = Resources.Load ("Cloth/Item" + ObscuredPrefs.GetInt ("Cloth").ToString()) as GameObject;

			ObscuredPrefs.SetInt ("ClothBoostAccuracy", ClothGO.GetComponent<ClothScript> ().Accuracy);
			ObscuredPrefs.SetInt ("ClothBoostPower", ClothGO.GetComponent<ClothScript> ().Power);
			ObscuredPrefs.SetInt("Multiplier",ClothGO.GetComponent<ClothScript>().ExtraMultiplier);

		}

		// events country
		if (ObscuredPrefs.GetInt ("GameMode") == 5) {

			Texture PlayerClothTexture = Resources.Load ("Cloth/Cloth" + ObscuredPrefs.GetInt ("YourCountry").ToString()) as Texture;
			PlayerMesh.GetComponent<Renderer>().materials[0].SetTexture("_MainTex",PlayerClothTexture);

			GameObject ClothGO = Resources.Load ("Cloth/Item" + ObscuredPrefs.GetInt ("YourCountry").ToString()) as GameObject;

			ObscuredPrefs.SetInt ("ClothBoostAccuracy", ClothGO.GetComponent<ClothScript> ().Accuracy);
			ObscuredPrefs.SetInt ("ClothBoostPower", ClothGO.GetComponent<ClothScript> ().Power);
			ObscuredPrefs.SetInt("Multiplier",ClothGO.GetComponent<ClothScript>().ExtraMultiplier);
		}


		// Same hair steps as for special players: activate the style unless it is 0, then colour
		// it after ColorSwitchFunc.
		HairCounter = ObscuredPrefs.GetInt ("HairStyle");
		if (HairCounter != 0) {
			HairsList [HairCounter].SetActive (true);
		}

		ColorSwitchInt = ObscuredPrefs.GetInt ("HairColor");
		ColorSwitchFunc ();

		if (HairCounter != 0) {
			HairsList [ObscuredPrefs.GetInt ("HairStyle")].GetComponent<Renderer> ().materials [0].SetColor ("_Color", HairColorSetup);
		}




		// Glasses
		int GlassesInt = ObscuredPrefs.GetInt ("Glass");

		if (GlassesInt==0) {
			GlassesGO.SetActive (false);
		} else {
			GlassesGO.SetActive (true);
		}


		Texture GlassesTexture = Resources.Load ("Glasses/Glasses" + GlassesInt.ToString()) as Texture;
		GlasseMesh.GetComponent<Renderer> ().materials [0].SetTexture ("_MainTex", GlassesTexture);

	}


	/// <summary>
	/// Maps ColorSwitchInt to an RGB colour by dividing byte values by 255. For example, 9 gives
	/// (150, 25, 25)/255 ≈ (0.59, 0.10, 0.10). Cases 0 and 1 give the same colour; cases 0–6 use
	/// the three-argument constructor, whose alpha is 1.
	/// </summary>
	public void ColorSwitchFunc () {

		switch (ColorSwitchInt) {
		case 14:
			HairColorSetup = new Color (69/255f, 176/255f, 69/255f, 1f);
			break;
		case 13:
			HairColorSetup = new Color (35/255f, 35/255f, 197/255f, 1f);
			break;
		case 12:
			HairColorSetup = new Color (161/255f, 38/255f, 178/255f, 1f);
			break;
		case 11:
			HairColorSetup = new Color (183/255f, 166/255f, 158/255f, 1f);
			break;
		case 10:
			HairColorSetup = new Color (165/255f, 107/255f, 70/255f, 1f);
			break;
		case 9:
			HairColorSetup = new Color (150/255f, 25/255f, 25/255f, 1f);
			break;
		case 8:
			HairColorSetup = new Color (141/255f, 74/255f, 67/255f, 1f);
			break;
		case 7:
			HairColorSetup = new Color (181/255f, 82/255f, 57/255f, 1f);
			break;
		case 6:
			HairColorSetup = new Color (13/255f, 13/255f,13/255f);
			break;
		case 5:
			HairColorSetup = new Color (41/255f, 28/255f, 18/255f);
			break;
		case 4:
			HairColorSetup = new Color (129/255f, 101/255f, 79/255f);
			break;
		case 3:
			HairColorSetup = new Color (167/255f, 133/255f, 106/255f);
			break;
		case 2:
			HairColorSetup = new Color (178/255f, 172/255f, 106/255f);
			break;
		case 1:
			HairColorSetup = new Color (255/255f, 233/255f, 169/255f);
			break;
		case 0:
			HairColorSetup = new Color (255/255f, 233/255f, 169/255f);
			break;
		default:
			// An out-of-range index only logs and leaves HairColorSetup unchanged.
			print ("Incorrect RandomHit Int!");
			break;
		}

	}



	/// <summary>
	/// Buys the special player at NewPlayer_Int when the "Gold" pref covers its GoldPrice. It
	/// passes the price to CalcGold, sets the player's PlayerPrefstring flag to 1, and saves it as
	/// "YourPlayer".
	/// </summary>
	public void BuySpecialPlayer () {

		if (ObscuredPrefs.GetInt ("Gold") >= AllAvaibleChars [NewPlayer_Int].GetComponent<SpecialPlayers> ().GoldPrice) {


			Global_Gold_GO.GetComponent<GlobalGoldScript> ().CalcGold (AllAvaibleChars [NewPlayer_Int].GetComponent<SpecialPlayers> ().GoldPrice);
			ObscuredPrefs.SetInt (AllAvaibleChars [NewPlayer_Int].GetComponent<SpecialPlayers> ().PlayerPrefstring, 1);
			ObscuredPrefs.SetInt ("YourPlayer", NewPlayer_Int);
			// Right and then left returns to the same player and cloth while rebuilding the view;
			// with the flag now 1, the buy border stays hidden.
			SwipeRight ();
			SwipeLeft ();

			gameObject.GetComponent<PlaySingleSound> ().PlaySound ();


		} else {
			NotEnoughGold_GO.SetActive(true);
		}

	}

	/// <summary>
	/// Steps both the cloth counter and the player index back by one with wraparound, saves them,
	/// and redresses the mesh.
	/// </summary>
	public void SwipeLeft() {

		// to make sure to turn off the buy items if bought them
		ClothCounter--;
		if (ClothCounter < 0) {
			ClothCounter = AllAvaibleCloth.Count-1;
		}

		if (BuyBorderGO) {
			BuyBorderGO.SetActive (false);
		}
		// Starts at 1, so hair object 0 is left as it is.
		for (int i = 1; i < HairsList.Length; i++) {
			
			HairsList [i].SetActive (false);
		}
		// till here







		NewPlayer_Int--;
		// Wraps to the last entry; for example, with 5 characters, 0 becomes 4.
		if (NewPlayer_Int < 0) {
			NewPlayer_Int = AllAvaibleChars.Count-1;
		}
		for (int i = 0; i < AllAvaibleChars.Count; i++) {

			AllAvaibleChars [i].SetActive (false);

		}
		AllAvaibleChars [NewPlayer_Int].SetActive (true);
		if (NewPlayer_Int>0) {
			AllAvaibleChars [0].SetActive (true);
		}

		// Saved as the item's index in AllTeamsItems, not its position in the filtered list.
		ObscuredPrefs.SetInt ("Cloth", AllTeamsItems.IndexOf (AllAvaibleCloth [ClothCounter]));
		ObscuredPrefs.SetInt ("YourPlayer", NewPlayer_Int);

		if (NewPlayer_Int==0) {
			Create_Your_Custom_Character ();
		}

		if (NewPlayer_Int > 0) {
			CreateSpecialPlayer ();
		}


		// The buy border appears only for entries that have SpecialPlayers and whose owned flag is
		// still 0.
		if (BuyBorderGO && AllAvaibleChars [NewPlayer_Int].GetComponent<SpecialPlayers>() && ObscuredPrefs.GetInt (AllAvaibleChars [NewPlayer_Int].GetComponent<SpecialPlayers> ().PlayerPrefstring) == 0) {
			BuyBorderGO.SetActive (true);

			NameText.text = AllAvaibleChars [NewPlayer_Int].GetComponent<SpecialPlayers> ().name;
			SpecialPriceText.text = AllAvaibleChars [NewPlayer_Int].GetComponent<SpecialPlayers> ().GoldPriceText;
			SpecialPlayerAccuracyText.text = "ACCURACY: " + AllAvaibleChars [NewPlayer_Int].GetComponent<SpecialPlayers> ().AccuracyInt.ToString () + "%";
			PowerText.text = "POWER: " + AllAvaibleChars [NewPlayer_Int].GetComponent<SpecialPlayers> ().PowerInt.ToString () + "%";



		}

		if (TotalStatsGO) {
			TotalStatsGO.GetComponent<TotalStatsWindow> ().CalcIt ();
		}




		Debug.Log ("CLOTH INT :" + ObscuredPrefs.GetInt ("Cloth"));

	}

	void StatsCalc () {
		
	}

	/// <summary>
	/// Mirror of SwipeLeft moving forward; for example, with 5 characters, 4 wraps to 0. Both prefs
	/// are written before the mesh is dressed.
	/// </summary>
	public void SwipeRight() {

		// to make sure to turn off the buy items if bought them
		ClothCounter++;
		if (ClothCounter > AllAvaibleCloth.Count-1) {
			ClothCounter = 0;
		}

		if (BuyBorderGO) {
			BuyBorderGO.SetActive (false);
		}
		for (int i = 1; i < HairsList.Length; i++) {

			HairsList [i].SetActive (false);
		}
		// till here




		NewPlayer_Int++;
		if (NewPlayer_Int > AllAvaibleChars.Count-1) {
			NewPlayer_Int = 0;
		}
		for (int i = 0; i < AllAvaibleChars.Count; i++) {

			AllAvaibleChars [i].SetActive (false);

		}
		AllAvaibleChars [NewPlayer_Int].SetActive (true);
		if (NewPlayer_Int>0) {
			AllAvaibleChars [0].SetActive (true);
		}

		ObscuredPrefs.SetInt ("YourPlayer", NewPlayer_Int);
		ObscuredPrefs.SetInt ("Cloth", AllTeamsItems.IndexOf (AllAvaibleCloth [ClothCounter]));


		if (NewPlayer_Int==0) {
			Create_Your_Custom_Character ();
		}

		if (NewPlayer_Int > 0) {
			CreateSpecialPlayer ();
		}


		if (BuyBorderGO && AllAvaibleChars [NewPlayer_Int].GetComponent<SpecialPlayers>() && ObscuredPrefs.GetInt (AllAvaibleChars [NewPlayer_Int].GetComponent<SpecialPlayers> ().PlayerPrefstring) == 0) {
			BuyBorderGO.SetActive (true);

			NameText.text = AllAvaibleChars [NewPlayer_Int].GetComponent<SpecialPlayers> ().name;
			SpecialPriceText.text = AllAvaibleChars [NewPlayer_Int].GetComponent<SpecialPlayers> ().GoldPriceText;
			SpecialPlayerAccuracyText.text = "ACCURACY: " + AllAvaibleChars [NewPlayer_Int].GetComponent<SpecialPlayers> ().AccuracyInt.ToString () + "%";
			PowerText.text = "POWER: " + AllAvaibleChars [NewPlayer_Int].GetComponent<SpecialPlayers> ().PowerInt.ToString () + "%";



		}

		if (TotalStatsGO) {
			TotalStatsGO.GetComponent<TotalStatsWindow> ().CalcIt ();
		}


		Debug.Log ("CLOTH INT :" + ObscuredPrefs.GetInt ("Cloth"));

	}








}
