/*
 * Holds a special player's look, stats, pref key, height and gold price as public fields, with no
 * logic.
 */
using UnityEngine;

public class SpecialPlayers : MonoBehaviour 
{
    public int ClothInt;
    public int AccuracyInt;
	public int PowerInt;

	public int HairInt;
	public int HairColorInt;
	public int SkinInt;
	public int BodyNormalInt;

	public string PlayerPrefstring;
	public int GlassesInt;


    public float Height;

    public int GoldPrice;
    public string GoldPriceText;
}
