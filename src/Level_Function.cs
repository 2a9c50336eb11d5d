/*
 * Builds 120 experience thresholds, starting at 2000 and each 5% above the last. It derives the
 * player's level from the stored Experience, shows it in this object's Text and saves it as
 * MyLevel.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;
using System.Collections.Generic;
using UnityEngine.UI;

public class Level_Function : MonoBehaviour {
	
	private float LevelStartEXP;
	
	public float ProgressionF=1.07f;
	
	
	
	public List<float> LevelEXP=new List<float>();
	
	int smallest;
	
	void Start(){
		
		
		LevelStartEXP = 2000;
		
		for (int i=0; i<120; i++) {
			
			if(i!=0){
				
				float Next=LevelEXP[i-1]*1.05f;
				
				LevelEXP.Add(Next);
			}
			
			else{
				
				LevelEXP.Add(LevelStartEXP);
			}
			
		}
		
		
		int MyEXP = ObscuredPrefs.GetInt ("Experience");
		
		// Example: 5000 minus 2000 leaves 3000 (index 0), minus 2100 leaves 900 (index 1), then
		// goes negative, so the shown level is 2. Experience of 2000 or less gives level 1.
		for (int i=0; i<LevelEXP.Count; i++) {
			
			MyEXP-=(int)LevelEXP[i];
			
			if(MyEXP>0){
				
				smallest=i;
			}
			
		}
		
		
		smallest+=1;
		
		if(smallest<1){
			
			smallest=1;
		}
		
		 GetComponent<Text>().text=smallest.ToString(); 
		
		
		ObscuredPrefs.SetInt("MyLevel",smallest);
		
	}
	
	
	
}
