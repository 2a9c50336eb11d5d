using UnityEngine;

public class Matchmaker : MonoBehaviour {

	public int CharacterInt;
	public bool GameStartedBool;
	public bool WasPlaying;
	public bool SpecialPlayerBool2;
	public int ClothIntSpecial;
	public int HairIntSpecial;
	public int HairColorIntSpecial;
	public int SkinIntSpecial;
	public int BodyNormalIntSpecial;
	public int GlassesIntSpecial;
}
