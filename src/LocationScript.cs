/*
 * Sets the stadium's look in Awake from values in ObscuredPrefs. In every mode except 2,
 * LocationDesign picks day or night sky and stadium textures, and also the floor and goalkeeper
 * textures. In mode 2, TargetScoreStage picks the floor, sky and stadium textures in bands of ten,
 * and the goalkeeper texture is never set. The materials are shared, so every renderer using them
 * shows the result.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class LocationScript : MonoBehaviour {


	public int LocationInt;
	public Material FloorMaterial;	
	public Material GoalKeeperMaterial;

	public GameObject SkyNightGO;
	public GameObject SkyNormalGO;

	public Material StadiumGO;

	
	void Awake(){
		
		LocationInt = ObscuredPrefs.GetInt ("LocationDesign");
		int MyGameMode = ObscuredPrefs.GetInt ("GameMode");

		int TargetStage=ObscuredPrefs.GetInt ("TargetScoreStage");



		if (MyGameMode != 2) {
		
	

			// Designs 3 and below, negatives included, get the day sky; anything above 3 gets
			// night.
			if (LocationInt <= 3) {
			
			
				SkyNormalGO.SetActive (true);
			
				StadiumGO.SetTexture ("_MainTex", Resources.Load ("Floor/Day") as Texture);

		
			}
		
			else {
			
				StadiumGO.SetTexture ("_MainTex", Resources.Load ("Floor/Night") as Texture);
				SkyNightGO.SetActive (true);
			
			}
		
		
		
			// Designs 0–3 and 5–8 map to grass1–grass4, all with the same keeper skin. Design 4,
			// or anything above 8, matches no branch, so the floor and keeper keep whatever
			// textures they held.
			if (LocationInt == 0||LocationInt==5) {
			
			
				FloorMaterial.SetTexture ("_MainTex", Resources.Load ("Floor/grass1") as Texture);
					
				GoalKeeperMaterial.SetTexture("_MainTex", Resources.Load ("Skins/Skin Neuer") as Texture);

			
			}
		
			if (LocationInt == 1||LocationInt==6) {
			
				FloorMaterial.SetTexture ("_MainTex", Resources.Load ("Floor/grass2") as Texture);
			
				GoalKeeperMaterial.SetTexture("_MainTex", Resources.Load ("Skins/Skin Neuer") as Texture);

			
			}
		
			if (LocationInt == 2||LocationInt==7) {
			
				FloorMaterial.SetTexture ("_MainTex", Resources.Load ("Floor/grass3") as Texture);
			
				GoalKeeperMaterial.SetTexture("_MainTex", Resources.Load ("Skins/Skin Neuer") as Texture);

			
			}
		
			if (LocationInt == 3||LocationInt==8) {
			
				FloorMaterial.SetTexture ("_MainTex", Resources.Load ("Floor/grass4") as Texture);
			
			
				GoalKeeperMaterial.SetTexture("_MainTex", Resources.Load ("Skins/Skin Neuer") as Texture);
			}
		
		}

		else {




			// ChallangeRound and TargetStage read the same key, so each test is a plain range
			// check. For example, stage 45 passes only the 40–49 band and gets grass1 with the
			// night sky.
			int ChallangeRound=ObscuredPrefs.GetInt("TargetScoreStage");



			// Bands run day for 0–39, night for 40–79 and day for 80–100, while the floor cycles
			// grass1 to grass4 every ten stages.
			if(ChallangeRound>=0 &&TargetStage<10){


				FloorMaterial.SetTexture ("_MainTex", Resources.Load ("Floor/grass1") as Texture);
				
				SkyNormalGO.SetActive (true);
				StadiumGO.SetTexture ("_MainTex", Resources.Load ("Floor/Day") as Texture);
				
				
			}


			if(ChallangeRound>=10 &&TargetStage<20){
				
				
				FloorMaterial.SetTexture ("_MainTex", Resources.Load ("Floor/grass2") as Texture);
				
				SkyNormalGO.SetActive (true);
				StadiumGO.SetTexture ("_MainTex", Resources.Load ("Floor/Day") as Texture);

				
				
			}

			if(ChallangeRound>=20 &&TargetStage<30){
				
				
				FloorMaterial.SetTexture ("_MainTex", Resources.Load ("Floor/grass3") as Texture);
				
				SkyNormalGO.SetActive (true);
				StadiumGO.SetTexture ("_MainTex", Resources.Load ("Floor/Day") as Texture);

				
				
			}


			if(ChallangeRound>=30 &&TargetStage<40){
				
				
				FloorMaterial.SetTexture ("_MainTex", Resources.Load ("Floor/grass4") as Texture);
				
				SkyNormalGO.SetActive (true);
				StadiumGO.SetTexture ("_MainTex", Resources.Load ("Floor/Day") as Texture);

				
				
			}
			
			
			if(ChallangeRound>=40 &&TargetStage<50){
				
				
				FloorMaterial.SetTexture ("_MainTex", Resources.Load ("Floor/grass1") as Texture);
				
				SkyNightGO.SetActive (true);
				StadiumGO.SetTexture ("_MainTex", Resources.Load ("Floor/Night") as Texture);

				
			}
			
			
			if(ChallangeRound>=50 &&TargetStage<60){
				
				
				FloorMaterial.SetTexture ("_MainTex", Resources.Load ("Floor/grass2") as Texture);
				
				SkyNightGO.SetActive (true);
				StadiumGO.SetTexture ("_MainTex", Resources.Load ("Floor/Night") as Texture);

				
			}


			if(ChallangeRound>=60 &&TargetStage<70){
				
				
				FloorMaterial.SetTexture ("_MainTex", Resources.Load ("Floor/grass3") as Texture);
				
				SkyNightGO.SetActive (true);
				StadiumGO.SetTexture ("_MainTex", Resources.Load ("Floor/Night") as Texture);

				
			}


			if(ChallangeRound>=70 &&TargetStage<80){
				
				
				FloorMaterial.SetTexture ("_MainTex", Resources.Load ("Floor/grass4") as Texture);
				
				SkyNightGO.SetActive (true);
				StadiumGO.SetTexture ("_MainTex", Resources.Load ("Floor/Night") as Texture);

				
			}


			if(ChallangeRound>=80 &&TargetStage<90){
				
				
				FloorMaterial.SetTexture ("_MainTex", Resources.Load ("Floor/grass1") as Texture);
				
				SkyNormalGO.SetActive (true);
				StadiumGO.SetTexture ("_MainTex", Resources.Load ("Floor/Day") as Texture);
				
				
			}
			
			
			// This last band includes 100. A stage above 100 or below 0 matches no band, so no sky
			// is switched on and no texture changes.
			if(ChallangeRound>=90 &&TargetStage<=100){
				
				
				FloorMaterial.SetTexture ("_MainTex", Resources.Load ("Floor/grass2") as Texture);
				
				SkyNormalGO.SetActive (true);
				StadiumGO.SetTexture ("_MainTex", Resources.Load ("Floor/Day") as Texture);

				
			}

		}
	}
}
