/*
 * Runs a shop carousel over clothing the player has not bought. Start keeps each AllAvaibleCloth
 * entry whose ClothName plus Store flag is 0. Both swipes step Cloth_Int through that list with
 * wraparound, redrawing texture, price, accuracy and multiplier, or show NoMoreClothesGO when it
 * is empty. BuyClothFunc checks Gold, flags the cloth bought, hands the price to
 * GlobalGoldScript.CalcGold, may equip it, then removes it and redraws.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;

public class BuyCloth : MonoBehaviour {

	public List<GameObject>	AllAvaibleCloth = new List<GameObject>();
	public List<GameObject>	AvaibleCloth = new List<GameObject>();
	public List<string>		YourClothes = new List<string>();
	public List<string>		EarnedClothes = new List<string>();
	public int Cloth_Int;
	public Material ChangeBallMaterial;
	public Text	Gold_Price_Text;
	public GameObject NoMoreClothesGO;
	public GameObject CLothGO;
	public GameObject TextGO;
	public Text AccuarcyText;
	public Text ExtraMultiplierText;
	public GameObject Global_Gold_GO;


	void Start () 
	{
		Cloth_Int = 0;
		
		for( int i = 0; i < AllAvaibleCloth.Count; i++ )
		{
			if( ObscuredPrefs.GetInt(AllAvaibleCloth[i].GetComponent<ClothScript>().ClothName + "Store") == 0 )
			{
				AvaibleCloth.Add(AllAvaibleCloth[i]);
			}
		}
		
		if( AvaibleCloth.Count > 0 )
		{
			ChangeBallMaterial.SetTexture("_MainTex", Resources.Load("Cloth/" + AvaibleCloth[Cloth_Int].GetComponent<ClothScript>().ClothName) as Texture);
			Gold_Price_Text.text = AvaibleCloth[Cloth_Int].GetComponent<ClothScript>().Price.ToString();
			// Index 0 is the same entry as Cloth_Int, which was just set to 0.
			AccuarcyText.text =  "Accuracy: " + AvaibleCloth[0].GetComponent<ClothScript>().Accuracy.ToString() + "%";
			ExtraMultiplierText.text = "Multiplier: x" + AvaibleCloth[0].GetComponent<ClothScript>().ExtraMultiplier.ToString();
		}
		else
		{
			NoMoreClothesGO.SetActive(true);
			Gold_Price_Text.gameObject.SetActive(false);
			CLothGO.SetActive(false);
			TextGO.SetActive(false);
		}
		
	}
	
	
	
	public void SwipeLeft()
	{
		if( AvaibleCloth.Count > 0 )
		{
			// Stepping left from 0 on a 3-item list gives 2.
			Cloth_Int--;
			if( Cloth_Int < 0 ) 
			{
				Cloth_Int = AvaibleCloth.Count - 1;
			}
			
			ChangeBallMaterial.SetTexture("_MainTex", Resources.Load("Cloth/" + AvaibleCloth[Cloth_Int].GetComponent<ClothScript>().ClothName) as Texture);
			Gold_Price_Text.text = AvaibleCloth[Cloth_Int].GetComponent<ClothScript>().Price.ToString();
			
			AccuarcyText.text =  "Accuracy: " + AvaibleCloth[Cloth_Int].GetComponent<ClothScript>().Accuracy.ToString() + "%";
			ExtraMultiplierText.text = "Multiplier: x" + AvaibleCloth[Cloth_Int].GetComponent<ClothScript>().ExtraMultiplier.ToString();
			
			
		}
		
		else
		{
			NoMoreClothesGO.SetActive(true);
			Gold_Price_Text.gameObject.SetActive(false);
			CLothGO.SetActive(false);
			TextGO.SetActive(false);
		}
		
	}
	
	public void SwipeRight()
	{
		
		if( AvaibleCloth.Count > 0 )
		{
			
			Cloth_Int++;
			if( Cloth_Int > AvaibleCloth.Count - 1) 
			{
				Cloth_Int = 0;
			}
			
			ChangeBallMaterial.SetTexture("_MainTex", Resources.Load("Cloth/" + AvaibleCloth[Cloth_Int].GetComponent<ClothScript>().ClothName) as Texture);
			Gold_Price_Text.text = AvaibleCloth[Cloth_Int].GetComponent<ClothScript>().Price.ToString();
			AccuarcyText.text =  "Accuracy: " + AvaibleCloth[Cloth_Int].GetComponent<ClothScript>().Accuracy.ToString() + "%";
			ExtraMultiplierText.text = "Multiplier: x" + AvaibleCloth[Cloth_Int].GetComponent<ClothScript>().ExtraMultiplier.ToString();
		}
		
		else
		{
			NoMoreClothesGO.SetActive(true);			
			Gold_Price_Text.gameObject.SetActive(false);
			CLothGO.SetActive(false);
			TextGO.SetActive(false);
		}
		
		
	}
	
	public void BuyClothFunc()
	{
		// With too little gold the method does nothing.
		if( ObscuredPrefs.GetInt("Gold") >= AvaibleCloth[Cloth_Int].GetComponent<ClothScript>().Price )
		{
			
			ObscuredPrefs.SetInt(AvaibleCloth[Cloth_Int].GetComponent<ClothScript>().ClothName + "Store", 1);
			Global_Gold_GO.GetComponent<GlobalGoldScript>().CalcGold(AvaibleCloth[Cloth_Int].GetComponent<ClothScript>().Price);
			
			// Builds names Cloth0 to ClothN-1 for N entries in AllAvaibleCloth and keeps those
			// whose Store flag is 1, now including the cloth just bought.
			for( int i = 0; i < AllAvaibleCloth.Count; i++ )
			{
				YourClothes.Add( "Cloth" + i.ToString() );
				if( ObscuredPrefs.GetInt(YourClothes[i] + "Store" ) == 1 )
				{
					EarnedClothes.Add( YourClothes[i] );
				}
			}
			
			for( int i = 0; i < EarnedClothes.Count; i++ )
			{
				// Equips by storing the cloth's AllAvaibleCloth index under Cloth; this matches
				// only when ClothName has the form Cloth plus a number, e.g. buying Cloth3 finds
				// Cloth3 in EarnedClothes.
				if( EarnedClothes[i] + "Store" == AvaibleCloth[Cloth_Int].GetComponent<ClothScript>().ClothName + "Store" )
				{
					ObscuredPrefs.SetInt("Cloth", AllAvaibleCloth.IndexOf(AvaibleCloth[Cloth_Int]));
				}
			}
			
			// Cleared because the loop above indexes YourClothes from 0 and needs the lists empty
			// on the next purchase.
			YourClothes.Clear();
			EarnedClothes.Clear();
			
			AvaibleCloth.RemoveAt(Cloth_Int);
			// Right then left redraws around the same Cloth_Int over the shortened list, e.g. from
			// 1 to 2 and back to 1.
			SwipeRight();
			SwipeLeft();
			gameObject.GetComponent<PlaySingleSound>().PlaySound(); 
		}
	}
}
