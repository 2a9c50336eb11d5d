/*
 * Runs a shop carousel that mixes boost/perk offers with balls the player can still buy.
 * GeneralCounter moves around one combined ring: indices below BoostPerks.Count show that
 * BoostPerks entry, and higher ones show the ball at YourBallInt, which steps and wraps over
 * AvaibleBalls on its own. Start builds AvaibleBalls, and each swipe redraws the texture, texts
 * and special border. BuyBall checks Gold against the shown price, records the purchase and hands
 * the price to GlobalGoldScript.CalcGold.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;

public class BuyBallScript : MonoBehaviour {

	/// <summary>
	/// Every ball in inspector order; its index is what Start checks as SuperBall plus i and what
	/// BuyBall stores as YourCurrentBall.
	/// </summary>
	public List<GameObject> AllAvaibleBalls = new List<GameObject>();
	/// <summary>
	/// Balls still on offer; filled in Start and shrunk by BuyBall, so indices shift after each
	/// purchase.
	/// </summary>
	public List<GameObject> AvaibleBalls = new List<GameObject>();
	public List<GameObject> SpecialBorders = new List<GameObject>();
	public List<GameObject> BoostPerks = new List<GameObject>();
	/// <summary>
	/// Index into AvaibleBalls; it moves only while GeneralCounter is in the ball part of the ring.
	/// </summary>
	public int YourBallInt;
	public Material ChangeBallMaterial;
	public Text Gold_Price_Text; 
	public Text Ball_Name_Text; 
	public Text Ball_Accuracy_Text;
	public Text Ball_Power_Text;
	public Text		Special_Ball_Text;
	public Sprite[]	Ball_Images;
	public Image	SpecialImage_Headline;
	/// <summary>
	/// Position in a ring of BoostPerks.Count + AvaibleBalls.Count slots, starting from its
	/// inspector value.
	/// </summary>
	public int GeneralCounter;
	public	Text	YOU_GOT_ALL_BALLS;

	public GameObject	GeneralBallGO;
	public GameObject	Gold_GO;
	public GameObject Global_Gold_GO;
	public GameObject NotEnoughGold_GO;
	public GameObject Boosts_Text_GO;
	public GameObject Perks_Text_GO;

	void Start () 
	{

		YourBallInt = 0;

		// The first three balls are marked owned on every Start, so they never enter AvaibleBalls.
		ObscuredPrefs.SetInt("SuperBall0", 1);
		ObscuredPrefs.SetInt("SuperBall1", 1);
		ObscuredPrefs.SetInt("SuperBall2", 1);


		int YourExperience = ObscuredPrefs.GetInt("Experience");


		for( int i = 0; i < AllAvaibleBalls.Count; i++ )
		{
			// A ball is listed only if it is not owned and the player's Experience is below that
			// ball's Experience value.
			if( ObscuredPrefs.GetInt("SuperBall" + i) == 0 && YourExperience < AllAvaibleBalls[i].GetComponent<SuperBall>().Experience )
			{
				AvaibleBalls.Add(AllAvaibleBalls[i]);
			}
		}

		ChangeBallMaterial.SetTexture("_MainTex", Resources.Load("Balls/Ball1") as Texture);

		// Right then left returns GeneralCounter to where it began and redraws that slot: with 4
		// boost/perk entries and GeneralCounter 0 it goes to 1 and back to 0, showing
		// BoostPerks[0].
		SwipeRight();
		SwipeLeft();


	}

	public void SwipeLeft()
	{
		// With no balls left the all-balls view is shown, and no boost/perk entry is shown either.
		if( AvaibleBalls.Count > 0 )
		{
			for( int i = 0; i < SpecialBorders.Count; i++ )
			{
				SpecialBorders[i].SetActive(false);
			}

			for( int i = 0; i < BoostPerks.Count; i++ )
			{
				BoostPerks[i].SetActive(false);
			}

			GeneralCounter--;
			if( GeneralCounter < 0 )
			{
				// With 4 boost/perk entries and 3 balls, stepping left from 0 lands on 6, a ball
				// slot.
				GeneralCounter = AvaibleBalls.Count + BoostPerks.Count - 1;
			}
			
			// Each step in the ball part moves YourBallInt by one with its own wraparound, however
			// far GeneralCounter is past the boundary.
			if( GeneralCounter > BoostPerks.Count - 1 )
			{
				YourBallInt--;
				if( YourBallInt < 0 ) 
				{
					YourBallInt = AvaibleBalls.Count - 1;
				}
				
				// Values other than 10 index both SpecialBorders and Ball_Images and use the
				// layout with a headline image; 10 gives the plain layout with the stat texts
				// lower down.
				if( AvaibleBalls[YourBallInt].GetComponent<SuperBall>().SpecialBallInt != 10 )
				{
					SpecialBorders[AvaibleBalls[YourBallInt].GetComponent<SuperBall>().SpecialBallInt].SetActive(true);
					SpecialImage_Headline.gameObject.SetActive(true);
					SpecialImage_Headline.sprite = Ball_Images[AvaibleBalls[YourBallInt].GetComponent<SuperBall>().SpecialBallInt];
					Ball_Power_Text.rectTransform.localPosition = new Vector3(145,-158.7f,0);
					Ball_Accuracy_Text.rectTransform.localPosition = new Vector3(145,-120.7f,0);
				}
				else
				{
					Ball_Power_Text.rectTransform.localPosition = new Vector3(145,-209.7f,0);
					Ball_Accuracy_Text.rectTransform.localPosition = new Vector3(145,-162.7f,0);
					for( int i = 0; i < SpecialBorders.Count; i++ )
					{
						SpecialBorders[i].SetActive(false);
					}
					SpecialImage_Headline.gameObject.SetActive(false);
				}
				
				
				ChangeBallMaterial.SetTexture("_MainTex", Resources.Load("Balls/" + AvaibleBalls[YourBallInt].GetComponent<SuperBall>().TextureName) as Texture);
				Gold_Price_Text.text = AvaibleBalls[YourBallInt].GetComponent<SuperBall>().Price.ToString();
				Ball_Name_Text.text = AvaibleBalls[YourBallInt].GetComponent<SuperBall>().BallName;
				Ball_Power_Text.text = "Speed: + " + AvaibleBalls[YourBallInt].GetComponent<SuperBall>().Speed.ToString()+ " %";
				Ball_Accuracy_Text.text = "Accuracy: + " + AvaibleBalls[YourBallInt].GetComponent<SuperBall>().Prezission.ToString()+ " %";
				
				GeneralBallGO.SetActive(true);
			}
			else
			{
				for( int i = 0; i < SpecialBorders.Count; i++ )
				{
					SpecialBorders[i].SetActive(false);
				}
				
				SpecialImage_Headline.gameObject.SetActive(false);
				// In the boost/perk part GeneralCounter indexes BoostPerks directly and the ball
				// stat texts are blanked.
				BoostPerks[GeneralCounter].SetActive(true);
				Gold_Price_Text.text =  BoostPerks[GeneralCounter].GetComponent<BuyBoostPerks>().Prices.ToString();
				Ball_Power_Text.text = string.Empty;
				Ball_Accuracy_Text.text = string.Empty;
				GeneralBallGO.SetActive(false);
			}

		}
		else
		{
			GeneralBallGO.SetActive(false);
			YOU_GOT_ALL_BALLS.gameObject.SetActive(true);
			SpecialImage_Headline.gameObject.SetActive(false);
			Special_Ball_Text.gameObject.SetActive(false);
			Ball_Accuracy_Text.gameObject.SetActive(false);
			Ball_Power_Text.gameObject.SetActive(false);
			Gold_GO.SetActive(false);
			for( int i = 0; i < SpecialBorders.Count; i++ )
			{
				SpecialBorders[i].SetActive(false);
			}
			
		}
		
	}

	public void SwipeRight()
	{
		if( AvaibleBalls.Count > 0 )
		{
			

			for( int i = 0; i < SpecialBorders.Count; i++ )
			{
				SpecialBorders[i].SetActive(false);
			}

			for( int i = 0; i < BoostPerks.Count; i++ )
			{
				BoostPerks[i].SetActive(false);
			}

			// The ring wraps from its last slot back to 0, the first boost/perk entry.
			GeneralCounter++;
			if( GeneralCounter > AvaibleBalls.Count + BoostPerks.Count - 1)
			{
				GeneralCounter = 0;
			}


			if( GeneralCounter > BoostPerks.Count - 1 )
			{
				YourBallInt++;
				if( YourBallInt > AvaibleBalls.Count - 1) 
				{
					YourBallInt = 0;
				}


				if( AvaibleBalls[YourBallInt].GetComponent<SuperBall>().SpecialBallInt != 10 )
				{
					SpecialBorders[AvaibleBalls[YourBallInt].GetComponent<SuperBall>().SpecialBallInt].SetActive(true);
					SpecialImage_Headline.gameObject.SetActive(true);
					SpecialImage_Headline.sprite = Ball_Images[AvaibleBalls[YourBallInt].GetComponent<SuperBall>().SpecialBallInt];		
					Ball_Power_Text.rectTransform.localPosition = new Vector3(145,-158.7f,0);
					Ball_Accuracy_Text.rectTransform.localPosition = new Vector3(145,-120.7f,0);
				}
				else
				{
					Ball_Power_Text.rectTransform.localPosition = new Vector3(145,-209.7f,0);
					Ball_Accuracy_Text.rectTransform.localPosition = new Vector3(145,-162.7f,0);
					SpecialImage_Headline.gameObject.SetActive(false);
				}

				
				ChangeBallMaterial.SetTexture("_MainTex", Resources.Load("Balls/" + AvaibleBalls[YourBallInt].GetComponent<SuperBall>().TextureName) as Texture);
				Gold_Price_Text.text = AvaibleBalls[YourBallInt].GetComponent<SuperBall>().Price.ToString();
				Ball_Name_Text.text = AvaibleBalls[YourBallInt].GetComponent<SuperBall>().BallName;
				Ball_Power_Text.text = "Speed: + " + AvaibleBalls[YourBallInt].GetComponent<SuperBall>().Speed.ToString()+ " %";
				Ball_Accuracy_Text.text = "Accuracy: + " + AvaibleBalls[YourBallInt].GetComponent<SuperBall>().Prezission.ToString()+ " %";

				GeneralBallGO.SetActive(true);
			}
			else
			{
				for( int i = 0; i < SpecialBorders.Count; i++ )
				{
					SpecialBorders[i].SetActive(false);
				}
				
				SpecialImage_Headline.gameObject.SetActive(false);
				BoostPerks[GeneralCounter].SetActive(true);
				Gold_Price_Text.text =  BoostPerks[GeneralCounter].GetComponent<BuyBoostPerks>().Prices.ToString();
				Ball_Power_Text.text = string.Empty;
				Ball_Accuracy_Text.text = string.Empty;
				GeneralBallGO.SetActive(false);
			}
		}
		else
		{
			GeneralBallGO.SetActive(false);
			YOU_GOT_ALL_BALLS.gameObject.SetActive(true);
			Special_Ball_Text.gameObject.SetActive(false);
			Ball_Accuracy_Text.gameObject.SetActive(false);
			Ball_Power_Text.gameObject.SetActive(false);
			Gold_GO.SetActive(false);
			SpecialImage_Headline.gameObject.SetActive(false);
			for( int i = 0; i < SpecialBorders.Count; i++ )
			{
				SpecialBorders[i].SetActive(false);
			}
		}
	
	}


	public void BuyBall()
	{
		// The branch follows the slot on show: ball slots buy AvaibleBalls[YourBallInt], lower
		// slots buy BoostPerks[GeneralCounter].
		if( GeneralCounter > BoostPerks.Count - 1 )
		{
			if( ObscuredPrefs.GetInt("Gold") >= AvaibleBalls[YourBallInt].GetComponent<SuperBall>().Price )
			{
				// Ownership is stored under the GameObject's name, while Start checks SuperBall
				// plus the index, so Start sees it only when the object is named that way.
				ObscuredPrefs.SetInt(AvaibleBalls[YourBallInt].name, 1);
				Global_Gold_GO.GetComponent<GlobalGoldScript>().CalcGold(AvaibleBalls[YourBallInt].GetComponent<SuperBall>().Price);

				for( int i = 0; i < AllAvaibleBalls.Count; i++ )
					if( AllAvaibleBalls[i] == AvaibleBalls[YourBallInt] )
						ObscuredPrefs.SetInt("YourCurrentBall", i);

				// Removed before the two swipes so the redraw runs over the shortened list.
				AvaibleBalls.RemoveAt(YourBallInt);		
				
				SwipeRight();
				SwipeLeft();
				gameObject.GetComponent<PlaySingleSound>().PlaySound();
			}
			else
			{
				// Nothing is bought; only NotEnoughGold_GO is shown.
				NotEnoughGold_GO.SetActive(true);
			}
		}
		else
		{
			if( ObscuredPrefs.GetInt("Gold") >= BoostPerks[GeneralCounter].GetComponent<BuyBoostPerks>().Prices )
			{
			

				// The first three BoostPerks entries add to Boosts and the rest add to Perks, each
				// by that entry's Boosts amount, and the matching X label is updated.
				if( GeneralCounter <= 2 )
				{
					int getBoosts = ObscuredPrefs.GetInt("Boosts");
					getBoosts += BoostPerks[GeneralCounter].GetComponent<BuyBoostPerks>().Boosts;
					ObscuredPrefs.SetInt("Boosts", getBoosts);

					Global_Gold_GO.GetComponent<GlobalGoldScript>().CalcGold(BoostPerks[GeneralCounter].GetComponent<BuyBoostPerks>().Prices);
					Boosts_Text_GO.GetComponent<Text>().text = "X" + getBoosts.ToString();
				}
				else
				{
					int getPerks =  ObscuredPrefs.GetInt("Perks");
					getPerks += BoostPerks[GeneralCounter].GetComponent<BuyBoostPerks>().Boosts;
					ObscuredPrefs.SetInt("Perks", getPerks);
					
					Global_Gold_GO.GetComponent<GlobalGoldScript>().CalcGold(BoostPerks[GeneralCounter].GetComponent<BuyBoostPerks>().Prices);
					Perks_Text_GO.GetComponent<Text>().text = "X" + getPerks.ToString();
				}

			}
			else
			{
				NotEnoughGold_GO.SetActive(true);
			}
		}
	}

}
